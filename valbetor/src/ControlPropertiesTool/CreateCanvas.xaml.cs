/*
 * A WPF dialog that collects the settings for a new canvas project: size (in dots or millimetres),
 * print resolution, an optional printer and paper preset, and the project folder and name. The
 * constructor starts with 630 × 1260 dots at 203 dpi and proposes a free ProjectN folder name.
 * Switching units rewrites the width and height text using dpi / 25.4. _xCreateCanvas.Index
 * records which unit the text is in (0 = dots, otherwise millimetres). Choosing a printer and
 * paper fills in the size in dots. The OK button converts the inputs to dots and creates the
 * project folders, and only then sets DialogResult to true so the caller can read the properties.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ControlPropertiesTool.CustomControls;
using ControlPropertiesTool.Properties;
using ControlPropertiesTool.Utils;
using MessageBox = System.Windows.MessageBox;
using XFolderBrowserDialog = System.Windows.Forms.FolderBrowserDialog;

namespace ControlPropertiesTool
{
    public partial class CreateCanvas
    {
        /// <summary>
        /// Millimetres per inch. Dividing a dpi value by it gives dots per millimetre, e.g. 203 /
        /// 25.4 ≈ 7.99.
        /// </summary>
        private const double MmFromInch = 25.4;

        /// <summary>
        /// Holds the height text saved when auto height is switched on, so it can be restored on
        /// uncheck. It starts as the standard project path setting, but the Checked handler
        /// overwrites it.
        /// </summary>
        private string _initPath;

        /// <summary>
        /// The unit mode (_xCreateCanvas.Index) in effect when the height was saved, so the
        /// Unchecked handler knows whether the saved value needs converting.
        /// </summary>
        private int _initPathIndex;

        /// <summary>
        ///     Access to the container for creating canvas properties, because one of all is settable
        /// </summary>
        private XmlCustomWriter.CellInfo _xCreateCanvas;

        /// <summary>
        ///     Init a new instance of <see cref="CreateCanvas" />
        /// </summary>
        public CreateCanvas()
        {
            // Backing store for the width, resolution, printer and file name properties. Its Index
            // records the unit mode last applied to the text boxes, so it must exist before the
            // properties are set below.
            _xCreateCanvas = new XmlCustomWriter.CellInfo();
            _initPath = Settings.Default.StandardProjectPath;
            InitializeComponent();
            // Default canvas is 630 × 1260 dots at 203 dpi, roughly 78.8 × 157.7 mm.
            ChoiceWidth = 630;
            ChoiceHeight = 1260;
            Resolution = StandardResolution;
            unitComboBox.SelectedIndex = 0;
            widthTextBox.Text = ChoiceWidth.ToString();
            heightTextBox.Text = ChoiceHeight.ToString();
            // Aligning the combo with the stored index first means any selection handler fired
            // here finds no change and leaves the dot values alone.
            resolutionComboBox.SelectedIndex = _xCreateCanvas.Index;
            UpdatePath();
            GetCorrectLabelTextboxCombination();
            // When the stored index is 0, switching to 1 and calling the handler converts the
            // initial dot values to millimetres and records index 1. If the selection change
            // already ran the handler, the direct call returns early.
            resolutionComboBox.SelectedIndex = 1;
            ComboBoxUnits_OnSelectionChanged(null, null);
        }

        /// <summary>
        /// Returns the printer and paper controls to their hidden default state; the subdirectories
        /// click handler shows them again.
        /// </summary>
        private void GetCorrectLabelTextboxCombination()
        {
            widthLabel.Visibility = Visibility.Hidden;
            heightLabel.Visibility = Visibility.Hidden;
            printerComboBox.Visibility = Visibility.Hidden;
            paperSizeComboBox.Visibility = Visibility.Hidden;
            resolutionTextBox.Visibility = Visibility.Hidden;
            printerCheckBox.Visibility = Visibility.Hidden;
            printerCheckBox.IsChecked = false;
        }

        /// <summary>
        /// Maps the unit selection to a dpi: index 1 gives 300, while index 0 and any other value,
        /// including -1 for no selection, give 203.
        /// </summary>
        private int GetCorrectedResolution()
        {
            if (unitComboBox.SelectedIndex == 0) return StandardResolution;
            if (unitComboBox.SelectedIndex == 1) return HighResolution;
            return StandardResolution;
        }

        /// <summary>
        /// Appends installed printer names without clearing the list, so callers must clear
        /// printerComboBox.Items first to avoid duplicates.
        /// </summary>
        private void EnableDisablePrinter()
        {
            var printers = GetAvailablePrinters();
            foreach (var printer in printers)
                printerComboBox.Items.Add(printer);
        }

        public static string[] GetAvailablePrinters()
        {
            var enumPrinters = new string[PrinterSettings.InstalledPrinters.Count];
            PrinterSettings.InstalledPrinters.CopyTo(enumPrinters, 0);
            return enumPrinters;
        }

        /// <summary>
        /// Defaults the location to the user's Documents folder and proposes the first name from
        /// Project1 to Project99 that has no existing subfolder there. For example, if Project1 and
        /// Project2 exist, it proposes Project3. It falls back to "Project" when all 99 exist or
        /// the folder is missing.
        /// </summary>
        private void UpdatePath()
        {
            useDefaultNameCheckBox.IsChecked = true;
            var fullpath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            folderTextBox.Text = fullpath;
            string tmplength = null;
            if (Directory.Exists(fullpath))
            {
                var i = 1;
                while (i < 100)
                {
                    if (!Directory.Exists(fullpath + @"\" + "Project" + i))
                    {
                        tmplength = "Project" + i;
                        break;
                    }

                    i++;
                }
            }

            fileNameTextBox.Text = tmplength ?? "Project";
        }

        public int ChoiceWidth
        {
            get => _xCreateCanvas.Length;
            set => _xCreateCanvas.Length = value;
        }

        /// <summary>
        /// Height in dots, with -1 meaning auto height. Unlike the other values, it is not kept in
        /// _xCreateCanvas.
        /// </summary>
        public int ChoiceHeight
        {
            get;
            set;
        }

        /// <summary>
        /// The dpi used for all dot/millimetre conversions, kept in the cell's Offset.
        /// </summary>
        public int Resolution
        {
            get => _xCreateCanvas.Offset;
            set => _xCreateCanvas.Offset = value;
        }

        public string Printer
        {
            get => _xCreateCanvas.Title;
            set => _xCreateCanvas.Title = value;
        }

        /// <summary>
        /// Full path of the .xmt project file, assigned by CheckDataCollection.
        /// </summary>
        public string ProjectFileName
        {
            get => _xCreateCanvas.Text;
            set => _xCreateCanvas.Text = value;
        }

        private static int StandardResolution = 203;

        private static int HighResolution = 300;

        /// <summary>
        /// A keystroke is rejected when it matches the Zahl pattern; otherwise current text + typed
        /// text + "0" must parse as a decimal in the current culture. The trailing zero lets an
        /// unfinished number pass: "12" + "." is tested as "12.0", while "12." + "." becomes
        /// "12..0" and fails.
        /// </summary>
        private void TextBoxOnTextInput(object sender, TextCompositionEventArgs e)
        {
            var textBox = (TextBox) sender;
            var regex = new Regex(ResourceMainWindow.Zahl);
            var isNumeric = !regex.IsMatch(e.Text);
            if (isNumeric)
            {
                var getNumeric = textBox.Text + e.Text + "0";
                isNumeric = decimal.TryParse(getNumeric, out _);
            }

            e.Handled = !isNumeric;
        }

        /// <summary>
        /// Converts the width and height text when resolutionComboBox changes, reading
        /// _xCreateCanvas.Index as the unit the text is currently in.
        /// </summary>
        private void ComboBoxUnits_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            double outputMm;
            decimal outputIn;
            // Returning when the selection already equals the applied mode keeps the catch block's
            // revert, and other programmatic resets, from converting twice.
            if (resolutionComboBox.SelectedIndex == _xCreateCanvas.Index) return;
            var output = widthTextBox.Text;
            var output1 = heightTextBox.Text;
            try
            {
                // The dpi follows unitComboBox, not the combo whose change triggered this handler.
                Resolution = GetCorrectedResolution();
                if (_xCreateCanvas.Index == 0)
                {
                    // Dots to millimetres: 630 dots at 203 dpi gives 630 / 7.992 ≈ 78.83,
                    // formatted with Strings.MyHdp.
                    outputMm = Convert.ToDouble(decimal.Parse(output));
                    outputIn = Convert.ToDecimal(outputMm / (Resolution / MmFromInch));
                    widthTextBox.Text = outputIn.ToString(Strings.MyHdp);
                    // "Project" is the read-only auto-height placeholder and is left as it is.
                    if (output1 != "Project")
                    {
                        outputMm = Convert.ToDouble(decimal.Parse(output1));
                        outputIn = Convert.ToDecimal(outputMm / (Resolution / MmFromInch));
                        heightTextBox.Text = outputIn.ToString(Strings.MyHdp);
                    }
                }
                else
                {
                    // Millimetres to dots, rounded by Convert.ToInt32 (ties to even): 78.83 mm at
                    // 203 dpi gives 630.
                    outputMm = Convert.ToDouble(decimal.Parse(output));
                    outputIn = Convert.ToDecimal(outputMm * (Resolution / MmFromInch));
                    var num = Convert.ToInt32(outputIn);
                    widthTextBox.Text = num.ToString();
                    if (output1 != "Project")
                    {
                        var outputIn2 = decimal.Parse(output1);
                        outputMm = Convert.ToDouble(outputIn2);
                        outputIn = Convert.ToDecimal(outputMm * (Resolution / MmFromInch));
                        var num1 = Convert.ToInt32(outputIn);
                        heightTextBox.Text = num1.ToString();
                    }
                }

                // Recorded only after both boxes are converted, so a parse failure leaves the
                // previous mode in place.
                _xCreateCanvas.Index = resolutionComboBox.SelectedIndex;
            }
            catch (System.Exception)
            {
                // Any parse or overflow failure restores the previous selection and the original
                // texts. The restored selection equals Index, so a re-entered handler returns
                // early.
                resolutionComboBox.SelectedIndex = _xCreateCanvas.Index;
                widthTextBox.Text = output;
                heightTextBox.Text = output1;
            }
        }

        /// <summary>
        /// Converts the text boxes to dots in ChoiceWidth and ChoiceHeight, then validates and
        /// creates the folders. DialogResult becomes true, closing the dialog, only when both steps
        /// succeed.
        /// </summary>
        private void BtMore_OnClick(object sender, RoutedEventArgs e)
        {
            // Some var checker
            var btnCreateCanvasClicked = false;
            var checkresult = false;
            var heightText = heightTextBox.Text;
            var widthText = widthTextBox.Text;
            // Check the input for the correct format
            try
            {
                Resolution = GetCorrectedResolution();
                // Index 0 means the boxes already hold dots; any decimals are rounded by
                // Convert.ToInt32.
                if (resolutionComboBox.SelectedIndex == 0)
                {
                    ChoiceWidth = Convert.ToInt32(decimal.Parse(widthText));
                    // The "Project" placeholder becomes ChoiceHeight -1, meaning auto height.
                    if (heightText == "Project")
                        ChoiceHeight = -1;
                    else
                        ChoiceHeight = Convert.ToInt32(decimal.Parse(heightText));
                }
                else
                {
                    // Millimetres to dots: 100 mm at 203 dpi gives 799.2, rounded to 799.
                    ChoiceWidth = (int) Math.Round(
                        Convert.ToDouble(decimal.Parse(widthText)) * (Resolution / MmFromInch));
                    if (heightText == "Project")
                        ChoiceHeight = -1;
                    else
                        ChoiceHeight = Convert.ToInt32(
                            Convert.ToDouble(decimal.Parse(heightText)) * (Resolution / MmFromInch));
                }

                btnCreateCanvasClicked = true;
            }
            catch (System.Exception)
            {
                // Unparseable or out-of-range numbers end here, and the folder check is skipped.
                System.Windows.MessageBox.Show(ResourceMainWindow.PleaseChooseANumericalValue);
            }

            if (btnCreateCanvasClicked)
            {
                checkresult = CheckDataCollection();
                if (!checkresult)
                    MessageBox.Show(ResourceMainWindow.ChangeLocationOrName);
            }

            // Resulting Dialog confirmation
            if (btnCreateCanvasClicked && checkresult)
                DialogResult = true;
        }

        /// <summary>
        /// Returns false when the chosen folder is missing, a requested subfolder already exists,
        /// the project file is taken, or any IO call throws. Example: folder Docs, name Project3,
        /// default-name box checked. This creates Docs\Project3 with Images and Output and sets
        /// ProjectFileName to Docs\Project3\Project3.xmt.
        /// </summary>
        private bool CheckDataCollection()
        {
            var resultisok = false;
            var location = folderTextBox.Text;
            var p = folderTextBox.Text;
            // When checked, the project goes into a new subfolder named after the file; otherwise
            // it goes directly into the chosen folder.
            if (useDefaultNameCheckBox.IsChecked == true)
                p = p + @"\" + fileNameTextBox.Text;
            try
            {
                var pathIsOk = true;
                if (Directory.Exists(location))
                {
                    // A requested subfolder must be new; an existing one is refused rather than
                    // reused.
                    if (p != location)
                    {
                        if (Directory.Exists(p))
                            pathIsOk = false;
                        else
                            Directory.CreateDirectory(p);
                    }

                    if (pathIsOk)
                    {
                        // CreateDirectory is a no-op for folders that already exist, so reusing
                        // the chosen folder itself doesn't fail here.
                        if (Directory.Exists(p))
                        {
                            Directory.CreateDirectory(p + @"\Images");
                            Directory.CreateDirectory(p + @"\Output");
                        }

                        // ProjectFileName is assigned even when the check below fails. A file with
                        // the "_1" suffix also counts as taken.
                        ProjectFileName = p + @"\" + fileNameTextBox.Text + ".xmt";
                        if (!File.Exists(ProjectFileName) &&
                            !File.Exists(p + @"\" + fileNameTextBox.Text + @"_1.xmt"))
                            resultisok = true;
                    }
                }
            }
            catch (System.Exception)
            {
                resultisok = false;
            }

            return resultisok;
        }

        private void Button_Cancel(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        /// <summary>
        /// Saves the current height text and unit mode, then locks the box on the "Project"
        /// placeholder that the conversion and OK handlers treat as auto height.
        /// </summary>
        private void CheckBoxFullPath_OnChecked(object sender, RoutedEventArgs e)
        {
            _initPath = heightTextBox.Text;
            _initPathIndex = _xCreateCanvas.Index;
            heightTextBox.IsReadOnly = true;
            heightTextBox.Text = @"Project";
        }

        private void CheckBoxFullPath_OnUnchecked(object sender, RoutedEventArgs e)
        {
            heightTextBox.IsReadOnly = false;
            var restored = _initPath;
            // Converts the saved value only if the unit mode changed meanwhile and the value
            // parses. Example: saved "100" mm, now in dots at 300 dpi, gives 100 × 11.81 = 1181.
            // Otherwise the text comes back as saved.
            if (_initPathIndex != _xCreateCanvas.Index && decimal.TryParse(_initPath, out var saved))
            {
                var dotsPerMm = GetCorrectedResolution() / MmFromInch;
                restored = _xCreateCanvas.Index == 0
                    ? Convert.ToInt32(Convert.ToDouble(saved) * dotsPerMm).ToString()
                    : Convert.ToDecimal(Convert.ToDouble(saved) / dotsPerMm).ToString(Strings.MyHdp);
            }

            heightTextBox.Text = restored;
        }

        private void BtFolder_OnClick(object sender, RoutedEventArgs e)
        {
            // The browser starts at the current folder text, and only OK replaces it.
            var dlgResult = new XFolderBrowserDialog();
            dlgResult.SelectedPath = folderTextBox.Text;
            if (dlgResult.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                folderTextBox.Text = dlgResult.SelectedPath;
        }

        private void ComboBoxLocationStandardOrOwnLocation_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedValue is null after printerComboBox.Items.Clear, so nothing is loaded then.
            if (printerComboBox.SelectedValue == null)
            {
                return;
            }

            var comboBoxValue = printerComboBox.SelectedValue.ToString();
            locationStandardOrOwnLocationSelect(comboBoxValue);
        }

        /// <summary>
        /// Binds the printer's paper sizes to paperSizeComboBox, showing each PaperName. An invalid
        /// printer name leaves the previous list. The temporary PrintDocument is disposed in either
        /// case.
        /// </summary>
        private void locationStandardOrOwnLocationSelect(string comboBoxValue)
        {
            var printDocument = new PrintDocument();
            try
            {
                printDocument.PrinterSettings.PrinterName = comboBoxValue;
                if (printDocument.PrinterSettings.IsValid)
                {
                    paperSizeComboBox.ItemsSource = printDocument.PrinterSettings.PaperSizes;
                    paperSizeComboBox.DisplayMemberPath = "PaperName";
                }
            }
            finally
            {
                if(printDocument is PrintDocument) 
                {((IDisposable)printDocument).Dispose();
                }
            }
        }

        /// <summary>
        /// Fills in width and height in dots from the chosen paper. PaperSize and PrintableArea are
        /// in hundredths of an inch, so dots = hundredths × dpi / 100; e.g. 400 × 600 at 203 dpi
        /// gives 812 × 1218.
        /// </summary>
        private void PapersizeBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var printerName = Convert.ToString(printerComboBox.SelectedValue);
            if (paperSizeComboBox.SelectedIndex == -1)
            {
                return;
            }

            var document = new PrintDocument();
            try
            {
                document.PrinterSettings.PrinterName = printerName;
                if (document.PrinterSettings.IsValid)
                {
                    var comboBoxValue = paperSizeComboBox.SelectedValue as PaperSize;
                    var paperName = comboBoxValue.PaperName;
                    var xRes = document.DefaultPageSettings.PrinterResolution.X;
                    var saveToPixel = (int) Math.Round(comboBoxValue.Height * (double) xRes / 100d);
                    var widthPixel = (int) Math.Round(comboBoxValue.Width * (double) xRes / 100d);
                    // With printerCheckBox checked, the printable area replaces the full paper
                    // size. An exception or non-positive result leaves the full size in place.
                    if (printerCheckBox.IsChecked == true)
                    {
                        int printableHeight;
                        int printableWidth;
                        try
                        {
                            document.DefaultPageSettings.PaperSize = comboBoxValue;
                            var item = document.DefaultPageSettings.PrintableArea;
                            printableHeight = (int) Math.Round(item.Height *
                                (double) document.DefaultPageSettings.PrinterResolution.X / 100d);
                            item = document.DefaultPageSettings.PrintableArea;
                            printableWidth = Convert.ToInt32(item.Width *
                                (double) document.DefaultPageSettings.PrinterResolution.X / 100d);
                        }
                        catch (Exception)
                        {
                            printableHeight = -1;
                            printableWidth = -1;
                        }

                        if (printableWidth > 0 && printableHeight > 0)
                        {
                            widthPixel = printableWidth;
                            saveToPixel = printableHeight;
                        }
                    }

                    // Only the paper name is lowercased, so the ResourceMainWindow.Zebra text must
                    // be lowercase to match and force auto height.
                    if (paperName.ToLower().Contains(ResourceMainWindow.Zebra))
                        saveToPixel = -1;

                    resolutionTextBox.Text = xRes.ToString();
                    // A printer dpi of 250 or more selects the 300 dpi unit; lower values select
                    // 203.
                    if (xRes >= 250)
                        unitComboBox.SelectedIndex = 1;
                    else
                        unitComboBox.SelectedIndex = 0;
                    widthTextBox.Text = widthPixel.ToString();
                    // Index is set to 0 before the combo, so the selection handler sees no change
                    // and doesn't convert the dot values just written.
                    _xCreateCanvas.Index = 0;
                    resolutionComboBox.SelectedIndex = 0;
                    resolutionComboBox.UpdateLayout();
                    if (saveToPixel == -1)
                    {
                        autoSizeCheckBox.IsChecked = true;
                    }
                    else
                    {
                        autoSizeCheckBox.IsChecked = false;
                        heightTextBox.Text = saveToPixel.ToString();
                    }
                }
            }
            finally
            {
                ((IDisposable) document).Dispose();
            }
        }

        /// <summary>
        /// Reapplies the selected paper when printerCheckBox toggles, switching the size between
        /// the full paper and the printable area. It is skipped while the printer controls are
        /// hidden or no printer is chosen.
        /// </summary>
        private void CheckBoxFullPath_OnClickFullPath(object sender, RoutedEventArgs e)
        {
            if (!printerCheckBox.IsVisible)
                return;
            if (printerComboBox.SelectedValue == null)
                return;
            PapersizeBox_OnSelectionChanged(null, null);
        }

        /// <summary>
        /// Checking shows the printer controls, resets the printable-area box and rebuilds the
        /// printer list from scratch. Unchecking hides the controls again.
        /// </summary>
        private void CheckBoxCreateSubdirectories_OnClick(object sender, RoutedEventArgs e)
        {
            if (customNameCheckBox.IsChecked == true)
            {
                widthLabel.Visibility = Visibility.Visible;
                heightLabel.Visibility = Visibility.Visible;
                printerComboBox.Visibility = Visibility.Visible;
                paperSizeComboBox.Visibility = Visibility.Visible;
                printerCheckBox.Visibility = Visibility.Visible;
                printerCheckBox.IsChecked = false;
                paperSizeComboBox.ItemsSource = null;
                printerComboBox.Items.Clear();
                EnableDisablePrinter();
                return;
            }

            widthLabel.Visibility = Visibility.Hidden;
            heightLabel.Visibility = Visibility.Hidden;
            printerComboBox.Visibility = Visibility.Hidden;
            paperSizeComboBox.Visibility = Visibility.Hidden;
            printerCheckBox.Visibility = Visibility.Hidden;
            printerCheckBox.IsChecked = false;
        }
    }
}
