/*
 * An ellipse shape hosted in a Grid that the user can select, drag, resize through an adorner,
 * rotate, hide and delete, with its properties shown in a shared ControlProperties panel. A left
 * press on the ellipse deselects its siblings, selects it and starts a drag. Mouse moves on the
 * element resolved from the grid then shift the Margin by the cursor delta once the press is 100
 * ms old, recording one undo entry per drag. Releasing the button or leaving that element ends the
 * drag and passes the placement to GridLayoutHelper.ApplyCellAlignment. Whether the ellipse counts
 * as selected is read from the adorner layer, and property setters raise PropertyChanged so bound
 * views refresh.
 */
using System;
using System.Collections.Generic;
using System.Windows.Shapes;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using VALBETOR.Utils;
using System.ComponentModel;
using System.Windows.Media.Imaging;
using System.Windows.Documents;
using App.UndoHistory;
using ControlPropertiesTool.Utils;

namespace VALBETOR.CustomControls
{
    public partial class XEllipse : MyEllipse, IXControl, INotifyPropertyChanged
    {
        /// <summary>
        /// dragInProgress runs from a left press until release or leave. dragInProgressDone marks
        /// that the pointer actually moved the shape, so undo is recorded on the first move only
        /// and the end handlers can tell ApplyCellAlignment whether a move happened.
        /// </summary>
        bool dragInProgress, dragInProgressDone;
        public bool Enabled;
        /// <summary>
        /// Window-relative cursor position, from GetPosition(null), at the last processed point.
        /// Each move overwrites it, so the next delta covers only the distance since then.
        /// </summary>
        private double GlobalMouseDownX;
        private double GlobalMouseDownY;
        private Grid parentGrid;
        /// <summary>
        /// Moves within 100 ms of the press are ignored, so a plain click does not nudge the shape.
        /// </summary>
        private DateTime mouseDownTime;
        private ControlProperties ctrlProperties;
        /// <summary>
        /// Fetched once in the constructor from parentGrid. Every adorner add, remove and query
        /// goes through it.
        /// </summary>
        private AdornerLayer adornerLayer;
        private int rotation = 0;

        public ControlProperties CtrlProperties
        {
            get { return ctrlProperties; }
            set { ctrlProperties = value; }
        }

        public AliasName XAlias { get; set; }
        /// <summary>
        /// Defaults to 160x80 with a white fill and a 5-wide dark stroke, aligned top-left so that
        /// Margin alone places it in its cell. parentGrid must be assigned before SetMouseMovements
        /// and GetAdornerLayer run, because both read it.
        /// </summary>
        public XEllipse(Grid grid, ref ControlProperties prop)
        {
            Enabled = true;
            parentGrid = grid;
            ctrlProperties = prop;
            Width = 160;
            Height = 80;
            Stretch = Stretch.Fill;
            Fill = new SolidColorBrush("#FFFFFFFF".ToWindowsColor());
            StrokeThickness = 5;
            Stroke = new SolidColorBrush("#FF1E1E1E".ToWindowsColor());
            StrokeDashArray = null;
            VerticalAlignment = System.Windows.VerticalAlignment.Top;
            HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            SetMouseMovements(true);
            adornerLayer = AdornerLayer.GetAdornerLayer(parentGrid);
            ContextMenuCreate();
            XAlias = new AliasName(false);
        }

        #region Properties
        #region Special Properties

        /// <summary>
        /// 0 means solid and 1 means dashes {2,1}; any other value is ignored without a
        /// notification. The getter reads any dash array with at least two entries and a nonzero
        /// second entry as 1, so {3,0} reads as 0.
        /// </summary>
        public int LineStyle
        {
            set
            {
                if (value < 0 || value > 1)
                    return;

                if (value == 0)
                    StrokeDashArray = null;
                else
                {
                    DoubleCollection d = new DoubleCollection();
                    d.Add(2);
                    d.Add(1);
                    StrokeDashArray = d;
                }

                OnPropertyChanged("LineStyle");
            }
            get
            {
                DoubleCollection dashes = StrokeDashArray;
                if (dashes == null || dashes.Count < 2)
                    return 0;

                return dashes[1] != 0 ?
                    1 : 0;
            }
        }

