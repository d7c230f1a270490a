/*
 * Places WPF elements into the cells of a Grid by turning a position and size in grid coordinates
 * into a row, a column, their spans and a margin. ArrangeElement and ApplyAlignmentCore pass a
 * top-left point and a size to PlaceInRows and PlaceInColumns. Those two methods pick the cells
 * that hold the near edge and the far edge, then write margins measured from those cells.
 * ResetMargin then clears the margin sides that the element's alignment does not anchor. A rotated
 * IXControl is placed by the box around its four transformed corners, while LayoutSpanningCells
 * spans the whole grid and keeps the position only in the margin.
 */
using System;
using System.Collections;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ControlPropertiesTool;
using ControlPropertiesTool.CustomControls;
using ControlPropertiesTool.Utils;
using VALBETOR;
using VALBETOR.CustomControls;
using VALBETOR.Utils;

namespace App.UndoHistory
{
    /// <summary>
    /// Holds no fields, so each result depends on the grid's current sizes; ActualWidth and
    /// ActualHeight only reflect a completed layout pass.
    /// </summary>
    internal sealed class GridLayoutHelper
    {
        /// <summary>
        /// PlaceInRows rewrites only Top and Bottom and keeps Left and Right, and PlaceInColumns
        /// does the reverse, so together they replace all four sides. Only IXControl elements then
        /// have the sides their alignment does not anchor cleared; other elements keep all four.
        /// </summary>
        public static void ArrangeElement(FrameworkElement element, Grid grid, double left, double top)
        {
            ImageViewer.SetMargin(element, new Thickness(left, top, 0d, 0d), 786, '\u0360');
            PlaceInRows(element, grid, top, RowColumnDefinitions.GetElementHeight(element, 987, 897));
            PlaceInColumns(element, grid, left, XImage.GetElementWidth(element, 187, 153));
            if (element is IXControl)
                ResetMargin(element, false);
        }

        /// <summary>
        /// Re-places the element where it now sits, keeping its alignments. The margin read first
        /// is compared afterwards by RestoreCenteredMargin, which can put centered offsets back;
        /// that step is skipped when resetCentered is true.
        /// </summary>
        public static void ApplyCellAlignment(FrameworkElement element, Grid grid, bool resetCentered = false)
        {
            Thickness previousMargin = BarcodeObjTypeCreator.GetElementMargin(element, '\u03A2', 1018);
            ApplyAlignmentCore(element, grid, BarcodeOptions.GetHorizontalAlignment(element, 268, 325), SimplePixelToMmConverter.GetVerticalAlignment(element, 459, 497), resetCentered);
            if (!resetCentered)
                RestoreCenteredMargin(element, previousMargin);
        }

        /// <summary>
        /// Always passes resetCentered true, so any centered axis ends with zero margin on both of
        /// its sides.
        /// </summary>
        public static void SetAlignment(FrameworkElement element, Grid grid, HorizontalAlignment horizontal, VerticalAlignment vertical)
        {
            ApplyAlignmentCore(element, grid, horizontal, vertical, true);
        }

