/*
 * Dialog that edits a BarcodeZintOptions: the constructor loads the input mode, three integer
 * options and the primary text into the boxes, OK parses them into a new Options value and closes
 * with DialogResult true, and Cancel closes with false and leaves Options null.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using ControlPropertiesTool.Utils;
using VALBETOR.Utils;

namespace ControlPropertiesTool
{
	public partial class BarcodeOptions
	{
		/// <summary>
		/// Marks an option left blank: the constructor shows it as an empty box, and OK stores it
		/// for any box whose trimmed text is empty.
		/// </summary>
		private const int UnsetOptionValue = 1515870810;

		public BarcodeZintOptions Options { get; set; }

		public BarcodeOptions(BarcodeZintOptions options)
		{
			InitializeComponent();
			Options = null;
			var inputMode = options.InputMode;
			// An input mode outside 0 to 2 falls back to index 1, so 5 becomes 1.
			if (inputMode < 0 || inputMode > 2) inputMode = 1;
			InputModeBox.SelectedIndex = inputMode;
			Option1Box.Text = String.Empty;
			Option2Box.Text = String.Empty;
			Option3Box.Text = String.Empty;

			if (options.Option1 != UnsetOptionValue)
				Option1Box.Text = options.Option1.ToString();
			if (options.Option2 != UnsetOptionValue)
				Option2Box.Text = options.Option2.ToString();
			if (options.Option3 != UnsetOptionValue)
				Option3Box.Text = options.Option3.ToString();
			PrimaryBox.Text = options.Primary;
		}

		private void BtnCancelClick(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
			Close();
		}

		private void BtnOkClick(object sender, RoutedEventArgs e)
		{
			// Any parse failure, such as a value above Int32.MaxValue, leaves Options null, so the
			// dialog stays open after the message.
			try
			{
				var val1 = Option1Box.Text.Trim().Length > 0
					? Int32.Parse(Option1Box.Text)
					: UnsetOptionValue;
				var val2 = Option2Box.Text.Trim().Length > 0
					? Int32.Parse(Option2Box.Text)
					: UnsetOptionValue;
				var val3 = Option3Box.Text.Trim().Length > 0
					? Int32.Parse(Option3Box.Text)
					: UnsetOptionValue;
				var inputMode = InputModeBox.SelectedIndex;

				Options = new BarcodeZintOptions(inputMode, PrimaryBox.Text, val1, val2, val3);
			} catch (Exception)
			{
				Options = null;
				MessageBox.Show(CustomUiProvider.InputCodeInvalid);
			}

			if (Options != null)
			{
				DialogResult = true;
				Close();
			}
		}

		private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
		{
			// Rejects typed text that contains any non-digit, so a minus sign cannot be typed.
			var regex = new Regex("[^0-9]+");
			e.Handled = regex.IsMatch(e.Text);
		}

		private void BtnResetClick(object sender, RoutedEventArgs e)
		{
			InputModeBox.SelectedIndex = 1;
			Option1Box.Text = String.Empty;
			Option2Box.Text = String.Empty;
			Option3Box.Text = String.Empty;
			PrimaryBox.Text = String.Empty;
		}
	}
}
