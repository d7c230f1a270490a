/*
 * Draws four draggable corner thumbs over a WPF element placed in a Grid and resizes that element
 * as they are dragged. The constructor builds the thumbs and, for IXControl elements other than
 * XLine, wires each thumb's DragStarted, DragDelta and DragCompleted events according to the
 * element's Rotation. A drag runs in three stages. A DragStarted handler records an undo entry,
 * saves the element's alignments and margin, and pins the element to one corner; a DragDelta
 * handler changes Width and Height; Thumb_DragCompleted puts the saved alignments back.
 * ArrangeOverride places the thumbs on the element's corners on each layout pass.
 */
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows;
using System;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using ControlPropertiesTool.CustomControls;
using App.UndoHistory;
using VALBETOR;
using VALBETOR.CustomControls;

namespace ControlPropertiesTool.Utils
{
    /// <summary>
    /// The four thumbs are this adorner's only visual children. The Grid given to the constructor
    /// is the coordinate space for the drag-start position and is passed to the GridLayoutHelper
    /// calls.
    /// </summary>
    public class ResizingAdorner : Adorner
    {
        /// <summary>
        /// The top-left and bottom-left thumbs live here, while the two right-hand thumbs live in
        /// resizeState. All four are passed by ref to BuildAdornerCorner, so they must be fields,
        /// not properties.
        /// </summary>
        private Thumb topLeft;
        private Thumb bottomLeft;
        private Grid grid;
        private VisualCollection visualChildren;
        /// <summary>
        /// Captured by every DragStarted handler before the element's margin is rewritten.
        /// </summary>
        private Thickness savedMargin;
        /// <summary>
        /// Captured at drag start and written back, together with
        /// resizeState.SavedHorizontalAlignment, in Thumb_DragCompleted.
        /// </summary>
        private VerticalAlignment savedVerticalAlignment;
        /// <summary>
        /// Holds the NE and SE thumbs and the saved horizontal alignment. It is created first
        /// because BuildAdornerCorner writes into its fields by ref.
        /// </summary>
        private ImageViewer.ResizeState resizeState;