        private static void ApplyAlignmentCore(FrameworkElement element, Grid grid, HorizontalAlignment horizontal, VerticalAlignment vertical, bool resetCentered = false)
        {
            // The element's origin mapped into the grid's coordinate space; without rotation this
            // point is the placement position itself.
            Point topLeft = XBarcodeBox.GetRelativePoint<UIElement, UIElement>(element, new Point(0d, 0d), grid, 315, 'ŋ');

            double width;
            // When this value is NaN, which WPF reports for an unset Width or Height, another
            // reading is used; for height the fallback is ActualHeight.
            if (double.IsNaN(XImage.GetElementWidth(element, 995, 961)))
                width = XEllipse.ReadWidth(element, 132, 161);
            else
                width = XImage.GetElementWidth(element, 570, 536);

            double height;
            if (double.IsNaN(RowColumnDefinitions.GetElementHeight(element, 183, 237)))
                height = element.ActualHeight;
            else
                height = RowColumnDefinitions.GetElementHeight(element, 534, 588);

            IXControl control = element as IXControl;
            // With rotation, the four corners are mapped into the grid and their bounding box is
            // placed instead. Example: corners at x 10, 10, -40, -40 and y 10, 110, 10, 110 give
            // left -40, right 10, top 10 and bottom 110.
            if (control != null && control.Rotation != 0)
            {
                Point topRight = XBarcodeBox.GetRelativePoint<UIElement, UIElement>(element, new Point(width, 0d), grid, 156, 'ì');
                Point bottomLeft = XBarcodeBox.GetRelativePoint<UIElement, UIElement>(element, new Point(0d, height), grid, 353, 'đ');
                Point bottomRight = XBarcodeBox.GetRelativePoint<UIElement, UIElement>(element, new Point(width, height), grid, 405, 'ǥ');

                // MaxOfFour returns the smallest value, so left and top get the smallest
                // coordinates; MinOfFour returns the largest, which gives right and bottom.
                double left = MaxOfFour(WarningShowAgain.ReadPointX(ref topLeft, 'ȥ', 580), WarningShowAgain.ReadPointX(ref topRight, 'ɫ', 522), WarningShowAgain.ReadPointX(ref bottomLeft, 'ň', 297), WarningShowAgain.ReadPointX(ref bottomRight, 'Ǻ', 411));
                double right = MinOfFour(WarningShowAgain.ReadPointX(ref topLeft, '\u0331', 848), WarningShowAgain.ReadPointX(ref topRight, 'É', 168), WarningShowAgain.ReadPointX(ref bottomLeft, 'ȼ', 605), WarningShowAgain.ReadPointX(ref bottomRight, '\u0383', 994));
                double top = MaxOfFour(XEllipse.ReadPointY(ref topLeft, 'Ʈ', 'ƫ'), XEllipse.ReadPointY(ref topRight, 'ȷ', 'Ȳ'), XEllipse.ReadPointY(ref bottomLeft, 'ā', 'Ą'), XEllipse.ReadPointY(ref bottomRight, 'Ξ', 'Λ'));
                double bottom = MinOfFour(XEllipse.ReadPointY(ref topLeft, 'ϟ', 'Ϛ'), XEllipse.ReadPointY(ref topRight, 'ɋ', 'Ɏ'), bottomLeft.Y, bottomRight.Y);

                // This margin is a starting point only, because PlaceInRows and PlaceInColumns
                // then replace its sides relative to the chosen cells.
                element.Margin = new Thickness(left, top, 0d, 0d);
                PlaceInRows(element, grid, top, bottom - top);
                PlaceInColumns(element, grid, left, right - left);
            }
            else
            {
                element.Margin = new Thickness(topLeft.X, topLeft.Y, 0d, 0d);
                PlaceInRows(element, grid, topLeft.Y, height);
                PlaceInColumns(element, grid, topLeft.X, width);
            }

            if (element.HorizontalAlignment != horizontal)
                element.HorizontalAlignment = horizontal;
            if (element.VerticalAlignment != vertical)
                element.VerticalAlignment = vertical;

            // Runs last because both Place methods fill all four sides; this step zeroes the sides
            // that the new alignment does not use.
            ResetMargin(element, resetCentered);
        }

        /// <summary>
        /// Keeps the greater value at each step, so the result is the largest of the four; (3, 7,
        /// -1, 5) gives 7. A NaN in a later argument replaces the running result, because the
        /// comparison is false.
        /// </summary>
        public static double MinOfFour(double first, double second, double third, double fourth)
        {
            double result = first;
            result = result > second ? result : second;
            result = result > third ? result : third;
            result = result > fourth ? result : fourth;
            return result;
        }

