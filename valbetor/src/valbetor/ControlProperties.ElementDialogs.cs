/*
 * Event handlers and helpers for the property editor that filter keystrokes, validate margin and
 * rotation entries, and open modal pickers whose results go back into the entry text boxes. They
 * all work on the shared selectedControl and the named FieldBox, EntryTextBox and InputTextBox
 * fields. Margin and rotation edits are checked first, then recorded through UndoManager only when
 * the new value differs from the control's current one. The picker helpers return the old value on
 * cancel, or null for images, so callers can write back their result. Most writers then call
 * RefreshColumnList.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using App.UndoHistory;
using VALBETOR.CustomControls;
using VALBETOR.Utils;
using ControlPropertiesTool;
using ControlPropertiesTool.Utils;

namespace VALBETOR
{
    /// <summary>
    /// Interaction logic for ControlProperties.xaml
    /// </summary>
    public partial class ControlProperties : UserControl
    {
        /// <summary>
        /// Setting Handled blocks WPF from inserting the text. A keystroke is refused when the
        /// pattern matches it, or when the box text with it appended no longer parses as an int.
        /// For example, "12" plus "3" gives "123" and is accepted, while "2147483647" plus "0"
        /// overflows int and is refused.
        /// </summary>
        private void OnNumericPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var regex = new Regex(XmlCustomConst.DecodeString(null, 1034389556, 6));
            var isValid = !regex.IsMatch(e.Text);
            if (isValid)
            {
                int value;
                isValid = int.TryParse(((TextBox)sender).Text + e.Text, out value);
            }
            e.Handled = !isValid;
        }
        /// <summary>
        /// Checks only the typed fragment against its pattern, with no parse of the resulting text.
        /// </summary>
        private void OnPatternPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var regex = new Regex(XmlCustomConst.DecodeString(null, 1034389733, 2));
            var isValid = !regex.IsMatch(e.Text);
            e.Handled = !isValid;
        }
        /// <summary>
        /// Like the pattern filter: only the typed fragment is tested, so the whole text is never
        /// parsed as a number here.
        /// </summary>
        private void OnDecimalPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var regex = new Regex(XmlCustomConst.DecodeString(null, 1034389884, 2));
            var isValid = !regex.IsMatch(e.Text);
            e.Handled = !isValid;
        }
        /// <summary>
        /// Reads FieldBox8 through ThicknessConverter. Any exception from the converter counts as a
        /// parse failure, shows the invalid-thickness message and stops before touching undo
        /// history.
        /// </summary>
        private void ApplyThickness(object sender, RoutedEventArgs e)
        {
            var text = FieldBox8.Text;
            var thickness = new Thickness(0d, 0d, 0d, 0d);
            var parsed = false;
            TypeConverter converter = new ThicknessConverter();
            try
            {
                // A fixed culture is passed rather than the current thread's culture, so parsing
                // does not follow the user's regional settings.
                var culture = new CultureInfo(XmlCustomConst.DecodeString(null, 1034390870, 4));
                thickness = (Thickness)converter.ConvertFromString(null, culture, text);
                parsed = true;
            }
            catch (Exception)
            {
                parsed = false;
            }
            if (!parsed)
            {
                MessageBox.Show(Lang.Lang1.TextInvalidThickness);
                return;
            }
            if (!(selectedControl is IXControl)) return;
            // Thickness.Equals compares all four sides, so applying the current margin again adds
            // no undo entry.
            if (!thickness.Equals((selectedControl as FrameworkElement).Margin))
                UndoManager.RecordChange(selectedControl, selectedControl.GetType(),
                    ExportTo.GetResourceString(null, typeof(XmlCustomReader), 6, 1863426759));
        }
        /// <summary>
        /// Accepts only integers strictly between -360 and 360. For example, 359 and -359 pass,
        /// while 360, -360 and "12.5" all fall through to the same error message.
        /// </summary>
        private void ApplyRotation(object sender, RoutedEventArgs e)
        {
            int value = 0;
            bool parseSuccess = int.TryParse(FieldBox9.Text, out value);
            if (parseSuccess && (value <= -360 || value >= 360))
                parseSuccess = false;
            if (!parseSuccess)
            {
                MessageBox.Show(ExportTo.GetResourceString(null, typeof(BarcodeObjTypeCreator), 7, 1863427881));
                return;
            }
            if (selectedControl is IXControl)
            {
                var control = selectedControl as IXControl;
                // When the rotation changes, Position and Rotation are recorded together in one
                // RecordActions call. Each node holds the control's current value.
                if (value != control.Rotation)
                {
                    var temp = new List<LayoutNode>
                                   {
                                       new LayoutNode(selectedControl, selectedControl.GetType(), "Position",
                                                      control.Position, false),
                                       new LayoutNode(selectedControl, selectedControl.GetType(), "Rotation",
                                                      (object)control.Rotation, false)
                                   };
                    UndoManager.RecordActions(temp.ToArray());
                }
            }
        }
        /// <summary>
        /// Returns the chosen path only when a BitmapImage could be set up from it. Cancel, an
        /// empty file name or a load exception all give null. The Image object is only used to try
        /// the load and is never shown.
        /// </summary>
        private string SelectImageFile()
        {
            string selectedFileName = null;
            var dlg = new OpenFileDialog
                      {
                          Filter = Lang.Lang1.TextFileNames,
                          Multiselect = false,
                          FilterIndex = 1,
                          Title = Lang.Lang1.TextSelectImage,
                          CheckFileExists = true
                      };
            var result = dlg.ShowDialog();

            if (result != true) return selectedFileName;
            var selectedPath = dlg.FileName;
            if (selectedPath == null || selectedPath.Length <= 0) return selectedFileName;
            try
            {
                var image = new Image();
                var source = new BitmapImage();
                source.BeginInit();
                source.UriSource = new Uri(selectedPath, UriKind.RelativeOrAbsolute);
                source.EndInit();
                image.Stretch = Stretch.Fill;
                image.Source = source;
                selectedFileName = selectedPath;
            }
            catch (System.Security.SecurityException e)
            {
                // Security exceptions show their message and stack trace.
                MessageBox.Show(Lang.Lang1.TextLoadImageError + e.Message + "\n\n" + Lang.Lang1.TextDetails + e.StackTrace);
            }
            catch (Exception e)
            {
                // Other exceptions show only the part of the path from the last backslash on. For
                // example, "C:\img\a.png" shows as "\a.png".
                MessageBox.Show(Lang.Lang1.TextLoadImageError + selectedPath.Substring(selectedPath.LastIndexOf('\\')) + "\n\n" + Lang.Lang1.TextDetails + e.Message);
            }
            return selectedFileName;
        }
        /// <summary>
        /// Only a successful pick changes anything: it writes the path, focuses the box and
        /// refreshes. For an XImage inside a Grid, the resolved element is checked, and if it is a
        /// Canvas its _mouseWasDown flag is cleared after the modal dialog.
        /// </summary>
        public void ChooseImage()
        {
            var imagePath = SelectImageFile();
            if (imagePath != null)
            {
                InputTextBox05.Text = imagePath;
                InputTextBox05.Focus();
                RefreshColumnList();
                if (selectedControl is XImage)
                {
                    var parentGrid = (selectedControl as XImage).Parent as Grid;
                    if (parentGrid != null)
                    {
                        var element = GridLayoutHelper.ResolveFrameworkElement(ref parentGrid) as FrameworkElement;
                        if (element is Canvas)
                            ((Canvas)element)._mouseWasDown = false;
                    }
                }
            }
        }
        private void OnChooseImageClick(object sender, RoutedEventArgs e)
        {
            ChooseImage();
        }
        /// <summary>
        /// Returns the dialog's Font on OK and fontOld otherwise. The result goes through "as
        /// string", so a Font that is not a string gives null.
        /// </summary>
        private string SelectFont(string fontOld)
        {
            object newFont = null;
            var fs = new FontSelection(fontOld);
            fs.ShowDialog();
            if (fs.DialogResult == true)
                newFont = fs.Font;
            else
                newFont = fontOld;

            return newFont as string;
        }
        private void OnSelectFontClick(object sender, RoutedEventArgs e)
        {
            object newFont = null;

            newFont = SelectFont(EntryTextBox02.Text);

            // This check only fails when SelectFont returned null. RefreshColumnList still runs in
            // that case.
            if (newFont is string)
            {
                EntryTextBox02.Text = (string)newFont;
                EntryTextBox02.Focus();
            }
            RefreshColumnList();
        }
        /// <summary>
        /// The TryDecHexParse result is ignored, so iFlags keeps whatever that call leaves in its
        /// out parameter for bad text. The dialog also gets EntryTextBox04 by ref. Its Flags
        /// replace the parsed ones only on OK, and the int form is returned either way.
        /// </summary>
        private int SelectTextFlags(string alignFlags)
        {
            object flags;
            int iFlags;
            GenericConverter.TryDecHexParse(alignFlags, out iFlags);
            flags = new AlignFlags();
            ((AlignFlags)flags).fromInt(iFlags);

            var window = new TextFlagsSelection((AlignFlags)flags, ref EntryTextBox04);
            window.ShowDialog();

            if (window.DialogResult == true)
            {
                flags = window.Flags;
            }

            return ((AlignFlags)flags).toInt();
        }
        /// <summary>
        /// Only XTextBox selections get the dialog. The new text is a prefix plus the flags
        /// formatted with a fixed format string. Undo is recorded with the control's prior
        /// TextAlignFlags only when that text differs from the box, so a cancelled dialog that
        /// reproduces the same text leaves history unchanged.
        /// </summary>
        private void OnTextAlignmentLoaded(object sender, RoutedEventArgs e)
        {
            if (selectedControl is XTextBox)
            {
                string oldValue = EntryTextBox04.Text;

                var alignFlags = (selectedControl as XTextBox).TextAlignFlags;

                int intFlags = SelectTextFlags(EntryTextBox04.Text);
                string newValue = string.Concat(SimpleTextToMmConverter.DecodeString(null, 6, 571030347),
                    intFlags.ToString(ExportTo.GetResourceString(null, typeof(LayoutNode), 1, 1863426128)));
                if (newValue != oldValue)
                {
                    UndoManager.RecordClonedChange(selectedControl, selectedControl.GetType(),
                                                   SimpleTextToMmConverter.DecodeString(null, 3, 571030345),
                                                   (object)(alignFlags as string), false);

                    EntryTextBox04.Text = newValue;
                    EntryTextBox04.Focus();
                    RefreshColumnList();
                }
            }
        }
        /// <summary>
        /// Flags are parsed the same way as in SelectTextFlags and handed to TextEdit with the old
        /// text. The edited text is returned on OK, and textOld on cancel.
        /// </summary>
        private string ShowTextEditDialog(string flagsOld, string textOld)
        {
            object newText = null;

            int iFlags;
            GenericConverter.TryDecHexParse(flagsOld, out iFlags);
            object flags = new AlignFlags();
            ((AlignFlags)flags).fromInt(iFlags);
            var t = new TextEdit(textOld, flags as AlignFlags);
            t.ShowDialog();
            if (t.DialogResult == true)
                newText = t.Text;
            else
                newText = textOld;
            return newText as string;
        }
        /// <summary>
        /// Uses EntryTextBox04 as the alignment source and EntryTextBox01 as the text. The result
        /// is written back without a check, which is harmless on cancel because the old text comes
        /// back.
        /// </summary>
        public void EditText()
        {
            object newValue = ShowTextEditDialog(EntryTextBox04.Text,
                EntryTextBox01.Text);

            EntryTextBox01.Text = newValue as string;
            EntryTextBox01.Focus();
            RefreshColumnList();
        }
        private void OnEditTextClick(object sender, RoutedEventArgs e)
        {
            EditText();
        }
    }
}
