/*
 * Code-behind for a warning dialog whose button saves the "don't show" checkbox state in a static
 * flag and closes the window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

namespace ControlPropertiesTool
{
    /// <summary>
    /// Interaction logic for WarningAuto.xaml
    /// </summary>
    public partial class WarningAuto : Window
    {
        public static bool checkedDontShow = false;

        public WarningAuto()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is nullable, so null counts as unchecked.
            checkedDontShow = DontShowCheckBox.IsChecked == true;

            this.Close();
        }

    }
}