        /// <summary>
        /// Keeps the lesser value at each step, so the result is the smallest of the four; (3, 7,
        /// -1, 5) gives -1.
        /// </summary>
        public static double MaxOfFour(double first, double second, double third, double fourth)
        {
            double result = first;
            result = result < second ? result : second;
            result = result < third ? result : third;
            result = result < fourth ? result : fourth;
            return result;
        }

        /// <summary>
        /// Called after ResetMargin with resetCentered false, so that a centered axis whose offsets
        /// were changed during re-placement gets its earlier offsets back.
        /// </summary>
        private static void RestoreCenteredMargin(FrameworkElement element, Thickness previousMargin)
        {
            if (BarcodeOptions.GetHorizontalAlignment(element, 150, 223) == HorizontalAlignment.Center)
            {
                Thickness currentMargin = BarcodeObjTypeCreator.GetElementMargin(element, 'ϋ', 915);
                double currentLeft = CustomPrintDialog.GetThicknessSide(ref currentMargin, 583, 547);
                Thickness rightMargin = BarcodeObjTypeCreator.GetElementMargin(element, 'Ϟ', 902);
                // Both differences are rounded to whole numbers before comparing, so changes of a
                // fraction of a pixel do not trigger the restore.
                if (SimpleVAlignementConverter.ToRoundedInt(currentLeft - CustomPrintDialog.GetThicknessSide(ref rightMargin, 370, 276), 831, 880) != SimpleVAlignementConverter.ToRoundedInt(CustomPrintDialog.GetThicknessSide(ref previousMargin, 272, 372) - CustomPrintDialog.GetThicknessSide(ref previousMargin, 324, 290), 588, 515))
                {
                    double left = CustomPrintDialog.GetThicknessSide(ref previousMargin, 73, 45);
                    Thickness topMargin = BarcodeObjTypeCreator.GetElementMargin(element, 'ɑ', 521);
                    double top = CustomPrintDialog.GetThicknessSide(ref topMargin, 830, 859);
                    double right = CustomPrintDialog.GetThicknessSide(ref previousMargin, 248, 158);
                    Thickness bottomMargin = BarcodeObjTypeCreator.GetElementMargin(element, 'Ŀ', 359);
                    element.Margin = new Thickness(left, top, right, PropertyModel.GetThicknessBottom(ref bottomMargin, 'ʏ', 713));
                }
            }

            // Example: the previous margin had Top 20 and Bottom 10 (difference 10), and the
            // current one has 15 and 15 (difference 0). The differences do not match, so Top 20
            // and Bottom 10 are put back while Left and Right stay. Convert.ToInt32 rounds to the
            // nearest integer, with halves going to the even number.
            if (element.VerticalAlignment == VerticalAlignment.Center)
            {
                Thickness margin = element.Margin;
                if (Convert.ToInt32(margin.Top - margin.Bottom) != Convert.ToInt32(previousMargin.Top - previousMargin.Bottom))
                {
                    element.Margin = new Thickness(element.Margin.Left, previousMargin.Top, element.Margin.Right, previousMargin.Bottom);
                }
            }
        }

