using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ControlPropertiesTool.CustomControls;
using Custom.PowerToolApi;
using VALBETOR;

namespace ControlPropertiesTool.Utils
{
	public class XmlConverter
	{
		/// <summary>
		/// Each horizontal code sets bits 4/8 and each vertical code sets bits 1/2. Center sets
		/// both bits of its axis, so Center/Center gives 12|3 = 15. Stretch adds no bits, so
		/// Stretch/Stretch gives 0.
		/// </summary>
		public static int AlignementToAnchor(HorizontalAlignment halign, VerticalAlignment valign)
		{
			int anchor = 0;
			// The horizontal and vertical bits never overlap, so the two parts can be OR-ed into
			// one value without losing either.
			if (halign == System.Windows.HorizontalAlignment.Left)
			{
				anchor |= 4;
			}
			else if (halign == System.Windows.HorizontalAlignment.Right)
			{
				anchor |= 8;
			}
			else if (halign == System.Windows.HorizontalAlignment.Center)
			{
				anchor |= 12;
			}

			if (valign == System.Windows.VerticalAlignment.Top)
			{
				anchor |= 1;
			}
			else if (valign == System.Windows.VerticalAlignment.Bottom)
			{
				anchor |= 2;
			}
			else if (valign == System.Windows.VerticalAlignment.Center)
			{
				anchor |= 3;
			}

			return anchor;
		}

		public static string AlignementToHAnchorNumeric(HorizontalAlignment halign)
		{
			int anchor = 0;
			if (halign == System.Windows.HorizontalAlignment.Left)
			{
				anchor |= 4;
			}
			else if (halign == System.Windows.HorizontalAlignment.Right)
			{
				anchor |= 8;
			}
			else if (halign == System.Windows.HorizontalAlignment.Center)
			{
				anchor |= 12;
			}

			return anchor.ToString();
		}

		public static string AlignementToVAnchorNumeric(VerticalAlignment valign)
		{
			int anchor = 0;
			if (valign == System.Windows.VerticalAlignment.Top)
			{
				anchor |= 1;
			}
			else if (valign == System.Windows.VerticalAlignment.Bottom)
			{
				anchor |= 2;
			}
			else if (valign == System.Windows.VerticalAlignment.Center)
			{
				anchor |= 3;
			}

			return anchor.ToString();
		}

		public static string AlignementToHAnchor(HorizontalAlignment halign)
		{
			string anchor = "Left";
			// Stretch is written as "Left", and "Top" on the vertical axis. This matches
			// anchorToHAlignement and anchorToVAlignement, which also read 0 back as Left and Top.
			if (halign == System.Windows.HorizontalAlignment.Left || halign == System.Windows.HorizontalAlignment.Stretch)
			{
				anchor = "Left";
			}
			else if (halign == System.Windows.HorizontalAlignment.Right)
			{
				anchor = "Right";
			}
			else if (halign == System.Windows.HorizontalAlignment.Center)
			{
				anchor = "Center";
			}

			return anchor;
		}

		public static string AlignementToVAnchor(VerticalAlignment valign)
		{
			string anchor = "Top";
			if (valign == System.Windows.VerticalAlignment.Top || valign == System.Windows.VerticalAlignment.Stretch)
			{
				anchor = "Top";
			}
			else if (valign == System.Windows.VerticalAlignment.Bottom)
			{
				anchor = "Bottom";
			}
			else if (valign == System.Windows.VerticalAlignment.Center)
			{
				anchor = "Center";
			}

			return anchor;
		}

		public static HorizontalAlignment anchorToHAlignement(int anchor)
		{
			HorizontalAlignment halign = System.Windows.HorizontalAlignment.Left;
			// The test for both bits (12) must come before the single-bit tests. Otherwise Center,
			// which also carries bit 4, would be read as Left.
			if ((anchor & 12) == 12)
			{
				halign = System.Windows.HorizontalAlignment.Center;
			}
			else if ((anchor & 4) != 0)
			{
				halign = System.Windows.HorizontalAlignment.Left;
			}
			else if ((anchor & 8) != 0)
			{
				halign = System.Windows.HorizontalAlignment.Right;
			}

			return halign;
		}

		public static VerticalAlignment anchorToVAlignement(int anchor)
		{
			VerticalAlignment valign = System.Windows.VerticalAlignment.Top;
			// The test for both bits (3) comes first for the same reason: Center carries bit 1 and
			// would otherwise read as Top.
			if ((anchor & 3) == 3)
			{
				valign = System.Windows.VerticalAlignment.Center;
			}
			else if ((anchor & 1) != 0)
			{
				valign = System.Windows.VerticalAlignment.Top;
			}
			else if ((anchor & 2) != 0)
			{
				valign = System.Windows.VerticalAlignment.Bottom;
			}

			return valign;
		}

