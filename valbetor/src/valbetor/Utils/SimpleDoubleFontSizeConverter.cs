/*
 * Converts a double pixel size into a whole-number point-size string and back, scaling by 72
 * points per inch over Canvas.CURRENT_DPI; NaN and the empty string stand for each other.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace VALBETOR.Utils
{
    [ValueConversion(typeof(double), typeof(string))]
    public partial class SimpleDoubleFontSizeConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double pixels = (double)value;
            string ret = null;
            if (double.IsNaN(pixels))
            {
                ret = string.Empty;
            }
            else
            {
                // With CURRENT_DPI at 96, 16 pixels gives 16 * 72 / 96 = 12; Convert.ToInt32
                // rounds to the nearest integer, with ties going to the even one.
                ret = System.Convert.ToInt32(pixels * 72d / Canvas.CURRENT_DPI).ToString();
            }
            return ret;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            object ret = null;
            try
            {
                string st = value as string;
                if (string.IsNullOrEmpty(st))
                {
                    // Empty or non-string input maps back to NaN, matching what Convert turns into
                    // an empty string.
                    ret = double.NaN;
                }
                else
                {
                    double resultPoint = double.Parse(st) * Canvas.CURRENT_DPI / 72d;
                    ret = resultPoint;
                }
            }
            catch (Exception)
            {
                // Text that fails to parse returns UnsetValue rather than letting the exception
                // reach the binding.
                ret = DependencyProperty.UnsetValue;
            }
            return ret;
        }

        #endregion //IValueConverter Members
    }
}
