/*
 * Converts WPF HorizontalAlignment values to integer codes and back for data binding, with Left as
 * 0, Right as 1 and Center as 2. Convert returns -1 for any other alignment, such as Stretch,
 * while ConvertBack returns DependencyProperty.UnsetValue for any integer outside 0 to 2.
 */
using System;
using System.Windows;
using System.Windows.Data;

using System.Runtime.CompilerServices;

namespace VALBETOR.Utils
{
	[ValueConversion(typeof(HorizontalAlignment), typeof(Int32))]
	public partial class SimpleHAlignementConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			int num = -1;
			// Unboxing throws if value is null or is not a boxed HorizontalAlignment.
			HorizontalAlignment horizontalAlignment = (HorizontalAlignment)value;
			if (horizontalAlignment == HorizontalAlignment.Center)
			{
				num = 2;
			}
			else if (horizontalAlignment == HorizontalAlignment.Right)
			{
				num = 1;
			}
			else if (horizontalAlignment == HorizontalAlignment.Left)
			{
				num = 0;
			}
			return num;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			HorizontalAlignment horizontalAlignment = default(HorizontalAlignment);
			object result = default(object);
			int num = (int)value;
			if (num != 0)
			{
				if (num != 1)
				{
					if (num == 2)
					{
						horizontalAlignment = HorizontalAlignment.Center;
						result = horizontalAlignment;
					}
					else
					{
						// UnsetValue tells the binding engine that no value was produced, so the
						// source is not updated.
						result = DependencyProperty.UnsetValue;
					}
				}
				else
				{
					horizontalAlignment = HorizontalAlignment.Right;
					result = horizontalAlignment;
				}
			}
			else
			{
				horizontalAlignment = HorizontalAlignment.Left;
				result = horizontalAlignment;
			}
			return result;
		}
	}
}