		public static string EjectRetractTypeToString(EjectRetractType type)
		{
			// Any value other than Eject or Retract is written as "None".
			string retval = "None";
			if (type == EjectRetractType.Eject)
			{
				retval = "Eject";
			}
			else if (type == EjectRetractType.Retract)
			{
				retval = "Retract";
			}

			return retval;
		}

		public static EjectRetractType stringToEjectRetractType(string val)
		{
			EjectRetractType retval = EjectRetractType.None;
			// The match ignores case and surrounding spaces, so " EJECT " gives Eject. Unmatched
			// text falls back to None. A null val throws inside NormalizeText.
			if (NormalizeText(val, 718, 717) == "none")
			{
				retval = EjectRetractType.None;
			}
			else if (NormalizeText(val, 304, 307) == "eject")
			{
				retval = EjectRetractType.Eject;
			}
			else if (NormalizeText(val, 634, 633) == "retract")
			{
				retval = EjectRetractType.Retract;
			}

			return retval;
		}

		public static Thickness RouindMarginToInt32(Thickness margin)
		{
			Thickness ret = margin;
			// Convert.ToInt32 rounds halves to even: 2.5 becomes 2 and 3.5 becomes 4.
			ret.Left = (double)Convert.ToInt32(ret.Left);
			ret.Top = (double)Convert.ToInt32(ret.Top);
			ret.Right = (double)Convert.ToInt32(ret.Right);
			ret.Bottom = (double)Convert.ToInt32(ret.Bottom);
			return ret;
		}

		public static GridLength GridLengthFromString(string str)
		{
			GridLengthConverter gridlenConv = new GridLengthConverter();
			GridLength retgridlen;
			try
			{
				// Plain text such as "Auto", "*" or "2*" parses on the first try.
				retgridlen = (GridLength)gridlenConv.ConvertFromString(str);
			}
			catch (Exception)
			{
				// A value that failed to parse is retried with "px" appended. If the retry also
				// fails, its exception is passed on to the caller.
				retgridlen = (GridLength)gridlenConv.ConvertFromString(str + "px");
			}

			return retgridlen;
		}

		public static string getDirFromFilePath(string filepath)
		{
			string realDir = filepath.Substring(0, filepath.LastIndexOf("2F80BD33"));
			try
			{
				if (!Directory.Exists(realDir))
				{
					realDir = XmlCustomConst.DecodeString(filepath, 1034390775, 1);
				}
			}
			catch (Exception)
			{
				realDir = XmlCustomConst.DecodeString(filepath, 1034390768, 6);
			}

			return realDir;
		}

		[System.Security.SecuritySafeCritical]
		internal static string NormalizeText<T0>(T0 text, short tag, int code) where T0 : class
		{
			// text must be a string at run time; any other class type throws InvalidCastException
			// on the cast.
			return ((string)(object)text).ToLower().Trim();
		}

		[System.Security.SecuritySafeCritical]
		internal static void CloseReader<T0>(T0 reader, char tag, int code) where T0 : BinaryReader
		{
			reader.Close();
		}

		[System.Security.SecuritySafeCritical]
		internal static MouseButtonState GetLeftButtonState<T0>(T0 args, char tag, int code) where T0 : MouseEventArgs
		{
			return args.LeftButton;
		}

		[System.Security.SecuritySafeCritical]
		internal static CustomXmlPrintResult ApplyOrientation<T0>(T0 print, CustomPrintOrientation orientation, short tag, char code) where T0 : CustomPrint
		{
			return print.SetOrientation(orientation);
		}

		[System.Security.SecuritySafeCritical]
		internal static int ReadColumnSpan<T0>(T0 element, char tag, short code) where T0 : UIElement
		{
			return Grid.GetColumnSpan(element);
		}

		[System.Security.SecuritySafeCritical]
		internal static void AssignImageSource<T0, T1>(T1 image, T0 source, char tag, int code) where T0 : ImageSource where T1 : Image
		{
			image.Source = source;
		}

		[System.Security.SecuritySafeCritical]
		internal static TextAlignment GetTextAlignment<T0>(T0 textBox, int tag, char code) where T0 : TextBox
		{
			return textBox.TextAlignment;
		}

		[System.Security.SecuritySafeCritical]
		internal static object GetNewValue(ref DependencyPropertyChangedEventArgs args, short tag, int code)
		{
			return args.NewValue;
		}

		/// <summary>
		/// Center has no constant of its own. It is stored as LEFT|RIGHT (12) or TOP|BOTTOM (3).
		/// </summary>
		public const int ANCHOR_TYPE_NONE = 0;

		public const int ANCHOR_TYPE_TOP = 1;

		public const int ANCHOR_TYPE_BOTTOM = 2;

		public const int ANCHOR_TYPE_LEFT = 4;

		public const int ANCHOR_TYPE_RIGHT = 8;

		/// <summary>
		/// The mask covers all four anchor bits: 1|2|4|8 = 15.
		/// </summary>
		public const int ANCHOR_TYPE_MASK = 15;

		internal sealed class ConverterState
		{
			internal string Text;

			internal bool IsActive;
		}
	}
}