        /// <summary>
        /// Thickness is a struct, so every change is made on a local copy and only takes effect
        /// through the assignment at the end.
        /// </summary>
        public static void ResetMargin(FrameworkElement element, bool resetCentered = false)
        {
            Thickness margin = BarcodeObjTypeCreator.GetElementMargin(element, 'ŏ', 279);
            HorizontalAlignment horizontal = BarcodeOptions.GetHorizontalAlignment(element, 311, 382);
            switch (horizontal)
            {
                case HorizontalAlignment.Left:
                    SimpleThicknessConverter.SetRight(ref margin, 0d, 720, 'ʖ');
                    break;
                case HorizontalAlignment.Center:
                    // A centered element keeps its margin on that axis when the two rounded sides
                    // already match; otherwise, or when resetCentered is set, both sides are
                    // zeroed.
                    if (resetCentered || SimpleVAlignementConverter.ToRoundedInt(CustomPrintDialog.GetThicknessSide(ref margin, 127, 27), 604, 531) != SimpleVAlignementConverter.ToRoundedInt(CustomPrintDialog.GetThicknessSide(ref margin, 366, 264), 361, 294))
                    {
                        SimpleThicknessConverter.SetRight(ref margin, 0d, 129, 'Ç');
                        DeepSeaObfuscator.ObfuscateAssemblyAttribute.SetThicknessLeft(ref margin, 0d, 658, 691);
                    }
                    break;
                case HorizontalAlignment.Right:
                    DeepSeaObfuscator.ObfuscateAssemblyAttribute.SetThicknessLeft(ref margin, 0d, 691, 658);
                    break;
            }

            VerticalAlignment vertical = SimplePixelToMmConverter.GetVerticalAlignment(element, 1022, 964);
            // Top clears Bottom and Bottom clears Top. Center clears both only when resetCentered
            // is set or the two sides differ exactly. Stretch leaves both sides unchanged.
            switch (vertical)
            {
                case VerticalAlignment.Top:
                    margin.Bottom = 0d;
                    break;
                case VerticalAlignment.Center:
                    if (resetCentered || margin.Top != margin.Bottom)
                    {
                        margin.Bottom = 0d;
                        margin.Top = 0d;
                    }
                    break;
                case VerticalAlignment.Bottom:
                    margin.Top = 0d;
                    break;
            }

            element.Margin = margin;
        }

        /// <summary>
        /// Finds the first row and the span for a vertical band from top to top + height. It then
        /// sets the top and bottom margins so that the element sits inside those rows.
        /// </summary>
        private static void PlaceInRows(FrameworkElement element, Grid grid, double top, double height)
        {
            RowDefinitionCollection rows = grid.RowDefinitions;
            int row = 0;
            int rowSpan = 1;
            double rowStart = 0d;

            // The start row is the last row that contains top, and the last row also catches a top
            // past the grid's end. The span is measured from the row containing the bottom edge to
            // that start row. Start row and span are found in the same pass, so a start row found
            // later resets the span to 1.
            for (int index = 0; index < rows.Count; index++)
            {
                double rowHeight = SimpleThicknessConverter.GetRowHeight(rows[index], 'έ', 1002);
                // Example: rows of 100, 100 and 100 with top 150 and height 80. At index 1, 150
                // lies in 100–200, so row becomes 1. At index 2, the bottom edge 230 lies in
                // 200–300, so rowSpan becomes 2.
                if (top >= rowStart && (index + 1 == rows.Count || top < rowStart + rowHeight))
                {
                    rowSpan = 1;
                    row = index;
                }
                if (top + height > rowStart && (top + height <= rowStart + rowHeight || index + 1 == rows.Count))
                {
                    rowSpan = index - row + 1;
                }
                rowStart += rowHeight;
            }

            // Out-of-range results fall back to row 0, or to a span covering every row.
            if (row < 0 || row >= rows.Count)
                row = 0;
            if (rowSpan < 1 || rowSpan > rows.Count)
                rowSpan = rows.Count;

            // IXControl elements take the placement through their own properties; other elements
            // get it through helper calls.
            IXControl control = element as IXControl;
            if (control != null)
            {
                control.Row = row;
                control.RowSpan = rowSpan;
            }
            else
            {
                DeepSeaObfuscator.ObfuscationAttribute.SetGridPlacement<UIElement>(element, row, 267, 274);
                XLine.ApplyRowSpan<UIElement>(element, rowSpan, 539, 613);
            }

            // The offsets use ActualHeight, which differs from the height read during the search
            // for rows that have not been laid out.
            double offset = 0d;
            for (int index = 0; index < row; index++)
                offset += rows[index].ActualHeight;

            double extent = 0d;
            for (int index = 0; index < rowSpan + row; index++)
                extent += grid.RowDefinitions[index].ActualHeight;

            // Continuing the example: the offset is 100, so the top margin is 50. The extent
            // covers rows 0 to 2, which is 300, so the bottom margin is 300 - 230 = 70.
            double topMargin = top - offset;
            double bottomMargin = extent - (top + height);
            Thickness margin = element.Margin;
            element.Margin = new Thickness(margin.Left, topMargin, margin.Right, bottomMargin);
        }

