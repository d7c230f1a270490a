/*
 * Takes a text snapshot of a canvas and later checks whether a canvas still produces that same
 * text. The constructor serializes the canvas in two passes with XmlCustomWriter. The first pass
 * writes a "transit" element holding the canvas and each IXControl child. The second pass writes
 * the canvas and control parameters. The two strings are joined and stored. IsEqual reruns both
 * passes on a given canvas and compares the result with the stored snapshot as exact strings.
 */
using System;
using System.Text;
using System.Windows.Controls;
using ControlPropertiesTool.CustomControls;
using ControlPropertiesTool.Utils;
using System.Xml;
using VALBETOR.CustomControls;
using Canvas = VALBETOR.Canvas;

namespace ControlPropertiesTool
{
    public partial class CanvasInfo
    {
        /// <summary>
        /// Holds the snapshot built in the constructor; IsEqual uses its Value as the reference
        /// text.
        /// </summary>
        private SimpleDoubleNoDecimalConverter.TextHolder canvasInfo;

        public CanvasInfo(Canvas canvas)
        {
            this.canvasInfo.Value = this.getCanvasInfoFirst(canvas);
            // IsEqual joins the passes in the same order, first then second, so this order must
            // match for equal canvases to compare equal.
            this.canvasInfo.Value = this.canvasInfo.Value + this.getCanvasInfoSecond(canvas);
        }

        private string getCanvasInfoFirst(Canvas canvas)
        {
            var builder = new StringBuilder();
            // Any exception is caught and ignored, so the method returns whatever reached the
            // builder before the failure, possibly an empty string.
            try
            {
                var writerSettings = new XmlWriterSettings();
                writerSettings.CheckCharacters = true;
                using(var xmlWriter = XmlWriter.Create(builder, writerSettings))
                {
                    var xmlCustomWriter = new XmlCustomWriter(xmlWriter, null, canvas.ReqResolution, false, false);
                    xmlWriter.WriteStartElement("transit");
                    xmlCustomWriter.WriteStartCanvas(canvas);

                    foreach (var element in canvas.MainGrid.Children)
                    {
                        // Children that do not implement IXControl are skipped and leave no trace
                        // in the output, so changes to them never affect IsEqual.
                        var control = element as IXControl;
                        if(control == null)
                            continue;

                        xmlCustomWriter.WriteIXControlElement(control);
                    }

                    xmlCustomWriter.WriteEndCanvas();
                    xmlWriter.WriteEndElement();
                    xmlWriter.Flush();
                    xmlWriter.Close();
                }

            } catch (Exception ex) {
            }
            return builder.ToString();
        }

        private string getCanvasInfoSecond(Canvas canvas)
        {
            var builder = new StringBuilder();
            try
            {
                var writerSettings = new XmlWriterSettings();
                writerSettings.CheckCharacters = true;
                using(var xmlWriter = XmlWriter.Create(builder, writerSettings))
                {
                    var xmlCustomWriter = new XmlCustomWriter(xmlWriter, null, canvas.ReqResolution, false, false);
                    // Unlike the first pass, no "transit" wrapper element is written around this
                    // output.
                    xmlCustomWriter.WriteStartCanvasParams(canvas);
                    foreach (var element in canvas.MainGrid.Children)
                    {
                        var control = element as IXControl;
                        if(control == null)
                            continue;

                        xmlCustomWriter.WriteIXControlElementParam(control);
                    }

                    xmlCustomWriter.WriteEndCanvasParams();

                    xmlWriter.Flush();
                    xmlWriter.Close();
                }

            } catch (Exception ex) {
            }

            return builder.ToString();
        }

        public bool IsEqual(Canvas canvas)
        {
            var isEqual = false;
            var canvasInfoFirst = this.getCanvasInfoFirst(canvas);
            canvasInfoFirst += this.getCanvasInfoSecond(canvas);
            // Without a stored snapshot, the result stays false whatever the canvas serializes to.
            if(this.canvasInfo.Value != null)
            {
                if(canvasInfoFirst is string)
                {
                    // String == is an ordinal comparison, so any difference in the writer's
                    // output, including formatting, counts as a change.
                    isEqual = ((string)canvasInfoFirst) == this.canvasInfo.Value;
                }
            }

            return isEqual;
        }
    }
}
