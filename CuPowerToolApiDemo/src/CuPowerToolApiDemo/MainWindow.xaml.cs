/*
 * Runs a demo window that lists label projects in a chosen folder, lets the user edit a project's
 * parameter values, and prints or previews the project through CustomXmlPrinter. A project is a
 * subfolder named N that holds N/N.xml, and optionally N/N.param.xml with the editable tags.
 * Selecting a project loads its tags into currentParamItems, the shared state; the parameter box
 * and text box read and write its entries by index, and Print and PrintPreview apply every entry
 * to a new printer object as a tag override. Each printer follows the same order: set the XML
 * file, apply overrides, check parsing, produce output, then Dispose.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Media3D;
using System.IO;
using Custom.PowerToolApi;

namespace CuPowerToolApiDemo
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Parameter items of the selected project, in the same order as the names shown in
        /// comboBoxParams, so a combo index addresses an item directly; null until a project with a
        /// param file is loaded.
        /// </summary>
        CustomDictionaryItem[] currentParamItems = null;

        public MainWindow()
        {
            InitializeComponent();
        }

        private void buttonSelectFolder_Click(object sender, RoutedEventArgs e)
        {
            String folder = null;

            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            folderBrowserDialog.SelectedPath = textBoxFolder.Text;
            // The dialog opens with the current folder text preselected; on cancel folder stays
            // null, Directory.Exists(null) returns false, and the project list is replaced by an
            // empty one.
            System.Windows.Forms.DialogResult result = folderBrowserDialog.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                this.textBoxFolder.Text = folderBrowserDialog.SelectedPath;
                folder = folderBrowserDialog.SelectedPath;
            }

            List<String> projectList = new List<string>();
            if (System.IO.Directory.Exists(folder))
            {
                String[] projects = System.IO.Directory.GetDirectories(folder);
                foreach (var project in projects)
                {
                    // Takes the last backslash-separated segment as the project name, e.g.
                    // C:\labels\Box gives Box, which is listed only if C:\labels/Box/Box.xml
                    // exists.
                    String[] projectSplit = project.Split(new String[] { "\\" }, StringSplitOptions.None);
                    String projectName = projectSplit[projectSplit.Length - 1];
                    String f1 = folder + "/" + projectName + "/" + projectName + ".xml";
                    String f2 = folder + "/" + projectName + "/" + projectName + ".param.xml";
                    if (System.IO.File.Exists(f1))
                    {
                        projectList.Add(projectName);
                    }
                }
            }

            // Clears the parameter list and editor so nothing from an earlier project stays on
            // screen; currentParamItems itself is not cleared here.
            comboBoxProjects.ItemsSource = projectList;
            comboBoxParams.ItemsSource = null;
            textBoxEditable.Text = "";
        }

        private void buttonPrintDialog_Click(object sender, RoutedEventArgs e)
        {
            bool isPreview = false;
            bool useDialog = true;
            this.Print(useDialog, isPreview);
        }

        /// <summary>
        /// Builds folder/project/project.xml from the folder text box and the selected project, or
        /// returns null when no project is selected; callers check that the file exists.
        /// </summary>
        private String getFileToPrint()
        {
            String file = null;
            if (comboBoxProjects.SelectedItem != null)
            {
                String project = comboBoxProjects.SelectedItem.ToString();
                String folder = textBoxFolder.Text;
                file = folder + "/" + project + "/" + project + ".xml";
            }
            return file;
        }

        private void buttonClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// useDialog chooses between the dialog-driven print, which receives preview, and a direct
        /// PrintXml call, which does not use preview.
        /// </summary>
        private void Print(bool useDialog, bool preview = false)
        {
            var file = getFileToPrint();
            if (!String.IsNullOrEmpty(file) && System.IO.File.Exists(file))
            {
                CustomXmlPrinter xmlPrinter = new CustomXmlPrinter();

                CustomPrint.GetAvailablePrinters();

                // The file is set first, and the overrides and the parse check below all run on
                // this same printer object.
                var result = xmlPrinter.SetXmlFileName(file);

                // set paramter to different value
                if (currentParamItems != null)
                {
                    // Each edited parameter is applied by its tag, e.g. an item with Tag "Text1"
                    // and Value "42" calls SetXmlObjectTag("Text1", "42"); result keeps only the
                    // last call's status.
                    for (int p = 0; p < this.currentParamItems.Length; p++)
                    {
                        result = xmlPrinter.SetXmlObjectTag(this.currentParamItems[p].Tag, this.currentParamItems[p].Value);
                    }
                }

                String info = "";
                // Parsing problems do not end the job by themselves: the user sees the result code
                // and any info text and may continue, and any answer other than Yes disposes the
                // printer and returns.
                result = xmlPrinter.GetXmlCheckCorrectParsing(out info);
                if (result != CustomXmlPrintResult.CXPR_OK)
                {
                    String errorInfo = "Error: " + result.ToString() + "\n";
                    if (!String.IsNullOrEmpty(info))
                    {
                        errorInfo += "Info:\n" + info + "\n";
                    }

                    var dialogResult = MessageBox.Show(errorInfo + "\n\nSure to contunue?", "Xml Parsing Error", MessageBoxButton.YesNo);
                    if (dialogResult != MessageBoxResult.Yes)
                    {
                        xmlPrinter.Dispose();
                        return;
                    }
                }

                if (useDialog)
                {
                    result = xmlPrinter.PrintXmlFromDialog(preview);
                }
                else
                {
                    result = xmlPrinter.PrintXml(false, false);
                }

                if (result != CustomXmlPrintResult.CXPR_OK)
                {
                    String errorInfo = "Error: " + result.ToString() + "\n";
                    MessageBox.Show(errorInfo, "Printing Error");
                }
                else
                {
                    MessageBox.Show("Success", "Printing Result");
                }

                xmlPrinter.Dispose();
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
        /// Follows the same order as Print, but also queries the font list after setting the file,
        /// turns on Canvas1 antialiasing after the parse check, and renders to an image file shown
        /// in ImageViewer instead of printing.
        /// </summary>
        private void PrintPreview()
        {
            var file = getFileToPrint();
            if (!String.IsNullOrEmpty(file) && System.IO.File.Exists(file))
            {
                CustomXmlPrinter xmlPrinter = new CustomXmlPrinter();

                CustomPrint.GetAvailablePrinters();

                // First Set xml file name
                var result = xmlPrinter.SetXmlFileName(file);

                xmlPrinter.GetXmlAvailableFontList();

                // set paramter to different value
                if (currentParamItems != null)
                {
                    for (int p = 0; p < this.currentParamItems.Length; p++)
                    {
                        result = xmlPrinter.SetXmlObjectTag(this.currentParamItems[p].Tag, this.currentParamItems[p].Value);
                    }
                }

                String info = "";
                result = xmlPrinter.GetXmlCheckCorrectParsing(out info);
                if (result != CustomXmlPrintResult.CXPR_OK)
                {
                    String errorInfo = "Error: " + result.ToString() + "\n";
                    if (!String.IsNullOrEmpty(info))
                    {
                        errorInfo += "Info:\n" + info + "\n";
                    }

                    var dialogResult = MessageBox.Show(errorInfo + "\n\nSure to contunue?", "Xml Parsing Error", MessageBoxButton.YesNo);
                    if (dialogResult != MessageBoxResult.Yes)
                    {
                        xmlPrinter.Dispose();
                        return;
                    }
                }

                // Antialiasing of Canvas1 text and shapes is requested only for the preview; Print
                // does not set these tags.
                result = xmlPrinter.SetXmlObjectTag("Canvas1.antialiasText", "1");
                result = xmlPrinter.SetXmlObjectTag("Canvas1.antialiasShape", "1");
                String imageFile = "";
                // PreviewXml returns the rendered image's path through imageFile, and the printer
                // is disposed before the image is shown.
                result = xmlPrinter.PreviewXml(out imageFile);
                xmlPrinter.Dispose();

                if (result != CustomXmlPrintResult.CXPR_OK)
                {
                    String errorInfo = "Error: " + result.ToString() + "\n";
                    MessageBox.Show(errorInfo, "Preview Error");
                }
                else
                {
                    // Besides a CXPR_OK result, the path must be non-empty and point to an
                    // existing file before ImageViewer opens it.
                    if (String.IsNullOrEmpty(imageFile) || !File.Exists(imageFile))
                    {
                        MessageBox.Show("Invalid image file", "Preview Error");
                    }
                    else
                    {
                        ImageViewer window = new ImageViewer(imageFile);
                        // ShowDialog blocks until the viewer closes; since ImageViewer does not
                        // keep the file open, the delete below can run afterwards.
                        window.ShowDialog();
                    }
                }

                // The preview image is removed after viewing or after a failed check, and errors
                // from the delete are caught and dropped so they do not reach the user.
                try
                {
                    if (File.Exists(imageFile))
                        File.Delete(imageFile);
                }
                catch (Exception ex)
                {

                }
            }
            else
            {
                MessageBox.Show("Invalid File to Print");
            }
        }

        /// <summary>
        /// Loads parameters only when both project.xml and project.param.xml exist, and otherwise
        /// clears currentParamItems and the parameter list; a null selection, as after the project
        /// list is replaced, leaves both unchanged.
        /// </summary>
        private void comboBoxProjects_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboBoxProjects.SelectedItem != null)
            {
                String project = comboBoxProjects.SelectedItem.ToString();
                String folder = textBoxFolder.Text;
                String file = folder + "/" + project + "/" + project + ".xml";
                String file2 = folder + "/" + project + "/" + project + ".param.xml";
                if (File.Exists(file) && File.Exists(file2))
                {
                    CustomXmlPrinter xmlPrinter = new CustomXmlPrinter();
                    xmlPrinter.SetXmlFileName(file);
                    CustomDictionaryItem[] itemList = null;
                    // The printer here only reads tag/value pairs from the param file and is
                    // disposed at once, while the returned items are kept in currentParamItems.
                    xmlPrinter.GetXmlObjectListFromParamFile(file2, out itemList);
                    xmlPrinter.Dispose();
                    this.currentParamItems = itemList;
                    if (currentParamItems != null)
                    {
                        var itemNameList = new List<String>();
                        // Names are added in array order, keeping combo index i equal to item
                        // index i, which the selection and update handlers depend on.
                        for (int i = 0; i < this.currentParamItems.Length; i++)
                        {
                            itemNameList.Add(itemList[i].Tag);
                        }
                        comboBoxParams.ItemsSource = itemNameList;
                    }
                    else
                    {
                        comboBoxParams.ItemsSource = null;
                    }
                }
                else
                {
                    this.currentParamItems = null;
                    comboBoxParams.ItemsSource = null;
                }
            }
        }

        private void comboBoxParams_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The index bounds check and the tag comparison guard against a parameter list that no
            // longer matches currentParamItems; on a mismatch the text box keeps its old text.
            if (comboBoxParams.SelectedIndex != -1 && currentParamItems != null && comboBoxParams.SelectedIndex < currentParamItems.Length)
            {
                var item = this.currentParamItems[comboBoxParams.SelectedIndex];
                if (item.Tag == comboBoxParams.SelectedItem.ToString())
                {
                    textBoxEditable.Text = item.Value;
                }
            }
        }

        private void textBoxEditable_LostFocus(object sender, RoutedEventArgs e)
        {
            updateCurrentItems();
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            updateCurrentItems();
        }

        /// <summary>
        /// Copies the editor text into the selected item's Value; it is called when the text box
        /// loses focus or the window is clicked, so an edit reaches currentParamItems, and thus the
        /// next print or preview, only after one of those events.
        /// </summary>
        private void updateCurrentItems()
        {
            if (comboBoxParams.SelectedIndex != -1 && currentParamItems != null && comboBoxParams.SelectedIndex < currentParamItems.Length)
            {
                this.currentParamItems[comboBoxParams.SelectedIndex].Value = textBoxEditable.Text;
            }
        }

    }
}
