/*
 * Converts WPF VerticalAlignment values to integer codes and back for data binding, with Top as 0,
 * Center as 1 and Bottom as 2. Convert returns -1 for any other alignment, such as Stretch.
 */
using System;
using System.Windows;
using System.Windows.Data;

using System.Runtime.CompilerServices;

namespace VALBETOR.Utils
{
	[ValueConversion(typeof(VerticalAlignment), typeof(Int32))]
	public class SimpleVAlignementConverter : IValueConverter
	{
		/// <summary>
		/// Virtual, so a subclass can override this mapping.
		/// </summary>
		public virtual object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			int num = -1;
			// Unboxing throws if value is null or is not a boxed VerticalAlignment.
			VerticalAlignment verticalAlignment = (VerticalAlignment)value;
			if (verticalAlignment == VerticalAlignment.Center)
			{
				num = 1;
			}
			else if (verticalAlignment == VerticalAlignment.Bottom)
			{
				num = 2;
			}
			else if (verticalAlignment == VerticalAlignment.Top)
			{
				num = 0;
			}
			return num;
		}

		public virtual object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			VerticalAlignment verticalAlignment = default(VerticalAlignment);
			// Unboxing throws unless value is a boxed int.
			int num = (int)value;
			if (num != 0)
			{
				if (num != 1)
				{
					if (num == 2)
					{
						verticalAlignment = VerticalAlignment.Bottom;
					}
				}
				else
				{
					verticalAlignment = VerticalAlignment.Center;
				}
			}
			else
			{
				verticalAlignment = VerticalAlignment.Top;
			}
			return verticalAlignment;
		}
	}
}
