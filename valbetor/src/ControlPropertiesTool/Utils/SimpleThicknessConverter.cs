using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Globalization;
using System.Xml;
using ControlPropertiesTool.CustomControls;
using VALBETOR;
using VALBETOR.CustomControls;
using VALBETOR.Utils;


namespace ControlPropertiesTool.Utils
{
    [ValueConversion(typeof(Thickness), typeof(string))]
    public class SimpleThicknessConverter : IValueConverter
    {
        /// <summary>
        /// Shared resources are set up once, before the first conversion runs.
        /// </summary>
        static SimpleThicknessConverter()
        {
            SimpleHAlignementConverter.InitializeResources();
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string converted = XmlCustomConst.DecodeString(null, 1034390769, 7);
            // The unboxing cast throws if the bound value is not a Thickness; null is not handled.
            Thickness thicknessValue = (Thickness)value;

            // Each side becomes a whole number, so fractional margins are lost on display; the
            // text joins four values with separators between them.
            int result = SimpleVAlignementConverter.ToRoundedInt(CustomPrintDialog.GetThicknessSide(ref thicknessValue, 1023, 923), 425, 486);
            converted = converted + result.ToString();

            converted = converted + XmlCustomConst.DecodeString(null, 1034390197, 1);
            result = SimpleVAlignementConverter.ToRoundedInt(CustomPrintDialog.GetThicknessSide(ref thicknessValue, 817, 852), 521, 582);
            converted = converted + result.ToString();

            converted = converted + XmlCustomConst.DecodeString(null, 1034390197, 1);
            // Convert.ToInt32 rounds half to even, so 2.5 shows as 2 and 3.5 as 4.
            result = System.Convert.ToInt32(CustomPrintDialog.GetThicknessSide(ref thicknessValue, 1000, 910));
            converted = converted + result.ToString();

            converted = converted + XmlCustomConst.DecodeString(null, 1034390199, 3);
            // Bottom is read last, completing the four-value text that ConvertBack parses again.
            result = System.Convert.ToInt32(thicknessValue.Bottom);
            converted = converted + result.ToString();

            return converted;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            object newValue;
            Thickness result;
            String strValue = value as string;
            // A new ThicknessConverter parses text in the same forms WPF accepts for a Thickness
            // in markup.
            var thicknessConverter = new ThicknessConverter();

            try
            {
                result = (Thickness)XImage.ConvertFromText<CultureInfo, string, ITypeDescriptorContext, TypeConverter>(thicknessConverter, null, culture, strValue, 341, 277);

                newValue = result;
            }
            catch (Exception)
            {
                // Text that ThicknessConverter cannot parse yields UnsetValue, so the binding
                // leaves the source property untouched instead of storing a bad margin.
                newValue = DependencyProperty.UnsetValue;
            }
            return newValue;
        }

        internal static int LastIndexOfText<T0, T1>(T0 text, T1 value, char key, char check) where T0 : class where T1 : class
        {
            return ((string)(object)text).LastIndexOf((string)(object)value);
        }

        internal static void SetRight(ref Thickness thickness, double value, short key, char check)
        {
            thickness.Right = value;
        }

        internal static double GetRowHeight<T0>(T0 row, char key, int check) where T0 : RowDefinition
        {
            return row.ActualHeight;
        }

        internal static double PowerOf(double x, double y, char key, int check)
        {
            return Math.Pow(x, y);
        }

        internal static bool IsKeyPressed(Key key, char keyCheck, int check)
        {
            return Keyboard.IsKeyDown(key);
        }

        internal static FontWeight ResolveFontWeight(int key, short check)
        {
            return FontWeights.Bold;
        }

        internal static int GetResolutionAxis<T0>(T0 resolution, int axis, char check) where T0 : PrinterResolution
        {
            // Only the low bits of axis that differ from check select the result: a difference of
            // 20 returns Y, 21 returns X, and any other value returns axis itself unchanged.
            switch ((axis ^ check) - 20)
            {
                case 0:
                    return resolution.Y;
                case 1:
                    return resolution.X;
                default:
                    return axis;
            }
        }

        internal static Assembly GetRequestingAssembly<T0>(T0 args, int key, char check) where T0 : ResolveEventArgs
        {
            return args.RequestingAssembly;
        }
    }
    [ValueConversion(typeof(double), typeof(string))]
    public class SimpleDoubleNoDecimalConverter : IValueConverter
    {
        /// <summary>
        /// Resources are initialized once, before this converter is first used.
        /// </summary>
        static SimpleDoubleNoDecimalConverter()
        {
            SimpleHAlignementConverter.InitializeResources();
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int result;
            // The unboxing cast requires a boxed double; a null or other type throws here.
            double doubleValue = (double)value;            
            String converted = null;

            // A NaN size has no whole-number form, so it shows as a word rather than a number.
            if (SimpleHAlignementConverter.IsNotANumber(doubleValue, '\u0308', 878))
                converted = XmlCustomConst.DecodeString(null, 1034390200, 8);
            else
            {
                // The size is rounded to a whole number; any fraction is lost, so ConvertBack
                // returns the rounded value, not the original.
                result = SimpleVAlignementConverter.ToRoundedInt(doubleValue, 447, 496);
                converted = result.ToString();
            }

            return converted;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Double converted;
            object newValue;

            String isString = value as string;

            try
            {
                // The special word maps back to NaN, the unset size, so the round trip with
                // Convert holds for unset values.
                if (ImageViewer.CompareValues(isString, XmlCustomConst.DecodeString(null, 1034390195, 3), 907, 947))
                    converted = Double.NaN;
                else
                    converted = FontSizeSimpleConverter.ParseDouble(value as string, 145, 'Á');

                newValue = converted;

            }
            catch (Exception)
            {
                // UnsetValue on a parse failure keeps the bound size as it was; the exception is
                // not passed on to the binding.
                newValue = DependencyProperty.UnsetValue;
            }
            return newValue;
        }

        internal static void SetMaxWidth<T0>(T0 element, double width, short key, char check) where T0 : FrameworkElement
        {
            element.MaxWidth = width;
        }

        internal static SettingsBase GetSynchronizedSettings<T0>(T0 settings, short key, char check) where T0 : SettingsBase
        {
            return SettingsBase.Synchronized(settings);
        }

        internal static void SetFilterIndex<T0>(T0 dialog, int index, int key, int check) where T0 : Microsoft.Win32.FileDialog
        {
            dialog.FilterIndex = index;
        }

        internal static XmlNodeList SelectNodeList<T0, T1>(T0 node, T1 xpath, short key, short check) where T0 : XmlNode where T1 : class
        {
            return node.SelectNodes((string)(object)xpath);
        }

        internal static object GetContent<T0>(T0 control, char key, char check) where T0 : ContentControl
        {
            return control.Content;
        }

        /// <summary>A text held by value (a field of this type needs no instance).</summary>
        internal struct TextHolder
        {
            internal string Value;
        }
}
}
