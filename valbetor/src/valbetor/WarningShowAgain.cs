using System.Windows;
using System.Windows.Controls;
using VALBETOR.CustomControls;
using Microsoft.Win32;

using VALBETOR.Utils;

namespace VALBETOR
{
    /// <summary>
    /// Window qui affiche un avertissement avec l'option de ne plus l'afficher
    /// </summary>
    public partial class WarningShowAgain : Window
    {
        #region properties

        public bool CheckedDontShowAgain
        {
            // Retourne l'état de la case "ne plus afficher"
            get { return _checkedDontShowAgain; }
            // Mémorise l'état de la case "ne plus afficher"
            set { _checkedDontShowAgain = value; }
        }
        private bool _checkedDontShowAgain;
        #endregion properties

        #region constructors

        /// <summary>
        /// The checkbox state is read once at construction and again when OK is clicked, so callers
        /// can read CheckedDontShowAgain however the window was closed.
        /// </summary>
        public WarningShowAgain(string msg, string title)
        {
            InitializeComponent();

            this.Title = title;
            MessageText.Text = msg;

            // This keeps the property matching the checkbox's initial state if the window is
            // closed without OK. A null (indeterminate) state counts as false.
            CheckedDontShowAgain = DontShowCheckBox.IsChecked ?? default(bool);
        }
        #endregion constructors

        #region events

        /// <summary>
        /// Ferme la window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExitWindow_Click(object sender, RoutedEventArgs e)
        {
            // This captures the final checkbox state before the window closes.
            CheckedDontShowAgain = DontShowCheckBox.IsChecked ?? default(bool);
            // This makes ShowDialog return true for the caller.
            this.DialogResult = true;
            this.Close();
        }

        #endregion events
    }
}
