/*
 * A modal editing window that shows a string in a text box configured from the given flags. OK
 * returns true with the edited text, and Cancel returns false after putting the starting string
 * back.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using ControlPropertiesTool;

namespace VALBETOR
{
    /// <summary>
    /// Логика взаимодействия для TextEdit.xaml
    /// </summary>
    public partial class TextEdit : Window
    {
        public TextEdit(string text, AlignFlags flags)
        {
            InitializeComponent();
            flags.toTextBox(ref EditTextBox);
            EditTextBox.Text = text;
            // Keeps the starting string so cancelling can restore it.
            this.text = text;
        }
        string text = "";
        /// <summary>
        /// Reads and writes the text box directly, so after the dialog closes it holds whatever the
        /// box shows.
        /// </summary>
        public string Text
        {
            get
            {
                return EditTextBox.Text;
            }
            set
            {
                EditTextBox.Text = value;
            }
        }
        void Close(object s, RoutedEventArgs e)
        {
            DialogResult = false;
            // Restores the starting string, so a caller reading Text after cancelling gets the
            // unchanged value.
            Text = text;
            Close();
            
        }
        void OK(object s, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        internal sealed class DialogState
        {
            internal int Index;
            internal bool IsVisible;
            internal bool IsReady;
        }

        /// <summary>Only a key of the hidden-string stand-in.</summary>
        internal sealed class TextEditOptions { }
}
}
