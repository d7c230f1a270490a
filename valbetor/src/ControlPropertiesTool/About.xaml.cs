using System;
using System.Reflection;
using System.Windows;
using ControlPropertiesTool.CustomControls;
using ControlPropertiesTool.Utils;
using Custom.PowerToolApi;
using VALBETOR.CustomControls;

namespace ControlPropertiesTool
{
    /// <summary>
    /// Логика взаимодействия для About.xaml
    /// </summary>
    public partial class About : Window
    {
        public About()
        {
            string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            string appCode = XmlCustomConst.DecodeString(null, 1034389662, 3);
            string copyright = ExportTo.GetResourceString(null, typeof(XImage), 6, 1863426514);
            // Must run before the labels are set, because it creates the named elements from the
            // XAML.
            InitializeComponent();
            // If creating the printer or reading the code throws, the exception is swallowed and
            // the earlier decoded value is shown.
            try
            {
                using (CustomXmlPrinter printer = new CustomXmlPrinter())
                {
                    appCode = FontSizeSimpleConverter.GetApiVersion(printer, 'Ψ', 'ψ');
                }
            }
            catch (Exception)
            {
            }
            CopyrightLabel.Content = System.String.Concat("Contoso Powertool v.", version);
            VersionLabel.Content = System.String.Concat("Код приложения: ", appCode);
            BuildLabel.Content = System.String.Concat("Copyright ", copyright);
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
