using System;
using System.Windows;

namespace ControlPropertiesTool
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public class App : Application
    {
        private bool _contentLoaded;

        /// <summary>The font family a new text element starts with.</summary>
        internal static string deffont = "Arial";

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (!this._contentLoaded)
            {
                this._contentLoaded = true;
                this.StartupUri = new global::System.Uri(ControlPropertiesTool.Utils.XmlCustomConst.DecodeString(null, 1034391413, 2), global::System.UriKind.Relative);
                global::System.Uri resourceLocater = new global::System.Uri(ControlPropertiesTool.Utils.XmlCustomConst.DecodeString(null, 1034391399, 2), global::System.UriKind.Relative);
                global::System.Windows.Application.LoadComponent(this, resourceLocater);
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.STAThreadAttribute()]
        public static void Main()
        {
            // Shared resources are prepared before the App instance exists, so anything the window
            // or XAML reads is already set up.
            VALBETOR.Utils.SimpleHAlignementConverter.InitializeResources();
            ControlPropertiesTool.App app = new ControlPropertiesTool.App();
            // Must run before Run so the startup URI and loaded XAML are in place; the
            // _contentLoaded flag makes repeated calls do nothing.
            app.InitializeComponent();
            app.Run();
        }
    }
}
