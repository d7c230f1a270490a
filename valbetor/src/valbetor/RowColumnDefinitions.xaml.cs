/*
 * Edits a copy of a grid's row or column definitions in a dialog and highlights the selected one
 * on the live grid. The constructor copies each definition of the passed grid into
 * m_Definition.Items, which the list displays. Selecting an entry draws a highlight rectangle on
 * m_Grid and loads the entry's length into the radio buttons and text box. Radio clicks or leaving
 * the text box write a new length back through ApplyLength. OK accepts the list only if its
 * lengths fit the grid, Cancel nulls Collection, and closing removes the highlight rectangles.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using VALBETOR.CustomControls;
using VALBETOR.Utils;
using System.ComponentModel;
using System.Text.RegularExpressions;
using ControlPropertiesTool.Utils;

namespace VALBETOR
{
	/// <summary>
	/// Interaction logic for RowColumnDefinitions.xaml
	/// </summary>
	public partial class RowColumnDefinitions : Window
	{
		/// <summary>
		/// The grid being edited; it receives the highlight rectangles while the dialog is open and
		/// is only read otherwise.
		/// </summary>
		private Grid m_Grid;
		/// <summary>
		/// Remembers the text box contents across radio switches, together with m_Definition.Name;
		/// both are cleared whenever the selection changes.
		/// </summary>
		private string m_StarText;
		private XImage.DefinitionEntry m_Definition;

		#region EventHandlers
		/// <summary>
		/// Accepts when any entry is star-sized, because star sizes absorb whatever space remains.
		/// Otherwise the fixed lengths must add up exactly: rows of 100 and 50 pass for a grid
		/// Height of 150 but fail for 200.
		/// </summary>
		private void OnOkClicked(object Src, RoutedEventArgs e)
		{
			bool ret1 = false;
			bool hasStar = false, hasAuto = false;
			double length = 0;
			if (m_Definition.DefType == RowColumnDefType.ROW)
			{
				foreach (MyRowDefinition entry in m_Definition.Items)
				{
					if (entry.Length.IsStar)
						hasStar = true;
					else if (entry.Length.IsAuto)
						hasAuto = true;
					else
						length += entry.Length.Value;
				}
				// For rows, auto entries without any star pass only when the grid Height is NaN,
				// that is, when no explicit height is set.
				if (hasStar)
					ret1 = true;
				else if (hasAuto)
					ret1 = double.IsNaN(m_Grid.Height);
				else
					ret1 = length == m_Grid.Height;
			}
			else
			{
				foreach (MyColumnDefinition entry in m_Definition.Items)
				{
					if (entry.Length.IsStar)
						hasStar = true;
					else if (entry.Length.IsAuto)
						hasAuto = true;
					else
						length += entry.Length.Value;
				}
				// For columns, auto entries without any star always fail, whatever the grid Width.
				if (hasStar)
					ret1 = true;
				else if (hasAuto)
					ret1 = false;
				else
					ret1 = length == m_Grid.Width;
			}
			if (ret1)
			{
				DialogResult = true;
				Close();
			}
			else
				MessageBox.Show(Constants.DataSlipTooltip);
		}
		
		/// <summary>
		/// Nulling Collection lets the caller tell a cancelled dialog from an accepted one by the
		/// list it reads back.
		/// </summary>
		private void OnCancelClicked(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
			Collection = null;
			Close();
		}

		/// <summary>
		/// New entries start as 10 star, so adding one never breaks the check in OnOkClicked.
		/// </summary>
		private void OnAddClicked(object Src, RoutedEventArgs e)
		{
			if (m_Definition.DefType == RowColumnDefType.COLUMN)
			{
				MyColumnDefinition col = new MyColumnDefinition();
				col.Elem.Width = new GridLength(10, GridUnitType.Star);
				m_Definition.Items.Add(col);
			}
			else
			{
				MyRowDefinition row = new MyRowDefinition();
				row.Elem.Height = new GridLength(10, GridUnitType.Star);
				m_Definition.Items.Add(row);
			}
			// ArrayList raises no change notifications, so the ItemsSource is detached and
			// reattached to make the list show the change.
			DefinitionList.ItemsSource = null;
			DefinitionList.ItemsSource = m_Definition.Items;
			// Selects the new last entry, which raises OnSelChanged and highlights it.
			DefinitionList.SelectedIndex = m_Definition.Items.Count - 1;
			DefinitionList.Focus();
		}

		private void OnRemoveClicked(object Src, RoutedEventArgs e)
		{
			// At least one definition must remain, so the dialog refuses to remove the last one.
			if (m_Definition.Items.Count <= 1)
			{
				if (m_Definition.DefType == RowColumnDefType.ROW)
					MessageBox.Show(Constants.DataGetB3, Constants.CannotRemoveDimension, MessageBoxButton.OK, MessageBoxImage.Error);
				else
					MessageBox.Show(SimpleTextToMmConverter.DecodeString(null, 3, 571030241), XmlCustomConst.DecodeString(null, 1034389703, 4), MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}
			// Builds a new list of every entry whose Elem is not the same object as the list's
			// SelectedValue, then swaps it in, so only the selected entry is dropped.
			ArrayList arrTemp = new ArrayList();
			foreach (object elem in m_Definition.Items)
			{
				if (m_Definition.DefType == RowColumnDefType.COLUMN)
				{
					MyColumnDefinition def = elem as MyColumnDefinition;
					if (def.Elem != DefinitionList.SelectedValue)
						arrTemp.Add(elem);
				}
				else
				{
					MyRowDefinition def = elem as MyRowDefinition;
					if (def.Elem != DefinitionList.SelectedValue)
						arrTemp.Add(elem);
				}
			}
			m_Definition.Items = arrTemp;
			DefinitionList.ItemsSource = null;
			DefinitionList.ItemsSource = m_Definition.Items;
			DefinitionList.Focus();
		}

		private void OnSelChanged(object sender, SelectionChangedEventArgs e)
		{
			// The list position is mapped to the entry's own Index, which is the value used as the
			// grid row or column for the highlight.
			int temp = DefinitionList.SelectedIndex;
			int selInd = temp;
			if (temp != -1)
			{
				if (m_Definition.DefType == RowColumnDefType.COLUMN)
					selInd = (m_Definition.Items[temp] as MyColumnDefinition).Index;
				else
					selInd = (m_Definition.Items[temp] as MyRowDefinition).Index;
			}
			// Walks backwards so RemoveAt does not shift indexes still to be visited; every
			// Rectangle child is treated as an earlier highlight.
			for (int i = m_Grid.Children.Count - 1; i >= 0; i--)
			{
				if (m_Grid.Children[i] is Rectangle)
				{
					m_Grid.Children.RemoveAt(i);
				}
			}
			Rectangle r = null;
			if (m_Definition.DefType == RowColumnDefType.COLUMN)
			{
				// The index is range-checked against the live grid, so entries added in the dialog
				// and not yet in the grid get no highlight.
				if (selInd >= 0 && selInd < m_Grid.ColumnDefinitions.Count)
				{
					r = new Rectangle();
					r.Fill = new SolidColorBrush(SystemColors.HighlightColor);
					Grid.SetColumn(r, selInd);
					Grid.SetRowSpan(r, Math.Max(1, m_Grid.RowDefinitions.Count));
					// Inserting at position 0 puts the highlight first among the children, so it
					// is drawn beneath the grid's own content.
					m_Grid.Children.Insert(0, r);
				}
			}
			else if (selInd >= 0 && selInd < m_Grid.RowDefinitions.Count)
			{
				r = new Rectangle();
				r.Fill = new SolidColorBrush(SystemColors.HighlightColor);
				Grid.SetRow(r, selInd);
				Grid.SetColumnSpan(r, Math.Max(1, m_Grid.ColumnDefinitions.Count));
				m_Grid.Children.Insert(0, r);
			}
			if (selInd != -1)
			{
				if (m_Definition.DefType == RowColumnDefType.COLUMN)
				{
					GridLength temp1 = (DefinitionList.SelectedItem as MyColumnDefinition).Length;
					if (temp1.IsAuto)
					{
						AutoRadio.IsChecked = true;
						ValueTextBox.IsEnabled = false;
						ValueTextBox.Text = Strings.DesignSubtitle;
					}
					else if (temp1.IsStar)
					{
						PixelRadio.IsChecked = true;
						ValueTextBox.IsEnabled = true;
						ValueTextBox.Text = temp1.Value.ToString();
					}
					else
					{
						StarRadio.IsChecked = true;
						ValueTextBox.IsEnabled = true;
						ValueTextBox.Text = temp1.Value.ToString();
					}
				}
				else
				{
					GridLength temp1 = (DefinitionList.SelectedItem as MyRowDefinition).Length;
					if (temp1.IsAuto)
					{
						AutoRadio.IsChecked = true;
						ValueTextBox.IsEnabled = false;
						ValueTextBox.Text = Strings.DesignSubtitle;
					}
					else if (temp1.IsStar)
					{
						PixelRadio.IsChecked = true;
						ValueTextBox.IsEnabled = true;
						ValueTextBox.Text = temp1.Value.ToString();
					}
					else
					{
						StarRadio.IsChecked = true;
						ValueTextBox.IsEnabled = true;
						ValueTextBox.Text = temp1.Value.ToString();
					}
				}
			}
			// Clearing both remembered texts stops a value typed for one entry from being offered
			// for the next.
			m_StarText = null;
			m_Definition.Name = null;
		}

		/// <summary>
		/// Builds a GridLength from the checked radio button and the text box and stores it in the
		/// selected entry. Text that is not an integer, such as "abc", becomes 10 and is written
		/// back to the box. Does nothing without a selection.
		/// </summary>
		private void ApplyLength()
		{
			bool ret1;
			int len;
			GridLength length = new GridLength(0, GridUnitType.Pixel);
			if (DefinitionList.SelectedItem == null)
				return;
			if (AutoRadio.IsChecked == true)
			{
				ValueTextBox.Text = Constants.ShowDropDownXY;
				ValueTextBox.IsEnabled = false;
				length = new GridLength(0, GridUnitType.Auto);
			}
			else if (PixelRadio.IsChecked == true)
			{
				ret1 = int.TryParse(ValueTextBox.Text, out len);
				if (!ret1)
				{
					len = 10;
					ValueTextBox.Text = len.ToString();
				}
				ValueTextBox.IsEnabled = true;
				length = new GridLength(len, GridUnitType.Star);
			}
			else if (StarRadio.IsChecked == true)
			{
				ret1 = int.TryParse(ValueTextBox.Text, out len);
				if (!ret1)
				{
					len = 10;
					ValueTextBox.Text = len.ToString();
				}
				ValueTextBox.IsEnabled = true;
				length = new GridLength(len, GridUnitType.Pixel);
			}

			if (m_Definition.DefType == RowColumnDefType.COLUMN)
				(DefinitionList.SelectedItem as MyColumnDefinition).Length = length;
			else
				(DefinitionList.SelectedItem as MyRowDefinition).Length = length;
		}

		private void OnLengthLostFocus(object sender, RoutedEventArgs e)
		{
			ApplyLength();
		}
		#endregion

		/// <summary>
		/// Before applying the new length type, swaps the text box contents: the text being left is
		/// stored in one remembered field, and the text remembered for the other mode is restored.
		/// </summary>
		private void OnLengthTypeClicked(object Src, RoutedEventArgs e)
		{
			if (AutoRadio.IsChecked != true)
			{
				if (PixelRadio.IsChecked == true)
				{
					string temp = ValueTextBox.Text;
					ValueTextBox.Text = m_StarText;
					if (temp != XmlCustomConst.DecodeString(null, 1034390997, 7))
						m_Definition.Name = temp;
				}
				else if (StarRadio.IsChecked == true)
				{
					string temp = ValueTextBox.Text;
					ValueTextBox.Text = m_Definition.Name;
					if (DefinitionList.SelectedItem != null)
					{
						double dPropVal = 0;
						if (m_Definition.DefType == RowColumnDefType.COLUMN)
							dPropVal = (DefinitionList.SelectedItem as MyColumnDefinition).ActualLength;
						else
							dPropVal = (DefinitionList.SelectedItem as MyRowDefinition).ActualLength;
						// An ActualLength of 0 is not shown, so the remembered text stays in
						// place; otherwise the rendered size is rounded to an integer, e.g. 37.6
						// becomes 38.
						if (dPropVal != 0)
							ValueTextBox.Text = Convert.ToInt32(dPropVal).ToString();
					}
					// The text ApplyLength writes for auto is not remembered, so it cannot come
					// back as a number.
					if (temp != Constants.ShowDropDownXY)
						m_StarText = temp;
				}
			}
			ApplyLength();
		}

		private void PreviewTextInputHandler(object sender, TextCompositionEventArgs e)
		{
			int h;
			Regex regex = new Regex(XmlCustomConst.DecodeString(null, 1034389553, 3));
			// Input is let through only when it does not match the pattern and the current text
			// plus the new characters still parses as an int.
			if (!regex.IsMatch(e.Text) && int.TryParse((sender as TextBox).Text + e.Text, out h))
				e.Handled = false;
			else
				e.Handled = true;
		}

		/// <summary>
		/// A click anywhere in the window moves focus to the list, which makes the text box lose
		/// focus and so applies its value.
		/// </summary>
		private void OnWindowMouseDown(object sender, MouseButtonEventArgs e)
		{
			FocusList();
		}

		private void FocusList()
		{
			DefinitionList.Focus();
		}

		private void OnHelpClicked(object sender, RoutedEventArgs e)
		{
			MessageBox.Show(XmlCustomWriter.LookupString(null, 1181185869, 4), XmlCustomConst.DecodeString(null, 1034389550, 6), MessageBoxButton.OK, MessageBoxImage.Question);
		}
		
		/// <summary>
		/// Removes the highlight rectangles from the grid so it is left without them once the
		/// dialog closes, whatever the result.
		/// </summary>
		private void OnClosing(object sender, CancelEventArgs e)
		{
			for (int i = m_Grid.Children.Count - 1; i >= 0; i--)
			{
				Rectangle r = m_Grid.Children[i] as Rectangle;
				if (r != null)
					m_Grid.Children.RemoveAt(i);
			}
		}
		
		/// <summary>
		/// Each definition is copied into a new RowDefinition or ColumnDefinition, because a WPF
		/// definition can belong to only one grid; the original's actual size is kept alongside.
		/// The name counters of both entry types are reset first.
		/// </summary>
		public RowColumnDefinitions(RowColumnDefType type, ref Grid grid)
		{
			InitializeComponent();
			m_Definition.DefType = type;
			m_Grid = grid;
			MyRowDefinition.CounterForName = 0;
			MyColumnDefinition.CounterForName = 0;

			if (m_Definition.DefType == RowColumnDefType.ROW)
			{
				Title = Constants.TemplateBrowse;
				TitleLabel.Content = Constants.RowDefinitions;
				m_Definition.Items = new ArrayList();
				foreach (RowDefinition row in grid.RowDefinitions)
				{
					RowDefinition newRow = new RowDefinition();
					newRow.Height = row.Height;
					m_Definition.Items.Add(new MyRowDefinition(newRow, row.ActualHeight));
				}
				HelpButton.Visibility = Visibility.Visible;
			}
			else
			{
				Title = Constants.BarcodeToString;
				TitleLabel.Content = Constants.NumberColumn;
				m_Definition.Items = new ArrayList();
				foreach (ColumnDefinition col in grid.ColumnDefinitions)
				{
					ColumnDefinition newCol = new ColumnDefinition();
					newCol.Width = col.Width;
					m_Definition.Items.Add(new MyColumnDefinition(newCol, col.ActualWidth));
				}
				HelpButton.Visibility = Visibility.Hidden;
			}

			DefinitionList.ItemsSource = m_Definition.Items;
			DefinitionList.DisplayMemberPath = Constants.BarcodeToGrid;
			DefinitionList.SelectedValuePath = Constants.DataNoDegreeWarning;
		}

		/// <summary>
		/// Returns the edited entries after the dialog closes; after Cancel this is null.
		/// </summary>
		public ArrayList Collection
		{
			get { return m_Definition.Items; }
			set { m_Definition.Items = value as ArrayList; }
		}

		internal sealed class DefinitionState
		{
			internal GridLength DefaultLength;
			internal bool[] AutoFlags;
			internal bool[] StarFlags;
			internal GridLength[] LengthValues;
			internal ControlPropertiesType PropertiesType;
			internal bool HasChanges;
		}
	}
	
}
