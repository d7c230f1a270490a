/*
 * Event handlers for the selected Grid and the edit text box. The column and row handlers open a
 * RowColumnDefinitions dialog. On confirmation they record an undo step, replace the grid's
 * definitions with the dialog's and reapply every child's cell alignment. The items handler
 * replaces the grid's children with the ItemsManagement dialog's collection and reloads Model.
 * Each Grid handler does nothing unless selectedControl is a Grid, the dialog returns true and its
 * Collection is non-null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;

using App.UndoHistory;
using VALBETOR.CustomControls;
using VALBETOR.Utils;
using ControlPropertiesTool;
using ControlPropertiesTool.Utils;


namespace VALBETOR {
    /// <summary>
    /// Interaction logic for ControlProperties.xaml
    /// </summary>
    public partial class ControlProperties : UserControl {

        #region --- Methods&Events ---
        /// <summary>
        /// Replaces the selected Grid's column definitions with those edited in the dialog. An undo
        /// step is recorded first. The grid is handed to the dialog by ref.
        /// </summary>
        private void ConfigureColumns(object sender, RoutedEventArgs e) {
            if(selectedControl is Grid) {
                Grid parent = selectedControl as Grid;
                var cdDial = new RowColumnDefinitions(RowColumnDefType.COLUMN, ref parent);
                var result = cdDial.ShowDialog();
                // ShowDialog returns bool?; a null result counts as Cancel, so only an explicit
                // true continues.
                if(result ?? false) {
                    if(cdDial.Collection != null) {
                        // Starts empty; after the undo record is made, it receives the grid's old
                        // column definitions in their original order.
                        var newCdefColl = new List<ColumnDefinition>();
                        bool allRequestedReceived = false;

                        // The list is still empty here, and a grid with no column definitions yet
                        // does not count as a match, so the flag stays false.
                        if(newCdefColl.Count == parent.ColumnDefinitions.Count && parent.ColumnDefinitions.Count > 0) {
                            allRequestedReceived = true;
                            // Compares by reference, index by index, and stops at the first
                            // mismatch.
                            for(int i = 0; i < parent.ColumnDefinitions.Count; i++) {
                                if(parent.ColumnDefinitions[i] != newCdefColl[i]) {
                                    allRequestedReceived = false;
                                    break;
                                }

                            }
                        }

                        if(allRequestedReceived == false) {
                            var primitives = new List<LayoutNode>();
                            // The first undo node is the grid itself, with newCdefColl and the
                            // flag true; the child nodes below carry a Position and false.
                            primitives.Add(new LayoutNode(parent, parent.GetType(),
                                ExportTo.GetResourceString(null, typeof(BarcodeOptions), 3, 1863426864),
                                newCdefColl, true));

                            foreach(var chElement in parent.Children) {
                                var element = chElement as FrameworkElement;
                                // item must exist and to be a supported type (presence of 'Position' property)
                                if(chElement is IXControl) {
                                    // Position is read here, before any definition changes, so
                                    // each node holds the child's cell from the layout being
                                    // replaced.
                                    primitives.Add(new LayoutNode(element,
                                        element.GetType(),
                                        ExportTo.GetResourceString(null, typeof(FontSizeSimpleConverter), 2, 1863426755),
                                        (element as IXControl).Position,
                                        false));
                                }
                            }

                            // Recording happens before any definition is removed or added.
                            UndoManager.RecordActions(primitives.ToArray());

                            // Always removes index 0 and appends it. Old columns A, B, C end up as
                            // [A, B, C] in newCdefColl, and the grid is left with none.
                            while(parent.ColumnDefinitions.Count > 0) {
                                newCdefColl.Add(parent.ColumnDefinitions.ElementAt(0));
                                parent.ColumnDefinitions.RemoveAt(0);
                            }

                            // The foreach casts each entry to MyColumnDefinition, so an entry of
                            // another type would throw InvalidCastException. Each Elem is added in
                            // the dialog's order.
                            foreach(MyColumnDefinition item in cdDial.Collection) {
                                parent.ColumnDefinitions.Add(item.Elem);
                            }

                            // Forces a layout pass so the new columns are measured before
                            // alignment is reapplied.
                            parent.UpdateLayout();

                            // Every child goes through the as cast, not only IXControl ones;
                            // children that are not FrameworkElement arrive as null.
                            foreach(var item in parent.Children) {
                                GridLayoutHelper.ApplyCellAlignment(item as FrameworkElement, parent, false);
                            }
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Row counterpart of ConfigureColumns, with the same steps on RowDefinitions. It uses the
        /// dialog in ROW mode and a different string lookup for the grid's undo node.
        /// </summary>
        private void ConfigureRows(object sender, RoutedEventArgs e) {
            if(selectedControl is Grid) {
                var parent = selectedControl as Grid;
                var rdDial = new RowColumnDefinitions(RowColumnDefType.ROW, ref parent);
                var result = rdDial.ShowDialog();
                if(result ?? false) {
                    if(rdDial.Collection != null) {
                        var newRdefColl = new List<RowDefinition>();
                        bool allRequestedReceived = false;

                        // This comparison works the same way as the one for columns: with the list
                        // still empty, a grid with no row definitions does not count as a match.
                        if(newRdefColl.Count == parent.RowDefinitions.Count && parent.RowDefinitions.Count > 0) {
                            // Only reached when the grid already has rows and the list matches it
                            // in count.
                            allRequestedReceived = true;
                            for(int i = 0; i < parent.RowDefinitions.Count; i++) {
                                if(parent.RowDefinitions[i] != newRdefColl[i]) {
                                    allRequestedReceived = false;
                                    break;
                                }
                            }
                        }

                        if(allRequestedReceived == false) {
                            List<LayoutNode> primitives = new List<LayoutNode>();
                            primitives.Add(new LayoutNode(parent, parent.GetType(),
                                XmlCustomWriter.LookupString(null, 1181184892, 2),
                                newRdefColl, true));

                            foreach(var chElement in parent.Children) {
                                var element = chElement as FrameworkElement;
                                // item must exist and to be a supported type (presence of 'Position' property)
                                if(chElement is IXControl) {
                                    // The child's current Position is captured before the rows are
                                    // replaced.
                                    primitives.Add(new LayoutNode(element,
                                        element.GetType(),
                                        ExportTo.GetResourceString(null, typeof(BARCODE_SYMBOL_STRUCT), 8, 1863426761),
                                        (element as IXControl).Position,
                                        false));
                                }
                            }

                            UndoManager.RecordActions(primitives.ToArray());

                            // The same index-0 drain as for columns, keeping the old rows in order
                            // in newRdefColl.
                            while(parent.RowDefinitions.Count > 0) {
                                newRdefColl.Add(parent.RowDefinitions.ElementAt(0));
                                parent.RowDefinitions.RemoveAt(0);
                            }

                            // Each entry is cast to MyRowDefinition, and its Elem is appended in
                            // the dialog's order.
                            foreach(MyRowDefinition item in rdDial.Collection) {
                                parent.RowDefinitions.Add(item.Elem);
                            }

                            // Lays out the new rows before each child's alignment is reapplied
                            // against them.
                            parent.UpdateLayout();

                            foreach(var item in parent.Children) {
                                GridLayoutHelper.ApplyCellAlignment(item as FrameworkElement, parent, false);
                            }
                        }
                    }
                }
            }
        }




        /// <summary>
        /// Replaces all children of the selected Grid with the ItemsManagement dialog's collection.
        /// It then reassigns Model and calls SetType with ControlPropertiesType.Grid.
        /// </summary>
        private void ManageItems(object sender, RoutedEventArgs e) {
            if(selectedControl is Grid) {
                Grid parent = selectedControl as Grid;
                var iemsMgr = new ItemsManagement(ref parent);
                var result = iemsMgr.ShowDialog();
                if(result ?? false) {
                    if(iemsMgr.Collection != null) {

                        // Removes children one at a time from the front until none remain, before
                        // the new ones are added.
                        while(parent.Children.Count > 0) {
                            parent.Children.RemoveAt(0);
                        }

                        // Added in the dialog's order, which becomes the new Children order.
                        foreach(var item in iemsMgr.Collection) {
                            parent.Children.Add(item);
                        }

                        // Model and SetType are set only after the children are replaced, so they
                        // see the new content.
                        Model = parent;
                        SetType(ControlPropertiesType.Grid);
                    }
                }
            }
        }

        /// <summary>
        /// Makes EditTextBox read-only, so its text cannot be typed into.
        /// </summary>
        private void EnableTextEditing(object sender, RoutedEventArgs e) {
            EditTextBox.IsReadOnly = true;
        }


        /// <summary>
        /// Clears the read-only flag on EditTextBox, so its text can be typed into again.
        /// </summary>
        private void DisableTextEditing(object sender, RoutedEventArgs e) {
            EditTextBox.IsReadOnly = false;
        }
        #endregion //methods

    }
}