        public ResizingAdorner(UIElement adornedElement, Grid grid)
            : base(adornedElement)
        {
            resizeState = new ImageViewer.ResizeState();
            this.grid = grid;
            visualChildren = new VisualCollection(this);
            // Only IXControl elements other than XLine get any drag handlers. Any other element
            // still shows four thumbs, but dragging them does nothing.
            if (adornedElement is IXControl && !(adornedElement is XLine))
            {
                var adornedControl = adornedElement as IXControl;
                if ((adornedControl as IXControl).Rotation >= -45 && (adornedControl as IXControl).Rotation < 45 || (adornedControl as IXControl).Rotation >= 315 && (adornedControl as IXControl).Rotation <= 360 || (adornedControl as IXControl).Rotation < -315 && (adornedControl as IXControl).Rotation >= -360)
                {
                    BuildAdornerCorner(ref topLeft, System.Windows.Input.Cursors.SizeNWSE);
                    BuildAdornerCorner(ref resizeState.NE, System.Windows.Input.Cursors.SizeNESW);
                    BuildAdornerCorner(ref bottomLeft, System.Windows.Input.Cursors.SizeNESW);
                    BuildAdornerCorner(ref resizeState.SE, System.Windows.Input.Cursors.SizeNWSE);
                    topLeft.DragStarted += new DragStartedEventHandler(TopLeft_UniformDragStarted);
                    bottomLeft.DragStarted += new DragStartedEventHandler(BottomLeft_UniformDragStarted);
                    resizeState.SE.DragStarted += new DragStartedEventHandler(BottomRight_UniformDragStarted);
                    resizeState.NE.DragStarted += new DragStartedEventHandler(NorthEast_UniformDragStarted);
                }
                else if ((adornedControl as IXControl).Rotation >= 45 && (adornedControl as IXControl).Rotation < 135 || (adornedControl as IXControl).Rotation >= -315 && (adornedControl as IXControl).Rotation < -225)
                {

                    BuildAdornerCorner(ref topLeft, System.Windows.Input.Cursors.SizeNESW);
                    BuildAdornerCorner(ref resizeState.NE, System.Windows.Input.Cursors.SizeNWSE);
                    BuildAdornerCorner(ref bottomLeft, System.Windows.Input.Cursors.SizeNWSE);
                    BuildAdornerCorner(ref resizeState.SE, System.Windows.Input.Cursors.SizeNESW);
                    topLeft.DragStarted += new DragStartedEventHandler(NorthEast_UniformDragStarted);
                    bottomLeft.DragStarted += new DragStartedEventHandler(TopLeft_UniformDragStarted);
                    resizeState.SE.DragStarted += new DragStartedEventHandler(BottomLeft_UniformDragStarted);
                    resizeState.NE.DragStarted += new DragStartedEventHandler(BottomRight_UniformDragStarted);
                }

                else if ((adornedControl as IXControl).Rotation >= 135 && (adornedControl as IXControl).Rotation < 225 || (adornedControl as IXControl).Rotation >= -225 && (adornedControl as IXControl).Rotation < -135)
                {

                    BuildAdornerCorner(ref topLeft, System.Windows.Input.Cursors.SizeNWSE);
                    BuildAdornerCorner(ref resizeState.NE, System.Windows.Input.Cursors.SizeNESW);
                    BuildAdornerCorner(ref bottomLeft, System.Windows.Input.Cursors.SizeNESW);
                    BuildAdornerCorner(ref resizeState.SE, System.Windows.Input.Cursors.SizeNWSE);
                    topLeft.DragStarted += new DragStartedEventHandler(BottomRight_UniformDragStarted);
                    bottomLeft.DragStarted += new DragStartedEventHandler(NorthEast_UniformDragStarted);
                    resizeState.SE.DragStarted += new DragStartedEventHandler(TopLeft_UniformDragStarted);
                    resizeState.NE.DragStarted += new DragStartedEventHandler(BottomLeft_UniformDragStarted);
                }

                else if ((adornedControl as IXControl).Rotation >= 225 && (adornedControl as IXControl).Rotation < 315 || (adornedControl as IXControl).Rotation >= -135 && (adornedControl as IXControl).Rotation < -45)
                {

                    BuildAdornerCorner(ref topLeft, System.Windows.Input.Cursors.SizeNESW);
                    BuildAdornerCorner(ref resizeState.NE, System.Windows.Input.Cursors.SizeNWSE);
                    BuildAdornerCorner(ref bottomLeft, System.Windows.Input.Cursors.SizeNWSE);
                    BuildAdornerCorner(ref resizeState.SE, System.Windows.Input.Cursors.SizeNESW);
                    topLeft.DragStarted += new DragStartedEventHandler(BottomLeft_UniformDragStarted);
                    bottomLeft.DragStarted += new DragStartedEventHandler(BottomRight_UniformDragStarted);
                    resizeState.SE.DragStarted += new DragStartedEventHandler(NorthEast_UniformDragStarted);
                    resizeState.NE.DragStarted += new DragStartedEventHandler(TopLeft_UniformDragStarted);
                }
                else
                {
                    BuildAdornerCorner(ref topLeft, Cursors.SizeNWSE);
                    BuildAdornerCorner(ref resizeState.NE, Cursors.SizeNESW);
                    BuildAdornerCorner(ref bottomLeft, Cursors.SizeNESW);
                    BuildAdornerCorner(ref resizeState.SE, Cursors.SizeNWSE);
                }
                // The DragDelta handlers do not change with rotation: each thumb keeps the same
                // width/height signs in every band. For out-of-range rotations this test also
                // fails, so those thumbs get no handlers at all.
                if ((adornedControl as IXControl).Rotation >= -360 && (adornedControl as IXControl).Rotation <= 360)
                {
                    topLeft.DragDelta += new System.Windows.Controls.Primitives.DragDeltaEventHandler(Thumb_DragDeltaU);
                    topLeft.DragCompleted += new System.Windows.Controls.Primitives.DragCompletedEventHandler(Thumb_DragCompleted);
                    bottomLeft.DragDelta += new System.Windows.Controls.Primitives.DragDeltaEventHandler(Thumb_DragDeltaR);
                    bottomLeft.DragCompleted += new System.Windows.Controls.Primitives.DragCompletedEventHandler(Thumb_DragCompleted);
                    resizeState.SE.DragDelta += new System.Windows.Controls.Primitives.DragDeltaEventHandler(Thumb_DragDeltaD);
                    resizeState.SE.DragCompleted += new System.Windows.Controls.Primitives.DragCompletedEventHandler(Thumb_DragCompleted);
                    resizeState.NE.DragDelta += new System.Windows.Controls.Primitives.DragDeltaEventHandler(Thumb_DragDeltaL);
                    resizeState.NE.DragCompleted += new System.Windows.Controls.Primitives.DragCompletedEventHandler(Thumb_DragCompleted);
                }
            }

            else
            {
                BuildAdornerCorner(ref topLeft, Cursors.SizeNWSE);
                BuildAdornerCorner(ref resizeState.NE, Cursors.SizeNESW);
                BuildAdornerCorner(ref bottomLeft, Cursors.SizeNESW);
                BuildAdornerCorner(ref resizeState.SE, Cursors.SizeNWSE);
            }
        }

