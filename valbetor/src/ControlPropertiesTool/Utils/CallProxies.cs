// The obfuscator replaced plain framework and printing-API calls by static members parked on
// unrelated classes, called with two junk keys. These are those members, each making the one call
// it stands for.
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Custom.PowerToolApi;
using VALBETOR.CustomControls;

namespace ControlPropertiesTool
{
    public partial class About
    {
        internal static CustomXmlPrintResult CheckXmlParsing<T>(T printer, ref string info, char key1, char key2) where T : CustomXmlPrinter => printer.GetXmlCheckCorrectParsing(out info);
        internal static CustomXmlPrintResult ReadXmlObjectTag<T0, T1>(T1 printer, T0 tag, ref string value, int key1, char key2) where T1 : CustomXmlPrinter => printer.GetXmlObjectTag((string)(object)tag, out value);
    }

    public partial class AlignFlags
    {
        internal static void ConfigureFileDialog<T0, T1>(T0 dialog, T1 title, int key1, int key2) where T0 : Microsoft.Win32.FileDialog => dialog.Title = (string)(object)title;
    }

    public partial class BarcodeOptions
    {
        internal static HorizontalAlignment GetHorizontalAlignment(FrameworkElement element, int key1, int key2) => element.HorizontalAlignment;
        internal static int GetTextLength<T>(T text, int key1, int key2) => ((string)(object)text).Length;
    }

    public partial class CanvasInfo
    {
        internal static double GetColumnWidth<T>(T column, int key1, int key2) where T : ColumnDefinition => column.ActualWidth;
    }

    public partial class ImageViewer
    {
        internal static bool CompareValues(object value, string text, int key1, int key2) => (value as string) == text;
        internal static CustomXmlPrintResult GetMargins<T>(T printer, ref float left, ref float top, ref float right, ref float bottom, char key1, int key2) where T : CustomPrint => printer.GetMargins(out left, out top, out right, out bottom);
        internal static void SetMargin<T>(T element, Thickness margin, int key1, char key2) where T : FrameworkElement => element.Margin = margin;
        internal static void SetMaxHeight<T>(T element, double height, int key1, char key2) where T : FrameworkElement => element.MaxHeight = height;
    }

    public partial class PageSetup
    {
        internal static System.Type GetTypeOf<T>(T value, int key1, int key2) => value.GetType();
    }
}

namespace ControlPropertiesTool.Utils
{
    public partial class FontSizeSimpleConverter
    {
        internal static string GetApiVersion(CustomXmlPrinter printer, char key1, char key2) => CustomXmlPrinter.GetApiVersion();
        internal static double ParseDouble(string text, int key1, char key2) => double.Parse(text);
    }

    public partial class XmlCustomWriter
    {
        internal static void SetContent<T0, T1>(T1 control, T0 content, char key1, char key2) where T1 : ContentControl => control.Content = content;
    }
}

namespace ControlPropertiesTool.CustomControls
{
    public partial class PropertyModel
    {
        internal static double GetThicknessBottom(ref Thickness thickness, char key1, int key2) => thickness.Bottom;
    }

    public partial class XBarcodeBox
    {
        internal static void FocusElement<T>(T element, char key1, int key2) where T : UIElement => element.Focus();
        internal static Point GetRelativePoint<T0, T1>(T0 element, Point point, T1 relativeTo, int key1, char key2) where T0 : UIElement where T1 : UIElement => element.TranslatePoint(point, relativeTo);
    }
}

namespace VALBETOR
{
    public partial class ItemsManagement
    {
        internal static ColumnDefinitionCollection GetColumnDefinitions<T>(T grid, char key1, int key2) where T : Grid => grid.ColumnDefinitions;
        internal static CustomXmlPrintResult PrintXmlDocument<T0, T1>(T0 printer, T1 path, int key1, int key2) where T0 : CustomXmlPrinter => printer.SetXmlFileName((string)(object)path);
        internal static CustomXmlPrintResult PrintXmlWithTag<T0, T1, T2>(T2 printer, T0 tag, T1 value, int key1, int key2) where T2 : CustomXmlPrinter => printer.SetXmlObjectTag((string)(object)tag, (string)(object)value);
    }

