/*
 * Records undo history for edits made in a properties panel for the selected control. The text-box
 * handlers compare the box's text with the matching property of selectedControl (name, grid row,
 * row span, column, column span, image source, text, font family, font size) and call
 * UndoManager.RecordChange only when the two differ. The combo-box handlers go through
 * BuildPositionRecord, which turns the item that was just deselected into a LayoutNode holding
 * that item's index. That node is recorded alone or, for the position list, in a batch with the
 * control's saved position. Every handler does nothing unless selectedControl implements
 * IXControl.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using ControlPropertiesTool.Utils;
using ControlPropertiesTool.CustomControls;
using App.UndoHistory;
using System.Windows.Markup;
using ControlPropertiesTool;
using VALBETOR.CustomControls;
using VALBETOR.Utils;

namespace VALBETOR
{
    public partial class ControlProperties : UserControl, IComponentConnector
    {
        /// <summary>
        /// Compares the box's text with the control's Name, so an unchanged name leaves the undo
        /// history untouched.
        /// </summary>
        private void OnExportConverterClick(object sender, RoutedEventArgs e)
        {
            if ((this.selectedControl as IXControl) != null)
            {
                if ((sender as TextBox).Text != (this.selectedControl as FrameworkElement).Name)
                {
                    // Passes the control, its runtime type and a looked-up string to UndoManager;
                    // the sibling handlers below follow the same pattern with different properties
                    // and lookup arguments.
                    UndoManager.RecordChange(this.selectedControl, this.selectedControl.GetType(), ExportTo.GetResourceString(null, typeof(XmlConverter), 7, 1863426417));
                }
            }
        }

        private void OnExportAliasRowClick(object sender, RoutedEventArgs e)
        {
            if ((this.selectedControl as IXControl) != null)
            {
                // Row is an int, so the comparison is textual: typing "02" when Row is 2 counts as
                // a change and is recorded.
                if ((sender as TextBox).Text != (this.selectedControl as IXControl).Row.ToString())
                {
                    UndoManager.RecordChange(this.selectedControl, this.selectedControl.GetType(), ExportTo.GetResourceString(null, typeof(AliasName), 7, 1863426758));
                }
            }
        }

        private void OnExportRowSpanClick(object sender, RoutedEventArgs e)
        {
            if ((this.selectedControl as IXControl) != null)
            {
                if ((sender as TextBox).Text != (this.selectedControl as IXControl).RowSpan.ToString())
                {
                    UndoManager.RecordChange(this.selectedControl, this.selectedControl.GetType(), ExportTo.GetResourceString(null, typeof(BARCODE_ERROR_LIST), 6, 1863426759));
                }
            }
        }

        private void OnExportColumnClick(object sender, RoutedEventArgs e)
        {
            if ((this.selectedControl as IXControl) != null)
            {
                if ((sender as TextBox).Text != (this.selectedControl as IXControl).Column.ToString())
                {
                    UndoManager.RecordChange(this.selectedControl, this.selectedControl.GetType(), ExportTo.GetResourceString(null, typeof(BarcodeObjType), 3, 1863426754));
                }
            }
        }

        private void OnExportColumnSpanClick(object sender, RoutedEventArgs e)
        {
            if ((this.selectedControl as IXControl) != null)
            {
                if ((sender as TextBox).Text != (this.selectedControl as IXControl).ColumnSpan.ToString())
                {
                    UndoManager.RecordChange(this.selectedControl, this.selectedControl.GetType(), ExportTo.GetResourceString(null, typeof(Properties.Resources), 5, 1863426756));
                }
            }
        }

        /// <summary>
        /// Returns a LayoutNode describing the combo-box entry that was deselected, or null when
        /// there is nothing to record.
        /// </summary>
        private LayoutNode BuildPositionRecord(object sender, SelectionChangedEventArgs eventArgs, string v)
        {
            object e = null;

            object o = null;

            int depthItem = -1;

            if (sender is ComboBox)
            {
                // A record is built only while the drop-down is open and something was deselected,
                // so changes made from code with the list closed return null.
                if ((sender as ComboBox).IsDropDownOpen && eventArgs.RemovedItems != null && eventArgs.RemovedItems.Count > 0)
                {
                    e = eventArgs.RemovedItems[0];
                    int index = 0;
                    for (;;)
                    {
                        // Linear search by reference equality, because == on object compares
                        // references, not values.
                        if (index >= (sender as ComboBox).Items.Count)
                            break;
                        else if (e == ((sender as ComboBox).Items[index]))
                        {
                            // Example: if the removed item is the third entry, the loop stops with
                            // depthItem = 2, and that index goes into the node.
                            depthItem = index;
                            break;
                        }
                        index++;

                    }
                    // An index of -1 means the removed item is no longer in Items, so no node is
                    // created and null is returned.
                    if (depthItem != -1)
                        o = new LayoutNode(this.selectedControl, this.selectedControl.GetType(), v, depthItem, false);
                }
            }
            return o as LayoutNode;
        }

        /// <summary>
        /// Follows the same rules as BuildPositionRecord but returns the deselected item itself
        /// instead of a LayoutNode.
        /// </summary>
        private object GetSelectedComboItem(object sender, SelectionChangedEventArgs eventArgs)
        {
            object itemRes = null;
            var item = null as object;

            if (sender is ComboBox)
            {
                 // Null unless the drop-down is open and RemovedItems has at least one entry; only
                 // the first removed item is considered.
                 item = ((sender as ComboBox).IsDropDownOpen && eventArgs.RemovedItems != null && eventArgs.RemovedItems.Count > 0 ? eventArgs.RemovedItems[0] : null);
                 if (item != null)
                 {
                     for (int i = 0; i < (sender as ComboBox).Items.Count; i++)
                     {

                         // Returns the list's own instance that matches the removed item, and null
                         // if it is not found.
                         if (item == (sender as ComboBox).Items[i])
                         {
                             itemRes = (sender as ComboBox).Items[i];
                             break;
                         }

                     }
                 }
            }
            return itemRes;
        }

        /// <summary>
        /// Records the position change as one batch of two nodes, so the saved position and the
        /// deselected index go into the history together.
        /// </summary>
        private void SavePositionList(object sender, SelectionChangedEventArgs e)
        {
            if ((this.selectedControl as IXControl) != null)
            {
                LayoutNode depthItem;
                depthItem = BuildPositionRecord(sender, e, XmlCustomWriter.LookupString(null, 1181186012, 1));
                if (depthItem != null)
                {
                    List<LayoutNode> depthItems = new List<LayoutNode>();
                    // The first node carries the control's SavedPosition value, captured at the
                    // time of this call, ahead of the combo-box node.
                    depthItems.Add(new LayoutNode(this.selectedControl, this.selectedControl.GetType(), ExportTo.GetResourceString(null, typeof(PositioningInfo), 4, 1863426757), (this.selectedControl as IXControl).SavedPosition, false));
                    depthItems.Add(depthItem);
                    // RecordActions takes the array as a single unit, unlike the single-node
                    // RecordAction used by the font handlers.
                    UndoManager.RecordActions(depthItems.ToArray());
                }
            }
        }

        private void OnExportWriterClick(object sender, RoutedEventArgs e)
        {
            if ((this.selectedControl as IXControl) != null)
            {
                // Compares against the image Source as a string, which requires the selected
                // control to be an XImage.
                if ((sender as TextBox).Text != (this.selectedControl as XImage).Source.ToString())
                {
                    UndoManager.RecordChange(this.selectedControl, this.selectedControl.GetType(), XmlCustomWriter.LookupString(null, 1181186590, 1));
                }
            }
        }

        private void OnExportPositionClick(object sender, RoutedEventArgs e)
        {
            if ((this.selectedControl as IXControl) != null)
            {
                // Compares against the XTextBox Text property; the handlers from here on expect an
                // XTextBox.
                if ((sender as TextBox).Text != (this.selectedControl as XTextBox).Text)
                {
                    UndoManager.RecordChange(this.selectedControl, this.selectedControl.GetType(), XmlCustomWriter.LookupString(null, 1181186567, 7));
                }
            }
        }

        private void OnExportAppClick(object sender, RoutedEventArgs e)
        {
            if ((this.selectedControl as IXControl) != null)
            {
                if ((sender as TextBox).Text != (this.selectedControl as XTextBox).FontFamily.ToString())
                {
                    UndoManager.RecordChange(this.selectedControl, this.selectedControl.GetType(), ExportTo.GetResourceString(null, typeof(ControlPropertiesTool.App), 0, 1863427496));
                }
            }
        }

        private void OnExportBarcodeClick(object sender, RoutedEventArgs e)
        {
            // Formats FontSize through the same converter the text box displays with, so both
            // sides are compared as identically formatted strings.
            SimpleDoubleFontSizeConverter converter = new SimpleDoubleFontSizeConverter();
            if ((this.selectedControl as IXControl) != null)
            {
                // The converter is called with null target type, parameter and culture, and its
                // result is cast to string.
                string fontSizeText = (string)converter.Convert((this.selectedControl as XTextBox).FontSize, null, null, null);
                if ((sender as TextBox).Text != fontSizeText)
                {
                    UndoManager.RecordChange(this.selectedControl, this.selectedControl.GetType(), XmlCustomConst.DecodeString(null, 1034389840, 3));
                }
            }
        }

        /// <summary>
        /// Records the deselected entry, then may show a bold/italic warning about the font named
        /// in EntryTextBox02.
        /// </summary>
        private void OnFontBoldItalicChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((this.selectedControl as IXControl) != null)
            {
                LayoutNode Item;
                Item = BuildPositionRecord(sender, e, XmlCustomConst.DecodeString(null, 1034391372, 7));
                if (Item != null)
                {
                    UndoManager.RecordAction(Item);
                    // The check runs only when index 1 is selected in ComboBoxFirst and
                    // FontSelection.ShowCheckBoldItalicDialog is set.
                    if (this.ComboBoxFirst.SelectedIndex == 1 && FontSelection.ShowCheckBoldItalicDialog)
                    {
                        bool styleIsBold, styleIsItalic;
                        // Looks up the font named in EntryTextBox02; the bold and italic flags are
                        // used only when the font is found.
                        bool itemIsFound = FontSelection.CheckFontFromNameIsBoldItalic(this.EntryTextBox02.Text, out styleIsBold, out styleIsItalic);
                        if (itemIsFound)
                        {
                            // The warning is shown only when the font lacks a bold style.
                            if (!styleIsBold)
                            FontSelection.ShowDialogWarningBoldItalic(styleIsBold, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors OnFontBoldItalicChanged but uses ComboBoxSecond and checks the italic style.
        /// </summary>
        private void OnFontStyleChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((this.selectedControl as IXControl) != null)
            {
                object Item;
                Item = BuildPositionRecord(sender, e, SimpleTextToMmConverter.DecodeString(null, 8, 571030332));
                // BuildPositionRecord returns null when there is nothing to record, so the type
                // test also skips that case.
                if (Item is LayoutNode)
                {
                    UndoManager.RecordAction(Item as LayoutNode);
                    if (this.ComboBoxSecond.SelectedIndex == 1 && FontSelection.ShowCheckBoldItalicDialog)
                    {
                        bool styleIsBold, styleIsItalic;
                        bool itemIsFound = FontSelection.CheckFontFromNameIsBoldItalic(this.EntryTextBox02.Text, out styleIsBold, out styleIsItalic);
                        if (itemIsFound)
                        {
                            // The warning is shown only when the found font lacks an italic style.
                            if (!styleIsItalic)
                            FontSelection.ShowDialogWarningBoldItalic(true, styleIsItalic);
                        }
                    }
                }
            }
        }
    }
}
