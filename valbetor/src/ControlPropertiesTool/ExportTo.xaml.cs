using System;
using System.Windows;
using ControlPropertiesTool.Utils;

namespace ControlPropertiesTool
{
    /// <summary>
    /// The save-as window of a label: the project file to write and the resolution to write it at
    /// (the canvas scales its elements from its own resolution to this one).
    /// </summary>
    public partial class ExportTo : Window
    {
        public ExportTo(int resolution)
        {
            InitializeComponent();
            foreach (int dpi in new[] { 203, 300, 600 })
                resolutionComboBox.Items.Add(dpi);
            resolutionComboBox.Text = resolution.ToString();
            Resolution = resolution;
        }

        public string ProjectFileName { get; private set; }

        public int Resolution { get; private set; }

        /// <summary>
        /// STAND-IN for the obfuscator's hidden-string decoder parked on this class: it decodes
        /// nothing and returns an opaque token made from its keys, never the plain string.
        /// </summary>
        internal static string GetResourceString(object owner, Type key, int length, int code) => HiddenString.Token(key?.Name, length, code);

        private void Browse_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog { DefaultExt = Constants.valbetorXmlFileExtProject, Filter = IOConstants.frmSavePrj };
            if (dialog.ShowDialog(this) == true)
                fileNameTextBox.Text = dialog.FileName;
        }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            int resolution;
            if (string.IsNullOrWhiteSpace(fileNameTextBox.Text) || !int.TryParse(resolutionComboBox.Text, out resolution) || resolution <= 0)
                return;
            ProjectFileName = fileNameTextBox.Text;
            Resolution = resolution;
            DialogResult = true;
        }
    }
}
