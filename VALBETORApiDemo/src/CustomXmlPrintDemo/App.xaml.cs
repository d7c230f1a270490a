using System.Windows;

namespace CustomXmlPrintDemo
{
    public partial class App : Application
    {
    }
}
