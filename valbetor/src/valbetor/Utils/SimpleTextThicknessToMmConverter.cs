/*
 * Formats a WPF thickness string as millimetre values for one-way binding. Convert parses the text
 * with ThicknessConverter and converts each side as value * 25.4 / Canvas.CURRENT_DPI. It joins
 * Left, Top, Right and Bottom in that order, with decoded separator text between them and a
 * resource string at the end. Any parse failure makes Convert return null, and ConvertBack always
 * returns null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Shapes;
using ControlPropertiesTool;
using ControlPropertiesTool.Utils;

namespace VALBETOR.Utils
{
    [ValueConversion(typeof(string), typeof(string))]
    public class SimpleTextThicknessToMmConverter : IValueConverter
    {
        /// <summary>
        /// Calls SimpleHAlignementConverter.InitializeResources once, before the first use of this
        /// type, so the resources are ready by the time Convert first runs.
        /// </summary>
        static SimpleTextThicknessToMmConverter()
        {
            SimpleHAlignementConverter.InitializeResources();
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a string becomes null here; the parse below then fails and
            // Convert returns null.
            string text = value as string;
            Thickness thickness = default(Thickness);
            string result = null;
            ThicknessConverter converter = new ThicknessConverter();

            try
            {
                thickness = (Thickness)converter.ConvertFrom(null, culture, text);
                // This prefix is set only after the parse succeeds, so a non-null result is the
                // success flag tested below; an exception from the decode is caught the same way.
                result = XmlCustomConst.DecodeString(null, 1034390775, 1);
            }
            catch (Exception)
            {
                result = null;
            }

            if (result != null)
            {
                // With CURRENT_DPI at 96, a Left of 48 gives 48 * 25.4 / 96 = 12.7 mm.
                double mm = thickness.Left * 25.4 / Canvas.CURRENT_DPI; //MMs
                result = result + mm.ToString(XmlCustomConst.DecodeString(null, 1034389662, 3), CultureInfo.CreateSpecificCulture(XmlCustomConst.DecodeString(null, 1034390869, 7)));
                result = result + XmlCustomConst.DecodeString(null, 1034390199, 3);

                mm = thickness.Top * 25.4 / Canvas.CURRENT_DPI; //MMs
                result = result + mm.ToString(XmlCustomConst.DecodeString(null, 1034389659, 6), CultureInfo.CreateSpecificCulture(XmlCustomConst.DecodeString(null, 1034390868, 6)));
                result = result + XmlCustomConst.DecodeString(null, 1034390198, 2);

                mm = thickness.Right * 25.4 / Canvas.CURRENT_DPI; //MMs
                result = result + mm.ToString(XmlCustomConst.DecodeString(null, 1034389653, 8), CultureInfo.CreateSpecificCulture(XmlCustomConst.DecodeString(null, 1034390865, 3)));
                result = result + XmlCustomConst.DecodeString(null, 1034390199, 3);

                mm = thickness.Bottom * 25.4 / Canvas.CURRENT_DPI; //MMs
                result = result + mm.ToString(XmlCustomConst.DecodeString(null, 1034389662, 3), CultureInfo.CreateSpecificCulture(XmlCustomConst.DecodeString(null, 1034390870, 4)));

                // The resource string is appended once, after the Bottom value.
                result = result + ExportTo.GetResourceString(null, typeof(BARCODE_ERROR_LIST), 7, 1863427490);
                return result;
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        internal static double GetShapeStrokeThickness<T0>(T0 shape, short first, char second) where T0 : Shape
        {
            return shape.StrokeThickness;
        }

        internal static void ApplyVerticalAlignment<T0>(T0 element, VerticalAlignment alignment, int first, int second) where T0 : FrameworkElement
        {
            element.VerticalAlignment = alignment;
        }

        internal static decimal IncrementDecimal(decimal number, int first, int second)
        {
            // Uses decimal addition, which throws OverflowException at decimal.MaxValue instead of
            // wrapping around.
            return number + 1;
        }

        internal sealed class TextHolder
        {
            internal string FirstText;
            internal string SecondText;
            internal string ThirdText;
        }
    }
}
