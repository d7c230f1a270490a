/*
 * Puts a rectangle into a Grid as a design element that the user can select, drag to move and
 * delete, and it exposes its style and grid placement as properties for a shared ControlProperties
 * panel. A left-button press on the rectangle deselects every IXControl in the grid, adds a
 * resizing adorner, starts a drag and makes this rectangle the panel's model. Mouse moves over the
 * parent element, after a 100 ms delay, record one undo snapshot per drag, hide the adorner and
 * shift the margin by the pointer delta. Releasing the button on the rectangle or its parent, or
 * leaving the parent, ends the drag through GridLayoutHelper.ApplyCellAlignment, which is told
 * whether any movement happened. Property setters raise PropertyChanged so bound views refresh.
 */
using System;
using Custom.PowerToolApi;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Documents;
using System.ComponentModel;
using VALBETOR.Utils;
using App.UndoHistory;

using System.Windows;
using ControlPropertiesTool.Utils;
using ControlPropertiesTool;
namespace VALBETOR.CustomControls
{
	public partial class XRectangle : MyRectangle, IXControl, INotifyPropertyChanged
	{
		/// <summary>
		/// dragInProgress is set on a left press and cleared on release or leave.
		/// dragInProgressDone turns true once the shape has actually moved, so the undo snapshot is
		/// taken only once per drag and the end handlers can report whether a move happened.
		/// </summary>
		bool dragInProgress = false;
		bool dragInProgressDone = false;
		public bool IsActive = true;
		/// <summary>
		/// Last pointer position relative to the window; MMove overwrites it on every step, so each
		/// margin shift uses only the delta since the previous move.
		/// </summary>
		double GlobalMouseDownX = 0;
		double GlobalMouseDownY = 0;
		Grid parentGrid;
		DateTime mouseDownTime;
		ControlProperties ctrlProperties;
		private AdornerLayer adornerLayer;
		private int rotation;
		public ControlProperties CtrlProperties
		{ get { return ctrlProperties; } set { ctrlProperties = value; } }
		private AliasName xAlias;
		public AliasName XAlias { get { return xAlias; } set { xAlias = value; } }
		#region Constructor
		/// <summary>
		/// The grid must have an AdornerLayer above it, because GetAdornerLayer returns null
		/// otherwise and the adorner helpers use the result directly.
		/// </summary>
		public XRectangle(Grid grid, ref ControlProperties prop)
		{
			this.parentGrid = grid;
			this.ctrlProperties = prop;
			this.Width = 160;
			this.Height = 80;
			this.Stretch = Stretch.Fill;
			this.Fill = new SolidColorBrush(GenericConverter.ResolveColor(824, '\u0324'));
			this.StrokeThickness = 5;
			this.RadiusX = this.RadiusY = 0;
			this.Stroke = new SolidColorBrush(ColorDecimalConverter.ResolveColor(1018, '\u03BE'));
			this.StrokeDashArray = null;
			this.VerticalAlignment = System.Windows.VerticalAlignment.Top;
			this.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
			// Passing true hooks this element's own down and up handlers as well as the parent's
			// move, leave and up handlers.
			SetMouseMovements(true);
			adornerLayer = AdornerLayer.GetAdornerLayer(parentGrid);
			ContextMenuCreate();
			XAlias = new AliasName(false);
		}
		#endregion
		#region Custom Properties
		/// <summary>
		/// 0 means solid and 1 means dashed. The getter gives 1 only when the dash array has two or
		/// more entries and the second one (the gap) is nonzero. For example, {2,1} gives 1, while
		/// {2,0} or null gives 0.
		/// </summary>
		public int LineStyle
		{
			get
			{
				int val = 0;
				if (StrokeDashArray != null)
				{
					if (StrokeDashArray.Count >= 2 && StrokeDashArray[1] != 0)
					{
						val = 1;
					}
					else
					{
						val = 0;
					}
				}
				return val;
			}
			set
			{
				{
					var withBlock = this;
					// Values other than 0 and 1 are ignored and raise no notification.
					if (value >= 0 & value <= 1)
					{
						switch (value)
						{
							case 0:
								{
									withBlock.StrokeDashArray = null;
									break;
								}

							default:
								{
									withBlock.StrokeDashArray = new DoubleCollection() { 2, 1 };
									break;
								}
						}
						OnPropertyChanged("LineStyle");
					}
				}
			}
		}
		/// <summary>
		/// Sets both corner radii together. The getter truncates RadiusX to an int. A negative
		/// value is ignored, but layout is still refreshed.
		/// </summary>
		public int Radius
		{
			get { return (int)this.RadiusX; }
			set
			{
				{
					if (value >= 0)
					{
						this.RadiusX = this.RadiusY = value;
						OnPropertyChanged("Radius");
					}
					this.UpdateLayout();
				}
			}
		}
		#endregion
		#region Mouse/Key Events
		private void SetMouseMovements(bool useDownUpEventHandler)
		{
			if (useDownUpEventHandler)
			{
				this.MouseDown += this.MDown;
				this.MouseUp += this.MUp;
			}
			// Move, leave and up are hooked on the parent so that a drag keeps going when the
			// pointer runs ahead of the shape. If no parent element is resolved, the rectangle can
			// be selected but never moved.
			FrameworkElement parent = GridLayoutHelper.ResolveFrameworkElement(ref parentGrid);
			if (parent != null)
			{
				parent.MouseMove += this.MMove;
				parent.MouseLeave += this.MLeave;
				parent.MouseUp += this.MParentUp;
			}
			this.MouseEnter += this.MEnter;
		}
		private void BClick(object sender, EventArgs e)
		{ }
		private void DBClick(object sender, EventArgs e)
		{ }
		private void MDown(object sender, MouseButtonEventArgs e)
		{
			if (e.ChangedButton == MouseButton.Left & dragInProgress != true)
			{
				this.Focus();
				GlobalMouseDownX = e.GetPosition(null).X;
				GlobalMouseDownY = e.GetPosition(null).Y;
				// This loop also deselects the rectangle itself, so afterwards only the adorner
				// added next remains.
				foreach (UIElement item in parentGrid.Children)
				{
					if (item is IXControl)
					{
						(item as IXControl).Deselect();
					}
				}
				addAdorner();
				mouseDownTime = DateTime.Now;
				dragInProgress = true;
				Select();
			}
		}
		private void MUp(object sender, MouseButtonEventArgs e)
		{
			if (dragInProgress == true)
			{
				if (e.ChangedButton == MouseButton.Left && e.LeftButton == MouseButtonState.Released)
				{
					// The moved flag is read before it is reset, because ApplyCellAlignment needs
					// to know whether the drag changed anything.
					bool done = dragInProgressDone;
					dragInProgress = false;
					dragInProgressDone = false;
					var withBlock = this;
					GridLayoutHelper.ApplyCellAlignment(withBlock, parentGrid, done);
					// MMove removes the adorner during a drag, so it is put back here once the
					// drag ends.
					if (isAdorned() != true)
					{
						addAdorner();
					}
				}
			}
		}
		/// <summary>
		/// Handles the release on the parent element in the same way as MUp, for when the pointer
		/// is outside the rectangle.
		/// </summary>
		private void MParentUp(object sender, MouseButtonEventArgs e)
		{
			if (dragInProgress == true)
			{
				if (e.ChangedButton == MouseButton.Left && e.LeftButton == MouseButtonState.Released)
				{
					bool done = dragInProgressDone;
					dragInProgress = false;
					dragInProgressDone = false;
					var withBlock = this;
					GridLayoutHelper.ApplyCellAlignment(withBlock, parentGrid, done);
					if (isAdorned() != true)
					{
						addAdorner();
					}
				}
			}
		}
		private void MMove(object sender, MouseEventArgs e)
		{
			if (dragInProgress)
			{
				//Prevent individual small movements:
				if (DateTime.Now.Subtract(mouseDownTime).TotalMilliseconds < 100)
					return;
				// Only the first accepted move of a drag records the state before the move for
				// undo.
				if (!dragInProgressDone)
				{
					UndoManager.RecordChange(this, this.GetType(), ExportTo.GetResourceString(null, typeof(MyColumnDefinition), 2, 1863426755));
				}
				dragInProgressDone = true;
				removeAdorner();

				// Left and top grow by the delta while right and bottom shrink by it, so the shape
				// shifts without resizing. For example, if the pointer goes from (100,50) to
				// (110,45), a margin of (20,30,0,0) becomes (30,25,-10,5).
				double diffX = e.GetPosition(null).X - GlobalMouseDownX;
				double diffY = e.GetPosition(null).Y - GlobalMouseDownY;
				GlobalMouseDownX = e.GetPosition(null).X;
				GlobalMouseDownY = e.GetPosition(null).Y;
				{
					var withBlock = this.Margin;
					Thickness newMargin = new Thickness(withBlock.Left + Convert.ToDouble(diffX), withBlock.Top + Convert.ToDouble(diffY), withBlock.Right - Convert.ToDouble(diffX), withBlock.Bottom - Convert.ToDouble(diffY));
					this.Margin = newMargin;
				}

				this.UpdateLayout();
			}
		}
		private void MEnter(object sender, MouseEventArgs e)
		{
		}
		/// <summary>
		/// Ends a drag without putting the adorner back. Deselect calls it with null arguments,
		/// which it never reads.
		/// </summary>
		private void MLeave(object sender, MouseEventArgs e)
		{
			if (dragInProgress == true)
			{
				bool done = dragInProgressDone;
				dragInProgress = false;
				dragInProgressDone = false;
				var withBlock = this;
				GridLayoutHelper.ApplyCellAlignment(withBlock, parentGrid, done);
			}
		}
		/// <summary>
		/// A value of -1 keeps that side as it is. For example, changeMargin(10,-1,-1,-1) changes
		/// only Top to 10.
		/// </summary>
		private void changeMargin(int top, int left, int right, int bottom)
		{
			var best = this.Margin;
			double t = top != -1 ? top : best.Top;
			double l = left != -1 ? left : best.Left;
			double r = right != -1 ? right : best.Right;
			double b = bottom != -1 ? bottom : best.Bottom;
			Thickness newMargin = new Thickness(l, t, r, b);
			this.Margin = newMargin;
		}
		#endregion
		#region MiscFunctions
		private void addAdorner()
		{
			ResizingAdorner adorner = new ResizingAdorner(this, parentGrid);
			adornerLayer.Add(adorner);
		}
		/// <summary>
		/// Removes every adorner on this element. GetAdorners returns null when there are none.
		/// </summary>
		private void removeAdorner()
		{
			Adorner[] adorners;
			adorners = adornerLayer.GetAdorners(this);
			if (adorners == null)
			{
				return;
			}
			for (int i = 0; i < adorners.Length; i++)
			{
				adornerLayer.Remove(adorners[i]);
			}
		}
		/// <summary>
		/// Any adorner on the element counts as selected, not only a ResizingAdorner.
		/// </summary>
		private bool isAdorned()
		{
			bool ret = false;
			Adorner[] adorners = adornerLayer.GetAdorners(this);
			if (adorners != null)
			{
				ret = true;
			}
			return ret;
		}
		#endregion
		#region Context Menu
		/// <summary>
		/// Removes the cache's focused element from its pending list and takes this rectangle out
		/// of the grid. It then records an undo action holding the grid and this rectangle, and
		/// points the panel back at the grid.
		/// </summary>
		private void ContextMenuItemDelete_Click(object sender, RoutedEventArgs e)
		{
			ElementCache.pendingElements.Remove(ElementCache.focusedElement);
			parentGrid.Children.Remove(this);
			UndoManager.RecordAction(new LayoutNode(parentGrid, parentGrid.GetType(), SimpleTextToMmConverter.DecodeString(null, 7, 571029962), this, true));
			ctrlProperties.Model = parentGrid;
			ctrlProperties.SetType(ControlPropertiesType.Grid);
		}
		/// <summary>
		/// Each instance gets its own menu, so the Delete handler removes this particular
		/// rectangle.
		/// </summary>
		public void ContextMenuCreate()
		{
			//Unique context menu for each instance so you can delete specific objects
			ContextMenu ContextMenuRect = new ContextMenu();
			this.ContextMenu = ContextMenuRect;
			MenuItem miDelete = new MenuItem();
			miDelete.Header = "Delete";
			miDelete.Click += this.ContextMenuItemDelete_Click;
			ContextMenuRect.Items.Add(miDelete);
		}
		#endregion
		#region IXControl Members
		public void Deselect()
		{
			if (isAdorned())
			{
				removeAdorner();
			}
			MLeave(null, null);
		}
		/// <summary>
		/// Only points the panel at this rectangle. Callers add the adorner themselves.
		/// </summary>
		public void Select()
		{
			{
				var withBlock = this;
				withBlock.ctrlProperties.Model = this;
				withBlock.ctrlProperties.SetType(ControlPropertiesType.Rectangle);
			}

		}
		public bool IsSelected()
		{
			return isAdorned();
		}
		/// <summary>
		/// Selection happens only while the rectangle still has a parent, so a deleted rectangle is
		/// not selected again.
		/// </summary>
		public void SelectThisDeselectOthers()
		{
			foreach (UIElement item in parentGrid.Children)
			{
				if (item is IXControl)
				{
					(item as IXControl).Deselect();
				}
			}

			if (this.Parent != null)
			{
				Select();
				if (isAdorned() != true)
				{
					addAdorner();
				}
			}
		}
		/// <summary>
		/// The getter builds a new snapshot on every call. The setter applies the grid cell, span,
		/// size and margin, and each grid setter raises its own notification before "Position" is
		/// raised.
		/// </summary>
		public PositioningInfo Position
		{
			get { return new PositioningInfo(this); }
			set
			{
				Row = value.Row;
				RowSpan = value.RowSpan;
				Column = value.Column;
				ColumnSpan = value.ColumnSpan;
				this.Width = value.Width;
				this.Height = value.Height;
				var thickness = value.Margin;
				this.Margin = new Thickness(thickness.Left, thickness.Top, thickness.Right, thickness.Bottom);
				OnPropertyChanged("Position");
			}
		}
		private VALBETOR.Utils.PositioningInfo savedPosition;
		/// <summary>
		/// Runs once, before the type is first used.
		/// </summary>
		static XRectangle()
		{
			SimpleHAlignementConverter.InitializeResources();
		}
		#endregion
		/// <summary>
		/// Declared with new; OnPropertyChanged raises only this event.
		/// </summary>
		public new event PropertyChangedEventHandler PropertyChanged;
		private void OnPropertyChanged(string info)
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(info));
			}
		}
		public PositioningInfo SavedPosition
		{
			get { return savedPosition; }
			set { savedPosition = value; }
		}
		public int Row
		{
			get { return Grid.GetRow(this); }
			set { Grid.SetRow(this, value); OnPropertyChanged("Row"); }
		}
		public int Column
		{
			get { return Grid.GetColumn(this); }
			set { Grid.SetColumn(this, value); OnPropertyChanged("Column"); }
		}
		public int RowSpan
		{
			get { return Grid.GetRowSpan(this); }
			set { Grid.SetRowSpan(this, value); OnPropertyChanged("RowSpan"); }
		}
		public int ColumnSpan
		{
			get { return Grid.GetColumnSpan(this); }
			set { Grid.SetColumnSpan(this, value); OnPropertyChanged("ColumnSpan"); }
		}
		/// <summary>
		/// A value is accepted only inside -359..359 and only when it differs from the current one.
		/// For example, 360 is ignored and 90 applies. Because the rotation is a LayoutTransform,
		/// the grid lays out the rotated bounds.
		/// </summary>
		public int Rotation
		{
			get { return rotation; }
			set
			{
				if (value > -360 && value < 360 && rotation != value)
				{
					rotation = value;
					RotateTransform rt = new RotateTransform(rotation);
					this.LayoutTransform = rt;
					GridLayoutHelper.ResetMargin(this, false);
					// Reselecting rebuilds the adorner around the rotated bounds. Both property
					// names are raised so bindings to either one refresh.
					this.SelectThisDeselectOthers();
					OnPropertyChanged("Rotation");
					OnPropertyChanged("UIRotation");
				}
			}
		}
		/// <summary>
		/// Used by the UI: after rotating, it updates layout and then realigns the shape to its
		/// cell with no drag movement reported.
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
		/// Always false; assignments are ignored.
		/// </summary>
		public bool AutoHeight { get { return false; } set { } }
		/// <summary>
		/// 0 means Visible and 1 means Collapsed. The getter returns 1 for any visibility other
		/// than Visible, and the setter ignores values outside 0..1.
		/// </summary>
		public int Hidden
		{
			get
			{
				if (this.Visibility == System.Windows.Visibility.Visible)
				{
					return 0;
				}
				return 1;
			}
			set
			{
				if (value >= 0 && value <= 1)
				{
					this.Visibility = value == 0 ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
					OnPropertyChanged("Hidden");
				}
			}
		}
	}
}