        /// <summary>
        /// Move, leave and up handlers go on the resolved parent, not on the ellipse, so a drag
        /// keeps tracking when the cursor slips outside the shape. If no parent resolves, a press
        /// still selects but nothing moves.
        /// </summary>
        private void SetMouseMovements(bool useDownUpEventHandler)
        {
            if (useDownUpEventHandler)
            {
                MouseDown += MDown;
                MouseUp += MUp;
            }

            FrameworkElement parent = GridLayoutHelper.ResolveFrameworkElement(ref parentGrid);
            if (parent != null)
            {
                parent.MouseMove += MMove;
                parent.MouseLeave += MLeave;
                parent.MouseUp += MParentUp;
            }

            this.MouseEnter += MEnter;
        }
        #endregion

        #endregion

        #region Events
        private void BClick(object sender, EventArgs e)
        {
        }
        private void DBClick(object sender, EventArgs e)
        {
        }

        #region Mouse Events
        /// <summary>
        /// The !dragInProgress check stops a second press during a drag from resetting the origin.
        /// Siblings, this one included, are deselected before the adorner is added, so any earlier
        /// adorner is removed first and only one remains.
        /// </summary>
        private void MDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left && !dragInProgress)
            {
                this.Focus();
                GlobalMouseDownX = e.GetPosition(null).X;
                GlobalMouseDownY = e.GetPosition(null).Y;
                foreach (var ctrl in parentGrid.Children)
                {
                    if (ctrl is IXControl)
                        (ctrl as IXControl).Deselect();
                }
                addAdorner();
                mouseDownTime = DateTime.Now;
                dragInProgress = true;
                Select();
            }
        }
        /// <summary>
        /// Same body as MParentUp. Whichever handler runs first clears dragInProgress, so the other
        /// does nothing. A release while the right button is held keeps the drag alive. dip is
        /// captured before the reset so ApplyCellAlignment learns whether the shape moved, and the
        /// adorner removed during the move is restored.
        /// </summary>
        private void MUp(object sender, MouseButtonEventArgs e)
        {
            if (dragInProgress && e.ChangedButton == MouseButton.Left && e.RightButton == MouseButtonState.Released)
            {
                bool dip = dragInProgressDone;
                dragInProgress = false;
                dragInProgressDone = false;
                GridLayoutHelper.ApplyCellAlignment(this, parentGrid, dip);
                if (!isAdorned())
                    addAdorner();
            }
        }
        private void MParentUp(object sender, MouseButtonEventArgs e)
        {
            if (dragInProgress && e.ChangedButton == MouseButton.Left && e.RightButton == MouseButtonState.Released)
            {
                bool dip = dragInProgressDone;
                dragInProgress = false;
                dragInProgressDone = false;
                GridLayoutHelper.ApplyCellAlignment(this, parentGrid, dip);
                if (!isAdorned())
                    addAdorner();
            }
        }
        /// <summary>
        /// Example: Margin (10,20,30,40) with a cursor delta of +5,-3 becomes (15,17,25,43).
        /// Opposite sides shift in opposite directions, so the space left for the shape stays the
        /// same size. Undo records "Position" before the first change, while the old margin still
        /// holds.
        /// </summary>
        private void MMove(object sender, MouseEventArgs e)
        {
            if (dragInProgress)
                if ((DateTime.Now - mouseDownTime).TotalMilliseconds >= 100)
                {
                    if (!dragInProgressDone)
                        UndoManager.RecordChange(this, GetType(), "Position");

                    dragInProgressDone = true;
                    removeAdorner();

                    double differenceX = e.GetPosition(null).X - GlobalMouseDownX;
                    double differenceY = e.GetPosition(null).Y - GlobalMouseDownY;

                    GlobalMouseDownX = e.GetPosition(null).X;
                    GlobalMouseDownY = e.GetPosition(null).Y;
                    Thickness m = this.Margin;
                    this.Margin = new Thickness(m.Left + differenceX, m.Top + differenceY, m.Right - differenceX, m.Bottom - differenceY);
                    this.UpdateLayout();
                }
        }
        private void MEnter(object sender, MouseEventArgs e)
        {
        }
        /// <summary>
        /// Ends a drag like the up handlers but does not re-add the adorner. The event arguments
        /// are not read, so Deselect can call it with nulls.
        /// </summary>
        private void MLeave(object sender, MouseEventArgs e)
        {
            if (dragInProgress)
            {
                bool dip = dragInProgressDone;
                dragInProgress = false;
                dragInProgressDone = false;
                GridLayoutHelper.ApplyCellAlignment(this, parentGrid, dip);
            }
        }
        /// <summary>
        /// -1 keeps the current side. For example, changeMargin(-1, 50, -1, -1) sets only Left to
        /// 50.
        /// </summary>
        private void changeMargin(int top, int left, int right, int bottom)
        {
            Thickness m = this.Margin;
            double tL = (left == -1) ? m.Left : left;
            double tT = (top == -1) ? m.Top : top;
            double tR = (right == -1) ? m.Right : right;
            double tB = (bottom == -1) ? m.Bottom : bottom;
            Thickness td = new Thickness(tL, tT, tR, tB);
            this.Margin = td;
        }
        #endregion

        #endregion

        #region Commands
        /// <summary>
        /// Each call adds a new ResizingAdorner. Callers check isAdorned first, except MDown, which
        /// has just deselected every sibling.
        /// </summary>
        private void addAdorner()
        {
            adornerLayer.Add(new ResizingAdorner(this, parentGrid));
        }
        private void removeAdorner()
        {
            Adorner[] adorners = adornerLayer.GetAdorners(this);
            if (adorners != null)
                for (int i = 0; i < adorners.Length; i++)
                    adornerLayer.Remove(adorners[i]);
        }
        /// <summary>
        /// AdornerLayer.GetAdorners returns null when the element has no adorners, so a non-null
        /// array means at least one is present.
        /// </summary>
        private bool isAdorned()
        {
            bool r = false;
            Adorner[] adorners = adornerLayer.GetAdorners(this);
            if (adorners != null)
                r = true;
            return r;
        }

        public void ContextMenuCreate()
        {
            ContextMenu contextMenu = new ContextMenu();
            ContextMenu = contextMenu;
            MenuItem menuItemDelete = new MenuItem();
            menuItemDelete.Header = "ContextMenuDeleteItem";
            menuItemDelete.Click += ContextMenuItemDelete_Click;

            contextMenu.Items.Add(menuItemDelete);
        }
        /// <summary>
        /// Removes ElementCache.focusedElement from the pending set, which is not necessarily this
        /// ellipse. It then detaches this shape, records the removal as undoable, and points the
        /// properties panel at the grid.
        /// </summary>
        private void ContextMenuItemDelete_Click(object sender, RoutedEventArgs e)
        {
            ElementCache.pendingElements.Remove(ElementCache.focusedElement);
            parentGrid.Children.Remove(this);
            UndoManager.RecordAction(new LayoutNode(parentGrid, parentGrid.GetType(), "Children", this, true));
            ctrlProperties.Model = parentGrid;
            ctrlProperties.SetType(ControlPropertiesType.Grid);
        }

        /// <summary>
        /// Also ends any drag in progress through MLeave.
        /// </summary>
        public void Deselect()
        {
            if (isAdorned())
                removeAdorner();

            MLeave(null, null);
        }
        /// <summary>
        /// Only retargets the properties panel. Callers manage the adorner themselves.
        /// </summary>
        public void Select()
        {
            ctrlProperties.Model = this;
            ctrlProperties.SetType(ControlPropertiesType.Ellipse);
        }

        /// <summary>
        /// Selection is defined as having an adorner.
        /// </summary>
        public bool IsSelected()
        {
            bool r = false;

            if (isAdorned())
                r = true;

            return r;
        }

        /// <summary>
        /// The panel is retargeted only while the shape still has a parent, so a detached shape
        /// does not take it over. The adorner is added even when Select is skipped.
        /// </summary>
        public void SelectThisDeselectOthers()
        {
            foreach (var ctrl in parentGrid.Children)
            {
                if (ctrl is IXControl)
                    (ctrl as IXControl).Deselect();
            }

            if (this.Parent != null)
                Select();

            if (!isAdorned())
                addAdorner();
        }
        #endregion

        #region Extended Properties
        /// <summary>
        /// The getter builds a fresh snapshot on every read. The setter applies placement, size and
        /// margin, then raises "Position.Change"; the Row, Column and span setters also raise their
        /// own notifications along the way.
        /// </summary>
        public PositioningInfo Position
        {
            get
            {
                return new PositioningInfo(this);
            }
            set
            {
                Row = value.Row;
                RowSpan = value.RowSpan;
                Column = value.Column;
                ColumnSpan = value.ColumnSpan;
                this.Width = value.Width;
                this.Height = value.Height;
                Thickness m = value.Margin;
                this.Margin = new Thickness(m.Left, m.Top, m.Right, m.Bottom);
                this.OnPropertyChanged("Position.Change");
            }
        }

        public PositioningInfo SavedPosition { get; set; }

        public int Row
        {
            get
            {
                return Grid.GetRow(this);
            }
            set
            {
                Grid.SetRow(this, value);
                OnPropertyChanged("Row");
            }
        }
        public int Column
        {
            get
            {
                return Grid.GetColumn(this);
            }
            set
            {
                Grid.SetColumn(this, value);
                OnPropertyChanged("Column");
            }
        }
        public int RowSpan
        {
            get
            {
                return Grid.GetRowSpan(this);
            }
            set
            {
                Grid.SetRowSpan(this, value);
                OnPropertyChanged("RowSpan");
            }
        }
        public int ColumnSpan
        {
            get
            {
                return Grid.GetColumnSpan(this);
            }
            set
            {
                Grid.SetColumnSpan(this, value);
                OnPropertyChanged("ColumnSpan");
            }
        }

        /// <summary>
        /// Accepts -359 to 359, and an unchanged value is ignored. Because it is applied as a
        /// LayoutTransform, layout uses the rotated bounds. The margin is then reset, and
        /// reselecting removes and re-adds the adorner so it fits the new bounds. UIRotation is
        /// raised too because it mirrors this value.
        /// </summary>
        public int Rotation
        {
            get { return rotation; }
            set
            {
                if (value <= -360 || value >= 360) return;
                if (rotation == value) return;
                rotation = value;
                Transform rt = new RotateTransform(rotation);
                this.LayoutTransform = rt;
                GridLayoutHelper.ResetMargin(this, false);
                this.SelectThisDeselectOthers();
                OnPropertyChanged("Rotation");
                OnPropertyChanged("UIRotation");
            }
        }

        /// <summary>
        /// Forces a layout pass after rotating so that ApplyCellAlignment sees the rotated size.
        /// </summary>
        public int UIRotation
        {
            get { return Rotation; }
            set
            {
                Rotation = value;
                this.UpdateLayout();
                GridLayoutHelper.ApplyCellAlignment(this, parentGrid, false);
            }
        }

        /// <summary>
        /// Always reads false, and any assignment is discarded.
        /// </summary>
        public bool AutoHeight
        {
            get { return false; }
            set { }
        }
        /// <summary>
        /// Visibility.Hidden also reads as 1, since anything other than Visible counts as hidden.
        /// Setting 1 collapses the shape rather than hiding it.
        /// </summary>
        public int Hidden
        {
            get { return Visibility == Visibility.Visible ? 0 : 1; }
            set
            {
                if (value < 0 || value > 1) return;
                Visibility = value == 0 ? Visibility.Visible : Visibility.Collapsed;
                OnPropertyChanged("Hidden");
            }
        }
        #endregion

        #region Notify Change Part

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is copied to a local first, so an unsubscribe between the null check and the
        /// call cannot leave a null to invoke.
        /// </summary>
        void OnPropertyChanged(string info)
        {
            PropertyChangedEventHandler r = PropertyChanged;
            if (r != null)
                r(this, new PropertyChangedEventArgs(info));
        }
        #endregion
    }
}
