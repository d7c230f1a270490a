/*
 * Puts a barcode image in a parent Grid and lets the user select it, drag it and change what it
 * shows. Mouse handlers share drag flags and the last pointer position: each move shifts the
 * Margin by the pointer delta, and a release hands the result to GridLayoutHelper. Selection is
 * shown by a ResizingAdorner on the grid's adorner layer, and IsSelected reports whether any
 * adorner is present. Each barcode setter calls redrawBarcode, which has ZintBarcodeWriter write a
 * bitmap file, reads its pixel size, loads it as Source and shows any returned message on a
 * separate thread. Setters raise PropertyChanged so bound views refresh.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Threading;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.ComponentModel;

using ControlPropertiesTool.Utils;
using App.UndoHistory;
using ControlPropertiesTool;
using VALBETOR;
using VALBETOR.CustomControls;
using VALBETOR.Utils;

namespace ControlPropertiesTool.CustomControls
{
	//##################################################################################################
	//                                                      CLASS XBarcodeBox
	//##################################################################################################
	public partial class XBarcodeBox:Image, IXControl, INotifyPropertyChanged
	{
		/// <summary>
		/// Starts a possible drag on a left press and ignores further presses while a drag is open.
		/// It stores the window-relative pointer position and clears the adorner of every IXControl
		/// child of the grid, this one included. It then adorns this control and stamps
		/// mouseDownTime, which MMove uses to ignore moves in the first 100 ms.
		/// </summary>
		private void MDown(object sender, MouseButtonEventArgs e)
		{
			if (e.ChangedButton == MouseButton.Left && dragInProgress == false)
			{
				this.Focus();
				GlobalMouseDownX = e.GetPosition(null).X;
				GlobalMouseDownY = e.GetPosition(null).Y;
				foreach (UIElement mi in parentGrid.Children)
				{
					if (mi is IXControl)
					{
						(mi as IXControl).Deselect();

					}
				}
				addAdorner();
				mouseDownTime = DateTime.Now;
				dragInProgress = true;
				this.Select();
			}
		}
		//------------------------------------------------------------------------------------------
		private void MUp(object sender, MouseButtonEventArgs e)
		{
			if (dragInProgress == true && e.ChangedButton == MouseButton.Left && e.LeftButton == MouseButtonState.Released)
			{
				// Captures whether the control actually moved during this press before the flag is
				// reset, and passes that to ApplyCellAlignment.
				bool flag = dragInProgressDone;
				dragInProgress = false;
				dragInProgressDone = false;
				GridLayoutHelper.ApplyCellAlignment(this, parentGrid, flag);
				// MMove removes the adorner once movement starts, so it is put back here after the
				// drag ends.
				if (isAdorned() == false)
				{
					addAdorner();
				}
			}
		}
		//------------------------------------------------------------------------------------------
		private void MParentUp(object sender, MouseButtonEventArgs e)
		{
			// Mirrors MUp for releases raised by the parent element, which SetMouseMovements
			// subscribes, so a drag that ends with the pointer outside the control is still
			// closed.
			if (dragInProgress == true && e.ChangedButton == MouseButton.Left && e.LeftButton == MouseButtonState.Released)
			{
				bool flag = dragInProgressDone;
				dragInProgress = false;
				dragInProgressDone = false;
				GridLayoutHelper.ApplyCellAlignment(this, parentGrid, flag);
				if (isAdorned() == false)
				{
					addAdorner();
				}
			}
		}
		//------------------------------------------------------------------------------------------
		private void MMove(object sender, MouseEventArgs e)
		{
			if (dragInProgress == true)
			{
				double timedelta = (DateTime.Now - mouseDownTime).TotalMilliseconds;
				// Moves within 100 ms of the press are dropped, so a plain click neither shifts
				// the margin nor records an undo entry.
				if (timedelta < 100)
				{
					return;
				}
				//####################################################################################
				if (dragInProgressDone == false)
				{
					UndoManager.RecordChange(this, this.GetType(), ExportTo.GetResourceString(null, typeof(CustomFont), 2, 1863426755));
				}
				dragInProgressDone = true;
				removeAdorner();
				Point p = e.GetPosition(null);
				// Deltas are measured from the last handled position, which is then updated, so
				// each move adds only its own step. Example: a press at X=100 followed by moves to
				// 105 and 112 gives deltas of 5 and 7, 12 in total.
				double deltaX = p.X - GlobalMouseDownX;
				double deltaY = e.GetPosition(null).Y - GlobalMouseDownY;
				GlobalMouseDownX = e.GetPosition(null).X;
				GlobalMouseDownY = e.GetPosition(null).Y;
				//####################################################################################
				Thickness old = this.Margin;
				// Left and Top grow by exactly what Right and Bottom lose, so the sums Left+Right
				// and Top+Bottom stay constant while the control shifts.
				Thickness margin = new Thickness(old.Left + deltaX, old.Top + deltaY,
												 old.Right - deltaX, old.Bottom - deltaY);

				this.Margin = margin;
				// Forces layout at once so the new position shows while the pointer is still
				// moving.
				this.UpdateLayout();
			}
		}
		//------------------------------------------------------------------------------------------
		private void MEnter(object sender, MouseEventArgs e)
		{
		}
		//------------------------------------------------------------------------------------------
		private void MLeave(object sender, MouseEventArgs e)
		{
			// Leaving the control ends the drag and applies cell alignment like a release does,
			// but no adorner is re-added here.
			if (dragInProgress == true)
			{
				bool flag = dragInProgressDone;
				dragInProgress = false;
				dragInProgressDone = false;
				GridLayoutHelper.ApplyCellAlignment(this, parentGrid, flag);
			}
		}
		//------------------------------------------------------------------------------------------
		private void BClick(object sender, EventArgs e)
		{
		}
		//------------------------------------------------------------------------------------------
		private void DBClick(object sender, EventArgs e)
		{
		}
		//------------------------------------------------------------------------------------------
		private void changeMargin(int top, int left, int right, int bottom)
		{
			Thickness m_old = this.Margin;
			// A value of -1 keeps that side's current margin. Example: changeMargin(10, -1, -1,
			// -1) changes only Top, to 10. The parameter order is top, left, right, bottom, unlike
			// the Thickness constructor.
			double m_top = (top == -1) ? m_old.Top : top;
			double m_left = (left == -1) ? m_old.Left : left;
			double m_right = (right == -1) ? m_old.Right : right;
			double m_bottom = (bottom == -1) ? m_old.Bottom : bottom;
			Thickness marg = new Thickness(m_left, m_top, m_right, m_bottom);
			this.Margin = marg;
		}
		//------------------------------------------------------------------------------------------
		private void addAdorner()
		{
			// Adds a new adorner on every call, so most callers check isAdorned first; MDown
			// clears all adorners just before calling it.
			ResizingAdorner newResizingAdorner = new ResizingAdorner(this, parentGrid);
			adornerLayer.Add(newResizingAdorner);
		}
		//------------------------------------------------------------------------------------------
		private void removeAdorner()
		{
			Adorner[] adorners = adornerLayer.GetAdorners(this);
			// AdornerLayer.GetAdorners returns null when the element has no adorners, so there is
			// nothing to remove.
			if (adorners == null)
			{
				return;
			}
			for (int i = 0; i < adorners.Length; i++)
			{
				adornerLayer.Remove(adorners[i]);
			}
		}
		//------------------------------------------------------------------------------------------
		private bool isAdorned()
		{
			bool retVal = false;
			Adorner[] adorners = adornerLayer.GetAdorners(this);          
			// Any adorner at all counts, not only a ResizingAdorner.
			if (adorners != null)
			{
				retVal = true;
			}
			return retVal;
		}
		//------------------------------------------------------------------------------------------
		private int createBaseBarcodeImage()
		{
			//change default width and height then load bitmap image from file
			string folder = Path.GetTempPath() + SimpleTextToMmConverter.DecodeString(null, 5, 571031018);
			// The image file lives in a temp subfolder and is named after this control's Name, so
			// controls with different names use different files.
			string fileIn = folder + (this.Name + XmlCustomWriter.LookupString(null, 1181186690, 6));
			// Folder creation errors are swallowed; if the folder is missing, the later FileStream
			// open throws instead.
			try
			{
				if (!Directory.Exists(folder))
				{
					Directory.CreateDirectory(folder);
				}
			}
			catch (Exception)
			{
				//errors here are minor
			}
			string fileOut;
			ZintBarcodeWriter bar = new ZintBarcodeWriter();
			// Draws at a fixed 180×80 without human-readable text, using the current type, value
			// and options. The result code goes back to the caller, and the file is read either
			// way.
			int fail = bar.GenerateBitmap(BarcodeType, barcodeValue, barcodeOptions.InputMode, barcodeOptions.Primary, barcodeOptions.Option1, barcodeOptions.Option2, barcodeOptions.Option3,
				fileIn, 180, 80, false, out fileOut);
			int bheight;
			int width;
			using (FileStream fs = new FileStream(fileIn, FileMode.Open, FileAccess.Read))
			{
				// DelayCreation reads only the frame header for the pixel size; the stream is
				// closed before LoadImage opens the file again.
				BitmapFrame d = BitmapFrame.Create(fs, BitmapCreateOptions.DelayCreation, BitmapCacheOption.None);
				bheight = d.PixelHeight;
				width = d.PixelWidth;
			}
			// The control takes the bitmap's pixel size as its layout size.
			this.Width = width;
			this.Height = bheight;
			this.Source = LoadImage(fileIn);
			return fail;
		}
		//------------------------------------------------------------------------------------------
		private BitmapImage LoadImage(string myImageFile)
		{
			BitmapImage image = null;
			// A null path gives a null image, which clears Source.
			if (myImageFile != null)
			{
				image = new BitmapImage();
				using (Stream photoStream = File.OpenRead(myImageFile))
				{
					image.BeginInit();
					// OnLoad decodes all pixels during EndInit, so the stream can be closed by the
					// using block and the file can later be deleted and rewritten by
					// redrawBarcode.
					image.CacheOption = BitmapCacheOption.OnLoad;
					image.StreamSource = photoStream;
					image.EndInit();
				}
			}
			return image;
		}
		//------------------------------------------------------------------------------------------
		private int redrawBarcode(int bc_type, string bc_value, bool hrt, BarcodeZintOptions options, out string info, bool inbox = false)
		{
			string folder = Path.GetTempPath() + SimpleTextToMmConverter.DecodeString(bc_value, 5, 571031018);
			string fileIn = folder + (this.Name + XmlCustomWriter.LookupString(null, 1181186689, 5));
			info = null;
			try
			{
				if (!Directory.Exists(folder))
				{
					Directory.CreateDirectory(folder);
				}
				// Any previous image file is deleted first; failures are swallowed, as for the
				// folder.
				if (File.Exists(fileIn))
				{
					File.Delete(fileIn);
				}
			}
			catch (Exception)
			{
				//errors here are minor
			}
			string fileOut;
			ZintBarcodeWriter bar = new ZintBarcodeWriter();
			// Asks for the control's current size. Convert.ToInt32 rounds to the nearest integer,
			// with halves going to even: a Width of 180.6 becomes 181, and 180.5 becomes 180.
			int fail = bar.GenerateBitmap(bc_type, bc_value, options.InputMode, options.Primary, options.Option1, options.Option2, options.Option3,
						 fileIn, Convert.ToInt32(this.Width), Convert.ToInt32(this.Height), hrt, out fileOut);
			// The writer's message goes back through info; callers show it in a message box when
			// it is non-empty.
			info = fileOut;
			// A -1 result returns before the file is read, leaving Source and size as they were.
			if (fail == -1)
			{
				return fail;
			}
			int bheight;
			int width;
			using (FileStream fs = new FileStream(fileIn, FileMode.Open, FileAccess.Read))
			{
				BitmapFrame d = BitmapFrame.Create(fs, BitmapCreateOptions.DelayCreation, BitmapCacheOption.None);
				bheight = d.PixelHeight;
				width = d.PixelWidth;
			}
			// With inbox set, the current Width and Height are kept and only Source changes, so
			// the Stretch mode fits the new bitmap into the existing box.
			if (!inbox)
			{
				//##################################################################################
				this.Width = width;
				this.Height = bheight;
				//##################################################################################
			}

			this.Source = LoadImage(fileIn);

			return fail;
		}

		//##################################################################################################
		//                                                      P R O P E R T I E S
		//##################################################################################################
		#region M E M B E R S
		//##################################################################################################
		public XBarcodeBox(Grid grid, ref ControlProperties prop)
		{
			parentGrid = grid;
			ctrlProperties = prop;
			// Starts with type 20 at 180×80, the same size that createBaseBarcodeImage then asks
			// for.
			barcodeType = 20;
			barcodeValue = SimpleTextToMmConverter.DecodeString(null, 1, 571031003);
			//-------------------------------------------------------
			this.Width = 180;
			this.Height = 80;
			this.StretchDirection = StretchDirection.Both;
			this.Stretch = Stretch.Fill;
			this.VerticalAlignment = VerticalAlignment.Top;
			this.HorizontalAlignment = HorizontalAlignment.Left;
			//-------------------------------------------------------
			barcodeOptions = new BarcodeZintOptions();
			// SavedOptions starts as a shallow copy of the default options.
			SavedOptions = barcodeOptions.ShallowCopy();
			// Draws before the adorner layer is fetched; nothing on this path touches adorners.
			createBaseBarcodeImage();
			SetMouseMovements(true);
			// AdornerLayer.GetAdornerLayer returns null when no adorner layer lies above the grid
			// in the visual tree.
			adornerLayer = AdornerLayer.GetAdornerLayer(parentGrid);
			ContextMenuCreate();
			XAlias = new AliasName(false);

		}
		//------------------------------------------------------------------------------------------
		public ControlProperties CtrlProperties
		{
			get { return ctrlProperties; }
			set { ctrlProperties = value; }
		}
		public AliasName XAlias
		{
			get
			{
				return xalias;
			}
			set { xalias = value; }
		}

		//------------------------------------------------------------------------------------------
		private void SetMouseMovements(bool useDownUpEventHandler)
		{
			FrameworkElement parent;
			// With false, the press and release handlers are skipped, while the move, leave, enter
			// and parent-release handlers are still attached.
			if (useDownUpEventHandler)
			{
				this.MouseLeftButtonDown += new MouseButtonEventHandler(MDown);
				this.MouseLeftButtonUp += new MouseButtonEventHandler(MUp);
			}
			parent = GridLayoutHelper.ResolveFrameworkElement(ref parentGrid);

			if (parent != null)
			{
				// The parent's MouseUp lets MParentUp end drags released outside this control.
				parent.MouseUp += new MouseButtonEventHandler(MParentUp);

			}
			this.MouseMove += new MouseEventHandler(MMove);
			this.MouseLeave += new MouseEventHandler(MLeave);
			this.MouseEnter += new MouseEventHandler(MEnter);
		}

		//------------------------------------------------------------------------------------------
		public void Deselect()
		{
			if (isAdorned())
			{
				removeAdorner();
			}

		}
		//------------------------------------------------------------------------------------------
		public void Select()
		{
			// Points the properties panel at this control and switches it to barcode mode; no
			// adorner is added here.
			ctrlProperties.Model = this;
			ctrlProperties.SetType(ControlPropertiesType.Barcode);
		}
		//------------------------------------------------------------------------------------------
		public bool IsSelected()
		{
			bool retVal;
			retVal = isAdorned();
			return retVal;
		}
		//------------------------------------------------------------------------------------------
		public void SelectThisDeselectOthers()
		{
			foreach (UIElement mi in parentGrid.Children)
			{
				if (mi is IXControl)
				{
					(mi as IXControl).Deselect();

				}
			}
			// Selection and the adorner apply only while the control has a logical parent; without
			// one, only the sibling adorners are cleared.
			if (this.Parent != null)
			{
				Select();
				if (isAdorned() == false)
				{
					addAdorner();
				}
			}

		}
		//------------------------------------------------------------------------------------------
		public PositioningInfo Position
		{
			get
			{
				// Builds a fresh snapshot on each read, so changing the returned object does not
				// move the control.
				PositioningInfo p = new PositioningInfo(this);
				return p;
			}
			set
			{
				// Each Row, Column and span setter raises its own notification before the final
				// one below.
				Row = value.Row;
				RowSpan = value.RowSpan;
				Column = value.Column;
				ColumnSpan = value.ColumnSpan;
				this.Width = value.Width;
				this.Height = value.Height;
				Thickness m = value.Margin;
                // Builds a new Thickness from the incoming margin's four sides.
                this.Margin = new Thickness(m.Left, m.Top, m.Right, m.Bottom);
				OnPropertyChanged(ExportTo.GetResourceString(null, typeof(XmlConverter), 4, 1863426757));
			}
		}
		//------------------------------------------------------------------------------------------
		public PositioningInfo SavedPosition
		{
			get { return savedPosition; }
			set { savedPosition = value; }
		}
		//------------------------------------------------------------------------------------------
		public int Row
		{
			get
			{
				return Grid.GetRow(this);
			}
			set
			{

				Grid.SetRow(this, value);
				OnPropertyChanged(XmlCustomWriter.LookupString(null, 1181184707, 2));
			}
		}
		//------------------------------------------------------------------------------------------
		public int Column
		{
			get
			{
				return Grid.GetColumn(this);
			}
			set
			{
				Grid.SetColumn(this, value);
				OnPropertyChanged(ExportTo.GetResourceString(null, typeof(MyEllipse), 6, 1863426692));
			}
		}
		//------------------------------------------------------------------------------------------
		public int RowSpan
		{
			get
			{
				return Grid.GetRowSpan(this);
			}
			set
			{

				Grid.SetRowSpan(this, value);
				OnPropertyChanged(XmlCustomWriter.LookupString(null, 1181184715, 4));
			}
		}
		//------------------------------------------------------------------------------------------
		public int ColumnSpan
		{
			get
			{
				return Grid.GetColumnSpan(this);
			}
			set
			{


				Grid.SetColumnSpan(this, value);
				OnPropertyChanged(ExportTo.GetResourceString(null, typeof(PositioningInfo), 7, 1863426748));
			}
		}
		//------------------------------------------------------------------------------------------
		public int Rotation
		{
			get { return rotation; }
			set
			{
				// Values outside -359..359 are ignored without notice. Example: 360 is ignored and
				// -90 is applied.
				if (value <= -360 || value >= 360 )
				{
					return;
				}
                // The LayoutTransform is replaced only on a real change, but the margin reset,
                // reselection and both notifications run even when the value is the same.
                if (rotation != value)
				{
					rotation = value;
					RotateTransform rotate = new RotateTransform(rotation);
					this.LayoutTransform = rotate;
				}
                GridLayoutHelper.ResetMargin(this, false);
                SelectThisDeselectOthers();
                OnPropertyChanged(ExportTo.GetResourceString(null, typeof(XTextBox), 0, 1863426728));
                OnPropertyChanged(XmlCustomConst.DecodeString(null, 1034390973, 5));
			}
		}
		public int UIRotation
		{
            // Mirrors Rotation; the setter adds a layout pass and cell alignment after rotating.
            get { return (int)this.Rotation; }
            set
            {
                this.Rotation = value;
                // Forces layout so the rotated size is measured before ApplyCellAlignment runs.
                this.UpdateLayout();
                GridLayoutHelper.ApplyCellAlignment(this, parentGrid,false);
            }
		}
		//------------------------------------------------------------------------------------------
		public bool AutoHeight
		{
			get
			{
				// Always false; the setter ignores what it is given.
				return false;
			}
			set { }
		}
		//------------------------------------------------------------------------------------------
		public int Hidden
		{
			get
			{
				// Reads 0 only for Visible; Hidden and Collapsed both read 1.
				return (this.Visibility == Visibility.Visible) ? 0 : 1;
			}
			set
			{
				// Only 0 and 1 are accepted; 1 sets Collapsed.
				if (value < 0 || value > 1)
				{
					return;
				}
                this.Visibility = (value == 0) ? Visibility.Visible : Visibility.Collapsed;
                OnPropertyChanged(XmlCustomWriter.LookupString(null, 1181184563, 2));
			}
		}
		//------------------------------------------------------------------------------------------
		public int BarcodeType
		{
			get
			{
				return barcodeType;
			}
			set
			{
				// Setting the same type does nothing and raises no notification.
				if (barcodeType == value)
				{
					return;
				}
				// Stores the position before the redraw, which may change Width and Height.
				SavedPosition = Position;
				string info;
			    int val = value;
				// Redraws with the new type before it is stored; barcodeType is updated even when
				// the redraw returns -1.
				redrawBarcode(val, barcodeValue, barcodeHrtEnabled, barcodeOptions, out info);
				if (!string.IsNullOrEmpty(info))
				{
					AsyncMessageBox(info, ExportTo.GetResourceString(null, typeof(SimpleTextThicknessToMmConverter), 3, 1863427907));
				}
				barcodeType = value;
				// Encoding mode 1 stretches the image to fill the box; any other mode keeps its
				// aspect ratio with Uniform.
				if (ZintBarcodeWriter.GetEncodingMode(barcodeType) == 1)
				{
					this.Stretch = Stretch.Fill;
				}
				else
				{
					this.Stretch = Stretch.Uniform;
				}
				GridLayoutHelper.ApplyCellAlignment(this, parentGrid, true);
				OnPropertyChanged(XmlCustomConst.DecodeString(null, 1034389970, 7));
			}
		}
		//------------------------------------------------------------------------------------------
		public string BarcodeValue
		{
			get
			{
				return barcodeValue;
			}
			set
			{
				// Uses ordinal string equality; the new value is stored even when the redraw
				// reports an error.
				if (value != barcodeValue)
				{
					string info;
					redrawBarcode(barcodeType, value, barcodeHrtEnabled, barcodeOptions, out info);
					if (!string.IsNullOrEmpty(info))
					{
						AsyncMessageBox(info, ExportTo.GetResourceString(value, typeof(XmlCustomReader), 6, 1863427910));
					}
					barcodeValue = value;
					OnPropertyChanged(ExportTo.GetResourceString(null, typeof(CanvasInfo), 2, 1863427952));
				}
			}
		}
		//------------------------------------------------------------------------------------------
		public int BarcodeHrtEnabled
		{
			get
			{
				// Exposes the bool as 0 or 1.
				return barcodeHrtEnabled == true ? 1 : 0;
			}
			set
			{
				int oldVal = barcodeHrtEnabled == true ? 1 : 0;
				// Ignores values outside 0..1 and the current value. Example: setting 1 while the
				// flag is false redraws with text on, then stores true.
				if (value < 0 || value > 1 || value == oldVal)
				{
					return;
				}
				bool newValue;
				if (value == 0)
				{
					newValue = false;
				}
				else
				{
					newValue = true;
				}
				string info;
				redrawBarcode(barcodeType, barcodeValue, newValue, barcodeOptions, out info);
				if (!string.IsNullOrEmpty(info))
				{
					AsyncMessageBox(info, ExportTo.GetResourceString(null, typeof(FontSizeSimpleConverter), 7, 1863427911));
				}
				barcodeHrtEnabled = newValue;
				OnPropertyChanged(XmlCustomConst.DecodeString(null, 1034389952, 7));
			}
		}
		//------------------------------------------------------------------------------------------
		public bool SmallFlag { get; set; }
		//------------------------------------------------------------------------------------------
		public BarcodeZintOptions BarcodeOptions
		{
			get
			{
				return barcodeOptions;
			}
			set
			{
				// The value must not be null, because Equals is called on it.
				if (value.Equals(barcodeOptions))
				{
					return;
				}
				SavedPosition = Position;
				BarcodeZintOptions temp = new BarcodeZintOptions(value);
				string info;
				// Redraws from the new options before they replace the current ones.
				redrawBarcode(barcodeType, barcodeValue, barcodeHrtEnabled, temp, out info);
				if (!string.IsNullOrEmpty(info))
				{
					AsyncMessageBox(info, ExportTo.GetResourceString(null, typeof(ItemDragDropType), 0, 1863427904));
				}
				// SavedOptions receives a shallow copy of the previous options just before they
				// are replaced.
				SavedOptions = barcodeOptions.ShallowCopy();
				barcodeOptions = new BarcodeZintOptions(temp);
	
				OnPropertyChanged(ExportTo.GetResourceString(null, typeof(FontSizeSimpleConverter), 0, 1863427937));
				OnPropertyChanged(XmlCustomConst.DecodeString(null, 1034389808, 3));
			}
		}
		//------------------------------------------------------------------------------------------
		public BarcodeZintOptions SavedOptions
		{
			get { return savedOptions; }
			set { savedOptions = value; }
		}
		//------------------------------------------------------------------------------------------
		public bool HexInput
		{
			get
			{
				
				// InputMode 0 reads true; any other mode reads false.
				if (BarcodeOptions.InputMode == 0)
				{
					return true;
				}
				else
				{
					return false;
				}

			}
			set
			{
				
				// Goes through the BarcodeOptions setter on a new options object, so the equality
				// check, the redraw and the notifications all apply.
				BarcodeZintOptions newBarcodeOptions = new BarcodeZintOptions(BarcodeOptions);
				if (!value)
				{
                    newBarcodeOptions.InputMode = 1;
				}
				else
				{
                    newBarcodeOptions.InputMode = 0;
				}
				BarcodeOptions = newBarcodeOptions;
			}
		}
		//------------------------------------------------------------------------------------------
		public void ContextMenuCreate()
		{
			// Attaches two items, delete and redraw; the in-box redraw handler is not attached
			// here.
			ContextMenu menu = new ContextMenu(); ContextMenu = menu;
			MenuItem menuItemDelete = new MenuItem();
			menuItemDelete.Header = ExportTo.GetResourceString(null, typeof(ControlPropertiesType), 3, 1863426710);
			menuItemDelete.Click += new RoutedEventHandler(ContextMenuItemDelete_Click);
			menu.Items.Add(menuItemDelete);
			MenuItem menuItemRedraw = new MenuItem();
			menuItemRedraw.Header = SimpleTextToMmConverter.DecodeString(null, 2, 571031030);
			menuItemRedraw.Click += new RoutedEventHandler(ContextMenuItemRedraw_Click);
			menu.Items.Add(menuItemRedraw);
		}
		//------------------------------------------------------------------------------------------
		private void ContextMenuItemDelete_Click(object sender, RoutedEventArgs e)
		{
			// Removes ElementCache.focusedElement from the pending cache, which is not necessarily
			// this control.
			ElementCache.pendingElements.Remove(ElementCache.focusedElement);
			parentGrid.Children.Remove(this);
			// The undo entry is recorded after removal and carries this control, so the removal
			// can be reversed.
			UndoManager.RecordAction(new LayoutNode(parentGrid, parentGrid.GetType(), SimpleTextToMmConverter.DecodeString(null, 5, 571029960), this, true));
			// With the control gone, the properties panel falls back to the grid.
			ctrlProperties.Model = parentGrid;
			ctrlProperties.SetType(ControlPropertiesType.Grid);
		}
		//------------------------------------------------------------------------------------------
		private void ContextMenuItemRedraw_Click(object sender, RoutedEventArgs e)
		{
			// Takes a position snapshot before the redraw so a size change can be detected.
			PositioningInfo rc = Position;

			string info;

			redrawBarcode(barcodeType, barcodeValue, barcodeHrtEnabled, barcodeOptions, out info);
			if (!string.IsNullOrEmpty(info))
			{
				AsyncMessageBox(info, ExportTo.GetResourceString(null, typeof(SimpleThicknessConverter), 4, 1863428001));
			}
			// Records an undo entry only when the redraw changed the size, passing the earlier
			// snapshot.
			if (Position.Height != rc.Height || Position.Width != rc.Width)
			{
				UndoManager.RecordClonedChange(this, this.GetType(), ExportTo.GetResourceString(null, typeof(ObjectStack), 0, 1863426753), rc, false);
			}

		}
		//------------------------------------------------------------------------------------------
		private void ContextMenuItemRedrawInBox_Click(object sender, RoutedEventArgs e)
		{
			string info;
			// Redraws into the current box without resizing and records no undo entry.
			redrawBarcode(barcodeType, barcodeValue, barcodeHrtEnabled,
									barcodeOptions, out info, true);
			if (!string.IsNullOrEmpty(info))
			{
				AsyncMessageBox(info, ExportTo.GetResourceString(null, typeof(AlignFlags), 0, 1863428005));
			}
		}
		//------------------------------------------------------------------------------------------
		public void ReDraw()
		{
			string info;
			// Redraws silently; the writer's message is discarded.
			redrawBarcode(barcodeType, barcodeValue, barcodeHrtEnabled, barcodeOptions, out info);
		}
		//------------------------------------------------------------------------------------------
		//async message
		private void AsyncMessageBox(string msg, string title)
		{
			// Shows the message on a new thread so the calling setter returns without waiting for
			// the user to close it.
			Thread t = new Thread(delegate()
			{
				MessageBox.Show(msg, title);
			});
			t.Start();
		}
		//-------------------------------------------------------------------------------
		private bool dragInProgress;
		/// <summary>
		/// True once a drag has moved past the 100 ms threshold; reset on release or leave.
		/// </summary>
		private bool dragInProgressDone;
		/// <summary>
		/// Last handled pointer position, relative to the window root because GetPosition is given
		/// null.
		/// </summary>
		private double GlobalMouseDownX;
		private double GlobalMouseDownY;
		private Grid parentGrid;
		private ControlProperties ctrlProperties;
		private DateTime mouseDownTime;
		/// <summary>
		/// Fetched once in the constructor; every adorner add, remove and lookup goes through it.
		/// </summary>
		private AdornerLayer adornerLayer;
		private AliasName xalias;
		/// <summary>
		/// Angle in degrees, kept within -359..359 by the Rotation setter.
		/// </summary>
		private int rotation;
		public event PropertyChangedEventHandler PropertyChanged;
		private PositioningInfo savedPosition;
		public bool Enabled = true;
		/// <summary>
		/// -1 until the constructor sets 20.
		/// </summary>
		private int barcodeType = -1;
		private string barcodeValue = XmlCustomConst.DecodeString(null, 1034390773, 3);
		private bool barcodeHrtEnabled;
		private BarcodeZintOptions barcodeOptions;
		private BarcodeZintOptions savedOptions;

		//#####################################################################
		#endregion
		//-------------------------------------------------------------------------------
		#region M E T H O D S
		private void OnPropertyChanged(string info)
		{
			// With no subscribers, nothing is raised.
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}
		#endregion

		/// <summary>Only a key of the hidden-string stand-in.</summary>
		internal sealed class MessageBoxState { }
}
	//#################################################################################################
}
