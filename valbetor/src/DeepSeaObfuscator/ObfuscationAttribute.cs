using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Xml;

namespace DeepSeaObfuscator
{
	[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method |
		AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter |
		AttributeTargets.Delegate, AllowMultiple = true, Inherited = false)]
	[ComVisible(true)]
	internal sealed class ObfuscationAttribute : Attribute
	{
		public bool Exclude { get; set; }

		public bool ApplyToMembers { get; set; }

		public string Feature { get; set; }

		public bool StripAfterObfuscation { get; set; }

		/// <summary>
		/// Defaults exclude the target and its members and strip the attribute afterwards.
		/// </summary>
		public ObfuscationAttribute()
		{
			this.Exclude = true;
			this.ApplyToMembers = true;
			this.Feature = "Obfusticate";
			this.StripAfterObfuscation = true;
		}

		internal static void FlushWriter<T0>(T0 writer, int key, int salt) where T0 : XmlWriter
		{
			// Each helper acts only when key XOR salt equals its own constant; otherwise the call
			// silently does nothing. Here key 50 with salt 5 gives 55 and flushes.
			if (((salt ^ key) - 55) == 0)
			{
				writer.Flush();
			}
		}

		internal static void SetElementName<T0, T1>(T1 element, T0 name, short key, short salt) where T0 : class where T1 : FrameworkElement
		{
			if (((salt ^ key) - 25) == 0)
			{
				// The cast throws InvalidCastException when name is not a string.
				element.Name = (string)(object)name;
			}
		}

		internal static Type ResolveType<T0>(T0 value, int key, char salt)
		{
			if (((salt ^ key) - 103) == 0)
			{
				return ((object)value).GetType();
			}
			// When the key pair does not match, the result is always XLine rather than the runtime
			// type of value.
			return typeof(VALBETOR.CustomControls.XLine);
		}

		internal static void SetVisibility<T0>(T0 element, Visibility visibility, short key, char salt) where T0 : UIElement
		{
			if (((key ^ salt) - 87) == 0)
			{
				element.Visibility = visibility;
			}
		}

		internal static void SetBackground<T0, T1>(T1 control, T0 brush, short key, char salt) where T0 : Brush where T1 : Control
		{
			if (((salt ^ key) - 87) == 0)
			{
				control.Background = brush;
			}
		}

		internal static void SetText<T0, T1>(T1 textBox, T0 text, char key, short salt) where T0 : class where T1 : TextBox
		{
			if (((salt ^ key) - 98) == 0)
			{
				textBox.Text = (string)(object)text;
			}
		}

		internal static void SetGridPlacement<T0>(T0 element, int value, short key, short salt) where T0 : UIElement
		{
			// The selector (key ^ salt) - 25 picks the property: 0 sets Row, 1 Column, 2
			// ColumnSpan; any other result changes nothing.
			switch ((key ^ salt) - 25)
			{
				case 0:
					Grid.SetRow(element, value);
					break;
				case 1:
					Grid.SetColumn(element, value);
					break;
				case 2:
					Grid.SetColumnSpan(element, value);
					break;
			}
		}

		internal static void SetReadOnly<T0>(T0 textBox, bool readOnly, int key, int salt) where T0 : TextBoxBase
		{
			if (((salt ^ key) - 97) == 0)
			{
				textBox.IsReadOnly = readOnly;
			}
		}

		internal static void SetSelectedIndex<T0>(T0 selector, int index, char key, short salt) where T0 : Selector
		{
			if (((salt ^ key) - 48) == 0)
			{
				selector.SelectedIndex = index;
			}
		}

		internal static object GetSelectedValue<T0>(T0 selector, int key, int salt) where T0 : Selector
		{
			// A selector of 0 returns SelectedItem and 1 SelectedValue; any other result returns
			// null, so null does not always mean nothing is selected.
			switch ((salt ^ key) - 92)
			{
				case 0:
					return selector.SelectedItem;
				case 1:
					return selector.SelectedValue;
				default:
					return null;
			}
		}
	}
}
