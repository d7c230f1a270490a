using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using ControlPropertiesTool.CustomControls;
using VALBETOR;
using VALBETOR.CustomControls;
using App.UndoHistory;

namespace ControlPropertiesTool.Utils
{
    /// <summary>
    /// Writes a label: the layout (the canvas's grid and each element with its place, size and
    /// content, under the element and attribute names XmlCustomReader reads them by), or the
    /// parameter file (one &lt;param tag="element.property" value="..."/&gt; per content value, the
    /// form the printing API reads object tags from). Sizes are scaled by DpiMultiplier.
    /// </summary>
    public partial class XmlCustomWriter
    {
        private readonly XmlWriter writer;
        private readonly int resolution;

        public XmlCustomWriter(XmlWriter writer, string document, int resolution, bool saveAsProject, bool saveParamsAsProject)
        {
            this.writer = writer;
            this.resolution = resolution;
        }

        /// <summary>New resolution over the canvas's own, e.g. 1.5 when a 200 dpi label is saved at 300 dpi.</summary>
        public double DpiMultiplier { get; set; } = 1;

        /// <summary>
        /// STAND-IN for the obfuscator's hidden-string decoder behind this name: it decodes nothing
        /// and returns an opaque token made from its arguments, never the plain string.
        /// </summary>
        internal static string LookupString(object owner, int key, int length) => HiddenString.Token(key, length);

        internal static DependencyObject GetParentElement<T>(T element, char key1, char key2) where T : FrameworkElement => element.Parent;

        public void WriteStartCanvas(VALBETOR.Canvas canvas)
        {
            writer.WriteStartElement(XmlCustomConst.DecodeString(null, 1034390855, 5));
            writer.WriteAttributeString(SimpleTextToMmConverter.DecodeString(null, 7, 571029829), SimpleTextToMmConverter.DecodeString(null, 1, 571029880));
            writer.WriteAttributeString(XmlCustomConst.DecodeString(null, 1034390807, 4), canvas.Name);
            Value(SimpleTextToMmConverter.DecodeString(null, 5, 571029821), Scaled(canvas.ReqWidth));
            Value(SimpleTextToMmConverter.DecodeString(null, 7, 571029815), Scaled(canvas.ReqHeight));
            Value(SimpleTextToMmConverter.DecodeString(null, 2, 571029872), Scaled(resolution));
            Value(SimpleTextToMmConverter.DecodeString(null, 5, 571029836), ThicknessText(canvas.ReqMargin));
        }

