/*
 * Hosts one label-design surface: a resizable grid that takes drag-and-dropped images, text,
 * barcodes, shapes and lines, and saves or loads them as a layout XML plus a matching parameter
 * XML. The constructors run CanvasInit, which clears the undo history, builds the XAML tree,
 * applies the page size and settings, selects the grid in the shared properties panel and attaches
 * the context menu. Opening a file is deferred: the file name is stored and Window_Loaded reads it
 * once the control has real sizes. A CanvasInfo snapshot taken after each load or save is compared
 * with the live canvas to decide whether closing or opening another file must ask first. Mouse
 * handlers on the canvas and its grid share a pressed flag and the last grid mouse-up event, so
 * that a click on empty canvas area deselects every control.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using System.Collections.Generic;
using System.IO;
using VALBETOR.CustomControls;
using VALBETOR.Utils;
using Custom.PowerToolApi;
using System.Xml;
using Ionic.Zip;
using App.UndoHistory;
using ControlPropertiesTool;
using ControlPropertiesTool.CustomControls;
using ControlPropertiesTool.Utils;

namespace VALBETOR
{
    /// <summary>
    /// Interaction logic for Canvas.xaml
    /// </summary>
    public partial class Canvas : UserControl
    {
        /// <summary>
        /// Static, so every canvas shares one value; InitSize and a confirmed page setup each
        /// overwrite it with the resolution they apply.
        /// </summary>
        public static int CURRENT_DPI = 200;
       
        #region Variables
        /// <summary>
        /// Holds -1 when the page width was given as NaN, meaning the grid width is not capped;
        /// Window_Loaded tests for that -1.
        /// </summary>
        private int _reqWidth = 0;
        public int ReqWidth
        {
            get { return _reqWidth; }
            set { _reqWidth = value; }
        }

        private int _reqHeight = 0;
        public int ReqHeight
        {
            get { return _reqHeight; }
            set { _reqHeight = value; }
        }

        private int _reqRes = 0;
        public int ReqResolution
        {
            get { return _reqRes; }
            set { _reqRes = value; }
        }

        /// <summary>
        /// Snapshot of the canvas taken right after a load or save; null until the first one, and
        /// while null every save check treats the canvas as changed.
        /// </summary>
        private CanvasInfo savedCanvasInfo;

        private Thickness _reqMargin = new Thickness();
        public Thickness ReqMargin
        {
            get { return _reqMargin; }
            set { _reqMargin = value; }
        }

        private PrintSettings _prntSettings = null;
        public PrintSettings PrntSettings
        {
            get { return _prntSettings; }
            set { _prntSettings = value; }
        }

        /// <summary>
        /// Once set by DoClose or ForceClose, CheckClose returns true without asking, so Close does
        /// not prompt a second time.
        /// </summary>
        private bool forceClose = false;

        /// <summary>
        /// Non-null only between the file constructor and the first Window_Loaded, which reads the
        /// file and then clears this so the read happens once.
        /// </summary>
        private string openFileName = null;
        private string curXmlName = null;

        public string CurrentXmlName
        {
            get { return curXmlName; }
            set { curXmlName = value; }
        }

        private bool curXmlIsProject = false;

        public bool CurrentXmlIsProject
        {
            get { return curXmlIsProject; }
            set { curXmlIsProject = value; }
        }

        private int reqAntialiasText;
        public int ReqAntialiasText
        {
            get { return reqAntialiasText; }
            set { reqAntialiasText = value; }
        }

        private int reqAntialiasShape;
        public int ReqAntialiasShape
        {
            get { return reqAntialiasShape; }
            set { reqAntialiasShape = value; }
        }

        private bool reqAntialiasPreview;
        public bool ReqAntialiasPreview
        {
            get { return reqAntialiasPreview; }
            set { reqAntialiasPreview = value; }
        }

        /// <summary>
        /// Static, so while one canvas shows the unsaved-changes prompt, a CheckClose from any
        /// canvas returns false at once instead of opening a second prompt.
        /// </summary>
        private static bool checkCloseInProgress = false;

        private AliasName aliasName;

        public AliasName XGridAlias
        {
            get { return aliasName; }
            set { aliasName = value; }
        }

        /// <summary>
        /// Space the control takes outside its ScrollViewer, measured in Window_Loaded; the bar
        /// fields below hold the system scroll bar sizes.
        /// </summary>
        private double winxborder = 0;
        private double winyborder = 0;
        private double barxborder = 0;
        private double baryborder = 0;

        private bool _isClosed = false;
        public bool IsClosed
        {
            get { return _isClosed; }
            set { _isClosed = value; }
        }

        /// <summary>
        /// Set only for a new blank canvas, so that the first Window_Loaded can switch NaN
        /// dimensions to automatic sizing once.
        /// </summary>
        private bool createNewFlag = false;

        private ControlProperties ctrlProperties = null;
        public ControlProperties CtrlProperties
        {
            get { return ctrlProperties; }
        }

        /// <summary>
        /// The last left-button mouse-up seen by MainGrid; Canvas1_MouseUp compares against it to
        /// tell a release on the grid from one on empty canvas.
        /// </summary>
        private MouseButtonEventArgs gridMouseUpEvent = null;

        #endregion Variables

        #region Constructors and Initialisers
        /// <summary>
        /// Builds only the XAML tree; CanvasInit does not run, so no size, settings or context menu
        /// are applied and no properties panel is attached.
        /// </summary>
        public Canvas()
        {
            ctrlProperties = null;

            InitializeComponent();
        }

        /// <summary>
        /// The properties panel is stored before CanvasInit because CanvasInit ends in Select,
        /// which writes to that panel.
        /// </summary>
        public Canvas(double width, double height, int resolution, ref ControlProperties ctrl)
        {
            ctrlProperties = ctrl;

            CanvasInit(width, height, resolution, new Thickness(0.0, 0.0, 0.0, 0.0), new PrintSettings(), 2, 0);

            // With an automatic height the first grid row gets a fixed 100 units, so the empty
            // grid still has visible height before anything is placed.
            if (double.IsNaN(height)) 
            {
                MainGrid.RowDefinitions[0].Height = new GridLength(100.0);
            }

            openFileName = null;
            CurrentXmlName = null;
            createNewFlag = true;

            XGridAlias = new AliasName(false);
        }

        /// <summary>
        /// The canvas starts at 300 by 300 at 200 dpi; the size and settings in the file are
        /// applied later, when Window_Loaded reads it.
        /// </summary>
        public Canvas(string filename, bool isProject, ref ControlProperties ctrl)
        {
            ctrlProperties = ctrl;

            CanvasInit(300, 300, 200, new Thickness(0.0, 0.0, 0.0, 0.0), new PrintSettings(), 2, 0);

            openFileName = filename;
            SetProjectXmlName(filename, isProject);
            createNewFlag = false;
        }

        /// <summary>
        /// Only records the document name and kind; nothing is read or written here.
        /// </summary>
        public void SetProjectXmlName(string name, bool isProject = true)
        {
            CurrentXmlName = name;
            CurrentXmlIsProject = isProject;
        }

        /// <summary>
        /// Clearing the undo history first keeps actions of an earlier canvas from being undone on
        /// this one. InitializeComponent must come before InitSize, Select and the menu, because
        /// all three use MainGrid or the control's own properties.
        /// </summary>
        private void CanvasInit(double width, double height, int resolution, Thickness pageMargin, PrintSettings psettings, int antialiasText, int antialiasShape)
        {
            UndoManager.Clear();

            forceClose = false;
            IsClosed = false;

            
            InitializeComponent();

            InitSize(width, height, resolution, pageMargin, psettings, antialiasText, antialiasShape);

            //Calculate the scroll bar sizes
            barxborder = SystemParameters.VerticalScrollBarWidth;
            baryborder = SystemParameters.HorizontalScrollBarHeight;

            Select();

            ContextMenuCreate();
        }

        /// <summary>
        /// A NaN width or height means automatic size: the stored value becomes -1 and the grid cap
        /// becomes infinite; a number is rounded to an int for the stored value, while the grid
        /// gets the exact double.
        /// </summary>
        public void InitSize(double width, double height, int resolution, Thickness pageMargin, PrintSettings psettings, int antialiasText, int antialiasShape)
        {

            ReqResolution = resolution;
            CURRENT_DPI = resolution;
            ReqMargin = pageMargin;
            // A shallow copy is kept so that later changes to the caller's settings object do not
            // reach this canvas.
            PrntSettings = psettings.ShallowCopy();
            ReqAntialiasPreview = true;
            ReqAntialiasShape = antialiasShape;
            ReqAntialiasText = antialiasText;

            if (double.IsNaN(width))
            {
                ReqWidth = -1;
                MainGrid.MaxWidth = double.PositiveInfinity;
            }
            else
            {
                ReqWidth = Convert.ToInt32(width);
                MainGrid.MaxWidth = width;
            }

            if (double.IsNaN(height))
            {
                ReqHeight = -1;
                MainGrid.MaxHeight = double.PositiveInfinity;
            }
            else
            {
                ReqHeight = Convert.ToInt32(height);
                MainGrid.MaxHeight = height;
            }

            // Assigning NaN here leaves that grid dimension automatic, since WPF treats a NaN
            // Width or Height as auto.
            MainGrid.Width = width;
            MainGrid.Height = height;

            XGridAlias = new AliasName(false);
        }

        #endregion Constructors and Initialisers

        /// <summary>
        /// Shows the grid itself in the properties panel; callers deselect the child controls first
        /// when they want only the grid marked.
        /// </summary>
        private void Select()
        {
            ctrlProperties.Model = MainGrid;
            ctrlProperties.SetType(ControlPropertiesType.Grid);
        }

        #region Context Menu
        /// <summary>
        /// Clears the selection on every child that implements IXControl before showing the grid's
        /// own properties; other children are skipped.
        /// </summary>
        private void ContextMenuItemProp_Click(object sender, RoutedEventArgs e)
        {
            foreach (UIElement ctl in MainGrid.Children)
            {
                if (ctl is IXControl)
                {
                    (ctl as IXControl).Deselect();
                }
            }

            Select();
        }

        /// <summary>
        /// Public form of the Properties menu action, doing the same deselect-then-select steps.
        /// </summary>
        public void DisplayCanvasPoperties()
        {
            foreach (UIElement ctl in MainGrid.Children)
            {
                if (ctl is IXControl)
                {
                    (ctl as IXControl).Deselect();
                }
            }
            Select();
        }

        /// <summary>
        /// Fixes the control to the grid's desired size for one layout pass, then returns both
        /// dimensions to automatic. Window_Loaded then runs with a null sender, which recomputes
        /// the size caps and borders but does not reset the name counters.
        /// </summary>
        private void ContextMenuItemAutoSize_Click(object sender, RoutedEventArgs e)
        {
            Size s;
            this.UpdateLayout();
            s = MainGrid.DesiredSize;
            this.Height = s.Height;

            s = MainGrid.DesiredSize;
            this.Width = s.Width;
            this.UpdateLayout();

            this.Height = double.NaN;
            this.Width = double.NaN;

            Window_Loaded(null, null);
        }

        /// <summary>
        /// The context menu offers two entries, Properties and Auto Size, and each is wired to its
        /// click handler here.
        /// </summary>
        private void ContextMenuCreate()
        {
            ContextMenu cm;
            MenuItem mi;
            MenuItem mi2;

            //Create the context Menu
            cm = new ContextMenu();
            this.ContextMenu = cm;

            mi = new MenuItem();
            mi.Header = Constants.valbetorHeadingProperties;

            mi.Click += new RoutedEventHandler(ContextMenuItemProp_Click);
            cm.Items.Add(mi);

            mi2 = new MenuItem();
            mi2.Header = Constants.valbetorHeadingAutoSize;

            mi2.Click += new RoutedEventHandler(ContextMenuItemAutoSize_Click);

            cm.Items.Add(mi2);
        }
        #endregion

        #region Object Click Methods
        /// <summary>
        /// Each dropped item is added to MainGrid, placed at the drop point measured relative to
        /// the grid, given a name and a selection, and recorded as one undo action. The order of
        /// these steps is the same for every item type.
        /// </summary>
        private void DropItem(ItemDragDropType itemType, System.Windows.DragEventArgs e)
        {
            double actualX;
            double actualY;
            int nameIndex;

            actualX = e.GetPosition(MainGrid).X;
            actualY = e.GetPosition(MainGrid).Y;

            switch (itemType)
            {
                case ItemDragDropType.ITEM_TYPE_IMAGE:
                    XImage ctl = new XImage(MainGrid, ref ctrlProperties);
                    MainGrid.Children.Add(ctl);

                    GridLayoutHelper.ArrangeElement(ctl, MainGrid, actualX, actualY);
                    // Every item type draws from its own ElementCache counter, so names are
                    // numbered per type: for example a text box and an image dropped one after the
                    // other are each named from their own counter.
                    nameIndex = ElementCache.NextFirstIndex(null);
                    ctl.Name = Constants.XImage + Convert.ToString(nameIndex);

                    // The new control is added to the pending list before it is selected and
                    // recorded, as in every other case of this switch.
                    ElementCache.pendingElements.Add(ctl);
                    ctl.SelectThisDeselectOthers();
                    UndoManager.RecordAction(new LayoutNode(MainGrid, MainGrid.GetType(), Constants.valbetorUndoDragAndCreate, ctl, true));
                    break;
                case ItemDragDropType.ITEM_TYPE_TEXT:
                    XTextBox ctl1 = new XTextBox(MainGrid, ref ctrlProperties);
                    MainGrid.Children.Add(ctl1);

                    GridLayoutHelper.ArrangeElement(ctl1, MainGrid, actualX, actualY);
                    nameIndex = ElementCache.NextThirdIndex(null);
                    ctl1.Name = Constants.XTextBox + Convert.ToString(nameIndex);

                    ElementCache.pendingElements.Add(ctl1);
                    ctl1.SelectThisDeselectOthers();
                    UndoManager.RecordAction(new LayoutNode(MainGrid, MainGrid.GetType(), Constants.valbetorUndoDragAndCreate, ctl1, true));
                    break;
                case ItemDragDropType.ITEM_TYPE_BARCODE:
                    XBarcodeBox ctl2 = new XBarcodeBox(MainGrid, ref ctrlProperties);
                    MainGrid.Children.Add(ctl2);

                    GridLayoutHelper.ArrangeElement(ctl2, MainGrid, actualX, actualY);
                    nameIndex = ElementCache.NextSecondIndex(null);
                    ctl2.Name = Constants.XBarcodeBox + Convert.ToString(nameIndex);

                    ElementCache.pendingElements.Add(ctl2);
                    ctl2.SelectThisDeselectOthers();
                    UndoManager.RecordAction(new LayoutNode(MainGrid, MainGrid.GetType(), Constants.valbetorUndoDragAndCreate, ctl2, true));
                    break;
                case ItemDragDropType.ITEM_TYPE_RECTANGLE:
                    XRectangle ctl3 = new XRectangle(MainGrid, ref ctrlProperties);
                    MainGrid.Children.Add(ctl3);

                    GridLayoutHelper.ArrangeElement(ctl3, MainGrid, actualX, actualY);
                    nameIndex = ElementCache.NextFourthIndex(null);
                    ctl3.Name = Constants.XRectangle + Convert.ToString(nameIndex);

                    ElementCache.pendingElements.Add(ctl3);
                    ctl3.SelectThisDeselectOthers();
                    UndoManager.RecordAction(new LayoutNode(MainGrid, MainGrid.GetType(), Constants.valbetorUndoDragAndCreate, ctl3, true));
                    break;
                case ItemDragDropType.ITEM_TYPE_ELLIPSE:
                    XEllipse ctl4 = new XEllipse(MainGrid, ref ctrlProperties);
                    MainGrid.Children.Add(ctl4);

                    GridLayoutHelper.ArrangeElement(ctl4, MainGrid, actualX, actualY);
                    nameIndex = ElementCache.NextSixthIndex(null);
                    ctl4.Name = Constants.XEllipse + Convert.ToString(nameIndex);

                    ElementCache.pendingElements.Add(ctl4);
                    ctl4.SelectThisDeselectOthers();
                    UndoManager.RecordAction(new LayoutNode(MainGrid, MainGrid.GetType(), Constants.valbetorUndoDragAndCreate, ctl4, true));
                    break;
                case ItemDragDropType.ITEM_TYPE_LINE:
                    XLine ctl5 = new XLine(MainGrid, ref ctrlProperties);
                    MainGrid.Children.Add(ctl5);

                    GridLayoutHelper.ArrangeElement(ctl5, MainGrid, actualX, actualY);
                    nameIndex = ElementCache.NextFifthIndex(null);
                    ctl5.Name = Constants.XLine + Convert.ToString(nameIndex);

                    ElementCache.pendingElements.Add(ctl5);
                    ctl5.SelectThisDeselectOthers();
                    UndoManager.RecordAction(new LayoutNode(MainGrid, MainGrid.GetType(), Constants.valbetorUndoDragAndCreate, ctl5, true));
                    break;
            }
        }
        #endregion

        #region Override Events

        /// <summary>
        /// Acts only on data carrying an ItemDragDropType; any other drag data passes through
        /// unhandled so other handlers can still take it.
        /// </summary>
        protected override void OnDrop(System.Windows.DragEventArgs e)
        {
            base.OnDrop(e);
            ItemDragDropType itemType = ItemDragDropType.ITEM_TYPE_INVALID;
            Type customControl = typeof(ItemDragDropType);
            if (e.Data.GetDataPresent(customControl))
            {
                try
                {
                    // A payload that cannot be cast to ItemDragDropType is treated as
                    // ITEM_TYPE_INVALID, so nothing is created, but the drop is still marked
                    // handled.
                    itemType = (ItemDragDropType)e.Data.GetData(customControl);
                }

                catch (Exception)
                {
                    itemType = ItemDragDropType.ITEM_TYPE_INVALID;
                }

                if (itemType != ItemDragDropType.ITEM_TYPE_INVALID)
                {
                    DropItem(itemType, e);
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// The effect stays None for foreign data, so the cursor shows that only toolbox items can
        /// be dropped here.
        /// </summary>
        protected override void OnDragOver(System.Windows.DragEventArgs e)
        {
            base.OnDragOver(e);
            
            e.Effects = System.Windows.DragDropEffects.None;
           
            Type customControl = typeof(ItemDragDropType);
            if (e.Data.GetDataPresent(customControl))
            {
                // This is an equality test, so Copy is shown only when the key states are exactly
                // ControlKey; any other combination, including Ctrl with another flag, shows Move.
                if (e.KeyStates == System.Windows.DragDropKeyStates.ControlKey)
                {
                    e.Effects = System.Windows.DragDropEffects.Copy;
                }
                else
                {
                    e.Effects = System.Windows.DragDropEffects.Move;
                }
                e.Handled = true;
            }
        }

        #endregion


        #region Private Methods
        /// <summary>
        /// Runs on the Loaded event and is also called directly with null arguments after an
        /// auto-size or an open. It measures borders, applies automatic sizing for a new canvas
        /// once, and reads a pending file once; the sender tells a real Loaded event from a direct
        /// call.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            double x = -1.0;
            double y = -1.0;

            if (ScrollViewer1 != null)
            {
                x = ScrollViewer1.ActualWidth;
                y = ScrollViewer1.ActualHeight;

                // The border is the control size minus its ScrollViewer size: for example a
                // 420-wide control holding a 400-wide viewer gives winxborder 20.
                winxborder = this.ActualWidth - x;
                winyborder = this.ActualHeight - y;

                // The caps are set to grid plus border plus scroll bar, and the scroll-changed
                // handler then trims the bar part when a bar is hidden.
                this.MaxHeight = MainGrid.ActualHeight + winyborder + baryborder;
                this.MaxWidth = MainGrid.ActualWidth + winxborder + barxborder;

                ScrollViewer1_ScrollChanged(null, null);
            }

            // The flag is cleared first, so the automatic-size switch happens once per new canvas
            // even though this method also runs from other paths.
            if (createNewFlag)
            {
                createNewFlag = false;
                if (ReqHeight == -1) 
                {
                    MainGrid.MaxHeight = double.PositiveInfinity;
                    MainGrid.Height = double.NaN;
                    // MaxHeight is set to the grid's ActualHeight as it stands at this point,
                    // before any layout pass has applied the NaN height above.
                    this.MaxHeight = MainGrid.ActualHeight;
                }
                
                if (ReqWidth == -1) 
                {
                    MainGrid.MaxWidth = double.PositiveInfinity;
                    MainGrid.Width = double.NaN;
                    // This assigns the grid's actual width to the width cap.
                    this.MaxWidth = MainGrid.ActualWidth;
                }
            }

            // Reads the pending file, takes the snapshot that later save checks compare with, and
            // shows the grid in the properties panel; clearing openFileName stops a later direct
            // call from reading the file again.
            if (openFileName != null)
            {
                ReadXml(CurrentXmlName, CurrentXmlIsProject);

                savedCanvasInfo = new CanvasInfo(this);

                Select();
                openFileName = null;
            }
            else
            {
                // Name counters are reset only for a canvas not loaded from a file, and only on the
                // real Loaded event; ReadXml resets them itself before it reads.
                if (sender != null)
                {
                    ElementCache.ResetCounters();
                }
            }
        }

        /// <summary>
        /// Recomputes the size caps whenever scroll bar visibility may change. The height cap uses
        /// the grid's actual height, while the width cap uses the grid's MaxWidth, so with an
        /// automatic width the cap becomes positive infinity.
        /// </summary>
        private void ScrollViewer1_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (ScrollViewer1.ComputedHorizontalScrollBarVisibility == Visibility.Visible)
            {
                this.MaxHeight = MainGrid.ActualHeight + winyborder + baryborder;
            }
            else
            {
                this.MaxHeight = MainGrid.ActualHeight + winyborder;
            }

            if (ScrollViewer1.ComputedVerticalScrollBarVisibility == Visibility.Visible)
            {
                this.MaxWidth = MainGrid.MaxWidth + winxborder + barxborder;
                return;
            }

            this.MaxWidth = MainGrid.MaxWidth + winxborder;
        }


        /// <summary>
        /// Passes -1 when the chosen resolution equals the current one, which tells the writers not
        /// to scale; any other value makes them scale by new over current.
        /// </summary>
        private void SaveAsXmlFile(string filename, int newResolution)
        {
            int saveResolution = -1;

            if (newResolution != ReqResolution)
            {
                saveResolution = newResolution;
            }

            // Both writes use project mode, and the parameter file name is derived from the layout
            // file name by XmlProject.
            WriteXml(filename, true, saveResolution);

            //Write the params file
            string proj_filename = ControlPropertiesTool.Utils.XmlProject.GetParamFileNameFromXml(filename);
            WriteParamXml(proj_filename, true, saveResolution);
        }

        /// <summary>
        /// Saves to the current name in its current mode. The snapshot is taken first, from the
        /// canvas as it is now, so a later check compares against exactly what is being written.
        /// </summary>
        private void SaveXmlFile()
        {
            string doc_filename;

            savedCanvasInfo = new CanvasInfo(this);
            doc_filename = CurrentXmlName;

            WriteXml(doc_filename, CurrentXmlIsProject);

            //Write the params file
            string proj_filename = ControlPropertiesTool.Utils.XmlProject.GetParamFileNameFromXml(doc_filename);
            WriteParamXml(proj_filename, CurrentXmlIsProject);

        }

        /// <summary>
        /// Shows an open dialog filtered for either projects or plain layout files, resolves the
        /// chosen file to its layout document, and reads that document into this canvas.
        /// </summary>
        private void OpenXmlFile(bool isProject)
        {
            // Create OpenFileDialog 
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();

            if (isProject)
                dlg.DefaultExt = Constants.valbetorXmlFileExtProject;
            else
                dlg.DefaultExt = Constants.valbetorXmlFileExt;

            // Set filter for file extension
            if (isProject)
                dlg.Filter = IOConstants.frmSavePrj;
            else
                dlg.Filter = IOConstants.frmSaveXml;
            
            dlg.Multiselect = false;
            dlg.FilterIndex = 1;
            dlg.CheckFileExists = true;
            dlg.RestoreDirectory = true;
            // The dialog starts in the save folder under the user's Documents folder.
            dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + Constants.valbetorSaveFolderName + "\\";
            // Display OpenFileDialog by calling ShowDialog method 
            Nullable<bool> result = dlg.ShowDialog();


            if (result == true)
            {
                // Open document 
                string filename = dlg.FileName;
                string doc_filename;

                // The chosen file goes through XmlProject, and the document name it returns, not
                // the file picked, is the one stored and read.
                ControlPropertiesTool.Utils.XmlProject xmlPrj = new ControlPropertiesTool.Utils.XmlProject(filename);

                doc_filename = xmlPrj.OpenProjectGetXml();

                SetProjectXmlName(doc_filename, isProject);

                ReadXml(doc_filename, isProject);
                savedCanvasInfo = new CanvasInfo(this);
            }
            // These steps run whether or not a file was chosen, so a cancelled dialog still
            // remeasures the layout and reselects the grid.
            this.UpdateLayout();
            Window_Loaded(null, null);
            Select();
        }

        /// <summary>
        /// Reads a layout document into MainGrid; XmlCustomReader does the parsing and the building
        /// of controls. Success with info text shows a version notice; failure shows the reader's
        /// error text, or a generic open error when that text is empty; any exception shows the
        /// generic error.
        /// </summary>
        private void ReadXml(string m_Document, bool isProject = true)
        {
            XmlReader reader = null;
            XmlDocument xDoc;

            // Counters are reset before reading so names given to loaded controls start from fresh
            // counters.
            ElementCache.ResetCounters();

            try
            {
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                readerSettings.IgnoreComments = true;
                readerSettings.IgnoreWhitespace = true;

                // Comments and whitespace are dropped while reading, so the document holds only
                // content nodes.
                reader = XmlReader.Create(m_Document, readerSettings);

                xDoc = new XmlDocument();
                xDoc.Load(reader);

                XmlCustomReader myReader = new XmlCustomReader(xDoc, m_Document, this, ref MainGrid, isProject);
                bool isSuccess = myReader.Read();

                if (isSuccess)
                {
                    if (!string.IsNullOrEmpty(myReader.InfoStr))
                    {
                        MessageBox.Show(Constants.ccFileVersionCheckMessage + myReader.InfoStr, Constants.ccFileVersionCheckTitle);
                    }
                }
                else
                {
                    string errorMessage;

                    if (!string.IsNullOrEmpty(myReader.ErrorStr))
                    {
                        errorMessage = myReader.ErrorStr;
                    }
                    else
                    {
                        errorMessage = XSampleText.TEXT_XML_OPEN_ERROR;
                    }

                    MessageBox.Show(errorMessage, Constants.ccFileVersionCheckTitle);
                }

            }
            catch (Exception)
            {
                MessageBox.Show(XSampleText.TEXT_XML_OPEN_ERROR);
            }
            finally
            {
                // The reader is closed in every case, including after a failed parse.
                if (reader != null) reader.Close();
            }
        }

        /// <summary>
        /// Writes the layout document: a drawing-canvas root, the canvas settings, then one element
        /// for each child implementing IXControl, in child order. Errors are not caught here, so
        /// they reach the caller.
        /// </summary>
        private void WriteXml(string m_Document, bool saveAsProject, int resolution = -1)
        {
            XmlWriter writer = null;

            try
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;

                writer = XmlWriter.Create(m_Document, settings);

                XmlCustomWriter myWriter = new XmlCustomWriter(writer, m_Document, ReqResolution, saveAsProject, false);

                if (resolution != -1) 
                {
                    // A resolution other than -1 sets the scale factor new over current: saving a
                    // 200 dpi canvas at 300 dpi gives 1.5.
                    myWriter.DpiMultiplier = (double)resolution / ReqResolution;
                }             

                // The writer is closed in finally too, so the file handle is released even when
                // writing an element throws.
                writer.WriteStartElement(Constants.XmlDrawingCanvas);
                myWriter.WriteStartCanvas(this);

                foreach (UIElement ctl in MainGrid.Children)
                {
                    if (ctl is IXControl)
                    {
                        myWriter.WriteIXControlElement(ctl as IXControl);
                    }
                }

                myWriter.WriteEndCanvas();
                writer.WriteEndElement();
                writer.Flush();
                writer.Close();
            }
            finally
            {
                if (writer != null) writer.Close();
            }
        }

        /// <summary>
        /// Writes the parameter document in the same child order as the layout document; here the
        /// project flag goes to the last constructor argument, where WriteXml passes it in the one
        /// before.
        /// </summary>
        private void WriteParamXml(string m_ParamDocument, bool saveAsProject, int resolution = -1)
        {
            XmlWriter writer_params = null;

            try
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;

                writer_params = XmlWriter.Create(m_ParamDocument, settings);

                XmlCustomWriter myWriter = new XmlCustomWriter(writer_params, m_ParamDocument, ReqResolution, false, saveAsProject);

                if (resolution != -1)
                {
                    myWriter.DpiMultiplier = (double)resolution / ReqResolution;
                }

                myWriter.WriteStartCanvasParams(this);

                foreach (UIElement ctl in MainGrid.Children)
                {
                    IXControl xCtl = ctl as IXControl;
                    if (xCtl != null) 
                    {
                        // Only children implementing IXControl get a parameter entry; other
                        // children are skipped.
                        myWriter.WriteIXControlElementParam(ctl as IXControl);
                    }
                }

                myWriter.WriteEndCanvasParams();
                writer_params.Flush();
                writer_params.Close();
            }
            finally
            {
                if (writer_params != null) writer_params.Close();
            }
        }

        #endregion Private Methods

        #region Menu Click

        /// <summary>
        /// The open dialog is shown only when CheckClose allows leaving the current canvas; this
        /// entry opens a plain layout file.
        /// </summary>
        private void ItemOpenFile_Click(object sender, RoutedEventArgs e)
        {
            bool isProject = false;

            bool OK = CheckClose();

            if (OK)
            {
                OpenXmlFile(isProject);
            }
        }
        /// <summary>
        /// Same as opening a file, but in project mode.
        /// </summary>
        private void ItemOpenProject_Click(object sender, RoutedEventArgs e)
        {
            bool isProject = true;

            bool OK = CheckClose();

            if (OK)
            {
                OpenXmlFile(isProject);
            }
        }

        private void ItemSave_Click(object sender, RoutedEventArgs e)
        {
            PerformSave();
        }

        private void ItemSaveAs_Click(object sender, RoutedEventArgs e)
        {
            PerformSaveAs();
        }

        /// <summary>
        /// Public entry used by the Save menu item; writes to the current name without asking for
        /// one.
        /// </summary>
        public void PerformSave() 
        {
            SaveXmlFile();
        }

        /// <summary>
        /// The ExportTo dialog supplies both the project file name and the target resolution; on
        /// confirmation the project is resolved to its layout document and saved at that
        /// resolution.
        /// </summary>
        public void PerformSaveAs()
        {
            ExportTo exportForm = new ExportTo(ReqResolution);
            exportForm.ShowDialog();

            Nullable<bool> result = exportForm.DialogResult;
            if ((bool)result)
            {
                XmlProject xmlPrj = new XmlProject(exportForm.ProjectFileName);

                string doc_filename = xmlPrj.SaveProjectGetXml();
                SaveAsXmlFile(doc_filename, exportForm.Resolution);
            }                
        }

        /// <summary>
        /// Zips the whole folder that holds the current layout document into one archive chosen in
        /// a save dialog, with the folder's contents stored under a folder named after the
        /// document.
        /// </summary>
        public void PerformExportAs()
        {
            string ProjectFullFileName = null;

            // Create saveFileDialog 
            Microsoft.Win32.SaveFileDialog saveDiag = new Microsoft.Win32.SaveFileDialog();
            string filesSourcePath = CurrentXmlName;
            string filesName = System.IO.Path.GetFileNameWithoutExtension(filesSourcePath);

            // Keeps everything up to and including the last backslash: for "C:\Docs\Tag\tag.xml"
            // this is "C:\Docs\Tag\" and the name above is "tag". With no backslash LastIndexOf
            // gives -1, so the path becomes empty.
            string filesPath = filesSourcePath.Substring(0, filesSourcePath.LastIndexOf(@"\") + 1);

            saveDiag.Reset();
            saveDiag.FileName = filesName;                                                                 // Default file name 
            saveDiag.DefaultExt = EscFunction.ESC_EXTENSION;                                                    // Default file extension 
            saveDiag.Filter = IOConstants.frmSaveExp;                                                           // Filter for file extension  
            saveDiag.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            // Display SaveFileDialog by calling ShowDialog method 
            Nullable<bool> saveDiagResult = saveDiag.ShowDialog();

            if (saveDiagResult == true)
            {
                ProjectFullFileName = saveDiag.FileName;
            }

            if (ProjectFullFileName != null) 
            {
                try
                {
                    using (ZipFile zip = new ZipFile())
                    {
                        // The second argument sets the folder name inside the archive, so the
                        // files unpack into a folder named like the document.
                        zip.AddDirectory(filesPath, filesName);
                        zip.Save(ProjectFullFileName);
                    }
                }
                catch (Exception)
                {
                    // Any failure while building or saving the archive shows one generic save
                    // error.
                    MessageBox.Show(CustomerMsg.PROJECT_SAVE_ERROR);
                }
            }
        }

        /// <summary>
        /// Acts only when the properties panel reports it is closed; every control is then
        /// deselected and handed this canvas's panel before the grid is selected again.
        /// </summary>
        private void ItemViewProperties_Click(object sender, RoutedEventArgs e)
        {
            if (ctrlProperties.IsClosed)
            {
                foreach (UIElement ctl in MainGrid.Children)
                {
                    if (ctl is IXControl)
                    {
                        (ctl as IXControl).Deselect();
                        //Update the Properties Grid with the new count
                        (ctl as IXControl).CtrlProperties = ctrlProperties;
                    }
                }

                Select();
            }
        }

        /// <summary>
        /// The dialog starts from the current margin, resolution and antialias settings; the values
        /// are copied back only when it returns true.
        /// </summary>
        public void PerformOptionsPageSetup() 
        {
            PageSetup pPageSetup = new PageSetup(ReqMargin, ReqResolution, reqAntialiasText, reqAntialiasShape, reqAntialiasPreview);
            pPageSetup.ShowDialog();

            Nullable<bool> result = pPageSetup.DialogResult;
            if (result == true)
            {
                ReqMargin = pPageSetup.PageMargin;

                ReqResolution = pPageSetup.Dpi;

                // The shared static resolution changes together with this canvas's own, so code
                // reading it sees the new value at once.
                CURRENT_DPI = pPageSetup.Dpi;

                ReqAntialiasText = pPageSetup.AntialiasText;

                ReqAntialiasShape = pPageSetup.AntialiasShape;

                ReqAntialiasPreview = pPageSetup.AntialiasPreview;
            }
        }

        /// <summary>
        /// Previews the saved document, not the unsaved canvas: a canvas with no document name gets
        /// a please-save message and nothing else.
        /// </summary>
        public void PerformOptionsPreview()
        {
            string doc_filename;

            doc_filename = CurrentXmlName;

            if (string.IsNullOrEmpty(doc_filename))
            {
                MessageBox.Show(CustomerMsg.TEXT_PLEASE_SAVE_YOUR_XML);
                return;
            }

            CustomXmlPrintResult printResult;
            string message;
            string parseInfo = string.Empty;
            MessageBoxResult deleteResult;

            CustomXmlPrinter customXmlPrinter = new CustomXmlPrinter();
            printResult = customXmlPrinter.SetXmlFileName(doc_filename);

            // A nonzero parse result is shown with any parse details and a Yes/No question; any
            // answer other than Yes disposes the printer and stops.
            printResult = customXmlPrinter.GetXmlCheckCorrectParsing(out parseInfo);

            if (printResult != 0)
            {
                message = CustomerMsg.WARN_XML_HAS_BEEN_UPDATED + printResult.ToString();

                if (!string.IsNullOrEmpty(parseInfo))
                {
                    message += parseInfo;
                }

                deleteResult = MessageBox.Show(message, CustomerMsg.FORM_PRINT_PREVIEW_TITLE, MessageBoxButton.YesNo, MessageBoxImage.Exclamation);

                if (deleteResult != MessageBoxResult.Yes)
                {
                    customXmlPrinter.Dispose();
                    return;
                }
            }

            // Preview antialias on gives non-draft quality, off gives draft.
            if (ReqAntialiasPreview)
            {
                customXmlPrinter.SetQuality(Quality.NonDraft);
            }
            else
            {
                customXmlPrinter.SetQuality(Quality.Draft);
            }

            //Print to a file and get its location here
            string fileLoc = string.Empty;
            // The preview is printed to a file whose path comes back in fileLoc; the printer is
            // disposed right after, before that file is shown.
            printResult = customXmlPrinter.PreviewXml(out fileLoc);
            customXmlPrinter.Dispose();

            // A nonzero result shows its text. Otherwise a returned path opens the image viewer if
            // the file exists, and a message if it does not.
            if (printResult != 0)
            {
                MessageBox.Show(printResult.ToString(), CustomerMsg.FORM_PRINT_PREVIEW_TITLE);
            }
            else if (!string.IsNullOrEmpty(fileLoc))
            {
                if (System.IO.File.Exists(fileLoc))
                {
                    ImageViewer imageViewerForm = new ImageViewer(fileLoc);
                    imageViewerForm.ShowDialog();
                }
                else
                {
                    MessageBox.Show(CustomerMsg.TEXT_PRINT_XML_NOT_SAVED, CustomerMsg.FORM_PRINT_PREVIEW_TITLE);
                }
            }

            // The preview file is deleted after the viewer dialog closes; a failed delete is
            // ignored so the preview still ends normally.
            try 
            {
                if (System.IO.File.Exists(fileLoc)) 
                {
                    System.IO.File.Delete(fileLoc);
                }
            }
            catch (Exception)
            {
            }
        }


        private void ItemOptionsPageSetup_Click(object sender, RoutedEventArgs e)
        {
            PerformOptionsPageSetup();
        }

        private void ItemOptionsPreview_Click(object sender, RoutedEventArgs e)
        {
            PerformOptionsPreview();
        }

        /// <summary>
        /// Returns true when the canvas should be saved: when no snapshot exists yet, or when the
        /// snapshot differs from the canvas; it returns false only when the snapshot equals the
        /// canvas.
        /// </summary>
        public bool CheckSaveNeeded()
        {
            bool isEqual;

            if (savedCanvasInfo == null)
            {
                isEqual = true;
            }
            else
            {
                if (savedCanvasInfo.IsEqual(this))
                {
                    isEqual = false;
                }
                else
                {
                    isEqual = true;
                }
            }

            return (isEqual);
        }

        /// <summary>
        /// Decides whether the current canvas may be left. It returns true with no prompt when
        /// forceClose is set or the snapshot equals the canvas, and false when another prompt is
        /// already open; otherwise it asks, and a No answer gives false.
        /// </summary>
        private bool CheckClose()
        {
            bool isEqual = false;
            MessageBoxResult ChkSaveResult = MessageBoxResult.Yes;
            bool ok = true;

            if (!forceClose)
            {

                if (savedCanvasInfo == null)
                {
                    isEqual = true;
                }
                else
                {
                    if (savedCanvasInfo.IsEqual(this))
                    {
                        isEqual = false;
                    }
                    else
                    {
                        isEqual = true;
                    }
                }

                if (isEqual)
                {
                    // A second call while the prompt is open returns false at once, so a nested
                    // close or open cannot go ahead unseen.
                    if (checkCloseInProgress)
                    {
                        return (false);
                    }
                    checkCloseInProgress = true;
                    ChkSaveResult = MessageBox.Show(Constants.messageXmlChangesNotSaved, Constants.titleXmlChangesNotSaved, MessageBoxButton.YesNo, MessageBoxImage.Warning);
                    if (ChkSaveResult == MessageBoxResult.No)
                    {
                        ok = false;
                    }
                    // The in-progress flag is cleared after the prompt whichever button was
                    // pressed.
                    checkCloseInProgress = false;
                }
            }

            return (ok);
        }

        /// <summary>
        /// Asks once through CheckClose; on success forceClose is set before Close, so the closing
        /// check inside Close passes without asking again.
        /// </summary>
        public bool DoClose()
        {
            bool isOk = CheckClose();

            if (isOk)
            {
                forceClose = true;
                Close();
            }

            return (isOk);
        }

        /// <summary>
        /// Skips the prompt entirely: with forceClose set, CheckClose inside Close returns true.
        /// </summary>
        public void ForceClose()
        {
            forceClose = true;
            Close();
        }

        /// <summary>
        /// Runs the same close check as the open commands; a refusal cancels through the event args
        /// when they are given, and leaves the properties panel open and IsClosed false.
        /// </summary>
        private void Canvas1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
           
            bool isEqual = CheckClose();

            if (!isEqual)
            {
                if (e != null)
                {
                    e.Cancel = true;
                }
                return;
            }

            if (ctrlProperties != null)
            {
                // The properties panel is closed together with the canvas.
                ctrlProperties.Close();
            }

            IsClosed = true;
        }

        /// <summary>
        /// Runs the closing check first, then removes every child only when that check did not
        /// cancel. The children are removed one by one from index 0 until none are left.
        /// </summary>
        public void Close()
        {
            System.ComponentModel.CancelEventArgs closingArgs = new System.ComponentModel.CancelEventArgs();
            // Close calls the closing handler itself with fresh args, so the Cancel flag reflects
            // this close only.
            Canvas1_Closing(null, closingArgs);

            if (closingArgs.Cancel)
            {
                return;
            }

            while (MainGrid.Children.Count > 0)
            {
                MainGrid.Children.RemoveAt(0);
            }
        }

        #endregion Menu Click

        private void ItemClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Delete removes the first selected IXControl among the children, records it for undo and
        /// shows the grid in the properties panel; the return means at most one control goes per
        /// key press.
        /// </summary>
        private void Canvas1_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            FrameworkElement selMasterCtrl;

            int i;

            //Remove the first selected item
            if (e.Key == Key.Delete)
            {
	            for (i = 0; i < MainGrid.Children.Count; i++)
	            {
	                 //get the control as an IX
	                 if (MainGrid.Children[i] is IXControl)
	                 {
	                    selMasterCtrl = (MainGrid.Children[i] as FrameworkElement);
	                    //if the control is selected delete it from the list
	             
	                    if ((selMasterCtrl as IXControl).IsSelected())
	                    {
	                        // The entry removed from the pending list is
	                        // ElementCache.focusedElement, which is not necessarily the control
	                        // removed from the grid on the next line.
	                        ElementCache.pendingElements.Remove(ElementCache.focusedElement);

	                        MainGrid.Children.Remove(selMasterCtrl);

	                        UndoManager.RecordAction(new LayoutNode(MainGrid, MainGrid.GetType(), Constants.valbetorUndoDelete, selMasterCtrl as IXControl, true));

	                        //Deselect the object
	                        ctrlProperties.Model = MainGrid;
	                        ctrlProperties.SetType(ControlPropertiesType.Grid);
	                        return;
	                    }
	                 }
                }
                
            }
        }

        /// <summary>
        /// Deselects every control and selects the grid when a left-button press on the canvas ends
        /// here; the pressed flag is read before it is cleared.
        /// </summary>
        private void Canvas1_MouseUp(object sender, MouseButtonEventArgs e)
        {
            FrameworkElement selMasterCtrl;
            bool mouseWasDown = this._mouseWasDown;

            if (e.ChangedButton == MouseButton.Left)
            {
                this._mouseWasDown = false;

                // When MainGrid_MouseUp already saw this same event args object, the release
                // belongs to the grid, so the selection is left as it is.
                if (this.gridMouseUpEvent != null)
                {
                    if (this.gridMouseUpEvent.Equals(e))
                    {
                        return;
                    }
                }

                //Deselect all items if the mouse was down
                if (mouseWasDown)
                {
	                 foreach (UIElement ctl in MainGrid.Children)
	                 {
	                      selMasterCtrl = ctl as FrameworkElement;
	                      if (selMasterCtrl is IXControl)
	                      {
	                          (selMasterCtrl as IXControl).Deselect();
	                      }
	                 }

                     Select();
                }
            }
        }

        /// <summary>
        /// Clears the pressed flag and stores these args, so a canvas handler that later gets the
        /// same args can recognise a release on the grid.
        /// </summary>
        private void MainGrid_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                _mouseWasDown = false;

                this.gridMouseUpEvent = e;
            }
        }

        /// <summary>
        /// The preview handler sees the press before any child handles it, so the flag is set even
        /// for presses on child controls.
        /// </summary>
        private void Canvas1_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                _mouseWasDown = true;
            }
        }

        /// <summary>
        /// Shared by the three mouse handlers: set on a left press, cleared on a left release by
        /// whichever handler sees it first.
        /// </summary>
        public bool _mouseWasDown = false;

    }
}
