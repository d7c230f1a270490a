/*
 * Demonstrates the Custom.PowerToolApi XML printer. The user picks a folder, then a project
 * subfolder holding a same-named .xml layout and an optional .param.xml parameter file. Selecting
 * a project loads its parameters into currentParamItems and comboBoxParams, and edits in
 * textBoxEditable are written back to that array. Print and PrintPreview each create a new
 * CustomXmlPrinter, load the layout, apply every parameter as an object tag and check parsing.
 * Then they either print or render an image that ImageViewer shows. The folder text and selected
 * project are read again at each print, not cached.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Custom.PowerToolApi;





namespace VALBETORApiDemo
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        /// <summary>
        /// Parameters of the selected project, or null when none are loaded. Each index matches the
        /// same index in comboBoxParams' items, which the edit handlers rely on.
        /// </summary>
        private CustomDictionaryItem[] currentParamItems = null;
        public MainWindow()
        {
            InitializeComponent();
        }

        

        /// <summary>
        /// A subfolder X counts as a project only if the file X/X.xml exists. For example, folder C
        /// with subfolder Jobs is listed only when C/Jobs/Jobs.xml exists. If the dialog is
        /// cancelled, currentFolder stays null, so the project list is emptied even though
        /// textBoxFolder keeps its old path.
        /// </summary>
        private void buttonSelectFolder_Click(object sender, RoutedEventArgs e)
        {
            string currentFolder = null;
            System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();
            dlg.SelectedPath = textBoxFolder.Text;
            System.Windows.Forms.DialogResult result = dlg.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                textBoxFolder.Text = dlg.SelectedPath;
                currentFolder = dlg.SelectedPath;
            }
            List<string> items = new List<string>();
            if (System.IO.Directory.Exists(currentFolder))
            {
                string[] directories = System.IO.Directory.GetDirectories(currentFolder);
                for (int i = 0; i < directories.Length; i++)
                {
                    string fullPath = directories[i];
                    string directoryName = fullPath.Substring(fullPath.LastIndexOf("\\") + 1);

                    string name = directoryName;
                    string dbPath = currentFolder + "/" + name + "/" + name + ".xml";
                    if (System.IO.File.Exists(dbPath))
                    {
                        items.Add(name);
                    }
                }
            }
            comboBoxProjects.ItemsSource = items;
            comboBoxParams.ItemsSource = null;
            textBoxEditable.Text = "";
        }

        private void buttonPrintDialog_Click(object sender, RoutedEventArgs e)
        {

            bool preview = false; //Preview Or Print To printer

            bool useDialog = true;

            Print(useDialog, preview);
            
        }

        /// <summary>
        /// Builds folder/name/name.xml, the same pattern used when listing projects, and returns
        /// null when no project is selected. Callers check that the file exists.
        /// </summary>
        private string getFileToPrint()
        {
            string pathToPrint = null;
            if (comboBoxProjects.SelectedItem != null)
            {
                string xmlName = (string)comboBoxProjects.SelectedItem;
                string path = textBoxFolder.Text;
                pathToPrint = path + "/" + xmlName + "/" + xmlName + ".xml";
            }
            return pathToPrint;
        }

        private void buttonClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs one print job with a new printer, which is disposed on both return paths. Those
        /// paths are declining after a parsing error and finishing the print attempt.
        /// </summary>
        private void Print(bool useDialog,bool preview=false)
        {
            CustomXmlPrintResult result;
            string tmpFileToPrint = getFileToPrint();

            if (string.IsNullOrEmpty(tmpFileToPrint) == false && File.Exists(tmpFileToPrint))
            {
                //// Init and Print
                CustomXmlPrinter printer = new CustomXmlPrinter();
                string[] printers = CustomPrint.GetAvailablePrinters();
                // Each result here is replaced by the next call; the parsing check below is the
                // first result this method tests.
                result = printer.SetXmlFileName(tmpFileToPrint);

                if (currentParamItems != null)
                {
                    /// set the param;
                    for (int i = 0; i < currentParamItems.Length; i++)
                    {
                        // Tags are applied in array order, so values saved by updateCurrentItems
                        // reach the printer here.
                        result = printer.SetXmlObjectTag(currentParamItems[i].Tag, currentParamItems[i].Value);
                    }
                }
                /// check parsing
                string parsingInfo = "";
                // A failed parse does not stop the job by itself. The user sees the error code and
                // any parser info, and can choose Yes to print anyway.
                result = printer.GetXmlCheckCorrectParsing(out parsingInfo);
                if (result != CustomXmlPrintResult.CXPR_OK)
                {
                    string msg = "Error: " + result.ToString() + "\n";
                    if (string.IsNullOrEmpty(parsingInfo) == false)
                    {
                        msg = msg + "Info:\n" + parsingInfo + "\n";
                    }

                    MessageBoxResult messageBoxResult = MessageBox.Show(msg + "\n\n" + "Sure to contunue?", "Xml Parsing Error", MessageBoxButton.YesNo);
                    if (messageBoxResult != MessageBoxResult.Yes)
                    {
                        printer.Dispose();
                        return;
                    }
                }

                //// Print it to the selected printer
                if (useDialog)
                    result = printer.PrintXmlFromDialog(preview);
                else
                    result = printer.PrintXml(false, false);
                if (result != CustomXmlPrintResult.CXPR_OK)
                {
                    string msg = "Error: " + result.ToString() + "\n";
                    MessageBox.Show(msg, "Printing Error");
                }
                else
                {
                    MessageBox.Show("Success", "Printing Result");
                }

                printer.Dispose();
            }
            else
            {
                MessageBox.Show("Invalid File to Print");
            }
        }

        private void buttonPrintPreview_Click(object sender, RoutedEventArgs e)
        {
            PrintPreview();
        }

        /// <summary>
        /// Follows the same setup as Print, then renders the layout to an image file, shows it
        /// modally in ImageViewer and deletes it. Here the printer is disposed before the result is
        /// examined, since only the returned path is needed afterwards.
        /// </summary>
        private void PrintPreview()
        {
            CustomXmlPrintResult result;

            string xmlFileToPreview = getFileToPrint();

            if (string.IsNullOrEmpty(xmlFileToPreview) == false && File.Exists(xmlFileToPreview))
            {
                //// Init and Preview
                CustomXmlPrinter printer = new CustomXmlPrinter();
                string[] printers = CustomPrint.GetAvailablePrinters();
                result = printer.SetXmlFileName(xmlFileToPreview);
                string[] tFonts = printer.GetAvailableSystemFontList();

                if (currentParamItems != null)
                {
                    /// set the param;
                    for (int i = 0; i < currentParamItems.Length; i++)
                    {
                        result = printer.SetXmlObjectTag(currentParamItems[i].Tag, currentParamItems[i].Value);
                    }
                }

                /// check parsing
                string parsingInfo = "";
                result = printer.GetXmlCheckCorrectParsing(out parsingInfo);
                if (result != CustomXmlPrintResult.CXPR_OK)
                {
                    string msg = "Error: " + result.ToString() + "\n";
                    if (string.IsNullOrEmpty(parsingInfo) == false)
                    {
                        msg = msg + "Info:\n" + parsingInfo + "\n";
                    }

                    MessageBoxResult messageBoxResult = MessageBox.Show(msg + "\n\n" + "Sure to contunue?", "Xml Parsing Error", MessageBoxButton.YesNo);
                    if (messageBoxResult != MessageBoxResult.Yes)
                    {
                        printer.Dispose();
                        return;
                    }
                }


                // Enables text and shape antialiasing on the object Canvas1. These tags are set
                // after the parameters and the parsing check, so they are the last tags applied.
                result = printer.SetXmlObjectTag("Canvas1.antialiasText", "1");
                result = printer.SetXmlObjectTag("Canvas1.antialiasShape", "1");
                string filepath = "";
                result = printer.PreviewXml(out filepath);

                printer.Dispose();

                if (result != CustomXmlPrintResult.CXPR_OK)
                {
                    string msg = "Error: " + result.ToString() + "\n";
                    MessageBox.Show(msg, "Preview Error");
                }
                else
                {
                    // ImageViewer opens the path directly, so it is checked here first.
                    if (string.IsNullOrEmpty(filepath) || !File.Exists(filepath))
                    {
                        MessageBox.Show("Invalid image file", "Preview Error");
                    }
                    else
                    {
                        
                        ImageViewer imageViewer = new ImageViewer(filepath);

                        // ShowDialog blocks until the viewer closes, so the deletion below never
                        // runs while the image is on screen.
                        imageViewer.ShowDialog();
                    }
                }

                // The image file is removed after both success and error results. Failures are
                // ignored so that a locked file does not interrupt the user.
                try
                {
                    if (File.Exists(filepath))
                        File.Delete(filepath);
                }
                catch (Exception) { }
            }
            else
            {
                MessageBox.Show("Invalid File to Print");
            }
        }

        /// <summary>
        /// Loads parameters only when both name.xml and name.param.xml exist; otherwise
        /// currentParamItems is cleared and the project prints without parameters. The printer only
        /// reads the param file and is disposed before the list is bound. A null selection leaves
        /// everything unchanged.
        /// </summary>
        private void comboBoxProjects_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboBoxProjects.SelectedItem != null)
            {
                string name = (string)comboBoxProjects.SelectedItem;
                string path = textBoxFolder.Text;
                string dbPath = path + "/" + name + "/" + name + ".xml";
                string paramPath = path + "/" + name + "/" + name + ".param.xml";
                if (File.Exists(dbPath) && File.Exists(paramPath))
                {
                    CustomXmlPrinter printer = new CustomXmlPrinter();
                    CustomXmlPrintResult result = printer.SetXmlFileName(dbPath);

                    CustomDictionaryItem[] items = null;
                    result = printer.GetXmlObjectListFromParamFile(paramPath,out items);

                    printer.Dispose();

                    currentParamItems = items;
                    if (currentParamItems != null)
                    {
                        /// set the param;
                        List<string> tags = new List<string>();
                        for (int i = 0; i < items.Length; i++)
                        {
                            tags.Add(items[i].Tag);
                        }                        
                        comboBoxParams.ItemsSource = tags;
                    }
                    else
                    {
                        comboBoxParams.ItemsSource = null;
                    }
                }
                else
                {
                    currentParamItems = null;
                    comboBoxParams.ItemsSource = null;
                }
            }

        }

        /// <summary>
        /// Shows the selected parameter's value only if the index is in range and the tag at that
        /// index matches the selected text. Together these guard against a list that no longer
        /// matches currentParamItems.
        /// </summary>
        private void comboBoxParams_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboBoxParams.SelectedIndex != -1 && currentParamItems != null)
            {
                if (comboBoxParams.SelectedIndex < currentParamItems.Length)
                {
                    CustomDictionaryItem item = currentParamItems[comboBoxParams.SelectedIndex];
                    if (item.Tag == (string)comboBoxParams.SelectedItem)
                    {
                        textBoxEditable.Text = item.Value;                     
                    }
                }
            }
        }

        /// <summary>
        /// Commits the edit when focus moves away, such as to a print button, before that button's
        /// Click handler reads currentParamItems.
        /// </summary>
        private void textBoxEditable_LostFocus(object sender, RoutedEventArgs e)
        {
            updateCurrentItems();
        }

        /// <summary>
        /// Clicking the window background may not take focus from the text box, so the edit is
        /// committed here too.
        /// </summary>
        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            updateCurrentItems();
        }

        /// <summary>
        /// Writes the edit box text into the entry at comboBoxParams' index without comparing tags.
        /// The value lives only in memory for the next print or preview, since nothing here writes
        /// to disk.
        /// </summary>
        private void updateCurrentItems()
        {
            if (comboBoxParams.SelectedIndex != -1 && currentParamItems != null)
            {
                if (comboBoxParams.SelectedIndex < currentParamItems.Length)
                {
                    currentParamItems[comboBoxParams.SelectedIndex].Value = textBoxEditable.Text;
                }
            }
        }

        
    }





}