        /// <summary>
        /// Does the same for columns, with left and width: it picks the start column and span, then
        /// writes the left and right margins from those columns' ActualWidth.
        /// </summary>
        private static void PlaceInColumns(FrameworkElement element, Grid grid, double left, double width)
        {
            ColumnDefinitionCollection columns = grid.ColumnDefinitions;
            int column = 0;
            int columnSpan = 1;
            double columnStart = 0d;

            for (int index = 0; index < columns.Count; index++)
            {
                double columnWidth = CanvasInfo.GetColumnWidth(columns[index], 728, 763);
                // The last column takes any left position beyond the grid, and a later matching
                // column replaces the start and resets the span to 1.
                if (left >= columnStart && (left < columnStart + columnWidth || index + 1 == columns.Count))
                {
                    columnSpan = 1;
                    column = index;
                }
                if (left + width > columnStart && (left + width <= columnStart + columnWidth || index + 1 == columns.Count))
                {
                    columnSpan = index - column + 1;
                }
                columnStart += columnWidth;
            }

            if (column < 0 || column >= columns.Count)
                column = 0;
            if (columnSpan < 1 || columnSpan > columns.Count)
                columnSpan = columns.Count;

            IXControl control = element as IXControl;
            if (control != null)
            {
                control.Column = column;
                control.ColumnSpan = columnSpan;
            }
            else
            {
                DeepSeaObfuscator.ObfuscationAttribute.SetGridPlacement<UIElement>(element, column, 734, 708);
                DeepSeaObfuscator.ObfuscationAttribute.SetGridPlacement<UIElement>(element, columnSpan, 823, 812);
            }

            // Example: columns of 200 and 200 with left 250 and width 100 give column 1 and span
            // 1. The left margin is 250 - 200 = 50 and the right margin is 400 - 350 = 50.
            double offset = 0d;
            for (int index = 0; index < column; index++)
                offset += columns[index].ActualWidth;

            double extent = 0d;
            for (int index = 0; index < columnSpan + column; index++)
                extent += grid.ColumnDefinitions[index].ActualWidth;

            double leftMargin = left - offset;
            double rightMargin = extent - (left + width);
            Thickness margin = element.Margin;
            element.Margin = new Thickness(leftMargin, margin.Top, rightMargin, margin.Bottom);
        }

