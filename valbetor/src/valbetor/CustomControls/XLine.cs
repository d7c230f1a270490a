/*
 * Implements a horizontal line that can be placed, dragged, resized, rotated and deleted on a WPF
 * Grid, with its settings shown through a shared properties object. A left mouse down selects the
 * line, deselects the grid's other controls and shows a resize adorner. Mouse moves over the
 * parent element then shift its margins after a short hold, recording one undo step per drag. A
 * mouse up or leaving the parent ends the drag and asks GridLayoutHelper to align it in its cell.
 * Being selected means having an adorner, while the properties object's model points at the
 * control being edited.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using VALBETOR.Utils;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using App.UndoHistory;
using ControlPropertiesTool.Utils;
using ControlPropertiesTool;


namespace VALBETOR.CustomControls
{
	public partial class XLine : MyLine, IXControl, INotifyPropertyChanged
	{
		public ControlProperties CtrlProperties
		{
			get { return ctrlProperties; }
			set { ctrlProperties = value; }
		}
        /// <summary>
        /// Set by MDown and cleared by any of the three drag-ending handlers; dragInProgressDone
        /// becomes true only once MMove has actually moved the line.
        /// </summary>
        bool dragInProgress;
        bool dragInProgressDone;
		/// <summary>
		/// Window-relative pointer position, reset after every move step so each MMove applies only
		/// the change since the last event.
		/// </summary>
		private double GlobalMouseDownX;
		private double GlobalMouseDownY;
		private Grid parentGrid;
        DateTime mouseDownTime;
		private ControlProperties ctrlProperties;
		private AdornerLayer adornerLayer;
		private int rotation;        
        public event PropertyChangedEventHandler PropertyChanged;
        AliasName dataField;
        public AliasName XAlias
        {
            get { return dataField; }
            set { dataField = value; }
        }

        public new bool IsEnabled = true;

		/// <summary>
		/// StrokeThickness is assigned before Y1, Y2 and Height so the line sits centred in a box
		/// exactly as tall as its stroke: thickness 5 gives Y1 = Y2 = 2.5 and Height 5.
		/// </summary>
		public XLine(Grid grid, ref ControlProperties prop)
		{
			parentGrid = grid;
			ctrlProperties = prop;
			Width = 160;
			Stretch = Stretch.None;
			Stroke = new SolidColorBrush(GenericConverter.ResolveColor(210, '\u00CE'));
			StrokeThickness = 5;
			X1 = 0;
			Y1 = StrokeThickness/2;
			X2 = 160;
			Y2 = StrokeThickness/2;
			Height = StrokeThickness;
			Fill = new SolidColorBrush(ColorDecimalConverter.ResolveColor(731, '\u029F'));
			StrokeDashArray = null;
			VerticalAlignment = VerticalAlignment.Top;
			HorizontalAlignment = HorizontalAlignment.Left;
			// Handlers are wired before the adorner layer is fetched, and addAdorner needs that
			// layer before the first click.
			SetMouseMovements(true);
			adornerLayer = AdornerLayer.GetAdornerLayer(parentGrid);
			ContextMenuCreate();
            XAlias = new AliasName(false);
		}
		/// <summary>
		/// Style 0 is solid (no dash array) and 1 is dashed with a 2-on, 1-off pattern. The getter
		/// returns -1 for a dash array with fewer than two entries, and 0 when the gap entry is
		/// zero.
		/// </summary>
		public Int32 LineStyle
		{
			get
			{
				Int32 lineStyle = -1;
				if (StrokeDashArray != null)
				{
					if (StrokeDashArray.Count >= 2)
					{
						if (StrokeDashArray[1] != 0)
						{
							lineStyle = 1;
						}
						else
						{
							lineStyle = 0;
						}
					}
				}
				else
				{
					lineStyle = 0;
				}
				return lineStyle;
			}
			set
			{
				// Values outside 0 and 1 are ignored without raising PropertyChanged.
				if (value < 0)
				    return;
				if (value > 1)
					return;
				if (value == 0)
					StrokeDashArray = null;
                if (value == 1)
                {
                    DoubleCollection dashD = new DoubleCollection();
                    dashD.Add(2);
                    dashD.Add(1);
                    StrokeDashArray = dashD;
                }
				OnPropertyChanged(DataPropInfo.PageSetup);
			}
		}
		/// <summary>
		/// Height and the Y coordinates follow the thickness so the line stays centred: setting 8
		/// gives Height 8 and Y1 = Y2 = 4. Zero is accepted and only negatives are ignored.
		/// </summary>
		public Int32 LineThickness
		{
			get { return Convert.ToInt32(StrokeThickness); }
			set
			{
				if (value < 0)
					return;
				StrokeThickness = value;
				Height = value;
				Y1 = StrokeThickness / 2;
				Y2 = StrokeThickness / 2;
				OnPropertyChanged("");
			}
		}
		/// <summary>
		/// The setter resets X1 to 0, so the getter's X2 - X1 then returns exactly the value set,
		/// and Width matches it.
		/// </summary>
		public Int32 LineLength
		{
			get { return Convert.ToInt32(X2 - X1); }
			set
			{
                if (value < 0)
                    return;
                Width = value;
                X1 = 0;
                X2 = value;
				OnPropertyChanged(DataPropInfo.PropInfoString);
			}
		}
		/// <summary>
		/// Move, leave and up are also subscribed on the parent element, so a drag keeps going when
		/// the pointer outruns the thin line and ends when the button is released off it.
		/// </summary>
		private void SetMouseMovements(Boolean useDownUpEventHandler)
		{
			if (useDownUpEventHandler)
			{
				MouseDown += new MouseButtonEventHandler(MDown);
				MouseUp += new MouseButtonEventHandler(MUp);
			}
			FrameworkElement parentElement = GridLayoutHelper.ResolveFrameworkElement(ref parentGrid);
			if (parentElement != null)
			{
				parentElement.MouseMove += new MouseEventHandler(MMove);
				parentElement.MouseLeave += new MouseEventHandler(MLeave);
				parentElement.MouseUp += new MouseButtonEventHandler(MParentUp);
			}
			this.MouseEnter += new MouseEventHandler(MEnter);
		}
		private void BClick(object sender, EventArgs e)
		{
		}
		private void DBClick(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Only a left press starts a drag, and a second press during a drag is ignored.
		/// </summary>
		private void MDown(object sender, MouseButtonEventArgs e)
		{
			if (e.ChangedButton == MouseButton.Left)
			{
				if (!dragInProgress)
				{
					Focus();
					GlobalMouseDownX = e.GetPosition(null).X;
					GlobalMouseDownY = e.GetPosition(null).Y;                   
					// This loop also deselects this line, and Deselect ends any drag through
					// MLeave. The drag flag is therefore set only after the loop.
					foreach (UIElement control in parentGrid.Children)
					{
						if (control is IXControl)
						{
							IXControl xControl = control as IXControl;
							xControl.Deselect();
						}
					}
					addAdorner();
					mouseDownTime = DateTime.Now;
					dragInProgress = true;
	                Select();
				}
			}
		}
        /// <summary>
        /// The done flag is copied before both flags are cleared, so the alignment call still
        /// learns whether the line really moved. The adorner removed during the drag is then put
        /// back.
        /// </summary>
        private void MUp(object sender, MouseButtonEventArgs e)
        {            
		    if (dragInProgress)
		    {
			    if (e.ChangedButton == MouseButton.Left && e.LeftButton == MouseButtonState.Released)
			    {
				    Boolean dragInProgressDone_l = dragInProgressDone;
				    dragInProgress = false;
				    dragInProgressDone = false;
					GridLayoutHelper.ApplyCellAlignment(this, parentGrid, dragInProgressDone_l);
                    if (!isAdorned())
                        addAdorner();                    
                }
		    }
        }
		/// <summary>
		/// Same ending as MUp, but it catches a release over the parent when the pointer has left
		/// the line.
		/// </summary>
		private void MParentUp(object sender, MouseButtonEventArgs e)
		{
			if (dragInProgress)
			{
				if (e.ChangedButton == MouseButton.Left && e.LeftButton == MouseButtonState.Released)
				{
					Boolean dragInProgressDone_l = dragInProgressDone;
					dragInProgress = false;
					dragInProgressDone = false;
					GridLayoutHelper.ApplyCellAlignment(this, parentGrid, dragInProgressDone_l);
                    if (!isAdorned())
                        addAdorner();
                }
			}
		}
        
		private void MMove(object sender, MouseEventArgs e)
		{
			if (dragInProgress)
			{
                // Movement within the first 100 ms after the press is ignored, so a plain click
                // selects without nudging the line.
                TimeSpan mouseDownLapse = DateTime.Now.Subtract(mouseDownTime);
                Double x = mouseDownLapse.TotalMilliseconds;
                if (x >= 100)
                {
                    // The undo snapshot is taken only on the first real movement, giving one undo
                    // step per drag.
                    if (!dragInProgressDone)
                    {                        
                        UndoManager.RecordChange(this, this.GetType(), ExportTo.GetResourceString(null, typeof(ZintBarcodeWriter), 8, 1863426761));
                    }
                    dragInProgressDone = true;
                    removeAdorner();
                    var newMouse = e.GetPosition(null);
                    Double xLocalMouseMove = newMouse.X - GlobalMouseDownX;
                    var localMouse = e.GetPosition(null);
                    Double yLocalMouseMove = localMouse.Y - GlobalMouseDownY;
                    GlobalMouseDownX = e.GetPosition(null).X;
                    GlobalMouseDownY = e.GetPosition(null).Y;
                    
                    // Left and Top grow by the delta while Right and Bottom shrink by it, so the
                    // line shifts without changing size: moving 5 pixels right turns Left 10,
                    // Right 30 into Left 15, Right 25.
                    var margins = this.Margin;
                    Thickness mg = new Thickness(margins.Left + xLocalMouseMove
                        , margins.Top + yLocalMouseMove                        
                        , margins.Right - xLocalMouseMove
                        , margins.Bottom - yLocalMouseMove);
                    this.Margin = mg;

                    this.UpdateLayout();
                }
			}
		}
		private void MEnter(object sender, MouseEventArgs e)
		{
		}
		/// <summary>
		/// Ends the drag like a mouse up, but does not restore the adorner.
		/// </summary>
		private void MLeave(object sender, MouseEventArgs e)
		{
			if (dragInProgress)
			{
				Boolean dragInProgressDone_l = dragInProgressDone;
				dragInProgress = false;
				dragInProgressDone = false;
				GridLayoutHelper.ApplyCellAlignment(this, parentGrid, dragInProgressDone_l);                
            }
		}
		/// <summary>
		/// Parameters come in top, left, right, bottom order but are passed to Thickness as left,
		/// top, right, bottom. A value of -1 keeps that side's current margin.
		/// </summary>
		private void changeMargin(Int32 top
            , Int32 left, Int32 right, Int32 bottom)
		{
			var margins = this.Margin;
			Double x = (top != -1) ? top : margins.Top;
			Double y = (left != -1) ? left : margins.Left;
			Double z = (right != -1) ? right : margins.Right;
			Double w = (bottom != -1) ? bottom : margins.Bottom;
			Thickness mg = new Thickness(y
                , x                
                , z
                , w);
			this.Margin = mg;
		}
        private void addAdorner()
        {
            adornerLayer.Add(new LineResizingAdorner(this, parentGrid));
        }
        /// <summary>
        /// Removes every adorner on this line from the layer, not only resize adorners.
        /// </summary>
        private void removeAdorner()
        {
				Adorner[] toBeRemoved = adornerLayer.GetAdorners(this);
				if (toBeRemoved != null)
				{
					for (Int32 i = 0; i < toBeRemoved.Length; i++)
						adornerLayer.Remove(toBeRemoved[i]);
				}
        }
        /// <summary>
        /// GetAdorners returns null when the element has none, so any adorner at all counts as
        /// adorned.
        /// </summary>
        private Boolean isAdorned()
        {
            Boolean isAdorned = false;
            Adorner[] toBeRemoved = adornerLayer.GetAdorners(this);
            if (toBeRemoved != null)
                    isAdorned = true;                
            return isAdorned;
        }		
		private void ContextMenuItemDelete_Click(object sender, RoutedEventArgs e)
		{
			DeleteThis();
		}
		/// <summary>
		/// After removal and recording an undoable action, the properties object is pointed back at
		/// the grid so it no longer edits the deleted line.
		/// </summary>
		private void DeleteThis()
		{
			ElementCache.pendingElements.Remove(ElementCache.focusedElement);
			parentGrid.Children.Remove(this);
			UndoManager.RecordAction(new LayoutNode(parentGrid, parentGrid.GetType(), SimpleTextToMmConverter.DecodeString(null, 5, 571029960), this, true));
			ctrlProperties.Model = parentGrid;
			ctrlProperties.SetType(ControlPropertiesType.Grid);
		}
		public void ContextMenuCreate()
		{
			ContextMenu lineContextMenu = new ContextMenu();
			this.ContextMenu = lineContextMenu;
			MenuItem menuItemDelete = new MenuItem();
			menuItemDelete.Header = BarcodeCommon.Language.strMenuDeleteLine;
			menuItemDelete.Click += new RoutedEventHandler(ContextMenuItemDelete_Click);
			lineContextMenu.Items.Add(menuItemDelete);
		}
		public void Deselect()
		{
			if (isAdorned())
			{
				removeAdorner();
			}
			// Called with null arguments only to end a drag in progress, since MLeave does not
			// read them.
			MLeave(null, null);
		}
		public void Select()
		{
			ctrlProperties.Model = this;
			ctrlProperties.SetType(ControlPropertiesType.Line);
		}
        public Boolean IsSelected()
        {
            Boolean isSelected = false;
            if (isAdorned())
                isSelected = true;
            return isSelected;
        }
		public void SelectThisDeselectOthers()
		{
			foreach (UIElement control in parentGrid.Children)
			{
				if (control is IXControl)
				{
					IXControl xControl = control as IXControl;
					xControl.Deselect();
				}
			}
			// A line no longer in the grid, such as one just deleted, is not reselected or
			// adorned.
			if (this.Parent != null)
			{
				Select();
	            if (!isAdorned())
				    addAdorner();
			}
		}

        public PositioningInfo Position
        {
            get
            {                
                return new PositioningInfo(this);                
            }
            // LineLength is applied last and overwrites Width with value.Length, so a stored Width
            // different from Length does not survive.
            set
            {
                Row = value.Row;
                RowSpan = value.RowSpan;
                Column = value.Column;
                ColumnSpan = value.ColumnSpan;
						this.Width = value.Width;
						this.Height = value.Height;
						Thickness mg = value.Margin;
						this.Margin = new Thickness(mg.Left
								, mg.Top
								, mg.Right
								, mg.Bottom);
                        LineLength = value.Length;
                        OnPropertyChanged(DataPropInfo.XmlCustomReader);
            }
        }
        public PositioningInfo SavedPosition { get; set; }
        public Int32 Row
        {
            get { return Grid.GetRow(this); }
            set 
            {
                Grid.SetRow(this, value); 
                OnPropertyChanged(XmlCustomConst.RepeatCountItemProperty);
            }
        }
        public Int32 Column
        {
            get { return Grid.GetColumn(this); }
            set 
            { 
              Grid.SetColumn(this, value); 
              OnPropertyChanged(DataPropInfo.PropInfoBool);
            }
        }
        public Int32 RowSpan
        {
            get 
            {
                return Grid.GetRowSpan(this); 
            }
            set 
            {
                Grid.SetRowSpan(this, value);
                OnPropertyChanged(XmlCustomConst.SelectedRadioBtnName);
            }
        }
        public Int32 ColumnSpan
        {
            get { return Grid.GetColumnSpan(this); }
            set 
            { Grid.SetColumnSpan(this, value);
            OnPropertyChanged(DataPropInfo.ItemSetup);
            }
        }
        /// <summary>
        /// Accepts angles strictly between -360 and 360, and only acts on a change. LayoutTransform
        /// is used so layout measures the rotated bounds. Reselecting afterwards rebuilds the
        /// adorner around the new shape.
        /// </summary>
        public Int32 Rotation
        {
            get { return rotation; }
            set
            {
                if (value > -360 && value < 360)
                {
                    if (rotation != value)
                    {
                        rotation = value;
                        RotateTransform rotateTransform = new RotateTransform(rotation);
                        LayoutTransform = rotateTransform;
                        GridLayoutHelper.ResetMargin(this, false);
                        SelectThisDeselectOthers();
                        OnPropertyChanged(DataPropInfo.PropInfoGroup);
                        OnPropertyChanged(XmlCustomConst.VersionNumberProperty);
                    }
                }
            }
        }
        /// <summary>
        /// Adds a layout pass and a cell alignment after rotating, marked as not coming from a
        /// drag.
        /// </summary>
        public Int32 UIRotation
        {
            get { return Rotation; }
            set 
            {
                Rotation = value;
                UpdateLayout();
                GridLayoutHelper.ApplyCellAlignment(this, parentGrid, false);                
            }
        }
        public Boolean AutoHeight
        {
            get { return false; }
            set
            {
            }
        }
		public Int32 Hidden
		{
            // Any state other than Visible reads back as 1, but setting 1 always collapses the
            // line.
            get { return this.Visibility == Visibility.Visible ? 0 : 1; }
			set
			{
				if (value < 0)
					return;
				if (value > 1)
					return;
                this.Visibility = value == 0 ? Visibility.Visible : Visibility.Collapsed;
                OnPropertyChanged(XmlCustomConst.RepeatLabelNameProperty);
            }
		}


        private void OnPropertyChanged(String info)
        {
            // Copying the handler first means an unsubscribe between the null check and the call
            // cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(info));
        }

        /// <summary>The handle of a line's resizing adorner, with the margin and alignment saved when a drag starts.</summary>
        internal sealed class ResizeHandleState
        {
            internal System.Windows.Controls.Primitives.Thumb Handle;
            internal Thickness Margin;
            internal VerticalAlignment Alignment;
        }
}
}
