/*
 * Sets MainWindow.xaml as the startup window; Main in the same partial App calls this before Run.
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
        public void InitializeComponent()
        {
            this.StartupUri = new System.Uri("MainWindow.xaml", System.UriKind.Relative);
        }
    }
}
