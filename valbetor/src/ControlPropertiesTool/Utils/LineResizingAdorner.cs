/*
 * Lets the user drag the two end points of an XLine placed in a Grid, then turns the dragged line
 * back into a length, a rotation and a grid-wide margin. Two thumbs live in this adorner's own
 * visual collection. The start-point thumb is handleState.Handle and the end-point thumb is
 * semiRotateThumb. The constructor picks a DragStarted handler for each thumb from the control's
 * rotation quadrant. That handler records undo, saves the alignments and re-anchors the element.
 * Each DragDelta writes the mouse position into X1/Y1 or X2/Y2 and re-arranges the thumbs, and
 * DragCompleted turns the new end points into the final layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Documents;
using App.UndoHistory;
using ControlPropertiesTool.CustomControls;
using VALBETOR.CustomControls;
using VALBETOR.Utils;

namespace ControlPropertiesTool.Utils
{
    public class LineResizingAdorner : Adorner
    {
        /// <summary>
        /// Thumb bound to the line's end point (X2, Y2); ArrangeThumbs places it there.
        /// </summary>
        Thumb semiRotateThumb;
        /// <summary>
        /// Grid whose coordinate space is used to locate the element on drag start and to measure
        /// the finished line's margin.
        /// </summary>
        Grid grid;

        // To store and manage the adorner's visual children.
        private VisualCollection visualChildren;
        /// <summary>
        /// Horizontal alignment saved at drag start and put back once the drag completes.
        /// </summary>
        private HorizontalAlignment orgHAlignment;
        private static int dragCount;
        /// <summary>
        /// Holds the start-point thumb, along with the margin and vertical alignment saved when a
        /// drag starts.
        /// </summary>
        private XLine.ResizeHandleState handleState;

        [System.Security.SecuritySafeCritical]
        static LineResizingAdorner()
        {
            // Runs once, before the first LineResizingAdorner is created or any of its static
            // members is used.
            SimpleHAlignementConverter.InitializeResources();
        }

        // Initialize the ResizingAdorner.
        public LineResizingAdorner(UIElement adornedElement, Grid grid)
            : base(adornedElement)
        {
            // The state object has to exist before BuildAdornerCorner can fill its Handle field by
            // reference.
            handleState = new XLine.ResizeHandleState();
            this.grid = grid;

            // To store and manage the adorner's visual children.
            visualChildren = new VisualCollection(this);
            if (adornedElement is IXControl)
            {
                IXControl ControlElement = adornedElement as IXControl;
                // Each branch covers one 90-degree quadrant and its negative equivalent (for
                // example 0..89 and -360..-271). The quadrant decides which corner each thumb
                // anchors the element to when a drag starts, so the fixed side matches the rotated
                // line.
                if(((adornedElement as IXControl).Rotation >= 0 && (adornedElement as IXControl).Rotation < 90) ||
                    (ControlElement.Rotation < -270 && ControlElement.Rotation >= -360))
                {
                    BuildAdornerCorner(ref handleState.Handle, Cursors.SizeWE);
                    BuildAdornerCorner(ref semiRotateThumb, Cursors.SizeNS);
                    handleState.Handle.DragStarted += new DragStartedEventHandler(bottomRightAnchor_DragStarted);
                    semiRotateThumb.DragStarted += new DragStartedEventHandler(topLeftAnchor_DragStarted);
                }
                else if((ControlElement.Rotation >= 90 && (adornedElement as IXControl).Rotation < 180) ||
                    ((adornedElement as IXControl).Rotation < -180 && ControlElement.Rotation >= -270))
                {
                    BuildAdornerCorner(ref handleState.Handle, Cursors.SizeWE);
                    BuildAdornerCorner(ref semiRotateThumb, Cursors.SizeNS);
                    handleState.Handle.DragStarted += new DragStartedEventHandler(bottomLeftAnchor_DragStarted);
                    semiRotateThumb.DragStarted += new DragStartedEventHandler(topRightAnchor_DragStarted);
                }
                else if((ControlElement.Rotation >= 180 && (adornedElement as IXControl).Rotation < 270) || 
                    ((adornedElement as IXControl).Rotation < -90 && ControlElement.Rotation >= -180))
                {
                    BuildAdornerCorner(ref handleState.Handle, Cursors.SizeWE);
                    BuildAdornerCorner(ref semiRotateThumb, Cursors.SizeNS);
                    handleState.Handle.DragStarted += new DragStartedEventHandler(topLeftAnchor_DragStarted);
                    semiRotateThumb.DragStarted += new DragStartedEventHandler(bottomRightAnchor_DragStarted);
                }
                else if ((ControlElement.Rotation >= 270 && (adornedElement as IXControl).Rotation < 360) ||
                    ((adornedElement as IXControl).Rotation < 0 && ControlElement.Rotation >= -90))
                {
                    BuildAdornerCorner(ref handleState.Handle, Cursors.SizeWE);
                    BuildAdornerCorner(ref semiRotateThumb, Cursors.SizeNS);
                    handleState.Handle.DragStarted += new DragStartedEventHandler(topRightAnchor_DragStarted);
                    semiRotateThumb.DragStarted += new DragStartedEventHandler(bottomLeftAnchor_DragStarted);
                }
                else
                {
                    // Reached only when the rotation lies outside -360..359, and then the check
                    // below attaches no drag handlers, so the thumbs are shown but inert.
                    BuildAdornerCorner(ref handleState.Handle, Cursors.SizeWE);
                    BuildAdornerCorner(ref semiRotateThumb, Cursors.SizeWE);
                }
                // This range equals the union of the four quadrant branches, so DragDelta and
                // DragCompleted are wired exactly when a DragStarted handler was wired too.
                if (ControlElement.Rotation >= -360 && ControlElement.Rotation < 360)
                {
                    handleState.Handle.DragDelta += new DragDeltaEventHandler(handleThumb_DragDelta);
                    handleState.Handle.DragCompleted += new DragCompletedEventHandler(thumb_DragCompleted);
                    semiRotateThumb.DragDelta += new DragDeltaEventHandler(semiRotateThumb_DragDelta);
                    semiRotateThumb.DragCompleted += new DragCompletedEventHandler(thumb_DragCompleted);
                }
            }
            else
            {
                // Call a helper method to initialize the Thumbs
                // with a customized cursor. 
                BuildAdornerCorner(ref handleState.Handle, Cursors.SizeWE);
                // Non-IXControl elements get both thumbs but no handlers at all.
                BuildAdornerCorner(ref semiRotateThumb, Cursors.SizeWE);
            }
        }
        // Handler for moving the end point of the line.
        private void semiRotateThumb_DragDelta(object sender, DragDeltaEventArgs args)
        {
            FrameworkElement element = this.AdornedElement as FrameworkElement;
            Thumb semiRotateThumb = sender as Thumb;
            if (element != null && semiRotateThumb != null)
            {
                // Turns an automatic Width or Height into a fixed one first, so moving the end
                // point does not let layout resize the element.
                EnsureFixedSize(element);
                // Adorner coordinates coincide with the adorned element's, so the mouse position
                // can be written straight into the line's X2/Y2.
                Point newPos = Mouse.GetPosition(this);
                (element as XLine).X2 = newPos.X;
                (element as XLine).Y2 = newPos.Y;

                // Rearrange the thumbs.
                ArrangeThumbs();
                (element as XLine).UpdateLayout();
            }
        }
        // Handler for moving the start point of the line.
        private void handleThumb_DragDelta(object sender, DragDeltaEventArgs args)
        {
            FrameworkElement element = this.AdornedElement as FrameworkElement;
            Thumb resizeThumb = sender as Thumb;
            if (element != null && resizeThumb is Thumb)
            {
                dragCount++;
                EnsureFixedSize(element);
                // Same as the end-point handler, but moves X1/Y1, the start of the line.
                Point newPos = Mouse.GetPosition(this);
                (element as XLine).X1 = newPos.X;
                (element as XLine).Y1 = newPos.Y;

                // Rearrange the thumbs.
                ArrangeThumbs();
                (element as XLine).UpdateLayout();
            }
        }
        // Stores the current position and rotation for undo.
        private void RecordUndo()
        {
            FrameworkElement element = this.AdornedElement as FrameworkElement;
            if (element is IXControl)
            {
                List<LayoutNode> actions = new List<LayoutNode>();
                // Called from every DragStarted handler, so the undo entry captures Position and
                // Rotation as they were before the drag changes them.
                actions.Add(new LayoutNode(element, element.GetType(), ExportTo.GetResourceString(null, typeof(TextFlagsSelection), 0, 1863426753), (element as IXControl).Position, false));
                actions.Add(new LayoutNode(element, element.GetType(), ExportTo.GetResourceString(null, typeof(LineResizingAdorner), 7, 1863426735), (element as IXControl).Rotation, false));
                UndoManager.RecordActions(actions.ToArray());
            }
        }
        // Sets the margin of the element; -1 keeps the current value of that side.
        private void SetMargin(FrameworkElement element, int left, int top, int right, int bottom)
        {
            Thickness margin = element.Margin;
            // -1 means "keep that side". For example, SetMargin(e, 0, 0, -1, -1) on a margin of
            // (5,6,7,8) gives (0,0,7,8).
            double newTop = top != -1 ? top : margin.Top;
            double newLeft = left != -1 ? left : margin.Left;
            double newRight = right != -1 ? right : margin.Right;
            double newBottom = bottom != -1 ? bottom : margin.Bottom;
            element.Margin = new Thickness(newLeft, newTop, newRight, newBottom);
        }
        #region DragStarted methods
        // Handler for anchoring the line at the bottom-right.
        private void bottomRightAnchor_DragStarted(object sender, DragStartedEventArgs args)
        {
            FrameworkElement element = this.AdornedElement as FrameworkElement;
            Thumb resizeThumb = sender as Thumb;
            if (element != null && resizeThumb is Thumb)
            {
                RecordUndo();
                handleState.Margin = element.Margin;
                orgHAlignment = element.HorizontalAlignment;
                handleState.Alignment = element.VerticalAlignment;

                // Gets the element's top-left in grid coordinates and hands it to the layout
                // helper before the alignment is changed.
                Point newLocation = element.TranslatePoint(new Point(0, 0), grid);
                GridLayoutHelper.LayoutSpanningCells(element, grid, newLocation.X, newLocation.Y);

                // With Right/Bottom alignment and the left and top margins zeroed, the retained
                // right and bottom margins pin that corner while the end points move.
                element.HorizontalAlignment = HorizontalAlignment.Right;
                element.VerticalAlignment = VerticalAlignment.Bottom;
                SetMargin(element, 0, 0, -1, -1);
            }
        }

        // Handler for anchoring the line at the top-right.
        private void topRightAnchor_DragStarted(object sender, DragStartedEventArgs args)
        {
            FrameworkElement element = this.AdornedElement as FrameworkElement;
            Thumb resizeThumb = sender as Thumb;
            if (element != null && resizeThumb != null)
            {
                RecordUndo();
                handleState.Margin = element.Margin;
                orgHAlignment = element.HorizontalAlignment;
                handleState.Alignment = element.VerticalAlignment;

                Point newLocation = element.TranslatePoint(new Point(0, 0), grid);
                GridLayoutHelper.LayoutSpanningCells(element, grid, newLocation.X, newLocation.Y);

                element.HorizontalAlignment = HorizontalAlignment.Right;
                element.VerticalAlignment = VerticalAlignment.Top;
                // Top-right variant: the left and bottom margins are zeroed and the top and right
                // margins are kept.
                SetMargin(element, 0, -1, -1, 0);
            }
        }

        // Handler for anchoring the line at the bottom-left.
        private void bottomLeftAnchor_DragStarted(object sender, DragStartedEventArgs args)
        {
            FrameworkElement element = this.AdornedElement as FrameworkElement;
            Thumb resizeThumb = sender as Thumb;
            if (element != null && resizeThumb is Thumb)
            {
                RecordUndo();
                handleState.Margin = element.Margin;
                orgHAlignment = element.HorizontalAlignment;
                handleState.Alignment = element.VerticalAlignment;

                Point newLocation = element.TranslatePoint(new Point(0, 0), grid);
                GridLayoutHelper.LayoutSpanningCells(element, grid, newLocation.X, newLocation.Y);

                element.HorizontalAlignment = HorizontalAlignment.Left;
                element.VerticalAlignment = VerticalAlignment.Bottom;
                // Bottom-left variant: the top and right margins are zeroed and the left and
                // bottom margins are kept.
                SetMargin(element, -1, 0, 0, -1);
            }
        }

        // Handler for anchoring the line at the top-left.
        private void topLeftAnchor_DragStarted(object sender, DragStartedEventArgs args)
        {
            FrameworkElement element = this.AdornedElement as FrameworkElement;
            Thumb resizeThumb = sender as Thumb;
            if (element != null && resizeThumb is Thumb)
            {
                RecordUndo();
                handleState.Margin = element.Margin;
                orgHAlignment = element.HorizontalAlignment;
                handleState.Alignment = element.VerticalAlignment;

                Point newLocation = element.TranslatePoint(new Point(0, 0), grid);
                GridLayoutHelper.LayoutSpanningCells(element, grid, newLocation.X, newLocation.Y);

                element.HorizontalAlignment = HorizontalAlignment.Left;
                element.VerticalAlignment = VerticalAlignment.Top;
                // Top-left variant: the right and bottom margins are zeroed and the left and top
                // margins are kept.
                SetMargin(element, -1, -1, 0, 0);
            }
        }
        #endregion
        #region Calculation
        /// <summary>
        /// Euclidean distance between the end points; (0,0) to (3,4) gives 5.
        /// </summary>
        private static double LengthFromCoordinates(double x1, double y1, double x2, double y2)
        {
            double xChange = x2 - x1;
            double yChange = y2 - y1;
            return Math.Sqrt(Math.Pow((xChange), 2) + Math.Pow((yChange), 2));
        }

        /// <summary>
        /// Angle in degrees from Atan2, in the range -180..180. Because WPF's y axis points down,
        /// (0,0) to (1,1) gives 45, which is clockwise on screen.
        /// </summary>
        private static double GetAngle(double x1, double y1, double x2, double y2)
        {
            double xChange = x2 - x1;
            double yChange = y2 - y1;
            return Math.Atan2(yChange, xChange) * (180.0 / Math.PI);
        }
        /// <summary>
        /// Turns the stroked line into a margin inside the grid. The line is widened into a
        /// quadrilateral by half the stroke on each side, its corners are mapped into grid space,
        /// and the extremes are taken. The right and bottom values are measured from the summed
        /// actual column widths and row heights, or from the grid's own actual size where it has
        /// no definitions.
        /// </summary>
        private static Thickness GetLineBounds(Grid grid, ref XLine line)
        {
            double xChange = line.X2 - line.X1;
            double yChange = line.Y2 - line.Y1;
            // Atan2 gives the direction in radians, which Sin and Cos use below to build the
            // perpendicular offset.
            double angle = Math.Atan2(yChange, xChange);
            double thickness = line.StrokeThickness;

            // (sin, cos) scaled by half the stroke is perpendicular to the line. For a horizontal
            // line (angle 0) the offset is (0, t/2), so the corners sit t/2 above and below each
            // end point.
            double marginLeft = Math.Sin(angle) * thickness / 2;
            double marginTop = Math.Cos(angle) * thickness / 2;

            // The four corners of the stroked band are taken in the line's own coordinates and
            // then mapped into the grid, so the element's rotation transform is included.
            Point mainPoint1 = line.TranslatePoint(new Point(line.X1 - marginLeft, line.Y1 + marginTop), grid);
            Point mainPoint2 = line.TranslatePoint(new Point(line.X1 + marginLeft, line.Y1 - marginTop), grid);
            Point mainPoint3 = line.TranslatePoint(new Point(line.X2 + marginLeft, line.Y2 - marginTop), grid);
            Point mainPoint4 = line.TranslatePoint(new Point(line.X2 - marginLeft, line.Y2 + marginTop), grid);

            double maxX = GridLayoutHelper.MaxOfFour(mainPoint1.X, mainPoint2.X, mainPoint3.X, mainPoint4.X);
            double minX = GridLayoutHelper.MinOfFour(mainPoint1.X, mainPoint2.X, mainPoint3.X, mainPoint4.X);
            double maxY = GridLayoutHelper.MaxOfFour(mainPoint1.Y, mainPoint2.Y, mainPoint3.Y, mainPoint4.Y);
            double minY = GridLayoutHelper.MinOfFour(mainPoint1.Y, mainPoint2.Y, mainPoint3.Y, mainPoint4.Y);

            // With no column definitions the grid's ActualWidth is used; otherwise the sum starts
            // at 0 and adds each column's ActualWidth.
            double totalWidth = grid.ColumnDefinitions.Count == 0 ? grid.ActualWidth : 0;
            for (int i = 0; i < grid.ColumnDefinitions.Count; i++)
                totalWidth += grid.ColumnDefinitions[i].ActualWidth;
            // Distance from the band's rightmost point to the grid's right edge. For example, a
            // width of 200 and maxX of 150 give 50.
            double right = totalWidth - maxX;

            double totalHeight = grid.RowDefinitions.Count == 0 ? grid.ActualHeight : 0;
            for (int j = 0; j < grid.RowDefinitions.Count; j++)
                totalHeight += grid.RowDefinitions[j].ActualHeight;
            double bottom = totalHeight - maxY;

            var rect = new Thickness(minX, minY, right, bottom);
            return rect;
        }
        #endregion
        #region DragCompleted
        private void thumb_DragCompleted(object sender, DragCompletedEventArgs args)
        {
            FrameworkElement element = this.AdornedElement as FrameworkElement;
            if (element != null && sender is Thumb && element is XLine)
            {
                XLine line = (element as XLine);
                // Length and angle are taken from the dragged end points before Y1/Y2 are reset
                // below.
                double length = LengthFromCoordinates(line.X1, line.Y1, line.X2, line.Y2);
                double angle = GetAngle(line.X1, line.Y1, line.X2, line.Y2);
                // The bounds are also measured before the reset, so the margin describes the line
                // as the user left it.
                Thickness t = GetLineBounds(grid, ref line);
                (element as XLine).LineLength = Convert.ToInt32(length);
                // Rebuilds the line as a horizontal segment one stroke high and centred
                // vertically; the direction is carried by Rotation instead.
                line.Height = line.StrokeThickness;
                line.Y1 = line.StrokeThickness / 2;
                line.Y2 = line.StrokeThickness / 2;
                // Combines the drag angle with the previous rotation and keeps the result within
                // -359..359. For example, 30 + 350 = 380 gives 20, and -400 gives -40.
                int rotation = Convert.ToInt32(angle) + (element as XLine).Rotation;
                if (rotation >= 360)
                    rotation -= 360;
                rotation %= 360;
                if (rotation <= -360)
                    rotation += 360;
                // Negating, taking the remainder and negating again leaves both positive and
                // negative values unchanged in this range, so their sign is kept.
                rotation = -(-rotation % 360);
                (element as XLine).Rotation = rotation;
                // The margin was measured against the whole grid, so the element is also made to
                // span every column and row from cell 0,0.
                element.Margin = t;
                (element as IXControl).ColumnSpan = Math.Max(1, grid.ColumnDefinitions.Count);
                (element as IXControl).RowSpan = Math.Max(1, grid.RowDefinitions.Count);
                (element as IXControl).Column = 0;
                (element as IXControl).Row = 0;
                // Layout is brought up to date so SetAlignment works from the new margin and span.
                element.UpdateLayout();
                GridLayoutHelper.SetAlignment(element, grid, orgHAlignment, handleState.Alignment);
                // Restores the alignment the element had before the DragStarted handler
                // re-anchored it.
                element.HorizontalAlignment = orgHAlignment;
                element.VerticalAlignment = handleState.Alignment;
            }
        }
        #endregion
        private void ArrangeThumbs()
        {
            // Arrange the Thumbs.
            XLine line = this.AdornedElement as XLine;
            Size renderSize = this.RenderSize;
            double width = renderSize.Width;
            double height = renderSize.Height;

            // The slot is offset by half the render size and half the thumb, and enlarged by the
            // same amounts, so its centre falls on the end point. With X1=100, a render width of
            // 40 and a thumb width of 10, x=75 and width=50, centred on 100.
            Rect handleRect = new Rect(
                    line.X1 - width / 2 - handleState.Handle.Width / 2,
                    line.Y1 - height / 2 - handleState.Handle.Height / 2,
                    width + handleState.Handle.Width,
                    height + handleState.Handle.Height);
            Rect semiRotateRect = new Rect(
                    line.X2 - width / 2 - semiRotateThumb.Width / 2,
                    line.Y2 - height / 2 - semiRotateThumb.Height / 2,
                    width + semiRotateThumb.Width,
                    height + semiRotateThumb.Height);
            handleState.Handle.Arrange(handleRect);
            semiRotateThumb.Arrange(semiRotateRect);
        }
        #region Misc. methods and overrides
        // Override.
        protected override Size ArrangeOverride(Size finalSize)
        {
            // Layout calls this, and the drag handlers also call ArrangeThumbs directly, so the
            // thumbs follow the end points during a drag.
            ArrangeThumbs();
            return finalSize;
        }

        // A common method for initializing the Thumbs.
        private void BuildAdornerCorner(ref Thumb thumb, Cursor cursor)
        {
            // A thumb that already exists is reused, and only its cursor and look are reset.
            if (thumb == null)
            {
                thumb = new Thumb();
            }
            thumb.Cursor = cursor;

            // Set some arbitrary visual characteristics.
            thumb.Width = 10;
            thumb.Height = 10;
            // Every call also adds the thumb to visualChildren, so each thumb must be built only
            // once per adorner.
            thumb.Opacity = 0.4;
            thumb.Background = new SolidColorBrush(Colors.MediumBlue);
            // Add the Thumb to the adorner's visual collection.
            this.visualChildren.Add(thumb);
        }

        /// <summary>
        /// Gives the element a fixed size when its width or height is automatic.
        /// </summary>
        /// <param name="element"></param>
        private void EnsureFixedSize(FrameworkElement element)
        {
            if (double.IsNaN(element.Width))
            {
                // Convert.ToInt32 rounds half to even, so an ActualWidth of 120.5 becomes 120.
                element.Width = Convert.ToInt32(element.ActualWidth);
            }
            if (double.IsNaN(element.Height))
            {
                element.Height = Convert.ToInt32(element.ActualHeight);
                // Clearing AutoHeight stops the control from returning to automatic height after
                // the fixed value is set.
                if (element is IXControl)
                {
                    (element as IXControl).AutoHeight = false;
                }
            }
        }
        #region Property

        // Ensure that the Adorner's visuals are arranged.
        protected override int VisualChildrenCount
        {
            get
            {
                // Exposing visualChildren here and in GetVisualChild is what makes WPF render the
                // thumbs and hit-test them.
                return this.visualChildren.Count;
            }
        }
        protected override Visual GetVisualChild(int index)
        {
            return this.visualChildren[index];
        }
        #endregion
        #endregion
    }
}
