/*
 * Formats a pixel length as a millimetre string for one-way WPF bindings, and holds a set of
 * static helpers. Convert reads Canvas.CURRENT_DPI at call time, so its output follows whatever
 * that value is then. Each helper takes two key arguments and runs its operation only when the
 * keys XOR to a fixed constant; otherwise it returns null, false, a zeroed value or a fixed
 * fallback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using System.Windows.Controls;
using VALBETOR.CustomControls;
using System.Resources;
using System.Collections;
using System.IO;
using ControlPropertiesTool.Utils;
namespace VALBETOR.Utils
{
    [ValueConversion(typeof(double), typeof(string))]
    public partial class SimplePixelToMmConverter : IValueConverter
    {
        #region IValueConverter Members
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string ret = default;
            // Unboxing requires a boxed double; null or any other type throws here.
            double height = (double)value;
            if (SimpleHAlignementConverter.IsNotANumber(height, 'ô', 146))
            {
                // When the check flags the height, the text comes from XmlCustomConst.DecodeString
                // instead of a measured length.
                ret = XmlCustomConst.DecodeString(null, 1034390199, 7);
            }
            else
            {
                // There are 25.4 mm per inch, so with a DPI of 96, a height of 96 px gives 25.4
                // mm. A DPI of zero gives infinity or NaN rather than an exception.
                double mm = (height * 25.4) / Canvas.CURRENT_DPI;
                // N2 gives two decimals with group separators, so 25.4 becomes "25.40mm". The
                // culture argument is ignored here in favour of the one CreateCulture returns.
                ret = mm.ToString("N2", (IFormatProvider)SimpleDoubleFontSizeConverter.CreateCulture("en-US", 'ϊ', 'ο')) + "mm";
            }
            return ret;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returning null means target edits are never parsed back to pixels.
            return null;
        }
        #endregion
        internal static System.Windows.VerticalAlignment GetVerticalAlignment<T>(T element, int keyA, int keyB) where T : FrameworkElement
        {
            VerticalAlignment valign = default;
            // Only a key pair whose XOR is 58 returns the element's own alignment; any other pair
            // gives Top.
            if ((keyB ^ keyA) - 58 == 0)
                valign = element.VerticalAlignment;
            else
                valign = VerticalAlignment.Top;
            return valign;
        }
        internal static string[] GetFilePaths<T>(T path, short keyA, int keyB) where T : class
        {
            System.Array OpenFiles = default;
            // The XOR is zero only when both keys are equal; otherwise null is returned.
            if ((keyB ^ keyA) - 0 == 0)
            {
                OpenFiles = System.IO.Directory.GetFiles((string)(object)path);
            }
            return (string[])(object)OpenFiles;
        }
        internal static ItemCollection GetItems<T>(T control, int keyA, char keyB) where T : ItemsControl
        {
            System.Collections.IList MyArr = default;
            // A mismatched key pair returns null rather than the items.
            if ((keyA ^ keyB) - 111 == 0)
            {
                MyArr = control.Items as System.Collections.IList;
            }
            return (object)MyArr as ItemCollection;
        }
        internal sealed class StateFlags
        {
            internal bool IsActive;
            internal bool IsDirty;
        }
        internal static double ComputeCosine(double angle, char keyA, short keyB)
        {
            double potential = default;
            // The angle is in radians; a mismatched key pair returns the angle unchanged.
            if ((keyA ^ keyB) - 8 == 0)
                potential = Math.Cos(angle);
            else
                potential = angle;
            return potential;
        }
        [System.Security.SecuritySafeCritical]
        static SimplePixelToMmConverter()
        {
            // Runs once, before the first instance is created or any static member is used.
            SimpleHAlignementConverter.InitializeResources();
        }
        internal static bool CheckExists<T>(T info, char keyA, int keyB) where T : System.IO.FileSystemInfo
        {
            bool outputPathExists = default;
            if ((keyA ^ keyB) - 0 == 0)
            {
                // Equal keys return Exists; any other pair returns false.
                outputPathExists = info.Exists;
            }
            return outputPathExists;
        }
        internal static string FormatValue<T>(ref int YForDesc, T format, int keyA, short keyB) where T : class
        {
            System.IEquatable<string> axisTitle = default;
            if ((keyA ^ keyB) - 69 == 0)
            {
                // format must be a string or null, and null uses the general format. YForDesc is
                // only read, despite being passed by ref.
                axisTitle = YForDesc.ToString((string)(object)format);
            }
            return axisTitle as string;
        }
        internal static Size GetRenderSize<T>(T element, int keyA, int keyB) where T : UIElement
        {
            System.Windows.Size position = default;
            if ((keyA ^ keyB) - 84 == 0)
            {
                // A mismatched key pair returns a 0 by 0 Size.
                position = element.RenderSize;
            }
            return position;
        }
        internal static int ConvertToInt(decimal number, char keyA, char keyB)
        {
            int Left = default;
            // Convert.ToInt32 rounds half to even (2.5 gives 2, 3.5 gives 4) and throws
            // OverflowException outside the int range. A mismatched key pair gives 5.
            if ((keyB ^ keyA) - 41 == 0)
                Left = System.Convert.ToInt32(number);
            else
                Left = 5;
            return Left;
        }
        internal static System.Reflection.Assembly GetAssembly(short keyA, int keyB)
        {
            object asm = default;
            if ((keyA ^ keyB) - 32 == 0)
            {
                asm = System.Reflection.Assembly.GetExecutingAssembly();
            }
            return asm as System.Reflection.Assembly;
        }
        internal static string ConcatStrings<T, C>(C first, T second, short keyA, char keyB) where T : class where C : class
        {
            object str = default;
            if ((keyB ^ keyA) - 60 == 0)
            {
                // string.Concat treats a null part as empty; a mismatched key pair returns null.
                str = string.Concat((string)(object)first, (string)(object)second);
            }
            return str as string;
        }
        internal static System.Collections.IList GetRemovedItems<T>(T args, short keyA, int keyB) where T : SelectionChangedEventArgs
        {
            System.Collections.IList oldCol = default;
            if ((keyB ^ keyA) - 26 == 0)
            {
                oldCol = args.RemovedItems as System.Collections.IList;
            }
            return oldCol as System.Collections.IList;
        }
    }
}