        /// <summary>
        /// Makes the element span every row and column from cell 0,0 and encodes its position
        /// purely as a margin from the grid's edges. The incoming left and top are recomputed from
        /// the element's position in both branches.
        /// </summary>
        public static void LayoutSpanningCells(FrameworkElement element, Grid grid, double left, double top)
        {
            Point topLeft = XBarcodeBox.GetRelativePoint<UIElement, UIElement>(element, new Point(0d, 0d), grid, 408, 'Ǩ');

            double width;
            if (double.IsNaN(XImage.GetElementWidth(element, 516, 550)))
                width = XEllipse.ReadWidth(element, 118, 83);
            else
                width = XImage.GetElementWidth(element, 570, 536);

            double height;
            if (double.IsNaN(RowColumnDefinitions.GetElementHeight(element, 34, 120)))
                height = element.ActualHeight;
            else
                height = RowColumnDefinitions.GetElementHeight(element, 962, 920);

            IXControl control = element as IXControl;
            // This rotated path computes the same corner bounding box as ApplyAlignmentCore. The
            // row, column and margin written here are then replaced by the full-grid placement
            // below, but the bounds are kept for the margin calculation.
            if (control != null && control.Rotation != 0)
            {
                Point topRight = XBarcodeBox.GetRelativePoint<UIElement, UIElement>(element, new Point(width, 0d), grid, 733, 'ʭ');
                Point bottomLeft = XBarcodeBox.GetRelativePoint<UIElement, UIElement>(element, new Point(0d, height), grid, 978, '\u03A2');
                Point bottomRight = XBarcodeBox.GetRelativePoint<UIElement, UIElement>(element, new Point(width, height), grid, 238, '\u009E');

                double boundsLeft = MaxOfFour(WarningShowAgain.ReadPointX(ref topLeft, 'Ð', 177), WarningShowAgain.ReadPointX(ref topRight, '\u02CE', 687), WarningShowAgain.ReadPointX(ref bottomLeft, 'ą', 356), WarningShowAgain.ReadPointX(ref bottomRight, '@', 33));
                double boundsRight = MinOfFour(WarningShowAgain.ReadPointX(ref topLeft, 'ȍ', 620), WarningShowAgain.ReadPointX(ref topRight, 'Ȁ', 609), WarningShowAgain.ReadPointX(ref bottomLeft, 'Ȅ', 613), WarningShowAgain.ReadPointX(ref bottomRight, 'Ķ', 343));
                double boundsTop = MaxOfFour(XEllipse.ReadPointY(ref topLeft, '\u0098', '\u009D'), XEllipse.ReadPointY(ref topRight, 'ȁ', 'Ȅ'), XEllipse.ReadPointY(ref bottomLeft, 'ƫ', 'Ʈ'), XEllipse.ReadPointY(ref bottomRight, 'ʙ', 'ʜ'));
                double boundsBottom = MinOfFour(XEllipse.ReadPointY(ref topLeft, 'ɶ', 'ɳ'), XEllipse.ReadPointY(ref topRight, 'W', 'R'), XEllipse.ReadPointY(ref bottomLeft, 'ǩ', 'Ǭ'), XEllipse.ReadPointY(ref bottomRight, 'Ȏ', 'ȋ'));

                ImageViewer.SetMargin(element, new Thickness(boundsLeft, boundsTop, 0d, 0d), 545, 'ɓ');
                PlaceInRows(element, grid, boundsTop, boundsBottom - boundsTop);
                PlaceInColumns(element, grid, boundsLeft, boundsRight - boundsLeft);

                left = boundsLeft;
                top = boundsTop;
                width = boundsRight - boundsLeft;
                height = boundsBottom - boundsTop;
            }
            else
            {
                left = WarningShowAgain.ReadPointX(ref topLeft, 'ɵ', 532);
                top = XEllipse.ReadPointY(ref topLeft, '\0', '\u0005');
            }

            // With no row definitions, the grid's ActualHeight serves as the total; otherwise the
            // total is the sum of the row heights.
            double gridHeight = grid.RowDefinitions.Count == 0 ? grid.ActualHeight : 0d;
            for (int row = 0; row < grid.RowDefinitions.Count; row++)
                gridHeight += SimpleThicknessConverter.GetRowHeight(grid.RowDefinitions[row], 'Ύ', 969);
            double bottomMargin = gridHeight - (top + height);

            double gridWidth = grid.ColumnDefinitions.Count == 0 ? grid.ActualWidth : 0d;
            for (int column = 0; column < grid.ColumnDefinitions.Count; column++)
                gridWidth += grid.ColumnDefinitions[column].ActualWidth;
            // Example: two columns of 200 with left 50 and width 100 give a right margin of 400 -
            // 150 = 250.
            double rightMargin = gridWidth - (left + width);

            // Spans are kept at least 1, because a grid with no definitions still has one implicit
            // row and column.
            if (control != null)
            {
                control.ColumnSpan = Math.Max(1, grid.ColumnDefinitions.Count);
                control.RowSpan = Math.Max(1, grid.RowDefinitions.Count);
                control.Column = 0;
                control.Row = 0;
            }
            else
            {
                Grid.SetColumnSpan(element, Math.Max(1, grid.ColumnDefinitions.Count));
                Grid.SetRowSpan(element, Math.Max(1, grid.RowDefinitions.Count));
                Grid.SetColumn(element, 0);
                Grid.SetRow(element, 0);
            }

            // The left and top here are offsets from the grid origin, since the element starts at
            // cell 0,0.
            element.Margin = new Thickness(left, top, rightMargin, bottomMargin);
        }

