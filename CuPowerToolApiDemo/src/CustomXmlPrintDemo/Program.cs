/*
 * Entry point, run on an STA thread as WPF requires: it creates App, sets the startup window
 * through InitializeComponent, then Run starts the application.
 */
using System;
using System.Windows;

namespace CustomXmlPrintDemo
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.STAThreadAttribute()]
        public static void Main()
        {
            CustomXmlPrintDemo.App app = new CustomXmlPrintDemo.App();
            app.InitializeComponent();
            app.Run();
        }
    }
}