        /// <summary>
        /// Handles the SE thumb by adding both drag offsets to the size. Example: Width 100 and
        /// HorizontalChange -30 give 70, while a change of -95 gives 5, which Math.Max lifts to the
        /// thumb's desired width, normally 10. Convert.ToInt32 rounds each result to a whole
        /// number.
        /// </summary>
        private void Thumb_DragDeltaD(object sender, DragDeltaEventArgs e)
        {
            var adornerControl = AdornedElement as FrameworkElement;
            var curThumb = sender as Thumb;
            if (adornerControl == null || curThumb == null) return;
            EnsureSize(adornerControl);
            // A uniformly stretched Image can render smaller than its Width and Height, so the
            // current RenderSize is the base instead. This avoids jumping from the unseen layout
            // size.
            if (adornerControl is Image && (adornerControl as Image).Stretch == Stretch.Uniform)
            {
                double renderWidth = adornerControl.RenderSize.Width + e.HorizontalChange;
                adornerControl.Width = Convert.ToInt32(Math.Max(renderWidth, curThumb.DesiredSize.Width));
                double renderHeight = e.VerticalChange + adornerControl.RenderSize.Height;
                adornerControl.Height = Convert.ToInt32(Math.Max(renderHeight, curThumb.DesiredSize.Height));
                return;
            }
            // EnsureSize has already replaced a NaN (auto) Width with a number, so adding the
            // change gives a real result rather than NaN.
            double newWidth = adornerControl.Width + e.HorizontalChange;
            adornerControl.Width = Convert.ToInt32(Math.Max(newWidth, curThumb.DesiredSize.Width));
            double newHeight = e.VerticalChange + adornerControl.Height;
            adornerControl.Height = Convert.ToInt32(Math.Max(newHeight, curThumb.DesiredSize.Height));
        }

