/*
 * Applies typed sizes to the selected control and shows or hides the last column of ColumnGrid.
 * OnLoadSettings and OnLoadPanelSettings parse an integer from EditTextBox or FieldBox7 and
 * compare it with a value read from the selected control. They then either build LayoutNode
 * entries for UndoManager.RecordActions or call UndoManager.RecordChange, and for a
 * Uniform-stretched XImage they derive the other dimension from a ratio of two image sizes. The
 * column methods share columnSizes.DefaultLength and scaleFactor: OnCaptureWidth stores the last
 * column's width in both, and SetColumnVisibility uses them to restore the column and widen this
 * control.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using VALBETOR.CustomControls;
using VALBETOR.Utils;
using App.UndoHistory;
using ControlPropertiesTool;
using ControlPropertiesTool.CustomControls;
using ControlPropertiesTool.Utils;

namespace VALBETOR
{
    /// <summary>
    /// Interaction logic for ControlProperties.xaml
    /// </summary>
    public partial class ControlProperties : UserControl
    {
        /// <summary>
        /// Handles the value in EditTextBox. A failed parse and a typed -1 both end up as -1 and
        /// stop the method, so -1 can never be applied as a size.
        /// </summary>
        private void OnLoadSettings(object sender, RoutedEventArgs e)
        {
            List<LayoutNode> undoSteps = new List<LayoutNode>();
            int Height = -1;
            try
            {
                Height = ObjectStack.ParseInteger<string>(
                    PositioningInfo.GetTextBoxText<TextBox>(EditTextBox, 741, 'ʤ'), 424, 489);
            }
            catch
            {
                Height = -1;
            }
            if (Height == -1)
                return;

            // For a Grid, the entry is added only when the value from GetElementHeight passes the
            // IsNotANumber check and its rounded form differs from the typed number.
            if (selectedControl is Grid)
            {
                Grid grid = selectedControl as Grid;
                if (!SimpleHAlignementConverter.IsNotANumber(
                        RowColumnDefinitions.GetElementHeight<FrameworkElement>(grid, 660, 718), 'ʽ', 667)
                    && Height != SimpleVAlignementConverter.ToRoundedInt(
                        RowColumnDefinitions.GetElementHeight<FrameworkElement>(grid, 954, 998), 419, 492))
                {
                    // The entry is built from the value read before SetMaxHeight runs, so it holds
                    // the old value rather than the new one.
                    undoSteps.Add(new LayoutNode(selectedControl,
                        PageSetup.GetTypeOf<object>(selectedControl, 20, 47),
                        XmlCustomConst.DecodeString(null, 1034389873, 4),
                        RowColumnDefinitions.GetElementHeight<FrameworkElement>(grid, 595, 527),
                        false));
                    ImageViewer.SetMaxHeight<FrameworkElement>(grid, Height, 990, 'Ι');
                }
            }
            // A Uniform-stretched XImage gets its other side scaled from the ratio below. This
            // branch adds no undo entry.
            if (selectedControl is XImage)
            {
                if (ObjectStack.GetStretch<Image>(selectedControl as Image, 734, 646) == Stretch.Uniform)
                {
                    XImage xi = selectedControl as XImage;
                    if (Height != SimpleVAlignementConverter.ToRoundedInt(
                        RowColumnDefinitions.GetElementHeight<FrameworkElement>(xi, 448, 410), 246, 185))
                    {
                        // For example, if the first size is 400 and the second is 200, zj is 2,
                        // and a typed Height of 150 passes 300 to ApplyWidth.
                        double zj = RowColumnDefinitions.GetImageSize<ImageSource>(
                                AliasName.GetImageSource<Image>(xi, 182, '¢'), 137, 212)
                            / RowColumnDefinitions.GetImageSize<ImageSource>(
                                AliasName.GetImageSource<Image>(xi, 536, 'Ȍ'), 322, 284);
                        LayoutNode.ApplyWidth<FrameworkElement>(xi,
                            SimpleVAlignementConverter.ToRoundedInt(zj * Height, 321, 270), 587, 628);
                    }
                }
            }
            // Any entry added in the first Grid block is recorded only if the typed value also
            // differs from grid.Height. Otherwise the method returns and the list is dropped.
            if (selectedControl is Grid)
            {
                Grid grid = selectedControl as Grid;
                if (Height == grid.Height)
                    return;
                undoSteps.Add(new LayoutNode(selectedControl, selectedControl.GetType(),
                    XmlCustomWriter.LookupString(null, 1181185796, 6),
                    grid.Height, false));
                // Both entries go in one call, with the entry from the first block first.
                UndoManager.RecordActions(undoSteps.ToArray());
                return;
            }
            // Any other control must implement IXControl, or nothing is recorded.
            if (!(selectedControl is IXControl))
                return;
            // Assumes every IXControl reaching here is a FrameworkElement, since the cast result
            // is used directly.
            if (Height == (selectedControl as FrameworkElement).Height)
                return;
            UndoManager.RecordChange(selectedControl, selectedControl.GetType(),
                ExportTo.GetResourceString(null, typeof(PrintSettings), 4, 1863426757));
        }

        /// <summary>
        /// Mirrors OnLoadSettings for width, reading FieldBox7. The local Width hides this
        /// control's Width property inside the method, and an empty catch leaves it at -1 so the
        /// next check exits.
        /// </summary>
        private void OnLoadPanelSettings(object sender, RoutedEventArgs e)
        {
            List<LayoutNode> undoSteps = new List<LayoutNode>();
            int Width = -1;
            try
            {
                Width = ObjectStack.ParseInteger<string>(
                    PositioningInfo.GetTextBoxText<TextBox>(FieldBox7, 870, '\u0327'), 384, 449);
            }
            catch
            {

            }
            if (Width == -1)
                return;

            if (selectedControl is Grid)
            {
                Grid grid = selectedControl as Grid;
                // Same rule as the height path: skip if the check reports not-a-number, or if the
                // rounded value already equals the typed width.
                if (!SimpleHAlignementConverter.IsNotANumber(
                        XImage.GetElementWidth<FrameworkElement>(grid, 877, 847), 'ȯ', 585)
                    && Width != SimpleVAlignementConverter.ToRoundedInt(
                        XEllipse.ReadWidth<FrameworkElement>(grid, 489, 463), 544, 623))
                {
                    // Records the value read from ReadWidth before SetMaxWidth changes it.
                    undoSteps.Add(new LayoutNode(selectedControl,
                        PageSetup.GetTypeOf<object>(selectedControl, 798, 805),
                        ExportTo.GetResourceString(null, typeof(PageSetup), 7, 1863427576),
                        XEllipse.ReadWidth<FrameworkElement>(grid, 949, 915),
                        false));
                    SimpleDoubleNoDecimalConverter.SetMaxWidth<FrameworkElement>(grid, Width, 545, 'ȭ');
                }
            }
            if (selectedControl is XImage)
            {
                if (ObjectStack.GetStretch<Image>(selectedControl as Image, 414, 454) == Stretch.Uniform)
                {
                    XImage xi = selectedControl as XImage;
                    if (Width != SimpleVAlignementConverter.ToRoundedInt(
                        XImage.GetElementWidth<FrameworkElement>(xi, 955, 921), 21, 90))
                    {
                        // Divides here instead of multiplying: with zj at 2 and a typed Width of
                        // 300, the height passed on is 150.
                        double zj = RowColumnDefinitions.GetImageSize<ImageSource>(
                                AliasName.GetImageSource<Image>(xi, 875, 'Ϳ'), 642, 735)
                            / RowColumnDefinitions.GetImageSize<ImageSource>(
                                AliasName.GetImageSource<Image>(xi, 793, '\u030D'), 587, 533);
                        XmlCustomConst.SetElementHeight<FrameworkElement>(xi,
                            SimpleVAlignementConverter.ToRoundedInt(Width / zj, 866, 813), 'ˠ', 664);
                    }
                }
            }
            // As in the height path, the entries reach the undo history only when the typed width
            // differs from grid.Width.
            if (selectedControl is Grid)
            {
                Grid grid = selectedControl as Grid;
                if (Width == grid.Width)
                    return;
                undoSteps.Add(new LayoutNode(selectedControl, selectedControl.GetType(),
                    ExportTo.GetResourceString(null, typeof(SimpleTextToMmConverter), 1, 1863426431),
                    grid.Width, false));
                UndoManager.RecordActions(undoSteps.ToArray());
                return;
            }
            if (!(selectedControl is IXControl))
                return;
            if (Width == (selectedControl as FrameworkElement).Width)
                return;
            // Non-Grid controls use a single RecordChange call instead of a LayoutNode array.
            UndoManager.RecordChange(selectedControl, selectedControl.GetType(),
                ExportTo.GetResourceString(null, typeof(ColorDecimalConverter.PackedLayout), 5, 1863426756));
        }

        /// <summary>
        /// Clicking the list only hands ColumnListView to RefreshColumnList.
        /// </summary>
        private void OnListMouseClick(object sender, MouseEventArgs e)
        {
            RefreshColumnList();
        }

        /// <summary>
        /// Its only step passes ColumnListView to XBarcodeBox.FocusElement.
        /// </summary>
        private void RefreshColumnList()
        {
            XBarcodeBox.FocusElement<UIElement>(ColumnListView, '\u0347', 865);
        }

        /// <summary>
        /// Width here is this control's own Width property, so hiding or showing the column also
        /// resizes the control.
        /// </summary>
        private void SetColumnVisibility(bool visible)
        {
            GridLength hidden = new GridLength(0d);
            // Holds the length captured by OnCaptureWidth; showing the column puts that length
            // back.
            GridLength saved = columnSizes.DefaultLength;
            if (visible)
            {
                XImage.SetColumnWidth<ColumnDefinition>(
                    XRectangle.GetColumnAt<ColumnDefinitionCollection>(
                        ItemsManagement.GetColumnDefinitions<Grid>(ColumnGrid, 'F', 45),
                        SimplePixelToMmConverter.GetCollectionCount<ColumnDefinitionCollection>(
                            ItemsManagement.GetColumnDefinitions<Grid>(ColumnGrid, 'Ŕ', 319), 431, 'ǀ') - 1,
                        567, 'ɇ'),
                    saved, '΄', 1013);
                XmlCustomWriter.SetContent<object, ContentControl>(ActionButton08,
                    ExportTo.GetResourceString(null, typeof(BarcodeObjType), 2, 1863427843), 'à', 'Ì');
                // Widens the control by the width captured with the column.
                Width += scaleFactor;
            }
            else
            {
                // The width must be read before the column is zeroed below, or it would always be
                // 0.
                double columnWidth = CanvasInfo.GetColumnWidth<ColumnDefinition>(
                    XRectangle.GetColumnAt<ColumnDefinitionCollection>(
                        ItemsManagement.GetColumnDefinitions<Grid>(ColumnGrid, 'ɵ', 542),
                        SimplePixelToMmConverter.GetCollectionCount<ColumnDefinitionCollection>(
                            ItemsManagement.GetColumnDefinitions<Grid>(ColumnGrid, 'ĝ', 374), 672, 'ˏ') - 1,
                        312, 'ň'),
                    890, 857);
                ColumnGrid.ColumnDefinitions[ColumnGrid.ColumnDefinitions.Count - 1].Width = hidden;
                ActionButton08.Content = ExportTo.GetResourceString(null, typeof(ControlPropertiesType), 7, 1863427565);
                // Shrinks only while the column is narrower than the control. With Width 500 and a
                // 120 column the result is 380; with a 600 column Width stays 500.
                if (columnWidth < Width)
                    Width -= columnWidth;
            }
        }

        /// <summary>
        /// GridLength equality compares both value and unit, so only a zero pixel width counts as
        /// hidden. An Auto or star width counts as visible.
        /// </summary>
        private bool IsColumnVisible()
        {
            GridLength hidden = new GridLength(0d);
            return XRectangle.GetColumnAt<ColumnDefinitionCollection>(
                    ItemsManagement.GetColumnDefinitions<Grid>(ColumnGrid, '\u0301', 874),
                    SimplePixelToMmConverter.GetCollectionCount<ColumnDefinitionCollection>(
                        ItemsManagement.GetColumnDefinitions<Grid>(ColumnGrid, 'Ƞ', 587), 271, 'Š') - 1,
                    142, 'þ').Width != hidden;
        }

        private void OnToggleColumn(object sender, RoutedEventArgs e)
        {
            SetColumnVisibility(!IsColumnVisible());
        }

        /// <summary>
        /// Snapshots the last column so SetColumnVisibility can restore it later. scaleFactor
        /// receives the numeric width and DefaultLength the full GridLength.
        /// </summary>
        private void OnCaptureWidth(object sender, RoutedEventArgs e)
        {
            scaleFactor = CanvasInfo.GetColumnWidth<ColumnDefinition>(
                XRectangle.GetColumnAt<ColumnDefinitionCollection>(
                    ItemsManagement.GetColumnDefinitions<Grid>(ColumnGrid, '\u036D', 774),
                    SimplePixelToMmConverter.GetCollectionCount<ColumnDefinitionCollection>(
                        ItemsManagement.GetColumnDefinitions<Grid>(ColumnGrid, 'ł', 297), 959, 'ϐ') - 1,
                    117, '\u0005'),
                958, 925);
            // Indexes with Count - 1, so ColumnGrid needs at least one column or the indexer
            // throws.
            columnSizes.DefaultLength = ItemsManagement.GetColumnDefinitions<Grid>(ColumnGrid, '\u001F', 116)
                [ColumnGrid.ColumnDefinitions.Count - 1].Width;
            LoadColumnWidths();
        }
    }
}