        public void WriteIXControlElement(IXControl control)
        {
            FrameworkElement element = (FrameworkElement)control;
            writer.WriteStartElement(ExportTo.GetResourceString(null, typeof(HistoryGroup), 0, 1863427065));
            writer.WriteAttributeString(SimpleTextToMmConverter.DecodeString(null, 7, 571029829), TypeName(control));
            writer.WriteAttributeString(XmlCustomConst.DecodeString(null, 1034390807, 4), element.Name);
            Value(XmlCustomConst.DecodeString(null, 1034390991, 8), control.Hidden.ToString());
            Value(SimpleTextToMmConverter.DecodeString(null, 8, 571029792), control.Row.ToString());
            Value(XmlCustomConst.DecodeString(null, 1034390836, 8), control.Column.ToString());
            Value(SimpleTextToMmConverter.DecodeString(null, 5, 571029795), control.RowSpan.ToString());
            Value(XmlCustomConst.DecodeString(null, 1034390837, 0), control.ColumnSpan.ToString());
            Value(SimpleTextToMmConverter.DecodeString(null, 2, 571029818), Scaled(element.Width));
            Value(SimpleTextToMmConverter.DecodeString(null, 0, 571029808), Scaled(element.Height));
            Value(SimpleTextToMmConverter.DecodeString(null, 1, 571029832), ThicknessText(element.Margin));
            Value(XmlCustomConst.DecodeString(null, 1034390815, 3), control.Rotation.ToString());
            if (control is XTextBox)
            {
                XTextBox textBox = (XTextBox)control;
                Value(ExportTo.GetResourceString(null, typeof(BarcodeObjType), 4, 1863426997), textBox.Text);
                Value(XmlCustomConst.DecodeString(null, 1034390911, 6), textBox.FontFamily.Source);
                Value(XmlCustomConst.DecodeString(null, 1034390714, 4), textBox.Bold.ToString());
                Value(SimpleTextToMmConverter.DecodeString(null, 3, 571029903), textBox.Italic.ToString());
            }
            else if (control is XBarcodeBox)
            {
                XBarcodeBox barcode = (XBarcodeBox)control;
                Value(ExportTo.GetResourceString(null, typeof(RowColumnDefType), 5, 1863426977), barcode.BarcodeType.ToString());
                Value(ExportTo.GetResourceString(null, typeof(AliasName), 8, 1863427001), barcode.BarcodeValue);
            }
            else if (control is XImage)
            {
                Value(XmlCustomConst.DecodeString(null, 1034390796, 0), ((XImage)control).Aspect.ToString());
            }
            else if (control is XRectangle)
            {
                Value(ExportTo.GetResourceString(null, typeof(HistoryEntry), 5, 1863426968), ((XRectangle)control).Radius.ToString());
            }
            else if (control is XLine)
            {
                Value(ExportTo.GetResourceString(null, typeof(TextEdit.TextEditOptions), 4, 1863427004), Scaled(((XLine)control).LineLength));
            }
            writer.WriteEndElement();
        }

        public void WriteEndCanvas()
        {
            writer.WriteEndElement();
        }

        public void WriteStartCanvasParams(VALBETOR.Canvas canvas)
        {
            writer.WriteStartElement("params");
        }

        /// <summary>The content values of an element that a print can replace: a text's text, a barcode's value.</summary>
        public void WriteIXControlElementParam(IXControl control)
        {
            string name = ((FrameworkElement)control).Name;
            if (control is XTextBox)
                Param(name + ".text", ((XTextBox)control).Text);
            else if (control is XBarcodeBox)
                Param(name + ".value", ((XBarcodeBox)control).BarcodeValue);
        }

        public void WriteEndCanvasParams()
        {
            writer.WriteEndElement();
        }

        private static string TypeName(IXControl control)
        {
            if (control is XImage) return LookupString(null, 1181184785, 0);
            if (control is XTextBox) return ExportTo.GetResourceString(null, typeof(ProjectFile), 3, 1863426994);
            if (control is XBarcodeBox) return SimpleTextToMmConverter.DecodeString(null, 1, 571029840);
            if (control is XRectangle) return XmlCustomConst.DecodeString(null, 1034390797, 8);
            if (control is XEllipse) return ExportTo.GetResourceString(null, typeof(PropertyModel), 3, 1863426957);
            return SimpleTextToMmConverter.DecodeString(null, 7, 571029853);
        }

        private void Value(string element, string value)
        {
            writer.WriteElementString(element, value ?? "");
        }

        private void Param(string tag, string value)
        {
            writer.WriteStartElement("param");
            writer.WriteAttributeString("tag", tag);
            writer.WriteAttributeString("value", value ?? "");
            writer.WriteEndElement();
        }

        private string Scaled(double size)
        {
            return double.IsNaN(size) ? "" : Math.Round(size * DpiMultiplier).ToString(CultureInfo.InvariantCulture);
        }

        private string ThicknessText(Thickness margin)
        {
            return string.Join(",", new[] { Scaled(margin.Left), Scaled(margin.Top), Scaled(margin.Right), Scaled(margin.Bottom) });
        }

        /// <summary>The choices of the new-label window: unit index, width (Length), resolution (Offset), printer (Title) and file name (Text).</summary>
        internal sealed class CellInfo
        {
            internal int Index;
            internal int Length;
            internal int Offset;
            internal string Title;
            internal string Text;
        }
    }
}
