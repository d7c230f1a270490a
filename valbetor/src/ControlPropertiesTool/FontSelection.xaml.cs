/*
 * A WPF dialog lets the user pick a font from the installed system families or from the shared
 * CustomFont.Collection, and reports the choice through Font once OK is pressed. The constructor
 * fills the system list and selects the passed font if it is installed. If it is not, the dialog
 * looks for the font among the custom fonts and switches the radio buttons and enabled controls to
 * the custom side when it finds it. Browsing adds families read from chosen files to the
 * collection, skipping name-and-path duplicates, and then rebuilds the custom list, which shows
 * one entry per Name. A static flag lets the user switch off the bold/italic warning shown on OK.
 */
#pragma warning disable 1591

using VALBETOR;
namespace ControlPropertiesTool {
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    public partial class FontSelection : Window {
        
        /// <summary>
        /// Static, so a "don't show again" answer applies to every later FontSelection in the
        /// process; both WarnIfBoldItalic and ShowDialogWarningBoldItalic test it before doing
        /// anything.
        /// </summary>
        public static bool ShowCheckBoldItalicDialog = true;
        /// <summary>
        /// The dialog result read by callers; the constructor sets it to null, Cancel leaves it
        /// that way, and OkButton_Click overwrites it.
        /// </summary>
        public string Font {
            get {
                return this.fontHolder.Value;
            }
            set {
                this.fontHolder.Value = value;
            }
        }
        private Utils.SimpleDoubleNoDecimalConverter.TextHolder fontHolder;
        /// <summary>
        /// Starts in system mode before filling, so FillFontComboBox only has to switch to custom
        /// mode when the font is found there; the style checkboxes are updated after the custom
        /// list exists.
        /// </summary>
        public FontSelection(string font) {
            this.InitializeComponent();
            this.FontComboBox.IsEnabled = true;
            this.CustomFontComboBox.IsEnabled = false;
            this.BrowseButton.IsEnabled = false;
            CustomFontRadio.IsChecked = false;
            SystemFontRadio.IsChecked = true;
            this.FillFontComboBox(FontComboBox, font);
            this.UpdateStyleCheckBoxes();
            this.Font = null;
        }
        public void FillFontComboBox(System.Windows.Controls.ComboBox comboBoxFonts, string font) {
            bool found = false;
            // Cleared first so the SelectedValue test after the loop reflects only a match from
            // this fill.
            comboBoxFonts.SelectedItem = null;
            foreach (FontFamily family in Fonts.SystemFontFamilies) {
                comboBoxFonts.Items.Add(family.Source);
                // Exact, case-sensitive comparison with the family Source; a null font matches
                // nothing.
                if (font == family.Source) {
                    found = true;
                    comboBoxFonts.SelectedItem = family.Source;
                }
            }
            // With no match, the first family is selected instead, e.g. a font not installed still
            // leaves index 0 selected in the system list.
            if ((comboBoxFonts.SelectedValue == null)) {
                comboBoxFonts.SelectedIndex = 0;
            }
            // The custom list is built before its display and value paths are set and before the
            // search below reads its items.
            this.FillCustomFontComboBox();
            CustomFontComboBox.DisplayMemberPath = ExportTo.GetResourceString(null, typeof(PageSetup), 6, 1863426416);
            CustomFontComboBox.SelectedValuePath = Utils.SimpleTextToMmConverter.DecodeString(null, 1, 571030115);
            // Custom fonts are searched only when the name is not installed, so a name present in
            // both resolves to the system font.
            if (!found) {
                foreach (object item in CustomFontComboBox.Items) {
                    if ((item as CustomFont).FamilyName == font) {
                        found = true;
                        CustomFontComboBox.SelectedValue = font;
                    }
                }
                // Sets the same enabled state as custom mode in FontSourceRadio_Checked, and
                // checks the custom radio to match.
                if (found) {
                    FontComboBox.IsEnabled = false;
                    CustomFontComboBox.IsEnabled = true;
                    BrowseButton.IsEnabled = true;
                    CustomFontRadio.IsChecked = true;
                    SystemFontRadio.IsChecked = false;
                }
            }
        }
        private void CancelButton_Click(object sender, System.Windows.RoutedEventArgs e) {
            this.DialogResult = false;
            this.Close();
        }
        private void OkButton_Click(object sender, System.Windows.RoutedEventArgs e) {
            this.Font = null;
            // IsChecked is a bool?, so true.Equals treats null and false alike.
            if ((true.Equals(CustomFontRadio.IsChecked))) {
                this.Font = CustomFontComboBox.SelectedValue as string;
                // The warning appears after Font is set and does not change it; the dialog still
                // closes with true.
                this.WarnIfBoldItalic(this.Font);
            }
            else if ((true.Equals(SystemFontRadio.IsChecked))) {
                // Convert.ToString turns a null selection into an empty string rather than null.
                this.Font = Convert.ToString(FontComboBox.SelectedValue);
            }
            this.DialogResult = true;
            this.Close();
        }
        /// <summary>
        /// Shared by both radio buttons; it only toggles which controls are enabled and does not
        /// touch Font.
        /// </summary>
        private void FontSourceRadio_Checked(object sender, System.Windows.RoutedEventArgs e) {
            if (true.Equals(CustomFontRadio.IsChecked)) {
                this.FontComboBox.IsEnabled = false;
                this.CustomFontComboBox.IsEnabled = true;
                this.BrowseButton.IsEnabled = true;
            }
            else if ((true.Equals(SystemFontRadio.IsChecked))) {
                this.FontComboBox.IsEnabled = true;
                this.CustomFontComboBox.IsEnabled = false;
                this.BrowseButton.IsEnabled = false;
            }
        }
        /// <summary>
        /// Keeps the first entry for each Name and adds a new CustomFont built from its fields,
        /// e.g. two collection entries named "A" from different files give one item, taken from the
        /// first.
        /// </summary>
        private void FillCustomFontComboBox() {
            bool exists = false;
            List<CustomFont> fonts = new List<CustomFont>();
            foreach (CustomFont customFont in CustomFont.Collection) {
                exists = false;
                foreach (CustomFont added in fonts) {
                    if (added.Name == customFont.Name) {
                        exists = true;
                    }
                }
                if ((exists == false)) {
                    CustomFont copy = new CustomFont(customFont.Font, customFont.FilePath, customFont.IsBold, customFont.IsItalic);
                    fonts.Add(copy);
                }
            }
            this.CustomFontComboBox.ItemsSource = fonts;
        }
        private void BrowseButton_Click(object sender, System.Windows.RoutedEventArgs e) {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Filter = Utils.XmlCustomConst.DecodeString(null, 1034389616, 5);
            dialog.Multiselect = true;
            dialog.FilterIndex = 1;
            AlignFlags.ConfigureFileDialog<Microsoft.Win32.FileDialog, string>(dialog, Utils.SimpleTextToMmConverter.DecodeString(null, 8, 571030143), 559, 554);
            TextEdit.ConfigureFileDialog<Microsoft.Win32.FileDialog>(dialog, true, 597, 'ȑ');
            bool? result = dialog.ShowDialog();
            if ((true.Equals(result))) {
                string[] fileNames = dialog.FileNames;
                List<CustomFont> loadedFonts = new List<CustomFont>();
                for (int i = 0; (i < fileNames.Length); i = (i + 1)) {
                    string fileName = fileNames[i];
                    // Each file is read in its own try, so a file that fails shows a message
                    // ending in its name and the remaining files still load.
                    try {
                        // One file can contain several families; each becomes its own CustomFont
                        // carrying the same file path.
                        foreach (FontFamily family in Fonts.GetFontFamilies(fileName)) {
                            loadedFonts.Add(new CustomFont(family, fileName));
                        }
                    }
                    catch (System.Exception) {
                        MessageBox.Show(Utils.XmlCustomConst.DecodeString(null, 1034389916, 2) + fileName);
                    }
                }
                foreach (CustomFont loadedFont in loadedFonts) {
                    bool exists = false;
                    foreach (CustomFont existing in CustomFont.Collection) {
                        // Only an exact name-and-path pair counts as a duplicate, so the same name
                        // from another file is added to the collection, although the rebuilt list
                        // still shows only the first entry with that Name.
                        if (existing.Name == loadedFont.Name
                                        && existing.FilePath == loadedFont.FilePath) {
                            exists = true;
                            break;
                        }
                    }
                    if (exists) {
                        MessageBox.Show(Utils.XmlCustomConst.DecodeString(null, 1034389894, 7) + loadedFont.FilePath + Utils.SimpleTextToMmConverter.DecodeString(null, 7, 571030918));
                    }
                    else {
                        CustomFont.Collection.Add(loadedFont);
                    }
                }
                CustomFontComboBox.ItemsSource = null;
                this.FillCustomFontComboBox();
            }
        }
        /// <summary>
        /// Finds the first collection entry whose FamilyName equals fontname and returns true only
        /// then; the style flags come from CheckNameInCustomFontCollectionIsBoldItalic using that
        /// entry's Name. A null name or no match returns false with both flags false.
        /// </summary>
        public static bool CheckFontFromNameIsBoldItalic(string fontname, out bool bold, out bool italic) {
            int i = default(int);
            int index = -1;
            bold = false;
            italic = false;
            if ((!((fontname == null)))) {
                for (i = 0; (i < CustomFont.Collection.Count); i = (i + 1)) {
                    if (CustomFont.Collection[i].FamilyName == fontname) {
                        index = i;
                        break;
                    }
                }
                if ((!((index == -1)))) {
                    CustomFont.CheckNameInCustomFontCollectionIsBoldItalic(CustomFont.Collection[index].Name, out bold, out italic);
                    if ((!((index == -1)))) {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Chooses one of four style texts from the flag combination, including neither flag set,
        /// and builds the warning message around it.
        /// </summary>
        public static void ShowDialogWarningBoldItalic(bool bold, bool italic) {
            string style = null;
            if ((ShowCheckBoldItalicDialog == true)) {
                if ((bold == true) && (italic == true)) {
                    style = Utils.XmlCustomConst.DecodeString(null, 1034390771, 5);
                }
                else if (bold == true && italic == false) {
                    style = Utils.SimpleTextToMmConverter.DecodeString(null, 3, 571030959);
                }
                else if (bold == false && italic == true) {
                    style = ExportTo.GetResourceString(null, typeof(VALBETOR.CustomControls.XEllipse), 8, 1863427747);
                }
                else {
                    style = Utils.XmlCustomWriter.LookupString(null, 1181185150, 6);
                }
                string message = Utils.XmlCustomConst.DecodeString(null, 1034390000, 2) + style + ExportTo.GetResourceString(null, typeof(VALBETOR.Utils.BARCODE_INPUT_MODE_LIST), 0, 1863428064);
                WarningShowAgain warning = new WarningShowAgain(message, Utils.XmlCustomWriter.LookupString(null, 1181186720, 4));
                warning.ShowDialog();
                // The checkbox is applied only when the warning closes with DialogResult true; a
                // checked "don't show again" sets the flag to false, which silences all later
                // warnings.
                if ((warning.DialogResult == true)) {
                    bool dontShowAgain = warning.CheckedDontShowAgain;
                    ShowCheckBoldItalicDialog = (dontShowAgain == ((bool)(false)));
                }
            }
        }
        /// <summary>
        /// Null names are skipped, and nothing is looked up once the static flag is off.
        /// </summary>
        private void WarnIfBoldItalic(string fontName) {
            bool bold = false;
            bool italic = false;
            if (ShowCheckBoldItalicDialog) {
                if (fontName == null) {
                    return;
                }
                else {
                    if ((CheckFontFromNameIsBoldItalic(fontName, out bold, out italic) == true)) {
                        ShowDialogWarningBoldItalic(bold, italic);
                    }
                }
            }
        }
        private void CustomFontComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            this.UpdateStyleCheckBoxes();
        }
        /// <summary>
        /// Reads the custom list's selection whichever radio is active; a null or non-string value
        /// leaves both checkboxes unchecked.
        /// </summary>
        private void UpdateStyleCheckBoxes() {
            bool bold = false;
            bool italic = false;
            string fontName = this.CustomFontComboBox.SelectedValue as string;
            if ((fontName is string)) {
                CheckFontFromNameIsBoldItalic(fontName, out bold, out italic);
            }
            BoldCheckBox.IsChecked = bold;
            ItalicCheckBox.IsChecked = italic;
        }
    }
}

#pragma warning restore 1591
