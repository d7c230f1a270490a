/*
 * Handles the property panel's alignment, column-list, radius and print-settings events for the
 * control held in selectedControl. The column buttons reorder or remove entries in childElements,
 * refresh ColumnListView and then call UpdateSelectedGrid. UpdateSelectedGrid copies that list's
 * order back into the selected grid's Children. Most edits are recorded through UndoManager before
 * or instead of being applied here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Microsoft.Win32;
using ControlPropertiesTool.CustomControls;
using ControlPropertiesTool.Utils;
using System.Drawing.Printing;

using System.Xml.Serialization;
using App.UndoHistory;
using ControlPropertiesTool;
using VALBETOR.CustomControls;
using VALBETOR.Utils;

namespace VALBETOR
{
    /// <summary>
    /// Interaction logic for ControlProperties.xaml
    /// </summary>
    public partial class ControlProperties : UserControl
    {
        private void OnAlignmentChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only runs while the sender combo's drop-down is open, so selection changes made
            // while it is closed record nothing. The three records are passed to UndoManager
            // together as one action.
            if (selectedControl is IXControl && sender is ComboBox && (sender as ComboBox).IsDropDownOpen)
            {
                List<LayoutNode> xmlProps = new List<LayoutNode>();

                LayoutNode xmlProp = BuildPositionRecord(sender, e, typeof(SimpleVAlignementConverter).ToString()) as LayoutNode;
                // Only the vertical record's value is passed through ConvertBack before recording;
                // the horizontal record is stored as BuildPositionRecord returns it.
                xmlProp.Value = new SimpleVAlignementConverter().ConvertBack(xmlProp.Value, null, null, null);
                xmlProps.Add(xmlProp);
                xmlProps.Add(BuildPositionRecord(sender, e, typeof(SimpleHAlignementConverter).ToString()) as LayoutNode);
                // Adds a third record holding the control's current Position with the flag set to
                // false.
                xmlProps.Add(new LayoutNode(selectedControl, selectedControl.GetType(), typeof(XmlCustomReader).ToString(), (selectedControl as IXControl).Position, false));
                if(xmlProps.Count>0)
                    UndoManager.RecordActions(xmlProps.ToArray()); //record all changes for undo
            }

            // Checked separately from the first block and keyed to OptionCombo02's drop-down
            // rather than the sender. Index 0 zeroes the top margin, index 1 zeroes the bottom
            // margin, and any other index except 2 leaves Margin unchanged.
            if (selectedControl is IXControl && OptionCombo02.IsDropDownOpen)
            {
                FrameworkElement tmp = selectedControl as FrameworkElement;
                if (OptionCombo02.SelectedIndex == 0)
                {
                    Thickness tmpMargin = tmp.Margin;
                    tmp.Margin = new Thickness(tmpMargin.Left, 0, tmpMargin.Right, tmpMargin.Bottom);
                }
                else if (OptionCombo02.SelectedIndex == 1)
                {
                    Thickness tmpMargin = tmp.Margin;
                    tmp.Margin = new Thickness(tmpMargin.Left, tmpMargin.Top, tmp.Margin.Right, 0);
                }
                else if (OptionCombo02.SelectedIndex == 2)
                {
                    Thickness tmpMargin = tmp.Margin;
                    tmp.Margin = new Thickness(tmpMargin.Left, 0, tmpMargin.Left, 0);
                }
            }
        }

        #region Button_Clicks

        private void OnMoveUpClicked(object sender, RoutedEventArgs e)
        {
            bool res = false;
            int obj = -1;

            if (ColumnListView.SelectedItem != null)
            {
                // Matches the selected item by reference. For example, an item at index 2 is
                // removed and reinserted at 1, and the selection then follows it to 1. An item
                // already at index 0 stops the loop without moving.
                for (int x = 0; x < childElements.Count; x++)
                {
                    if (childElements[x] == ColumnListView.SelectedItem as FrameworkElement)
                    {
                        if (x > 0)
                        {
                            childElements.RemoveAt(x);
                            childElements.Insert(x - 1, ColumnListView.SelectedItem as FrameworkElement);
                            obj = x - 1;
                            res = true;
                        }
                        break;
                    }
                }
            }

            if (res)
            {
                // Setting ItemsSource to null before reassigning the same list makes the ListView
                // rebuild its items in the new order.
                ColumnListView.ItemsSource = null;
                ColumnListView.ItemsSource = childElements;

                ColumnListView.SelectedIndex = obj;
            }

            // Called even when nothing moved; UpdateSelectedGrid returns early if the grid already
            // matches the list.
            UpdateSelectedGrid(false);
        }
        private void OnMoveDownClicked(object sender, RoutedEventArgs e)
        {
            bool res = false;
            int obj = -1;

            if (ColumnListView.SelectedItem != null)
            {
                for (int x = 0; x < childElements.Count; x++)
                {
                    // The last index is skipped, so a selected last item never matches and stays
                    // in place. With three items, one at index 1 moves to 2.
                    if (x + 1 >= childElements.Count)
                        continue;
                    if (childElements[x] == ColumnListView.SelectedItem as FrameworkElement)
                    {
                        childElements.RemoveAt(x);
                        childElements.Insert(x + 1, ColumnListView.SelectedItem as FrameworkElement);
                        obj = x + 1;
                        res = true;
                        break;
                    }
                }
            }

            if (res)
            {
                ColumnListView.ItemsSource = null;
                ColumnListView.ItemsSource = childElements;

                ColumnListView.SelectedIndex = obj;
            }
            UpdateSelectedGrid(false);
        }

        private void OnAddRemoveClicked(object sender, RoutedEventArgs e)
        {
            System.Windows.Markup.IAddChild sObj = null;
            if (ColumnListView.SelectedItem == null)
                return;

            // The undo record is written before removal and only when the item's parent is a Grid.
            // Detached items are removed without any undo entry.
            if ((ColumnListView.SelectedItem as FrameworkElement).Parent is Grid)
            {
                sObj = ((ColumnListView.SelectedItem as FrameworkElement).Parent as Grid);
                UndoManager.RecordAction(new LayoutNode(sObj as Grid, (sObj as Grid).GetType(), new SimpleMmToTextConverter().Convert(1, null, null, string.Empty).ToString(), ColumnListView.SelectedItem as FrameworkElement, true));
            }
            childElements.Remove(ColumnListView.SelectedItem as FrameworkElement);

            ColumnListView.ItemsSource = null;
            ColumnListView.ItemsSource = childElements;
            // Passing true makes UpdateSelectedGrid reload the panel as a Grid once the children
            // have changed.
            UpdateSelectedGrid(true);
        }

        private bool UpdateSelectedGrid(bool sLastItem = false)
        {
            bool res = false;

            object SelComboBox = selectedControl;
            Grid selGrid = null;

            // The target grid is selectedControl itself if it is a Grid, otherwise its parent if
            // that is a Grid. With neither, the method returns false.
            if (SelComboBox == null)
                selGrid = null;
            else if (SelComboBox is Grid)
                selGrid = SelComboBox as Grid;
            else if ((SelComboBox as FrameworkElement).Parent is Grid)
                selGrid = (SelComboBox as FrameworkElement).Parent as Grid;

            if (selGrid == null)
                return res;

            // Compares by count and then position by reference. Children [A,B,C] against list
            // [B,A,C] differ at index 0, so the grid is rebuilt.
            bool changed = selGrid.Children.Count != childElements.Count;
            for (int x = 0; !changed && x < childElements.Count; x++)
            {
                if (childElements[x] != selGrid.Children[x])
                    changed = true;
            }
            if (!changed)
                return res;

            // All children are detached first because a WPF element cannot be added to a panel
            // while it still has a parent. Elements are then re-added in list order. Returns true
            // only when this rebuild happens.
            while (selGrid.Children.Count > 0)
                selGrid.Children.RemoveAt(0);

            foreach (FrameworkElement x in childElements)
                selGrid.Children.Add(x as FrameworkElement);

            if (sLastItem)
            {
                Model = selGrid;
                SetType(ControlPropertiesType.Grid);
            }
            res = true;
            return res;
        }

        private void OnRadiusChanged(object sender, RoutedEventArgs e)
        {
            int radius = 0;
            // Non-integer or negative text in FieldBox17 shows a message and records nothing.
            bool valid = int.TryParse(FieldBox17.Text, out radius);
            if (valid && radius < 0)
                valid = false;

            if (!valid)
            {
                MessageBox.Show(new SimpleMmToTextConverter().Convert(8, null, null, string.Empty).ToString());
                return;
            }

            // Records the change only when the sender's text differs from the rectangle's current
            // Radius string. This handler does not set Radius itself.
            if ((sender as TextBox).Text != (selectedControl as XRectangle).Radius.ToString())
                UndoManager.RecordChange(selectedControl, selectedControl.GetType(), new SimpleMmToTextConverter().Convert(3, null, null, string.Empty).ToString());
        }

        private void OnPrintSettingsClicked(object sender, RoutedEventArgs e)
        {
            if (!(selectedControl is Grid))
                return;

            Grid selGrid = selectedControl as Grid;
            // The helper takes the grid by ref and returns the element whose print settings are
            // edited.
            object element = GridLayoutHelper.ResolveFrameworkElement(ref selGrid);
            if (!(element is FrameworkElement))
                return;

            Canvas canvas = element as Canvas;
            PrintSettingsForm settingsForm = new PrintSettingsForm(canvas.PrntSettings);
            bool? result = settingsForm.ShowDialog();
            // A cancelled dialog or null Settings leaves the canvas unchanged.
            if (result != true)
                return;
            if (settingsForm.Settings == null)
                return;

            // The old settings are copied into the undo record before being replaced, and only
            // when they differ from the dialog's result. The canvas then receives the result of
            // ShallowCopy rather than the dialog's own Settings object.
            if (!canvas.PrntSettings.IsEqual(settingsForm.Settings))
                UndoManager.RecordClonedChange(canvas, canvas.GetType(), typeof(AppLog).ToString(), canvas.PrntSettings.ShallowCopy(), false);

            canvas.PrntSettings = settingsForm.Settings.ShallowCopy();
        }
        #endregion
    }
}
