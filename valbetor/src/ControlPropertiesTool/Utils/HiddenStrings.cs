// STAND-IN: the members below stand for the obfuscator's hidden-string decoders of the designer
// (XmlCustomConst.DecodeString here; ExportTo.GetResourceString, XmlCustomWriter.LookupString and
// SimpleTextToMmConverter.DecodeString beside their classes). They decode nothing: each returns an
// opaque token made from its keys, never the plain string. The empty types are only the keys those
// calls name. XmlCustomConst's other members make the framework or printing call they stand for.
using System;
using System.Windows;
using Custom.PowerToolApi;

namespace ControlPropertiesTool.Utils
{
    internal static class HiddenString
    {
        internal static string Token(params object[] keys) => "#" + string.Join(".", keys);
    }

    public static class XmlCustomConst
    {
        internal static string DecodeString(object owner, int key, int length) => HiddenString.Token(key, length);

        /// <summary>Property names raised by XLine's Row, ColumnSpan and LineLength setters.</summary>
        internal static readonly string SelectedRadioBtnName = DecodeString(null, 1, 0);
        internal static readonly string VersionNumberProperty = DecodeString(null, 2, 0);
        internal static readonly string RepeatCountItemProperty = DecodeString(null, 3, 0);
        internal static readonly string RepeatLabelNameProperty = DecodeString(null, 4, 0);

        internal static void SetElementHeight<T>(T element, int height, char key1, int key2) where T : FrameworkElement
        {
            element.Height = height;
        }

        internal static CustomXmlPrintResult ApplyMargins<T>(T printer, float left, float top, float right, float bottom, char key1, int key2) where T : CustomPrint
        {
            return printer.SetMargins(left, top, right, bottom);
        }
    }
}

namespace ControlPropertiesTool.Utils
{
    /// <summary>A hidden-string decoder in the form of a converter: Convert(key) gives the token of its key.</summary>
    public class SimpleMmToTextConverter
    {
        public object Convert(object value, Type targetType, object parameter, string text) => HiddenString.Token(value, text);
    }
}

namespace VALBETOR
{
    internal sealed class ႠႳ { }
}

namespace App.UndoHistory
{
    internal sealed class UndoEntry { }
    internal sealed class UndoState { }
    internal sealed class HistoryEntry { }
    internal sealed class HistoryGroup { }
    internal sealed class ProjectFile { }

    internal static class ColorDecimalConverter
    {
        internal sealed class PackedLayout { }

        /// <summary>The default stroke or fill colour of a new shape.</summary>
        internal static System.Windows.Media.Color ResolveColor(int key1, char key2) => System.Windows.Media.Colors.Black;
    }
}

namespace ControlPropertiesTool.MyUserControls
{
    internal sealed class NumericUpDown { }
}

namespace ControlPropertiesTool.Properties
{
    internal sealed class Resources { }

    /// <summary>The designer's user settings: where new projects are put.</summary>
    internal sealed class Settings
    {
        internal static readonly Settings Default = new Settings();
        internal string StandardProjectPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "CustomXmlEdit");
    }
}

namespace VALBETOR.Properties
{
    internal sealed class Resources { }
    internal sealed class Settings { }
}
