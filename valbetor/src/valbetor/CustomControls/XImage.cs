/*
 * Implements an image element that sits in a cell of a layout Grid, where the user can select,
 * drag, resize, rotate, restyle and delete it. A left press on the image deselects every IXControl
 * in the grid, gives this one a ResizingAdorner and arms a drag. Mouse moves on the element
 * resolved from the grid then shift the Margin once per press, and a release or leave ends the
 * drag through GridLayoutHelper.ApplyCellAlignment. The drag flags and press coordinates are
 * shared by all these handlers. Bindable properties write to Grid attached properties, Stretch,
 * LayoutTransform or Visibility and raise PropertyChanged, and Select passes this control to
 * ControlProperties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows.Input;
using VALBETOR.Utils;
using System.ComponentModel;
using System.Windows.Media.Imaging;
using App.UndoHistory;
using ControlPropertiesTool.Utils;
using ControlPropertiesTool;

namespace VALBETOR.CustomControls
{
    /// <summary>
    /// Implement a custom logo viewer control
    /// </summary>
    public partial class XImage : System.Windows.Controls.Image, IXControl, INotifyPropertyChanged
    {
        // drag move property
        private bool dragInProgress = false;    // if a control drag operation is active
        /// <summary>
        /// Set by the first processed move of a press and cleared on release or leave, so it also
        /// tells the release handlers whether the control was actually moved.
        /// </summary>
        private bool dragInProgressDone = false; // (false). While the dragEvent is running there may be phantom collisions (the adorner covers the underlying control)
        /// <summary>
        /// Window-relative pointer position of the press, then of the last processed move; MMove
        /// uses it to compute the offset.
        /// </summary>
        private double GlobalMouseDownX;
        private double GlobalMouseDownY;
        private Grid parentGrid = null;
        private DateTime mouseDownTime;  // needed to differentiate a click(select) from a move(early drop)

        private ControlProperties ctrlProperties;   // Control to write to when selected

        /// <summary>
        /// Control to write to when selected
        /// </summary>
        public ControlProperties CtrlProperties
        {
            get { return ctrlProperties; }
            set { ctrlProperties = value; }
        }

        private AliasName xAlias;

        public AliasName XAlias
        {
            get { return xAlias; }
            set { xAlias = value; }
        }

        public bool Enabled = true;

        private AdornerLayer adornerLayer;

        private int rotation = 0;

        /// <summary>
        /// Starts with a bundled placeholder picture at 160 by 80 units, stretched to fill and
        /// aligned top-left so the Margin alone sets its place in the cell. The adorner layer is
        /// taken from the grid before any handler can add or remove adorners.
        /// </summary>
        public XImage(Grid grid,ref ControlProperties prop)
        {

            parentGrid = grid;
            ctrlProperties = prop;

            string uriStr = "/VALBETOR;component/Resources/nologo.png";
            Uri resourceUri = new Uri(uriStr, UriKind.Relative);

            this.Source = (ImageSource)new BitmapImage(resourceUri);
            
            this.Width = 160; // 16 mm
            this.Height = 80; // 8 mm

            this.StretchDirection = StretchDirection.Both;

            this.Stretch = System.Windows.Media.Stretch.Fill;

            this.VerticalAlignment = VerticalAlignment.Top;

            this.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

            // set the mouse movements (used to resize the control too)
            this.SetMouseMovements(true);

            adornerLayer = System.Windows.Documents.AdornerLayer.GetAdornerLayer(parentGrid);

            ContextMenuCreate();

            XAlias = new AliasName(false); // not editing an alias
        }

        #region UI control operations
        /// <summary>
        /// Press and release are hooked on the image itself, but move, leave and release are hooked
        /// on the element resolved from the grid, so a drag keeps working once the pointer leaves
        /// the image. Each call attaches another set of handlers, which is why the constructor
        /// calls it once.
        /// </summary>
        private void SetMouseMovements(bool useDownUpEventHandler)
        {
            // set the mouse control   
            if (useDownUpEventHandler)
            {
                this.MouseDown += new System.Windows.Input.MouseButtonEventHandler(MDown);
                this.MouseUp += new System.Windows.Input.MouseButtonEventHandler(MUp);
            }

            FrameworkElement templateItemsControl = GridLayoutHelper.ResolveFrameworkElement(ref parentGrid);

            if (templateItemsControl != null)
            {
                templateItemsControl.MouseMove += new System.Windows.Input.MouseEventHandler(MMove);
                templateItemsControl.MouseLeave += new System.Windows.Input.MouseEventHandler(MLeave);

                // need to terminate the drag operation when mouse button is released
                templateItemsControl.MouseUp += new System.Windows.Input.MouseButtonEventHandler(MParentUp);
            }

            this.MouseEnter += new System.Windows.Input.MouseEventHandler(MEnter);
        }

        private void BClick(object sender, EventArgs e)
        {
            // do nothing - as select is done on "mouse down"
        }

        private void DBClick(object sender, EventArgs e)
        {
            // for TreeView doubleclick event
        }

        /// <summary>
        /// Only the left button acts; a press during an active drag skips the selection steps.
        /// </summary>
        private void MDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButton.Left)
                return;

            // if we're moving from a drop in progress, do not start a new drag operation
            if (!dragInProgress)
            {
                this.Focus();

                GlobalMouseDownX = e.GetPosition(null).X;
                GlobalMouseDownY = e.GetPosition(null).Y;

                // clear any other selections
                foreach (UIElement control in parentGrid.Children)
                {
                    if (control is IXControl)
                        (control as IXControl).Deselect();
                }

                addAdorner();

                mouseDownTime = DateTime.Now;   // time elapsed until we call bringout tool
                dragInProgress = true;

                this.Select();
            }

            // A double click opens the image chooser even when the selection steps were skipped.
            if (e.ClickCount == 2)
            {
                // do the image file selection
                // because the click event doesn't seem to work
                CtrlProperties.ChooseImage();
            }
        }

        /// <summary>
        /// Ends the drag when the left button is released over the image; the flag is read before
        /// it is cleared so ApplyCellAlignment learns whether a move took place.
        /// </summary>
        private void MUp(object sender, MouseButtonEventArgs e)
        {
            if (dragInProgress && e.ChangedButton == MouseButton.Left && e.LeftButton == MouseButtonState.Released)
            {
                dragInProgress = false;
                bool i = dragInProgressDone;
                dragInProgressDone = false;

                // assign to the parent
                FrameworkElement child = this as FrameworkElement;

                GridLayoutHelper.ApplyCellAlignment(child, parentGrid, i);

                // MMove removes the adorner when the move starts, so it is put back after the
                // drop.
                if (!isAdorned())
                    addAdorner();
            }
        }

        /// <summary>
        /// Same steps as MUp for a release over the grid's element; whichever handler runs first
        /// clears dragInProgress, so the other returns without aligning the control a second time.
        /// </summary>
        private void MParentUp(object sender, MouseButtonEventArgs e)
        {
            if (dragInProgress && e.ChangedButton == MouseButton.Left && e.LeftButton == MouseButtonState.Released)
            {
                dragInProgress = false;
                bool i = dragInProgressDone;
                dragInProgressDone = false;

                // assign to the parent
                FrameworkElement child = this as FrameworkElement;

                GridLayoutHelper.ApplyCellAlignment(child, parentGrid, i);

                if (!isAdorned())
                    addAdorner();
            }
        }

        /// <summary>
        /// Handles moves for the whole grid area, not only over the image.
        /// </summary>
        private void MMove(object sender, MouseEventArgs e)
        {
            if (dragInProgress)
            {
                // Moves within 100 ms of the press are ignored so a click does not nudge the
                // control. After the first processed move, dragInProgressDone makes every later
                // move of the same press return early.
                if ((DateTime.Now - mouseDownTime).TotalMilliseconds < 100)
                    return;

                // do not process a move event until the drop animation ends, otherwise we get a movement mouse event
                if (dragInProgressDone)
                    return;

                // The undo change is recorded before the margin is altered.
                UndoManager.RecordChange(this, this.GetType(), ExportTo.GetResourceString(null, typeof(ZintBarcodeWriter), 1, 1863426752));

                dragInProgressDone = true;

                removeAdorner();

                // Example: press at (100, 50), move at 130 ms to (112, 47) gives an offset of (12,
                // -3).
                double xOffset = e.GetPosition(null).X - GlobalMouseDownX;
                double yOffset = e.GetPosition(null).Y - GlobalMouseDownY;

                GlobalMouseDownX = e.GetPosition(null).X;
                GlobalMouseDownY = e.GetPosition(null).Y;

                // the actual movement
                var m = this.Margin;

                // Left and Top grow by the offset while Right and Bottom shrink by it, so the size
                // stays the same; with the offset above, a margin of (10, 20, 30, 40) becomes (22,
                // 17, 18, 43).
                this.Margin = new Thickness(m.Left + xOffset, m.Top + yOffset, m.Right - xOffset, m.Bottom - yOffset);

                this.UpdateLayout();    // bug! the position sent to the control was out of date, till update is called
                
            }

        }

        private void MEnter(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Ends a drag when the pointer leaves the grid's element, without re-adding the adorner.
        /// It reads neither argument, so Deselect can call it with nulls.
        /// </summary>
        private void MLeave(object sender, MouseEventArgs e)
        {
            if (dragInProgress)
            {
                bool i = dragInProgressDone;
                dragInProgress = false;
                dragInProgressDone = false;

                // assign to the parent
                FrameworkElement child = this as FrameworkElement;

                GridLayoutHelper.ApplyCellAlignment(child, parentGrid, i);
            }
        }

        /// <summary>
        /// Any side passed as -1 keeps its current margin; changeMargin(5, -1, -1, 0) sets only Top
        /// to 5 and Bottom to 0.
        /// </summary>
        private void changeMargin(int top, int left, int right, int bottom)
        {
            Thickness m = this.Margin;

            double thickTop = (top == -1 ? m.Top : top);
            double thickLeft = (left == -1 ? m.Left : left);
            double thickRight = (right == -1 ? m.Right : right);
            double thickBottom = (bottom == -1 ? m.Bottom : bottom);

            // by updating these layout values, UpdateLayout will put them back
            Thickness newThickness = new Thickness(thickLeft, thickTop, thickRight,thickBottom);

            this.Margin = newThickness;
        }

        private void addAdorner()
        {
            adornerLayer.Add(new ResizingAdorner(this,parentGrid));
        }

        /// <summary>
        /// Removes every adorner on this element, not only ResizingAdorner instances.
        /// </summary>
        private void removeAdorner()
        {
            Adorner[] adorner = adornerLayer.GetAdorners(this);

            if (adorner != null)
            {
                for (int i = 0; i < adorner.Length; i ++)
                {
                    adornerLayer.Remove(adorner[i]);
                }
            }
        }

        /// <summary>
        /// AdornerLayer.GetAdorners returns null when the element has no adorners, so a non-null
        /// array means the control is shown as selected.
        /// </summary>
        private bool isAdorned()
        {
            if (adornerLayer.GetAdorners(this) == null)
                return false;
            else
                return true;
        }

        // default context menu items (instantiate and attach event handler)
        private void ContextMenuItemDelete_Click(object sender, RoutedEventArgs e)
        {
            // Removes the cached focused element from the pending list before the control leaves
            // the grid.
            ElementCache.pendingElements.Remove(ElementCache.focusedElement);

            // remove control from the list of children
            parentGrid.Children.Remove(this);

            // The deletion is recorded as an undoable layout action holding the grid and this
            // control.
            UndoManager.RecordAction(new LayoutNode(parentGrid, parentGrid.GetType(), SimpleTextToMmConverter.DecodeString(null, 5, 571029960), this, true));

            ctrlProperties.Model = parentGrid; // select the Label again, to reconstruct the property UI window instead of this one (probably this is not needed)
            ctrlProperties.SetType(ControlPropertiesType.Grid);
        }

        /// <summary>
        /// Shrinks one side so the box matches the picture's proportions. Example: a 200 by 100
        /// source gives ratio 2; a 160 by 100 box has aspect 1.6, not above 2, so Height becomes
        /// 80; a 300 by 100 box has aspect 3, so Width becomes 200. Any exception, such as one from
        /// a missing source, is swallowed and the size is left as it was.
        /// </summary>
        private void restoreAspectRatio()
        {
            try
            {
                double ratio = ((Image)this).Source.Width / ((Image)this).Source.Height;

                double aspect = this.Width / this.Height;

                if (aspect > ratio)
                {
                    this.Width = Convert.ToInt32(ratio * this.Height);
                }
                else
                {
                    this.Height = Convert.ToInt32(this.Width / ratio);
                }

                // calculate margins
                FrameworkElement child1 = this as FrameworkElement;

                // do not undo/redo here
                GridLayoutHelper.ApplyCellAlignment(child1, parentGrid, false);
            }
            catch (Exception) { }
        }

        #endregion

        #region Bindable properties
        /// <summary>
        /// Maps Stretch to an index: Fill 0, Uniform 1, UniformToFill 2, and any other mode -1.
        /// </summary>
        public int Aspect
        {
            get
            {
                System.Windows.Media.Stretch stretch = (this as System.Windows.Controls.Image).Stretch;

                return (stretch == System.Windows.Media.Stretch.Fill ? 0 : (stretch == System.Windows.Media.Stretch.Uniform ? 1 : (stretch == System.Windows.Media.Stretch.UniformToFill ? 2 : -1)));
            }
            set
            {
                // Values outside 0 to 2 are ignored and raise no notification.
                if (value < 0) return;
                if (value > 2) return;

                // The layout is saved before the stretch changes; only the Uniform case then
                // resizes the box to the picture's proportions.
                SavedPosition = Position;

                switch (value)
                {
                    case 0:
                        (this as System.Windows.Controls.Image).Stretch = System.Windows.Media.Stretch.Fill;
                        break;
                    case 1:
                        (this as System.Windows.Controls.Image).Stretch = System.Windows.Media.Stretch.Uniform;
                        restoreAspectRatio();
                        break;
                    case 2:
                        (this as System.Windows.Controls.Image).Stretch = System.Windows.Media.Stretch.UniformToFill;
                        break;
                }
                this.OnPropertyChanged(CPJConst.sAspect);
            }
        }

        /// <summary>
        /// Replaces any existing context menu with one that holds a single Delete item.
        /// </summary>
        public void ContextMenuCreate()
        {
            ContextMenu cm = new ContextMenu();
            MenuItem mi;

            // set default context menu
            this.ContextMenu = cm;

            // create default context menu and attach event handlers
            mi = new MenuItem();
            mi.Header = Printerlabels.TXT_Delete;
            mi.Click += new RoutedEventHandler(this.ContextMenuItemDelete_Click);

            // add the menu to the list
            cm.Items.Add(mi);
        }

        #endregion

        #region IXControl interface
        /// <summary>
        /// Removes the selection adorner and ends any drag in progress, applying cell alignment if
        /// one was active.
        /// </summary>
        public void Deselect()
        {
            if (isAdorned())
                removeAdorner();

            // simulate a mouse move event
            MLeave(null, null);
        }

        /// <summary>
        /// Points the property panel at this control and switches it to the image layout.
        /// </summary>
        public void Select()
        {
            ctrlProperties.Model = this; // specify who object to configure
            ctrlProperties.SetType(ControlPropertiesType.Image);
        }

        public bool IsSelected()
        {
            return isAdorned();
        }

        /// <summary>
        /// Deselects every IXControl in the grid, this one included, then reselects this control
        /// only while it still has a parent, so a control already removed from the grid is not
        /// re-adorned.
        /// </summary>
        public void SelectThisDeselectOthers()
        {
            // update other controls
            foreach (UIElement control in parentGrid.Children)
            {
                if (control is IXControl)
                    (control as IXControl).Deselect();
            }

            if (this.Parent != null)
            {
                this.Select();

                if (!isAdorned())
                    addAdorner();
            }
        }

        /// <summary>
        /// The getter builds a new PositioningInfo snapshot from this control each time.
        /// </summary>
        public PositioningInfo Position
        {
            get
            {
                FrameworkElement child = this as FrameworkElement;
                return new PositioningInfo(this);
            }
            // Grid cell and spans are set before size and margin, and a new Thickness is assigned
            // so the margin is reapplied against the updated cell.
            set
            {
                this.Row = value.Row;
                this.RowSpan = value.RowSpan;
                this.Column = value.Column;
                this.ColumnSpan = value.ColumnSpan;
                this.Width = (double)value.Width;
                this.Height = (double)value.Height;

                // and the margins attribute (force a new margin layout, as the row got updated)
                Thickness m = value.Margin;

                this.Margin = new Thickness(m.Left, m.Top, m.Right, m.Bottom);

                this.OnPropertyChanged(CPJConst.sPosition);
            }
        }

        /// <summary>
        /// Snapshot taken by the Aspect setter before the stretch mode changes.
        /// </summary>
        private PositioningInfo savedPosition;  // used for aspect ratio

        public PositioningInfo SavedPosition
        {
            get { return savedPosition; }
            set { savedPosition = value; }
        }

        /// <summary>
        /// Reads and writes the Grid.Row attached property; the column and span properties below
        /// follow the same pattern.
        /// </summary>
        public int Row
        {
            get 
            { 
                return Grid.GetRow(this); 
            }
            set 
            { 
                Grid.SetRow(this, value); // set the layout to correct position

                this.OnPropertyChanged("Row");  // get it back from the "controls model"
            }
        }

        public int Column
        {
            get 
            {
                FrameworkElement child = this as FrameworkElement;
                int col = Grid.GetColumn(child);

                return col;
            }
            set 
            {
                FrameworkElement child = this as FrameworkElement;

                Grid.SetColumn(child, value); // set the layout to correct position

                this.OnPropertyChanged(CPJConst.sColumn);  // get it back from the "controls model"
            }
        }

        public int RowSpan
        {
            get { return Grid.GetRowSpan(this); }
            set 
            { 
                Grid.SetRowSpan(this, value); 

                this.OnPropertyChanged("RowSpan");
            }
        }

        public int ColumnSpan
        {
            get 
            {
                FrameworkElement child = this as FrameworkElement;
                return Grid.GetColumnSpan(child); 
            }
            set 
            { 
                FrameworkElement child = this as FrameworkElement;
                Grid.SetColumnSpan(child, value);

                this.OnPropertyChanged(CPJConst.sColumnSpan);
            }
        }

        // rotation angle
        public int Rotation
        {
            get { return rotation; }

            set
            {
                // ignore invalid values
                if (value <= -360) return;
                if (value >= 360) return;
 
                if (rotation != value)
                {
                    rotation = value;

                    // RotateTransform - Rotates an object by a specified angle directly.
                    System.Windows.Media.RotateTransform myRotateTransform = new System.Windows.Media.RotateTransform(rotation);
                    
                    // Adding transform
                    this.LayoutTransform = myRotateTransform;

                    // After the margin reset the control is reselected, which also refreshes its
                    // adorner.
                    GridLayoutHelper.ResetMargin(this, false);

                    SelectThisDeselectOthers();

                    this.OnPropertyChanged(CPJConst.sRotation);

                    this.OnPropertyChanged("PaintRot");
                }
            }
        }

        /// <summary>
        /// Runs UpdateLayout after rotating so ApplyCellAlignment works from the rotated size, and
        /// passes false as restoreAspectRatio does.
        /// </summary>
        public int UIRotation
        {
            get { return Rotation; }
            set 
            {
                Rotation = value;

                this.UpdateLayout();

                FrameworkElement child1 = this as FrameworkElement;

                GridLayoutHelper.ApplyCellAlignment(child1, parentGrid, false);
            }
        }

        // return if Height is auto-expanding, depending on Text size
        public bool AutoHeight
        {
            get
            {
                return false;
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// 0 means Visible and 1 means Collapsed; any non-Visible state, Hidden included, reads as
        /// 1, and values other than 0 or 1 are ignored.
        /// </summary>
        public int Hidden
        {
            get { return (this.Visibility == Visibility.Visible ? 0 : 1); }

            set
            {
                if (value < 0) return;
                if (value > 1) return;
                                
                this.Visibility = (value == 0 ? Visibility.Visible : Visibility.Collapsed);
                this.OnPropertyChanged("Hidden");
            }
        }

        #endregion
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Private Methods

        private void OnPropertyChanged(string info)
        {
            // The handler is copied first so a subscriber removed between the check and the call
            // cannot cause a null invocation.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                PropertyChangedEventArgs ev = new PropertyChangedEventArgs(info);
                handler(this, ev);
            }
        }


        #endregion

        /// <summary>
        /// Groups an item list with a row or column definition type and a name.
        /// </summary>
        internal struct DefinitionEntry
        {
            internal System.Collections.ArrayList Items;
            internal RowColumnDefType DefType;
            internal string Name;
        }
    }
}
