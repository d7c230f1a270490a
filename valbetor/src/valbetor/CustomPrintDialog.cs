/*
 * A WPF dialog that takes an XML layout, either from the open canvas or from a chosen file, and an
 * optional data file. It then either prints the layout through a CustomXmlPrinter or renders it to
 * a temporary image shown in an ImageViewer. The constructor records the canvas's layout path and
 * flag. GetXmlName turns the radio selection into an existing path or null. DoPreview and
 * DoCreateXml each build their own printer, load the layout and then the data file, and check
 * parsing. On an error they let the user choose to continue, and they dispose the printer before
 * returning.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Custom.PowerToolApi;
using App.UndoHistory;
using VALBETOR.Utils;
using VALBETOR.CustomControls;
using ControlPropertiesTool;
using ControlPropertiesTool.CustomControls;
using ControlPropertiesTool.Utils;

namespace VALBETOR
{
	public partial class CustomPrintDialog : Window
	{
		/// <summary>
		/// Layout path copied from the canvas at construction. It stays null when no open canvas
		/// was given and is read only when the first option is checked.
		/// </summary>
		string m_XmlName;
		/// <summary>
		/// Copied from the canvas, otherwise left at the default false. DoCreateXml uses it to
		/// choose which tag pair it writes.
		/// </summary>
		bool m_AntialiasPreview;

		/// <summary>
		/// With an open canvas, the first option is preselected and the path controls are disabled.
		/// Otherwise the first option is disabled and the second is checked, so a layout file must
		/// be entered.
		/// </summary>
		public CustomPrintDialog(ref Canvas canvas)
		{
			InitializeComponent();

			m_XmlName = null;
			if (canvas != null && !canvas.IsClosed)
			{
				m_XmlName = canvas.CurrentXmlName;
				m_AntialiasPreview = canvas.ReqAntialiasPreview;
				FirstRadioButton.IsChecked = true;
				PathTextBox.IsEnabled = false;
				BrowseButton.IsEnabled = false;
			}
			else
			{
				FirstRadioButton.IsChecked = false;
				FirstRadioButton.IsEnabled = false;
				SecondRadioButton.IsChecked = true;
			}
		}
		/// <summary>
		/// Reads the radio state rather than the sender, so it gives the same result whichever
		/// button raised it. When neither button is checked, nothing changes.
		/// </summary>
		private void rbDefault_Checked(object sender, RoutedEventArgs e)
		{
			if (FirstRadioButton.IsChecked == true)
			{
				PathTextBox.IsEnabled = false;
				BrowseButton.IsEnabled = false;
				return;
			}
			if (SecondRadioButton.IsChecked == true)
			{
				PathTextBox.IsEnabled = true;
				BrowseButton.IsEnabled = true;
				return;
			}
		}
		/// <summary>
		/// Writes the layout path only when the user confirms the dialog. Cancelling leaves the
		/// existing text as it is.
		/// </summary>
		private void btnBrowse_Click(object sender, RoutedEventArgs e)
		{
			var op = new Microsoft.Win32.OpenFileDialog();
			op.Filter = XmlCustomConst.DecodeString(null, 1034390561, 7);
			AlignFlags.ConfigureFileDialog<Microsoft.Win32.FileDialog, string>(op, XmlCustomWriter.LookupString(null, 1181184758, 2), 411, 414);
			op.Multiselect = false;
			op.FilterIndex = 1;
			TextEdit.ConfigureFileDialog<Microsoft.Win32.FileDialog>(op, true, 358, 'Ģ');
			var result = op.ShowDialog();
			if (result == true)
			{
				PathTextBox.Text = op.FileName;
			}
		}
		/// <summary>
		/// Same dialog setup as btnBrowse_Click, but fills OutputPathTextBox, the data file loaded
		/// after the layout.
		/// </summary>
		private void btnBrowseImage_Click(object sender, RoutedEventArgs e)
		{
			var op = new Microsoft.Win32.OpenFileDialog();
			op.Filter = XmlCustomConst.DecodeString(null, 1034390561, 7);
			AlignFlags.ConfigureFileDialog<Microsoft.Win32.FileDialog, string>(op, XmlCustomWriter.LookupString(null, 1181184759, 3), 45, 40);
			op.Multiselect = false;
			op.FilterIndex = 1;
			TextEdit.ConfigureFileDialog<Microsoft.Win32.FileDialog>(op, true, 218, '\u009E');
			var result = op.ShowDialog();
			if (result == true)
			{
				OutputPathTextBox.Text = op.FileName;
			}
		}
		/// <summary>
		/// Returns null unless the selected path names an existing file. For example, the second
		/// option with text pointing to a missing file yields null. Any exception from the check is
		/// swallowed and leaves the candidate unchanged.
		/// </summary>
		private string GetXmlName()
		{
			string a = null;
			if (FirstRadioButton.IsChecked == true)
			{
				a = m_XmlName;
			}
			else if (SecondRadioButton.IsChecked == true)
			{
				a = PathTextBox.Text;
			}
			try
			{
				if (!File.Exists(a))
				{
					a = null;
				}
			}
			catch (Exception) { }
			return a;
		}
		/// <summary>
		/// Passes true for p_UseAntialias, so DoPreview skips the fixed printer setup, may load the
		/// data file and prints through PrintXmlFromDialog.
		/// </summary>
		private void btnPreviewWithAntialias_Click(object sender, RoutedEventArgs e)
		{
			var flag = false;
			var flag2 = true;
			DoPreview(flag2, flag);
		}
		/// <summary>
		/// Passes false, so DoPreview applies its fixed printer settings and prints through
		/// PrintXml.
		/// </summary>
		private void btnPreviewWithoutAntialias_Click(object sender, RoutedEventArgs e)
		{
			var flag = false;
			var flag2 = false;
			DoPreview(flag2, flag);
		}
		private void btnOK_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}

		/// <summary>
		/// f_CustomPaperSize is only read on the p_UseAntialias path, where it is passed to
		/// PrintXmlFromDialog.
		/// </summary>
		private void DoPreview(bool p_UseAntialias, bool f_CustomPaperSize = false)
		{
			var xml_name = GetXmlName();
			if (string.IsNullOrEmpty(xml_name) || !File.Exists(xml_name))
			{
				MessageBox.Show(XmlCustomWriter.LookupString(null, 1181184632, 7));
				return;
			}

			var m_printer = new CustomXmlPrinter();
			var printerNames = XRectangle.GetPrinterNames(642, 727);
			CustomXmlPrintResult result;
			// Fixed setup: printer name at index 5 and page size at index 1, zero margins,
			// portrait, one copy. The casts and indexes need string arrays of at least six and two
			// entries.
			if (!p_UseAntialias)
			{
				string printerName = ((string[])printerNames)[5];
				result = GenericConverter.ApplyPrinterName<CustomPrint, string>(m_printer, printerName, 187, '«');
				var pageSizes = SimpleHAlignementConverter.GetPageSizes<CustomPrint>(m_printer, 527, 'ɛ');
				result = XmlCustomConst.ApplyMargins<CustomPrint>(m_printer, 0f, 0f, 0f, 0f, '\u0335', 840);
				result = ControlProperties.ApplyPageSize<string, CustomPrint>(m_printer, (pageSizes as string[])[1], 177, 146);
				result = XmlConverter.ApplyOrientation<CustomPrint>(m_printer, CustomPrintOrientation.Portrait, 82, 'p');
				result = FontFileReader.SetPrintCopies<CustomPrint>(m_printer, 1, 291, 'Ģ');
				float left = 0f, top = 0f, right = 0f, bottom = 0f;
				result = ImageViewer.GetMargins<CustomPrint>(m_printer, ref left, ref top, ref right, ref bottom, 'σ', 901);
			}

			// The layout is loaded on both paths, after any printer setup.
			result = ItemsManagement.PrintXmlDocument<CustomXmlPrinter, string>(m_printer, xml_name, 571, 514);
			SimpleVAlignementConverter.GetAvailableFontNames<CustomXmlPrinter>(m_printer, 367, 'ņ');

			// A data file is considered only when p_UseAntialias is true. Otherwise the tag branch
			// below always runs.
			bool dataLoaded = false;
			if (p_UseAntialias)
			{
				var dataFile = OutputPathTextBox.Text;
				if (!string.IsNullOrEmpty(dataFile) && File.Exists(dataFile))
				{
					result = ItemsManagement.PrintXmlDocument<CustomXmlPrinter, string>(m_printer, OutputPathTextBox.Text, 24, 34);
					dataLoaded = true;
				}
			}
			// With no data loaded, two tags are read into tagText and two fixed tag values are
			// written in their place.
			if (!dataLoaded)
			{
				string tagValue = XmlCustomWriter.LookupString(null, 1181184063, 1);
				string tagText = null;
				result = About.ReadXmlObjectTag<string, CustomXmlPrinter>(m_printer, XmlCustomConst.DecodeString(null, 1034391447, 8), ref tagText, 613, 'Ⱦ');
				result = About.ReadXmlObjectTag<string, CustomXmlPrinter>(m_printer, SimpleTextToMmConverter.DecodeString(null, 7, 571030418), ref tagText, 343, 'Č');
				result = ItemsManagement.PrintXmlWithTag<string, string, CustomXmlPrinter>(m_printer, XmlCustomConst.DecodeString(null, 1034391449, 6), tagValue, 5, 48);
				result = ItemsManagement.PrintXmlWithTag<string, string, CustomXmlPrinter>(m_printer, SimpleTextToMmConverter.DecodeString(null, 0, 571030421), XmlCustomWriter.LookupString(null, 1181185690, 6), 452, 497);
			}

			var parseError = XmlCustomConst.DecodeString(null, 1034390775, 1);
			// parseError is passed by reference so the check can return its detail text.
			result = About.CheckXmlParsing<CustomXmlPrinter>(m_printer, ref parseError, 'ƽ', 'Ǻ');
			// On a non-OK result the user gets a Yes/No prompt. Any answer but Yes disposes the
			// printer and aborts, while Yes prints despite the error.
			if (result != CustomXmlPrintResult.CXPR_OK)
			{
				var message = XmlCustomConst.DecodeString(null, 1034390953, 4) + result.ToString() + XmlCustomConst.DecodeString(null, 1034390951, 4);
				if (!string.IsNullOrEmpty(parseError))
				{
					message = message + SimpleTextToMmConverter.DecodeString(null, 4, 571029979) + parseError + XmlCustomConst.DecodeString(null, 1034390949, 6);
				}
				var answer = MessageBox.Show(message + SimpleTextToMmConverter.DecodeString(null, 8, 571029976), XmlCustomConst.DecodeString(null, 1034390937, 6), MessageBoxButton.YesNo);
				if (answer != MessageBoxResult.Yes)
				{
					m_printer.Dispose();
					return;
				}
			}

			// The print mode follows the check box alone, independent of p_UseAntialias.
			if (OptionCheckBox.IsChecked == true)
			{
				result = ((CustomPrint)m_printer).SetPrintMode(CustomPrintMode.DefaultAntiAlias);
			}
			else
			{
				result = ((CustomPrint)m_printer).SetPrintMode(CustomPrintMode.Default);
			}

			// The true path prints through a dialog with the paper-size flag. The false path calls
			// PrintXml with both arguments false.
			if (p_UseAntialias)
			{
				result = m_printer.PrintXmlFromDialog(f_CustomPaperSize);
			}
			else
			{
				result = m_printer.PrintXml(false, false);
			}

			if (result != CustomXmlPrintResult.CXPR_OK)
			{
				var message = XmlCustomConst.DecodeString(null, 1034390952, 5) + result.ToString() + XmlCustomConst.DecodeString(null, 1034390950, 5);
				MessageBox.Show(message, XmlCustomConst.DecodeString(null, 1034391426, 4));
			}
			else
			{
				MessageBox.Show(XmlCustomConst.DecodeString(null, 1034391539, 4), ExportTo.GetResourceString(null, typeof(PropertyModel), 4, 1863426239));
			}
			// Reached after both the error and success messages, so the printer is released on
			// either outcome.
			m_printer.Dispose();
		}

		void btnCreateXml_Click(object sender, RoutedEventArgs e)
		{
			DoCreateXml();
		}
		/// <summary>
		/// Loads and checks like DoPreview, but always tries the data file and configures no
		/// printer. It then renders to an image path instead of printing.
		/// </summary>
		void DoCreateXml()
		{
			var xml_name = GetXmlName();
			if (string.IsNullOrEmpty(xml_name) || !File.Exists(xml_name))
			{
				MessageBox.Show(XmlCustomWriter.LookupString(null, 1181184637, 2));
				return;
			}

			var m_printer = new CustomXmlPrinter();
			XRectangle.GetPrinterNames(518, 595);
			var result = ItemsManagement.PrintXmlDocument<CustomXmlPrinter, string>(m_printer, xml_name, 363, 338);
			SimpleVAlignementConverter.GetAvailableFontNames<CustomXmlPrinter>(m_printer, 993, 'ψ');

			var dataFile = OutputPathTextBox.Text;
			if (!string.IsNullOrEmpty(dataFile) && File.Exists(dataFile))
			{
				result = ItemsManagement.PrintXmlDocument<CustomXmlPrinter, string>(m_printer, OutputPathTextBox.Text, 350, 356);
			}

			var parseError = XmlCustomConst.DecodeString(null, 1034390772, 2);
			result = About.CheckXmlParsing<CustomXmlPrinter>(m_printer, ref parseError, '4', 's');
			if (result != CustomXmlPrintResult.CXPR_OK)
			{
				var message = XmlCustomConst.DecodeString(null, 1034390952, 5) + result.ToString() + XmlCustomConst.DecodeString(null, 1034390949, 6);
				if (!string.IsNullOrEmpty(parseError))
				{
					message = message + SimpleTextToMmConverter.DecodeString(null, 4, 571029979) + parseError + XmlCustomConst.DecodeString(null, 1034390950, 5);
				}
				var answer = MessageBox.Show(message + SimpleTextToMmConverter.DecodeString(null, 5, 571029973), XmlCustomConst.DecodeString(null, 1034390938, 5), MessageBoxButton.YesNo);
				if (answer != MessageBoxResult.Yes)
				{
					m_printer.Dispose();
					return;
				}
			}

			// Picks one of two tag name/value pairs from the flag captured from the canvas.
			if (m_AntialiasPreview)
			{
				result = ItemsManagement.PrintXmlWithTag<string, string, CustomXmlPrinter>(m_printer, XmlCustomConst.DecodeString(null, 1034390924, 7), ExportTo.GetResourceString(null, typeof(ExportTo), 0, 1863426656), 520, 573);
			}
			else
			{
				result = ItemsManagement.PrintXmlWithTag<string, string, CustomXmlPrinter>(m_printer, ExportTo.GetResourceString(null, typeof(XEllipse), 4, 1863426656), ExportTo.GetResourceString(null, typeof(XTextBox), 7, 1863426663), 104, 93);
			}

			var imagePath = XmlCustomConst.DecodeString(null, 1034390772, 2);
			// imagePath is passed by reference and receives the rendered file's location.
			result = PositioningInfo.PreviewXmlPrint<CustomXmlPrinter>(m_printer, ref imagePath, '˖', 762);
			// Disposed before the result is handled. result and imagePath are locals, so both stay
			// usable.
			m_printer.Dispose();

			// A failure shows the result code. Success with an existing file opens the viewer
			// modally, and success without a file shows a notice instead.
			if (result != CustomXmlPrintResult.CXPR_OK)
			{
				var message = XmlCustomConst.DecodeString(null, 1034390953, 4) + result.ToString() + XmlCustomConst.DecodeString(null, 1034390948, 7);
				MessageBox.Show(message, XmlCustomConst.DecodeString(null, 1034391030, 5));
			}
			else if (!string.IsNullOrEmpty(imagePath) && File.Exists(imagePath))
			{
				var viewer = new ImageViewer(imagePath);
				viewer.ShowDialog();
			}
			else
			{
				MessageBox.Show(XmlCustomWriter.LookupString(null, 1181184516, 6), XmlCustomConst.DecodeString(null, 1034391027, 0));
			}

			// Runs after all three branches. ShowDialog blocks, so the image is deleted only after
			// the viewer closes, and failures to delete are ignored.
			try
			{
				if (File.Exists(imagePath))
				{
					File.Delete(imagePath);
				}
			}
			catch (Exception) { }
		}


		/// <summary>
		/// Runs once, before the first instance or static member of the dialog is used.
		/// </summary>
		static CustomPrintDialog()
		{
			SimpleHAlignementConverter.InitializeResources();
		}


		/// <summary>
		/// Casts text to string, which throws InvalidCastException for any other class. Substring
		/// throws when the range exceeds the text. The key arguments are ignored.
		/// </summary>
		internal static string ExtractSubstring<T0>(T0 text, int startIndex, int length, int key1, short key2) where T0 : class
		{
			return ((string)(object)text).Substring(startIndex, length);
		}

		/// <summary>
		/// Selects a side from (key1 ^ key2) - 100: 0 gives Left, 1 gives Top, and 2 gives Right.
		/// For example, key1 = 100 and key2 = 1 give 101 - 100 = 1, so Top. Any other value returns
		/// the fixed constant, and Bottom is never returned.
		/// </summary>
		internal static double GetThicknessSide(ref Thickness thickness, short key1, short key2)
		{
			switch ((key1 ^ key2) - 100)
			{
				case 0:
					return thickness.Left;
				case 1:
					return thickness.Top;
				case 2:
					return thickness.Right;
				default:
					return 0.29525865028540565;
			}
		}

		/// <summary>
		/// Returns the composed text of the event. Both key arguments are ignored.
		/// </summary>
		internal static string GetInputText<T0>(T0 args, char key1, int key2) where T0 : TextCompositionEventArgs
		{
			return args.Text;
		}

		/// <summary>
		/// Returns every selected file name of the dialog. The key arguments are unused.
		/// </summary>
		internal static string[] GetSelectedFileNames<T0>(T0 dialog, int key1, short key2) where T0 : Microsoft.Win32.FileDialog
		{
			return dialog.FileNames;
		}

		/// <summary>
		/// Returns the control's current items source, which may be null. The key arguments are
		/// unused.
		/// </summary>
		internal static System.Collections.IEnumerable GetItemsSource<T0>(T0 control, int key1, short key2) where T0 : ItemsControl
		{
			return control.ItemsSource;
		}

	}
}
