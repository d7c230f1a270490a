/*
 * Window that edits a dots-per-inch value and four page margins, and carries three antialias
 * settings. The constructor stores the incoming values and fills the text boxes. OK parses the
 * boxes back into Dpi and PageMargin and closes with DialogResult true, while Cancel closes with
 * false. A pattern check filters typed input.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Text.RegularExpressions;

namespace ControlPropertiesTool
{
    public partial class PageSetup : Window
    {
        /// <summary>
        /// The backing field lets btnOK_Click set single sides in place. Thickness is a struct, so
        /// assigning to PageMargin.Left would not compile.
        /// </summary>
        private Thickness pageMargin;

        public int Dpi { get; set; }
        public Thickness PageMargin
        {
            get { return pageMargin; }
            set { pageMargin = value; }
        }
        public int AntialiasText { get; set; }
        public int AntialiasShape { get; set; }
        public bool AntialiasPreview { get; set; }

        public PageSetup(Thickness margin ,int dpi , int antialiasText , int antialiasShape , bool antialiasPreview)
        {
            InitializeComponent();
            Dpi = dpi;
            PageMargin = margin;
            dpiTextBox.Text = dpi.ToString();
            // Each box is read back into the same side in btnOK_Click, so an unchanged dialog
            // returns the margin it received, rounded to whole numbers.
            topMarginTextBox.Text = Convert.ToInt32(margin.Left).ToString();
            this.rightMarginTextBox.Text = Convert.ToInt32(margin.Top).ToString();
            leftMarginTextBox.Text = Convert.ToInt32(margin.Right).ToString();
            bottomMarginTextBox.Text = Convert.ToInt32(margin.Bottom).ToString();
            AntialiasText = antialiasText;
            AntialiasShape = antialiasShape;
            AntialiasPreview = antialiasPreview;
            // Exposes this window's properties to bindings in its markup.
            this.DataContext = this;

        }

        private void btncancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            bool v = true;
            try
            {
                Dpi = Convert.ToInt32(dpiTextBox.Text);
                pageMargin.Left = Convert.ToInt32(topMarginTextBox.Text);
                pageMargin.Top = Convert.ToInt32(rightMarginTextBox.Text);
                pageMargin.Right = Convert.ToInt32(leftMarginTextBox.Text);
                pageMargin.Bottom = Convert.ToInt32(bottomMarginTextBox.Text);
            }
            catch (Exception)
            {
                v = false;
            }

            if (!v)
            {
                MessageBox.Show("Invalid Format!");
            }
            else
            {
                this.DialogResult = true;
                this.Close();
            }
        }

        private void validateNumerics(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // The check runs on each typed chunk rather than on the whole box, so "1.5" or "-" get
            // through here but make Convert.ToInt32 throw on OK.
            e.Handled = !new Regex("^[-+]?[0-9]*\\.?[0-9]*$").IsMatch(e.Text);
        }

    }
}