        /// <summary>
        /// Walks up the parents of the grid and returns the first ancestor that is a
        /// VALBETOR.Canvas. It returns null if a parent is not a FrameworkElement or
        /// if no such ancestor exists.
        /// </summary>
        public static FrameworkElement ResolveFrameworkElement(ref Grid grid)
        {
            FrameworkElement canvas = null;
            object parent = XmlCustomWriter.GetParentElement<FrameworkElement>(grid, 'Ⱦ', 'ɤ');
            // A null parent fails the DependencyObject test, so reaching the top of the tree also
            // ends the loop and returns null.
            while (parent is DependencyObject)
            {
                if (parent is FrameworkElement && parent is VALBETOR.Canvas)
                {
                    canvas = parent as FrameworkElement;
                    break;
                }
                if (!(parent is FrameworkElement))
                    break;
                parent = XmlCustomWriter.GetParentElement<FrameworkElement>(parent as FrameworkElement, 'ç', '½');
            }
            return canvas;
        }

        [SecuritySafeCritical]
        internal static void ForceLayoutUpdate<T0>(T0 element, short code, char check) where T0 : UIElement
        {
            element.UpdateLayout();
        }

        [SecuritySafeCritical]
        internal static int GetGridColumn<T0>(T0 element, char code, int check) where T0 : UIElement
        {
            // Grid.GetColumn returns 0 for an element that has no column set.
            return Grid.GetColumn(element);
        }

        [SecuritySafeCritical]
        internal static void SetFontStyle<T0>(T0 control, FontStyle style, short code, int check) where T0 : Control
        {
            // Sets the FontStyle of the control directly, as a local value.
            control.FontStyle = style;
        }

        [SecuritySafeCritical]
        internal static decimal MaxDecimal(decimal first, decimal second, short code, int check)
        {
            // Returns the larger of the two decimals; when they are equal, that value is returned.
            return Math.Max(first, second);
        }

        [SecuritySafeCritical]
        internal static void SetThicknessTop(ref Thickness thickness, double value, short code, char check)
        {
            // The Thickness is passed by ref, so the caller's own struct gets the new Top.
            thickness.Top = value;
        }

        [SecuritySafeCritical]
        internal static void SetItemsSource<T0, T1>(T1 control, T0 source, short code, char check) where T0 : IEnumerable where T1 : ItemsControl
        {
            // Assigning ItemsSource to an ItemsControl whose Items collection already has entries
            // throws an InvalidOperationException.
            control.ItemsSource = source;
        }

        [SecuritySafeCritical]
        internal static object GetArrayListItem<T0>(T0 list, int index, short code, char check) where T0 : ArrayList
        {
            // The ArrayList indexer throws an ArgumentOutOfRangeException when the index is
            // negative or not less than Count.
            return list[index];
        }

        [SecuritySafeCritical]
        internal static void SetShapeFill<T0, T1>(T0 shape, T1 brush, short code, int check) where T0 : System.Windows.Shapes.Shape where T1 : Brush
        {
            // Replaces the shape's Fill brush, and a null brush leaves the interior unpainted.
            shape.Fill = brush;
        }

        [SecuritySafeCritical]
        internal static string[] GetManifestResourceNames<T0>(T0 assembly, int code, int check) where T0 : System.Reflection.Assembly
        {
            // Returns the names of the resources embedded in the given assembly.
            return assembly.GetManifestResourceNames();
        }

        [SecuritySafeCritical]
        internal static void SetWindowStartupLocation<T0>(T0 window, WindowStartupLocation location, int code, int check) where T0 : Window
        {
            // WindowStartupLocation is only read when the window is first shown, so it has to be
            // set before Show or ShowDialog.
            window.WindowStartupLocation = location;
        }
    }
}
