/*
 * Main editor window for a canvas-based label project: it creates or opens a project, hosts the
 * single active canvas and routes menu commands and keyboard shortcuts to it. The static canvas
 * field holds the open document. Most commands first check that it exists and is not closed, and
 * some first offer to save. New and Open both follow the same order: prompt to save, show a
 * dialog, force-close the old canvas and clear it from the host, build the new canvas, then switch
 * the layout and title and host the canvas. A list on the left starts drag-and-drop of item types
 * onto the canvas, and the undo menu and shortcuts call the static UndoManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ControlPropertiesTool.Utils;
using ControlPropertiesTool.CustomControls;
using Microsoft.Win32;
using System.ComponentModel;
using App.UndoHistory;
using VALBETOR;
using Canvas = VALBETOR.Canvas;

namespace ControlPropertiesTool
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region core variables

        public const string TempDirectoryName = "CustomXmlEditTemp";

        /// <summary>
        /// Static layout flag shared by every instance: while true, the window shows only the start
        /// layout (properties and status panels). Update_Items clears it once the first canvas is
        /// loaded, so later loads leave the layout alone.
        /// </summary>
        private static bool fix = true;

        /// <summary>
        /// The canvas currently being edited
        /// </summary>
        public static Canvas canvas;

        #endregion core variables

        /// <summary>
        /// Holds the item-list drag state: Index is the selected row, or -1 when none is selected.
        /// PrimaryBrush colours the label of the selected row and SecondaryBrush colours all the
        /// others. Both brushes are parsed from colour strings in the resources.
        /// </summary>
        private BarcodeObjTypeCreator.BrushSet drag = new BarcodeObjTypeCreator.BrushSet() { SecondaryBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(Utils.Resources.OldColor)) };

        public MainWindow()
        {
            drag.PrimaryBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(Utils.Resources.NewColor));
            InitializeComponent();
            WindowState = WindowState.Maximized;
            drag.Index = -1;

            // With no canvas loaded yet, the tool panel, canvas host and lower panel start hidden
            // or collapsed, and only the properties and status panels are visible.
            if (fix)
            {
                ToolPanel.Visibility = Visibility.Hidden;
                PanelSplitter.Visibility = Visibility.Collapsed;
                CanvasHost.Visibility = Visibility.Hidden;

                LowerSplitter.Visibility = Visibility.Collapsed;
                LowerPanel.Visibility = Visibility.Hidden;
                PropertiesPanel.Visibility = Visibility.Visible;
                StatusPanel.Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// Builds the title from the resource prefix plus the last path segment of Title2. A null
        /// or empty value leaves the bare prefix, which is how Clean_Up resets the title.
        /// </summary>
        private void Update_WindowTitle(string Title2)
        {
            if (string.IsNullOrEmpty(Title2))
                Title = Utils.Resources.WindowTitle;
            else
            {
                // If the separator is absent, LastIndexOf returns -1 and the +1 makes this start
                // at index 0, so the whole string is used as the file name.
                string fileName = Title2.Substring(Title2.LastIndexOf(Utils.Resources.PathSeparator) + 1);
                Title = Utils.Resources.WindowTitle + fileName;
            }
        }
        private void Update_Items()
        {
            // Runs only on the first load: it swaps the start panels for the editing layout and
            // clears the static flag so the switch is never repeated.
            if (fix)
            {
                fix = false;
                PropertiesPanel.Visibility = Visibility.Collapsed;
                StatusPanel.Visibility = Visibility.Collapsed;

                ToolPanel.Visibility = Visibility.Visible;
                PanelSplitter.Visibility = Visibility.Visible;

                CanvasHost.Visibility = Visibility.Visible;
                LowerSplitter.Visibility = Visibility.Visible;
                LowerPanel.Visibility = Visibility.Visible;
            }
        }
        private void New_Canvas(object sender, RoutedEventArgs e)
        {
            Newer_Canvas();
        }
        /// <summary>
        /// Creating a project takes two user decisions. First, a dirty open canvas triggers a
        /// Yes/No/Cancel prompt, where Yes saves, No discards and Cancel aborts. Second, the
        /// CreateCanvas dialog must end with DialogResult true. Only after both is the old canvas
        /// force-closed and replaced, so cancelling the dialog keeps the current canvas open.
        /// </summary>
        private void Newer_Canvas()
        {
            if (canvas != null)
            {
                if (!canvas.IsClosed)
                {
                    if (canvas.CheckSaveNeeded())
                    {
                        MessageBoxResult result = MessageBox.Show(Utils.Resources.Question, Utils.Resources.QuestionTitle, MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation);
                        if (result == MessageBoxResult.Yes) { canvas.PerformSave(); }
                        else if (result == MessageBoxResult.No) { }
                        else return;
                    }
                }
            }

            CreateCanvas cc = new CreateCanvas();
            cc.ShowDialog();
            if (cc.DialogResult == true)
            {
                if (canvas != null)
                {
                    if (!canvas.IsClosed)
                    {
                        // The old canvas is closed and removed from the host before the shared
                        // font collection is cleared and the new canvas built. This keeps the new
                        // canvas from sharing the host or the fonts with the old one.
                        canvas.ForceClose();
                        Clean_Up();
                    }
                }

                CustomFont.Collection.Clear();

                double w, h;
                // The dialog returns -1 for a dimension it leaves unset, and that value is passed
                // to the canvas as Double.NaN instead. For example, ChoiceWidth -1 with
                // ChoiceHeight 300 gives w = NaN and h = 300.
                if (cc.ChoiceWidth != -1)
                    w = cc.ChoiceWidth;
                else
                    w = Double.NaN;
                if (cc.ChoiceHeight != -1)
                    h = cc.ChoiceHeight;
                else
                    h = Double.NaN;

                var projectName = cc.ProjectFileName;
                // ControlProps is passed by reference so the new canvas works with the same
                // properties control as this window.
                canvas = new Canvas(w, h, cc.Resolution, ref ControlProps);
                var projx = new ControlPropertiesTool.Utils.XmlProject(projectName);
                // The XmlProject call returns an object. The "as string" conversion yields null
                // when it is not a string, and a null name then leaves the window with the bare
                // title.
                var projectNameWithoutExtension = projx.SaveProjectGetXml();
                canvas.SetProjectXmlName(projectNameWithoutExtension as string, true);

                Update_Items();
                Update_WindowTitle(projectNameWithoutExtension as string);
                // Layout and title are updated before the canvas is hosted. SetMainCanvas replaces
                // any Canvas child still in the host.
                SetMainCanvas(ref canvas);
            }
        }

        /// <summary>
        /// Records the selected row as the drag index and recolours the seven labels, so only the
        /// label whose position matches the index gets the primary brush. Index -1 (no selection)
        /// gives every label the secondary brush.
        /// </summary>
        private void LeftObjectList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            drag.Index = ItemsList.SelectedIndex;

            if (drag.Index == 0)
                ImageListLabel.Foreground = drag.PrimaryBrush;
            else
                ImageListLabel.Foreground = drag.SecondaryBrush;

            if (drag.Index == 1)
                TextListLabel.Foreground = drag.PrimaryBrush;
            else
                TextListLabel.Foreground = drag.SecondaryBrush;

            if (drag.Index == 2)
                BarcodeListLabel.Foreground = drag.PrimaryBrush;
            else
                BarcodeListLabel.Foreground = drag.SecondaryBrush;

            if (drag.Index == 3)
                RectangleListLabel.Foreground = drag.PrimaryBrush;
            else
                RectangleListLabel.Foreground = drag.SecondaryBrush;

            if (drag.Index == 4)
                LineListLabel.Foreground = drag.PrimaryBrush;
            else
                LineListLabel.Foreground = drag.SecondaryBrush;

            if (drag.Index == 5)
                EllipseListLabel.Foreground = drag.PrimaryBrush;
            else
                EllipseListLabel.Foreground = drag.SecondaryBrush;

            if (drag.Index == 6)
                ItemPreviewLabel.Foreground = drag.PrimaryBrush;
            else
                ItemPreviewLabel.Foreground = drag.SecondaryBrush;
        }

        /// <summary>
        /// Maps a list index to the ItemDragDropType value carried by a drag. Index -1 and any
        /// index outside 0–5 give null, and the mouse-move handler then starts no drag.
        /// </summary>
        private object GetDragType(int type)
        {
            object dataType = null;

            switch (type)
            {
                case -1:
                    dataType = null;
                    break;

                case 0:
                    dataType = ItemDragDropType.ITEM_TYPE_IMAGE;
                    break;

                case 1:
                    dataType = ItemDragDropType.ITEM_TYPE_TEXT;
                    break;

                case 2:
                    dataType = ItemDragDropType.ITEM_TYPE_BARCODE;
                    break;

                case 3:
                    dataType = ItemDragDropType.ITEM_TYPE_RECTANGLE;
                    break;

                case 4:
                    dataType = ItemDragDropType.ITEM_TYPE_ELLIPSE;
                    break;

                case 5:
                    dataType = ItemDragDropType.ITEM_TYPE_LINE;
                    break;

                default:
                    dataType = null;
                    break;
            }

            return dataType;
        }

        private void LeftObjectList_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // A drag starts only while the left button is held down and a row is selected.
            // Otherwise each mouse move over the list would return at once.
            if (e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }

            if (drag.Index == -1)
            {
                return;
            }
            object obj = GetDragType(drag.Index);

            if (obj != null)
            {
                // The format of the data object is taken from the ItemDragDropType type, so a drop
                // target has to ask for that same type to read the item kind.
                var dataObj = new DataObject(typeof(ItemDragDropType), obj);

                // DoDragDrop blocks until the drop finishes or is cancelled. Only afterwards are
                // the index and selection reset, so further moves with the button still held do
                // not start a second drag from the same row.
                DragDrop.DoDragDrop(ItemsList, dataObj, DragDropEffects.Move | DragDropEffects.Copy);

                drag.Index = -1;
                ItemsList.SelectedIndex = -1;
            }
        }

        private void LeftObjectList_LostFocus(object sender, RoutedEventArgs e)
        {
            ItemsList.SelectedIndex = -1;
        }

        /// <summary>
        /// The flag selects the file kind: true uses the XML project filter and title, and false
        /// uses the zip project filter. The flag is also passed to the Canvas constructor so the
        /// canvas can load the matching format. As with a new project, a Cancel on the save prompt
        /// or on the file dialog leaves the current canvas untouched.
        /// </summary>
        private void Open_Project(bool flag)
        {
            if (canvas != null)
            {
                if (!canvas.IsClosed)
                {
                    if (canvas.CheckSaveNeeded())
                    {
                        var result = MessageBox.Show(Utils.Resources.Question1, Utils.Resources.QuestionTitle1, MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation);
                        if (result == MessageBoxResult.Yes) { canvas.PerformSave(); }
                        else if (result == MessageBoxResult.No) { }
                        else return;
                    }
                }
            }

            var ofd = new Microsoft.Win32.OpenFileDialog();
            if (flag)
            {
                ofd.Filter = Utils.Resources.Xml_Project_Files;
                ofd.Title = Utils.Resources.OpenXml;
            }
            else
            {
                ofd.Filter = Utils.Resources.Project_Files_Zip;
                ofd.Title = Utils.Resources.Open;
            }
            ofd.Multiselect = false;
            ofd.FilterIndex = 1;
            ofd.RestoreDirectory = true;
            // Starts browsing in the user's Documents folder with the projects subfolder appended.
            // RestoreDirectory puts the process working directory back after the dialog closes.
            ofd.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + Utils.Resources.ProjectsFolder;
            if ((ofd.ShowDialog() == true))
            {
                if (canvas != null)
                {
                    if (!canvas.IsClosed)
                    {
                        canvas.ForceClose();
                        Clean_Up();
                    }
                }

                var projectName = ofd.FileName;
                var projx = new ControlPropertiesTool.Utils.XmlProject(projectName);
                // OpenProjectGetXml produces the name handed to the canvas and the title. A
                // non-string result becomes null through the "as string" conversion.
                var projectNameWithoutExtension = projx.OpenProjectGetXml();

                canvas = new Canvas(projectNameWithoutExtension as string, flag, ref ControlProps);

                Update_Items();
                Update_WindowTitle(projectNameWithoutExtension as string);
                SetMainCanvas(ref canvas);
            }
        }
        private void Open_Project(object sender, RoutedEventArgs e)
        {
            Open_Project(false);
        }
        private void Open_ProjectX(object sender, RoutedEventArgs e)
        {
            Open_Project(true);
        }

        /// <summary>
        /// Returns true when there is nothing to close or the canvas agreed to close, and false
        /// when DoClose declined, for example because the user cancelled. Only a successful close
        /// removes the canvas from the host.
        /// </summary>
        private bool Close_All()
        {
            bool closed = true;
            if (canvas != null)
            {
                if (!canvas.IsClosed)
                {
                    closed = canvas.DoClose();
                    if (closed)
                    {
                        Clean_Up();
                    }
                }
            }
            return closed;
        }

        private void Exit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Detaches the hosted canvas and resets the title. The loop stops right after the first
        /// removal, because changing Children invalidates the enumerator. So it removes at most one
        /// Canvas child.
        /// </summary>
        private void Clean_Up()
        {
            System.Collections.IEnumerator itemsToDelete = CanvasHost.Children.GetEnumerator();
            try
            {
                while (itemsToDelete.MoveNext())
                {
                    UIElement child = itemsToDelete.Current as UIElement;

                    if (child is Canvas)
                    {
                        CanvasHost.Children.Remove(child);
                        break;
                    }
                }
            }

            finally
            {
                (itemsToDelete as IDisposable)?.Dispose();
            }
            Update_WindowTitle(null);
        }

        private void Quit_Click(object sender, RoutedEventArgs e)
        {
            Close_All();
        }

        /// <summary>
        /// Cancelling the close event keeps the window open whenever the open canvas refuses to
        /// close.
        /// </summary>
        private void MainWindow_Closing(object sender, CancelEventArgs e)
        {
            if (!Close_All())
                e.Cancel = true;
        }

        /// <summary>
        /// Unlike New and Open, this prompt has only Yes and No, so the print dialog is shown
        /// whichever answer is given. The canvas is passed by reference to the print dialog.
        /// </summary>
        private void Print_Canvas(object sender, RoutedEventArgs e)
        {
            if (canvas != null)
            {
                if (!canvas.IsClosed)
                {
                    if (canvas.CheckSaveNeeded())
                    {
                        var result = MessageBox.Show(Utils.Resources.Question2, Utils.Resources.QuestionTitle2, MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                        if (result == MessageBoxResult.Yes) { canvas.PerformSave(); }
                    }
                }
            }
            CustomPrintDialog printDrawing = new CustomPrintDialog(ref canvas);

            printDrawing.ShowDialog();
        }

        private void About(object sender, RoutedEventArgs e)
        {
            System.Windows.Window aboutDialog = new About();

            aboutDialog.ShowDialog();
        }

        private void Save_Canvas(object sender, RoutedEventArgs e)
        {
            if (canvas != null)
            {
                if (!canvas.IsClosed)
                {
                    canvas.PerformSave();
                }
            }
        }

        private void SaveAs_Canvas(object sender, RoutedEventArgs e)
        {
            if (canvas != null)
            {
                if (!canvas.IsClosed)
                {
                    canvas.PerformSaveAs();
                }
            }
        }

        private void OptionsPageSetup(object sender, RoutedEventArgs e)
        {
            if (canvas != null)
            {
                if (!canvas.IsClosed)
                {
                    canvas.PerformOptionsPageSetup();
                }
            }
        }

        private void OptionsPreview(object sender, RoutedEventArgs e)
        {

            OptionsPreview_();
        }

        /// <summary>
        /// Shared by the menu item and F5. The Yes/No save prompt cannot abort, and the preview
        /// runs only while a canvas is open.
        /// </summary>
        private void OptionsPreview_()
        {
            if (canvas != null)
            {
                if (!canvas.IsClosed)
                {
                    if (canvas.CheckSaveNeeded())
                    {
                        var result = MessageBox.Show(Utils.Resources.Question3, Utils.Resources.QuestionTitle3, MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                        if (result == MessageBoxResult.Yes) { canvas.PerformSave(); }
                    }
                    canvas.PerformOptionsPreview();
                }
            }
        }

        private void OptionsCanvasProperties(object sender, RoutedEventArgs e)
        {
            if (canvas != null)
            {
                if (!canvas.IsClosed)
                {
                    canvas.DisplayCanvasPoperties();
                }
            }
        }

        /// <summary>
        /// Any mouse press anywhere in the window first clears focus in the properties control,
        /// before the click reaches its target.
        /// </summary>
        private void MainWindowCanvas_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            ControlProps.RemoveGlobalFocus();
        }

        /// <summary>
        /// Menu enablement is recomputed each time a submenu opens rather than bound, so it
        /// reflects whether a canvas is open at that moment.
        /// </summary>
        private void FileMenu_SubmenuOpened(object sender, RoutedEventArgs e)
        {
            if (canvas != null && !canvas.IsClosed)
            {
                SaveMenuItem.IsEnabled = true;
                SaveAsMenuItem.IsEnabled = true;
                ExportMenuItem.IsEnabled = true;
                CloseMenuItem.IsEnabled = true;
            }
            else
            {
                SaveMenuItem.IsEnabled = false;
                SaveAsMenuItem.IsEnabled = false;
                ExportMenuItem.IsEnabled = false;
                CloseMenuItem.IsEnabled = false;
            }
        }

        private void OptionsMenu_SubmenuOpened(object sender, RoutedEventArgs e)
        {
            if (canvas != null && !canvas.IsClosed)
            {
                PageSetupMenuItem.IsEnabled = true;
                PreviewMenuItem.IsEnabled = true;
                CanvasPropertiesMenuItem.IsEnabled = true;
            }
            else
            {
                PageSetupMenuItem.IsEnabled = false;
                PreviewMenuItem.IsEnabled = false;
                CanvasPropertiesMenuItem.IsEnabled = false;
            }
        }

        private void EditMenu_SubmenuOpened(object sender, RoutedEventArgs e)
        {
            if (canvas != null && !canvas.IsClosed)
            {
                // Undo and Redo are enabled only when the static UndoManager has entries on the
                // matching stack.
                UndoMenuItem.IsEnabled = UndoManager.GetUndoCount() > 0;
                RedoMenuItem.IsEnabled = UndoManager.GetRedoCount() > 0;
                CutMenuItem.IsEnabled = UndoManager.GetUndoCount() > 0 || UndoManager.GetRedoCount() > 0;
            }
            else
            {
                UndoMenuItem.IsEnabled = false;
                CutMenuItem.IsEnabled = false;
                RedoMenuItem.IsEnabled = false;
            }
        }

        private void Undo_Click(object sender, RoutedEventArgs e)
        {
            UndoManager.Undo();
        }

        private void ClearHistory_Click(object sender, RoutedEventArgs e)
        {
            UndoManager.Clear();
        }

        private void Redo_Click(object sender, RoutedEventArgs e)
        {
            UndoManager.Redo();
        }

        /// <summary>
        /// F1 and F5 are handled without modifiers, and the handler then carries on to the Ctrl
        /// check. The Ctrl shortcuts below need either Ctrl key held at the time of the event.
        /// Ctrl+Y and Ctrl+Z check the stack counts first, so an empty history does nothing.
        /// </summary>
        private void MainWindowCanvas_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            Key kA = e.Key;
            if (kA == Key.F1)
            {
                About aboutDialog = new About();
                aboutDialog.ShowDialog();
            }
            else if (kA == Key.F5)
            {
                OptionsPreview_();
            }

            if (!Keyboard.IsKeyDown(Key.LeftCtrl) && !Keyboard.IsKeyDown(Key.RightCtrl))
                return;

            kA = e.Key;
            switch (kA)
            {
                case Key.E:
                    SaveAs_Export();
                    break;
                case Key.N:
                    Newer_Canvas();
                    break;
                case Key.O:
                    Open_Shortcut();
                    break;
                case Key.P:

                    CustomPrintDialog printDrawing = new CustomPrintDialog(ref canvas);

                    printDrawing.ShowDialog();
                    break;

                case Key.S:

                    Save_Shortcut();
                    break;

                case Key.Y:

                    if (UndoManager.GetRedoCount() > 0)
                        UndoManager.Redo();
                    break;

                case Key.Z:

                    if (UndoManager.GetUndoCount() > 0)
                        UndoManager.Undo();
                    break;
            }
        }

        /// <summary>
        /// For Ctrl+O, holding Shift opens a zip project (flag false), while plain Ctrl+O opens an
        /// XML project.
        /// </summary>
        private void Open_Shortcut()
        {
            if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
                Open_Project(false);
            else
                Open_Project(true);
        }

        /// <summary>
        /// For Ctrl+S, holding Shift runs Save As and plain Ctrl+S runs Save. With no open canvas
        /// it does nothing.
        /// </summary>
        private void Save_Shortcut()
        {
            if (canvas == null || canvas.IsClosed) return;

            if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
                canvas.PerformSaveAs();
            else
                canvas.PerformSave();
        }

        #region Export

        /// <summary>
        /// Offers a Yes/No save before exporting, and then exports whichever answer is given.
        /// Nothing happens without an open canvas.
        /// </summary>
        private void SaveAs_Export()
        {
            if (canvas != null)
            {
                if (!canvas.IsClosed)
                {
                    if (canvas.CheckSaveNeeded())
                    {
                        var result = MessageBox.Show(Utils.Resources.Question5, Utils.Resources.QuestionTitle5, MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                        if (result == MessageBoxResult.Yes) { canvas.PerformSave(); }
                    }

                    canvas.PerformExportAs();
                }
            }
        }

        private void SaveAs_Export(object sender, RoutedEventArgs e)
        {
            SaveAs_Export();
        }

        /// <summary>
        /// The parameter hides the static canvas field. Any existing Canvas child is removed first,
        /// using the same single-removal loop as Clean_Up, so the host holds at most one canvas
        /// from these calls.
        /// </summary>
        public void SetMainCanvas(ref Canvas canvas)
        {
            System.Collections.IEnumerator itemsToDelete = CanvasHost.Children.GetEnumerator();
            try
            {
                while (itemsToDelete.MoveNext())
                {
                    UIElement child = itemsToDelete.Current as UIElement;

                    if (child is Canvas)
                    {
                        CanvasHost.Children.Remove(child);
                        break;
                    }
                }
            }

            finally
            {
                (itemsToDelete as IDisposable)?.Dispose();
            }

            CanvasHost.Children.Add(canvas);
            // The canvas is centred horizontally and pinned to the top. Both elements then lay out
            // at once so the new canvas is measured and arranged before further input.
            canvas.HorizontalAlignment = HorizontalAlignment.Center;
            canvas.VerticalAlignment = VerticalAlignment.Top;
            canvas.UpdateLayout();
            CanvasHost.UpdateLayout();
        }
        #endregion Export

        /// <summary>
        /// Switches the properties control to basic view by setting BasicView to true. It also
        /// makes the toggle item checkable again, which ToggleView_Click had turned off.
        /// </summary>
        private void BasicView_Click(object sender, RoutedEventArgs e)
        {
            ToggleViewMenuItem.IsChecked = false;
            BasicViewMenuItem.IsChecked = false;
            ToggleViewMenuItem.IsCheckable = true;
            ControlProps.BasicView = true;
        }

        /// <summary>
        /// Leaves BasicViewMenuItem checked and the toggle item non-checkable, then sets BasicView
        /// to false on the properties control.
        /// </summary>
        private void ToggleView_Click(object sender, RoutedEventArgs e)
        {
            BasicViewMenuItem.IsChecked = false;
            BasicViewMenuItem.IsChecked = true;
            ToggleViewMenuItem.IsCheckable = false;
            ControlProps.BasicView = false;
        }
    }
}
