/*
 * Maps WPF vertical alignments to the integer indices 0, 1 and 2 and back for two-way data
 * binding, with Stretch and out-of-range indices given no match. Alongside sit small static
 * helpers that each wrap one framework call: rounding, closing an XML element, text conversion,
 * bitmap decoding, font listing, key and font-style reads, regex matching and reference
 * comparison.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Xml;
using Custom.PowerToolApi;

namespace VALBETOR.Utils
{
    /// <summary>
    /// This coverter allows us to change an int value to reflect the selected vertical alignement of a layout element.
    /// </summary>
    [ValueConversion(typeof(VerticalAlignment), typeof(int))]
    public class SimpleVAlignementConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
                              CultureInfo culture)
        {
            int result = -1;
            // Unboxing assumes a boxed VerticalAlignment; a null or any other type throws before
            // the switch.
            VerticalAlignment align = (VerticalAlignment)value;

            switch (align)
            {
                case VerticalAlignment.Top:
                    result = 0;
                    break;

                case VerticalAlignment.Bottom:
                    result = 1;
                    break;

                case VerticalAlignment.Center:
                    result = 2;
                    break;
            }

            // Stretch has no case, so it yields -1.
            return result;
        }
        public object ConvertBack(object value, Type targetType, object parameter,
                                  CultureInfo culture)
        {
            VerticalAlignment result = VerticalAlignment.Center;
            // Unboxing requires a boxed int; a long or a string throws InvalidCastException.
            int align = (int)value;

            switch (align)
            {
                case 0:
                    result = VerticalAlignment.Top;
                    break;

                case 1:
                    result = VerticalAlignment.Bottom;
                    break;

                case 2:
                    result = VerticalAlignment.Center;
                    break;

                default:
                    // UnsetValue tells the binding no value was produced, so the target property
                    // keeps its value; -1 from Stretch lands here, so Stretch does not round-trip.
                    return DependencyProperty.UnsetValue;
            }

            return result;
        }

        internal static int ToRoundedInt(double value, int token1, int token2)
        {
            // Rounds to the nearest integer with ties to even, so 2.5 gives 2 and 3.5 gives 4;
            // values beyond the int range throw OverflowException.
            return System.Convert.ToInt32(value);
        }

        internal static void CloseXmlElement<T0>(T0 writer, int token1, int token2) where T0 : XmlWriter
        {
            // Closes the innermost open element, so it needs a matching WriteStartElement earlier
            // on the same writer.
            writer.WriteEndElement();
        }

        internal static string ObjectToText<T0>(T0 item, int token1, char token2)
        {
            // A null item throws NullReferenceException.
            return ((object)item).ToString();
        }

        internal static BitmapFrame CreateBitmapFrame<T0>(T0 stream, BitmapCreateOptions createOptions, BitmapCacheOption cacheOption, int token1, char token2) where T0 : Stream
        {
            return BitmapFrame.Create(stream, createOptions, cacheOption);
        }

        internal static string[] GetAvailableFontNames<T0>(T0 printer, int token1, char token2) where T0 : CustomXmlPrinter
        {
            // The "as" cast yields null if the list is not a string array.
            return (object)printer.GetAvailableSystemFontList() as string[];
        }

        internal static Cursor GetResizeCursor(int token1, int token2)
        {
            // The XOR of the tokens selects the cursor: 63 gives 0 and Arrow, 64 gives 1 and
            // SizeNESW, e.g. token1 = 1, token2 = 65 gives 65 - 63 = 2 and null.
            switch ((token2 ^ token1) - 63)
            {
                case 0:
                    return Cursors.Arrow;

                case 1:
                    return Cursors.SizeNESW;

                default:
                    return null;
            }
        }

        internal static Key GetPressedKey<T0>(T0 args, short token1, int token2) where T0 : KeyEventArgs
        {
            return args.Key;
        }

        internal static FontStyle GetControlFontStyle<T0>(T0 control, char token1, char token2) where T0 : Control
        {
            return control.FontStyle;
        }

        internal static bool MatchesPattern<T0, T1>(T0 regex, T1 text, short token1, int token2) where T0 : Regex where T1 : class
        {
            // A non-string text throws InvalidCastException, and a null text makes IsMatch throw
            // ArgumentNullException.
            return regex.IsMatch((string)(object)text);
        }

        internal static bool IsSameReference<T0, T1>(T0 first, T1 second, char token1, int token2)
        {
            // Value-type arguments are boxed separately, so they compare false.
            return object.ReferenceEquals(first, second);
        }

        internal sealed class TextBoxHolder
        {
            internal TextBox Editor;
        }
    }
}