    public partial class RowColumnDefinitions
    {
        internal static double GetElementHeight<T>(T element, int key1, int key2) where T : FrameworkElement => element.Height;
        /// <summary>An image's width for one pair of keys and its height for the other (the keys' XOR, as the obfuscator's cursor proxy chooses).</summary>
        internal static double GetImageSize<T>(T source, int key1, int key2) where T : ImageSource => ((key1 ^ key2) & 1) == 1 ? source.Width : source.Height;
        internal static object SubstringFrom<T>(T text, int start, int key1, int key2) => ((string)(object)text).Substring(start);
    }

    public partial class TextEdit
    {
        internal static void ConfigureFileDialog<T>(T dialog, bool restoreDirectory, int key1, char key2) where T : Microsoft.Win32.FileDialog => dialog.RestoreDirectory = restoreDirectory;
        internal static void ShowMessageBox<T>(T text, char key1, int key2) => MessageBox.Show((string)(object)text);
    }

    public partial class WarningShowAgain
    {
        internal static double ReadPointX(ref Point point, char key1, int key2) => point.X;
    }
}

namespace VALBETOR.CustomControls
{
    public partial class AliasName
    {
        internal static ImageSource GetImageSource<T>(T image, int key1, char key2) where T : Image => image.Source;
        internal static int GetSelectedIndex<T>(T selector, int key1, char key2) where T : Selector => selector.SelectedIndex;
    }

    public partial class XEllipse
    {
        internal static double ReadPointY(ref Point point, char key1, char key2) => point.Y;
        internal static double ReadWidth<T>(T element, int key1, int key2) where T : FrameworkElement => element.ActualWidth;
    }

    public partial class XImage
    {
        internal static object ConvertFromText<T0, T1, T2, T3>(T3 converter, T2 context, T0 culture, T1 text, int key1, int key2) where T0 : CultureInfo where T2 : ITypeDescriptorContext where T3 : TypeConverter => converter.ConvertFrom(context, culture, text);
        internal static double GetElementWidth<T>(T element, int key1, int key2) where T : FrameworkElement => element.Width;
        internal static void SetColumnWidth<T>(T column, GridLength width, char key1, int key2) where T : ColumnDefinition => column.Width = width;
    }

    public partial class XLine
    {
        internal static void ApplyRowSpan<T>(T element, int span, int key1, int key2) where T : UIElement => Grid.SetRowSpan(element, span);
        internal static CultureInfo ResolveCulture(int key1, int key2) => CultureInfo.CurrentCulture;
    }

    public partial class XRectangle
    {
        internal static ColumnDefinition GetColumnAt<T>(T columns, int index, int key1, char key2) where T : System.Collections.Generic.IList<ColumnDefinition> => columns[index];
        internal static string[] GetPrinterNames(int key1, int key2) => CustomPrint.GetAvailablePrinters();
    }
}

namespace VALBETOR.Utils
{
    public partial class PositioningInfo
    {
        internal static string GetTextBoxText<T>(T textBox, int key1, char key2) where T : TextBox => textBox.Text;
        internal static CustomXmlPrintResult PreviewXmlPrint<T>(T printer, ref string imagePath, char key1, int key2) where T : CustomXmlPrinter => printer.PreviewXml(out imagePath);
    }

    public partial class SimpleDoubleFontSizeConverter
    {
        internal static CultureInfo CreateCulture(string name, char key1, char key2) => new CultureInfo(name);
    }

    public partial class SimpleHAlignementConverter
    {
        internal static bool EvaluateStringTest<T0, T1>(T0 first, T1 second, char key1, int key2) where T0 : class where T1 : class => (string)(object)first == (string)(object)second;
        internal static string[] GetPageSizes<T>(T printer, int key1, char key2) where T : CustomPrint => printer.GetAvailablePageSizes();
        internal static bool IsNotANumber(double value, char key1, int key2) => double.IsNaN(value);
        /// <summary>Stands for the obfuscator's start-up of its hidden resources, which the stand-in decoders do not need.</summary>
        internal static void InitializeResources() { }
    }

    public partial class SimplePixelToMmConverter
    {
        internal static int GetCollectionCount<T>(T collection, int key1, char key2) where T : System.Collections.ICollection => collection.Count;
    }
}

namespace DeepSeaObfuscator
{
    internal sealed class ObfuscateAssemblyAttribute
    {
        internal static void SetThicknessLeft(ref Thickness thickness, double value, int key1, int key2) => thickness.Left = value;
    }
}

namespace VALBETOR.CustomControls
{
    internal static class ColorText
    {
        /// <summary>The colour of a "#AARRGGBB" text.</summary>
        internal static Color ToWindowsColor(this string text) => (Color)ColorConverter.ConvertFromString(text);
    }
}