        /// <summary>
        /// Bottom-left thumb: moving right shrinks the width and moving down grows the height,
        /// which keeps the left and bottom edges under the pointer while the opposite corner is
        /// pinned.
        /// </summary>
        private void Thumb_DragDeltaR(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
        {
            var adornedControl = AdornedElement as FrameworkElement;
            if (adornedControl == null) return;
            if (!(sender is System.Windows.Controls.Primitives.Thumb)) return;
            var curThumb = (System.Windows.Controls.Primitives.Thumb)sender;

            EnsureSize(adornedControl);

            if (adornedControl is Image && (adornedControl as Image).Stretch == Stretch.Uniform)
            {
                double wSizeR = adornedControl.RenderSize.Width - e.HorizontalChange;
                adornedControl.Width = Convert.ToInt32(Math.Max(wSizeR, curThumb.DesiredSize.Width));
                double hSizeR = e.VerticalChange + adornedControl.RenderSize.Height;
                adornedControl.Height = Convert.ToInt32(Math.Max(hSizeR, curThumb.DesiredSize.Height));
                return;
            }

            double wSize = adornedControl.Width - e.HorizontalChange;
            adornedControl.Width = Convert.ToInt32(Math.Max(wSize, curThumb.DesiredSize.Width));
            double hSize = e.VerticalChange + adornedControl.Height;
            adornedControl.Height = Convert.ToInt32(Math.Max(hSize, curThumb.DesiredSize.Height));
        }

        /// <summary>
        /// Top-left thumb: both offsets are subtracted, so dragging up and left by 20 each grows a
        /// 100x50 element to 120x70.
        /// </summary>
        private void Thumb_DragDeltaU(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
        {
            var adornerControl = AdornedElement as FrameworkElement;

            if (adornerControl == null) return;
            if (!(sender is System.Windows.Controls.Primitives.Thumb)) return;
            var curThumb = (System.Windows.Controls.Primitives.Thumb)sender;

            EnsureSize(adornerControl);

            if (adornerControl is Image && (adornerControl as Image).Stretch == Stretch.Uniform)
            {
                double R = adornerControl.RenderSize.Width - e.HorizontalChange;
                adornerControl.Width = Convert.ToInt32(Math.Max(R, curThumb.DesiredSize.Width));
                double H = adornerControl.RenderSize.Height - e.VerticalChange;
                adornerControl.Height = Convert.ToInt32(Math.Max(H, curThumb.DesiredSize.Height));
                return;
            }

            double W = adornerControl.Width - e.HorizontalChange;
            adornerControl.Width = Convert.ToInt32(Math.Max(W, curThumb.DesiredSize.Width));
            double V = adornerControl.Height - e.VerticalChange;
            adornerControl.Height = Convert.ToInt32(Math.Max(V, curThumb.DesiredSize.Height));
        }

        /// <summary>
        /// Top-right thumb: the horizontal change is added and the vertical change subtracted, so
        /// dragging up makes the element taller.
        /// </summary>
        private void Thumb_DragDeltaL(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
        {
            var adornedControl = AdornedElement as FrameworkElement;
            if (adornedControl == null) return;
            if (!(sender is System.Windows.Controls.Primitives.Thumb)) return;
            var curThumb = (System.Windows.Controls.Primitives.Thumb)sender;

            EnsureSize(adornedControl);

            if (adornedControl is Image && (adornedControl as Image).Stretch == Stretch.Uniform)
            {
                double Q = adornedControl.RenderSize.Width + e.HorizontalChange;
                adornedControl.Width = Convert.ToInt32(Math.Max(Q, curThumb.DesiredSize.Width));
                double P = adornedControl.RenderSize.Height - e.VerticalChange;
                adornedControl.Height = Convert.ToInt32(Math.Max(P, curThumb.DesiredSize.Height));
                return;
            }

            double newWidth = adornedControl.Width + e.HorizontalChange;
            adornedControl.Width = Convert.ToInt32(Math.Max(newWidth, curThumb.DesiredSize.Width));
            double newHeight = adornedControl.Height - e.VerticalChange;
            adornedControl.Height = Convert.ToInt32(Math.Max(newHeight, curThumb.DesiredSize.Height));
        }

        /// <summary>
        /// Pins the element by its bottom-right corner, so the top and left edges move during the
        /// drag. This runs before any DragDelta, so the undo entry holds the size and layout from
        /// before the resize.
        /// </summary>
        private void TopLeft_UniformDragStarted(object sender, DragStartedEventArgs e)
        {
            var adornedControl = AdornedElement as FrameworkElement;
            if (adornedControl == null) return;
            if ((sender as Thumb) == null) return;
            UndoManager.RecordChange(adornedControl, adornedControl.GetType(), ExportTo.GetResourceString(null, typeof(HistoryEntry), 7, 1863426758));
            savedMargin = adornedControl.Margin;
            resizeState.SavedHorizontalAlignment = adornedControl.HorizontalAlignment;
            savedVerticalAlignment = adornedControl.VerticalAlignment;
            // The element's top-left corner in grid coordinates is handed to
            // GridLayoutHelper.LayoutSpanningCells before the alignment is changed, so the
            // position is measured under the old layout.
            Point position = adornedControl.TranslatePoint(new Point(0, 0), grid);
            GridLayoutHelper.LayoutSpanningCells(adornedControl, grid, position.X, position.Y);
            // With Right/Bottom alignment, the right and bottom margins fix where the element
            // sits. SetMargin zeroes left and top and carries right over through
            // CustomPrintDialog.GetThicknessSide and bottom unchanged from the current margin.
            adornedControl.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            (adornedControl as FrameworkElement).VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
            SetMargin((FrameworkElement)adornedControl, 0, 0, -1, -1);
        }

        /// <summary>
        /// Pins the element by its top-right corner for drags that move the left and bottom edges.
        /// Its steps are the same as TopLeft_UniformDragStarted except for the alignment and which
        /// margin sides are zeroed.
        /// </summary>
        private void BottomLeft_UniformDragStarted(object sender, System.Windows.Controls.Primitives.DragStartedEventArgs e)
        {
            var adornedControl = AdornedElement as FrameworkElement;
            if (adornedControl == null) return;
            if (!(sender is System.Windows.Controls.Primitives.Thumb)) return;

            UndoManager.RecordChange(adornedControl, adornedControl.GetType(), ExportTo.GetResourceString(null, typeof(SimpleThicknessConverter), 4, 1863426757));
            savedMargin = adornedControl.Margin;
            resizeState.SavedHorizontalAlignment = adornedControl.HorizontalAlignment;
            savedVerticalAlignment = adornedControl.VerticalAlignment;
            Point position = adornedControl.TranslatePoint(new Point(0, 0), grid);
            GridLayoutHelper.LayoutSpanningCells(adornedControl, grid, position.X, position.Y);
            adornedControl.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            ((FrameworkElement)adornedControl).VerticalAlignment = System.Windows.VerticalAlignment.Top;
            SetMargin((FrameworkElement)adornedControl, 0, -1, -1, 0);
        }

        /// <summary>
        /// Pins the element by its bottom-left corner, keeping the left and bottom margins, for
        /// drags that move the top and right edges.
        /// </summary>
        private void NorthEast_UniformDragStarted(object sender, System.Windows.Controls.Primitives.DragStartedEventArgs e)
        {
            var adornedControl = (AdornedElement as FrameworkElement);
            if (adornedControl == null) return;
            if (!(sender is System.Windows.Controls.Primitives.Thumb)) return;
            UndoManager.RecordChange(adornedControl, adornedControl.GetType(), ExportTo.GetResourceString(null, typeof(PrintSettings), 4, 1863426757));
            savedMargin = adornedControl.Margin;
            resizeState.SavedHorizontalAlignment = adornedControl.HorizontalAlignment;
            savedVerticalAlignment = adornedControl.VerticalAlignment;
            Point position = adornedControl.TranslatePoint(new Point(0, 0), grid);
            GridLayoutHelper.LayoutSpanningCells(adornedControl, grid, position.X, position.Y);
            adornedControl.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            (adornedControl as FrameworkElement).VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
            SetMargin(adornedControl as FrameworkElement, -1, 0, 0, -1);
        }

        /// <summary>
        /// Builds a new Thickness side by side. Any argument other than -1 is used directly as that
        /// side's value. A -1 on left, top or right takes the value from
        /// CustomPrintDialog.GetThicknessSide on the current margin, while a -1 on bottom keeps
        /// margin.Bottom as it is.
        /// </summary>
        private void SetMargin(FrameworkElement element, int left, int top, int right, int bottom)
        {
            Thickness margin = element.Margin;

            double l;
            if (left == -1)
                l = CustomPrintDialog.GetThicknessSide(ref margin, 581, 545);
            else
                l = left;

            double t;
            if (top == -1)
                t = CustomPrintDialog.GetThicknessSide(ref margin, 376, 285);
            else
                t = top;

            double r;
            if (right == -1)
                r = CustomPrintDialog.GetThicknessSide(ref margin, 201, 175);
            else
                r = right;

            // Bottom is the one side read straight from the Thickness without the helper.
            double b;
            if (bottom == -1)
                b = margin.Bottom;
            else
                b = bottom;

            // Margin is assigned once with a fresh Thickness, because Thickness is a struct and
            // changing the local copy alone would not update the element.
            Thickness T = new Thickness(l, t, r, b);
            element.Margin = T;
        }

        /// <summary>
        /// Pins the element by its top-left corner, so only the right and bottom edges move. Left
        /// and top margins are carried over, and right and bottom are zeroed.
        /// </summary>
        private void BottomRight_UniformDragStarted(object sender, System.Windows.Controls.Primitives.DragStartedEventArgs e)
        {
            var adornedControl = AdornedElement as FrameworkElement;
            if (adornedControl == null) return;
            if (!(sender is System.Windows.Controls.Primitives.Thumb)) return;
            UndoManager.RecordChange(adornedControl, adornedControl.GetType(), ExportTo.GetResourceString(null, typeof(PageSetup), 7, 1863426758));
            savedMargin = adornedControl.Margin;
            resizeState.SavedHorizontalAlignment = adornedControl.HorizontalAlignment;
            savedVerticalAlignment = adornedControl.VerticalAlignment;
            Point position = adornedControl.TranslatePoint(new Point(0, 0), grid);
            GridLayoutHelper.LayoutSpanningCells(adornedControl, grid, position.X, position.Y);
            adornedControl.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            (adornedControl as FrameworkElement).VerticalAlignment = System.Windows.VerticalAlignment.Top;
            SetMargin(adornedControl as FrameworkElement, -1, -1, 0, 0);
        }

        /// <summary>
        /// Every thumb shares this handler. It does not restore the margin written at drag start,
        /// so the element stays where the drag left it; only the alignments chosen before the drag
        /// come back.
        /// </summary>
        private void Thumb_DragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            var adornedControl = AdornedElement as FrameworkElement;
            if (adornedControl == null) return;
            if (!(sender is Thumb)) return;

            // For a uniformly stretched Image, the final rendered width and the height from
            // RowColumnDefinitions.GetElementHeight are fixed as the explicit size, rounded to
            // whole numbers.
            if (adornedControl is Image && (adornedControl as Image).Stretch == Stretch.Uniform)
            {
                adornedControl.Width = Convert.ToInt32(adornedControl.ActualWidth);
                adornedControl.Height = Convert.ToInt32(RowColumnDefinitions.GetElementHeight(adornedControl, 367, 308));
            }

            // The grid helper runs with the saved alignments before they are written back onto the
            // element itself.
            GridLayoutHelper.SetAlignment(adornedControl, grid, resizeState.SavedHorizontalAlignment, savedVerticalAlignment);
            adornedControl.HorizontalAlignment = resizeState.SavedHorizontalAlignment;
            adornedControl.VerticalAlignment = savedVerticalAlignment;
        }

        /// <summary>
        /// Thumbs are placed relative to the adorned element's own origin. The element size used
        /// comes from its rendered box when it is a uniformly stretched Image, and otherwise from
        /// its explicit size, falling back to the actual size when that is NaN.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            double adornedElementWidth;
            double adornedElementHeight;

            var adornedControl = AdornedElement as FrameworkElement;
            double width;
            double height;

            if (AdornedElement is Image && (AdornedElement as Image).Stretch == Stretch.Uniform)
            {
                Size o = AdornedElement.RenderSize;
                adornedElementWidth = o.Width;

                Size y = AdornedElement.RenderSize;
                adornedElementHeight = y.Height;
            }
            else
            {
                double explicitWidth = adornedControl.Width;
                // double.Equals treats NaN as equal to NaN, unlike ==, so this test does detect an
                // auto (unset) Width.
                if (explicitWidth.Equals(double.NaN))
                {
                    adornedElementWidth = adornedControl.ActualWidth;
                }
                else
                {
                    adornedElementWidth = adornedControl.Width;
                }

                // The height goes through RowColumnDefinitions.GetElementHeight, and that same
                // call's result decides whether ActualHeight is used instead.
                double explicitHeight = RowColumnDefinitions.GetElementHeight(adornedControl, 604, 518);
                if (explicitHeight.Equals(double.NaN))
                {
                    adornedElementHeight = adornedControl.ActualHeight;
                }
                else
                {
                    adornedElementHeight = RowColumnDefinitions.GetElementHeight(adornedControl, 214, 140);
                }
            }
            // The adorner's current RenderSize is used as the width and height of each thumb's
            // arrange rectangle.
            Size p = RenderSize;
            width = p.Width;
            Size ww = RenderSize;
            height = ww.Height;
            // Each rectangle is centered on a corner of the element's box. Example: for a 200x100
            // element and a rectangle size of w by h, the SE thumb is arranged at (200 - w/2, 100
            // - h/2).
            topLeft.Arrange(new Rect(-width / 2, -height / 2, width, height));
            resizeState.NE.Arrange(new Rect((adornedElementWidth - width / 2), -height / 2, width, height));
            bottomLeft.Arrange(new Rect(-width / 2, (adornedElementHeight - height / 2), width, height));
            resizeState.SE.Arrange(new Rect((adornedElementWidth - width / 2), (adornedElementHeight - height / 2), width, height));
            // The adorner keeps the size it was offered, so its thumbs do not change its own
            // layout.
            return finalSize;
        }

        /// <summary>
        /// Creates a 10x10, semi-transparent blue thumb with the given resize cursor and registers
        /// it as a visual child. Without that registration, VisualChildrenCount and GetVisualChild
        /// would not expose the thumb, and it would neither render nor receive mouse input.
        /// </summary>
        private void BuildAdornerCorner(ref Thumb cornerThumb, System.Windows.Input.Cursor customizedCursor)
        {
            // A thumb that already exists is left untouched, including its cursor and its
            // visualChildren entry. A second call therefore cannot add a duplicate child.
            if (cornerThumb != null)
                return;
            cornerThumb = new Thumb();
            cornerThumb.Cursor = customizedCursor;
            double size = 10;
            cornerThumb.Width = size;
            cornerThumb.Height = size;
            cornerThumb.Opacity = 0.4;
            cornerThumb.Background = new SolidColorBrush(Colors.MediumBlue);
            visualChildren.Add(cornerThumb);
        }

        /// <summary>
        /// Called at the start of every DragDelta handler. It turns an auto-sized element into an
        /// explicitly sized one, so the later arithmetic starts from the current on-screen size
        /// instead of NaN.
        /// </summary>
        private void EnsureSize(FrameworkElement element)
        {
            if (element.Width.Equals(double.NaN))
            {
                // ActualWidth is rounded to a whole number, matching the rounding of widths set
                // during the drag.
                element.Width = Convert.ToInt32(element.ActualWidth);
            }
            // The height check goes through RowColumnDefinitions.GetElementHeight rather than
            // reading Height directly. Only a NaN result there triggers the fixed height.
            if (RowColumnDefinitions.GetElementHeight(element, 559, 629).Equals(double.NaN))
            {
                element.Height = Convert.ToInt32(element.ActualHeight);

                // An IXControl whose height has just been fixed also has AutoHeight switched off.
                if (element is IXControl)
                {
                    (element as IXControl).AutoHeight = false;
                }
            }
        }

        /// <summary>
        /// Exposes the thumbs registered by BuildAdornerCorner as this adorner's visual tree, for
        /// WPF rendering and hit testing.
        /// </summary>
        protected override int VisualChildrenCount => visualChildren.Count;

        protected override System.Windows.Media.Visual GetVisualChild(int index)
        {
            return visualChildren[index];
        }
    }
}
