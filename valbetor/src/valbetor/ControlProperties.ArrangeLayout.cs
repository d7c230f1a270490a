/*
 * Switches the selected control between automatic and fixed sizing, depending on OptionCheck02,
 * and records undo entries before any layout value changes. For a grid, one undo batch holds the
 * grid's height entries and the position of each IXControl child. Two selection handlers pass an
 * element picked in a combo box or a list view to IXControl.SelectThisDeselectOthers. Close clears
 * Model and then switches the panel to the Empty type.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using App.UndoHistory;
using VALBETOR.CustomControls;
using VALBETOR.Utils;
using ControlPropertiesTool;
using ControlPropertiesTool.Utils;

namespace VALBETOR
{
    /// <summary>
    ///    Interaction logic for ControlProperties.xaml
    /// </summary>
    public partial class ControlProperties : UserControl
    {
        /// <summary>
        /// The warning check always runs first. Then OptionCheck02 picks the branch: checked makes
        /// a grid's height automatic and removes its cap, unchecked pins the grid at its current
        /// height.
        /// </summary>
        private void OnLoadedArrangeLayout(object sender, RoutedEventArgs e)
        {
            bool hasStarRow;

            // The dialog appears only for a grid while ActionButton05 is visible and
            // WarningAuto.checkedDontShow is false. The scan stops at the first star-sized row it
            // finds.
            if (selectedControl is Grid && ActionButton05.IsVisible && !WarningAuto.checkedDontShow)
            {
                hasStarRow = false;
                foreach (RowDefinition rowDefinition in ((Grid)selectedControl).RowDefinitions)
                {
                    GridLength RowDef = rowDefinition.Height;

                    if (RowDef.IsStar)
                    {
                        hasStarRow = true;
                        break;
                    }
                }

                if (hasStarRow)
                {
                    WarningAuto app = new ControlPropertiesTool.WarningAuto();
                    app.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    // ShowDialog blocks, so the layout changes below happen only after the dialog
                    // closes. Its result is not read, so they happen either way.
                    app.ShowDialog();
                }
            }

            if (OptionCheck02.IsChecked == true)
            {
                if (selectedControl is Grid)
                {
                    Grid grid = selectedControl as Grid;
                    // All entries gathered here go to UndoManager in a single RecordActions call.
                    var undoActions = new List<LayoutNode>();

                    // Both grid entries store grid.Height as it is before the change. For an
                    // automatic grid that value is NaN.
                    undoActions.Add(new LayoutNode(selectedControl, selectedControl.GetType(),
                                            XmlCustomWriter.LookupString(null, 1181185798, 4),
                                            grid.Height, false));

                    undoActions.Add(new LayoutNode(selectedControl, selectedControl.GetType(),
                                            XmlCustomConst.DecodeString(null, 1034389872, 5),
                                            grid.Height, false));

                    foreach (object Child in grid.Children)
                    {
                        if (Child is IXControl)
                        {
                            var IControl = Child as IXControl;
                            undoActions.Add(new LayoutNode(IControl, IControl.GetType(), ExportTo.GetResourceString(null, typeof(AliasName), 0, 1863426753), IControl.Position, false));

                            int rowOffset;
                            // Only multi-row spans are checked, and any star-sized row inside the
                            // span collapses it to 1. Because RowSpan is also the loop bound, the
                            // loop then ends. Example: Row 2, RowSpan 3, row 2 auto, row 3 star.
                            // At rowOffset 1 the span becomes 1, rowOffset becomes 2, and 2 < 1
                            // fails.
                            if (IControl.RowSpan > 1)
                            {
                                rowOffset = 0;
                                while (rowOffset < IControl.RowSpan && IControl.Row + rowOffset < grid.RowDefinitions.Count)
                                {
                                    // Row + rowOffset must stay below RowDefinitions.Count, or
                                    // this indexer throws; the loop condition checks the span
                                    // against the row count.
                                    GridLength RowDef = grid.RowDefinitions[IControl.Row + rowOffset].Height;
                                    if (RowDef.IsStar)
                                    {
                                        IControl.RowSpan = 1;
                                    }

                                    rowOffset++;
                                }
                            }
                        }
                    }

                    // Recording comes before the assignments, so the old Height and MaxHeight are
                    // what the entries hold. NaN makes the height automatic, and PositiveInfinity
                    // removes the upper limit.
                    UndoManager.RecordActions(undoActions.ToArray());
                    grid.Height = double.NaN;
                    grid.MaxHeight = double.PositiveInfinity;
                }
                else if (selectedControl is FrameworkElement)
                {
                    // For a non-grid element, SavedPosition is recorded as the undo value before
                    // ResetMargin changes the margin.
                    UndoManager.RecordClonedChange(selectedControl, selectedControl.GetType(), ExportTo.GetResourceString(null, typeof(BarcodeOptions), 6, 1863426759), (selectedControl as IXControl).SavedPosition, false);
                    GridLayoutHelper.ResetMargin(selectedControl as FrameworkElement, false);
                }
            }
            else
            {
                if (selectedControl is Grid)
                {
                    Grid grid = selectedControl as Grid;
                    var undoActions = new List<LayoutNode>();

                    undoActions.Add(new LayoutNode(selectedControl, selectedControl.GetType(),
                                            XmlCustomWriter.LookupString(null, 1181185792, 2),
                                            grid.Height, false));

                    undoActions.Add(new LayoutNode(selectedControl, selectedControl.GetType(),
                                            XmlCustomConst.DecodeString(null, 1034389875, 6),
                                            grid.Height, false));

                    // Rounding before copying into MaxHeight fixes the grid at a whole-pixel
                    // height. With an automatic height, the actual rendered height is used.
                    grid.Height = Math.Round(double.IsNaN(grid.Height) ? grid.ActualHeight : grid.Height);
                    // Making MaxHeight equal to Height keeps the grid from growing past the pinned
                    // value.
                    grid.MaxHeight = grid.Height;

                    // Each IXControl child's Position is stored before ApplyCellAlignment below
                    // can move it.
                    foreach (object InnerChild in grid.Children)
                    {
                        var element = InnerChild as FrameworkElement;
                        if (InnerChild is IXControl)
                        {
                            var IControl = element as IXControl;
                            undoActions.Add(new LayoutNode(element, element.GetType(), ExportTo.GetResourceString(null, typeof(TextFlagsSelection), 5, 1863426756), IControl.Position, false));
                        }
                    }

                    UndoManager.RecordActions(undoActions.ToArray());
                    // UpdateLayout brings measure and arrange up to date for the new fixed height,
                    // so the alignment pass works on current sizes.
                    grid.UpdateLayout();

                    foreach (object InnerChild in grid.Children)
                    {
                        GridLayoutHelper.ApplyCellAlignment(InnerChild as FrameworkElement, grid, false);
                    }
                }
                else if (selectedControl is FrameworkElement)
                {
                    // In the fixed-size branch, a non-grid element only gets an undo entry; no
                    // layout value is changed here.
                    UndoManager.RecordClonedChange(selectedControl, selectedControl.GetType(), ExportTo.GetResourceString(null, typeof(ႠႳ), 7, 1863426758), (selectedControl as IXControl).SavedPosition, false);
                }
            }
        }

        /// <summary>
        /// Choosing the control that is already selected does nothing, and so does choosing an item
        /// that is not an IXControl. Otherwise the choice is passed to SelectThisDeselectOthers.
        /// </summary>
        private void OnComboSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UIElement selected = OptionCombo11.SelectedValue as UIElement;

            // The cast to object forces a reference comparison, so only the same instance counts
            // as already selected.
            if ((object)selected == selectedControl)
            {
                return;
            }

            if (!(selected is IXControl))
            {
                return;
            }

            (selected as IXControl).SelectThisDeselectOthers();
        }

        /// <summary>
        /// Same rules as the combo handler, applied to the ColumnListView selection.
        /// </summary>
        private void OnListSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UIElement selected = ColumnListView.SelectedValue as UIElement;

            if ((object)selected == selectedControl)
            {
                return;
            }

            if (!(selected is IXControl))
            {
                return;
            }

            (selected as IXControl).SelectThisDeselectOthers();
        }

        public void Close()
        {
            // Model is cleared before SetType switches the panel to ControlPropertiesType.Empty.
            Model = null;
            SetType(ControlPropertiesType.Empty);
        }

    }
}
