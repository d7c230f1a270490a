/*
 * A dialog for editing alignment flags through bindings to a working copy, while a second copy
 * built from the same input lets Cancel return the unedited values.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ControlPropertiesTool
{
    public partial class TextFlagsSelection : Window
    {
        private readonly AlignFlagsExt _flagsBackup;   // make a copy to be able to restore on "Cancel"
        private AlignFlagsExt _flags;
        public AlignFlagsExt Flags { get { return _flags; } set { _flags = value as AlignFlagsExt; } } // for binding access.

        public TextFlagsSelection(AlignFlags fl, ref TextBox mainTextBox)
        {
            _flagsBackup = new AlignFlagsExt(fl);
            // Only the working copy receives the main text box; the backup is built from the flags
            // alone.
            this._flags = new AlignFlagsExt(fl, ref mainTextBox) { };
            InitializeComponent();
            this.DataContext = _flags as AlignFlagsExt;
        }

        #region Events
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            // After Cancel, callers that read Flags get the backup instead of the edited copy.
            this.Flags = _flagsBackup as AlignFlagsExt;
            this.Close();
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // OK leaves Flags pointing at the edited working copy.
            this.DialogResult = true;
            this.Close();
        }
        #endregion Events

    }
}
