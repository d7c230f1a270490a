using System;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using App.Printing;

namespace Custom.PowerToolApi
{
    /// <summary>
    /// Renders a label template (XML) with its object tags through XmlToImgEngine and previews
    /// or prints the image.
    /// </summary>
    public class CustomXmlPrinter : CustomPrint
    {
        private static readonly XmlToImgEngine engine = new XmlToImgEngine();
        private IntPtr handler = IntPtr.Zero;
        private readonly System.Collections.Generic.Dictionary<string, string> tagValues = new System.Collections.Generic.Dictionary<string, string>();

        /// <summary>The version of this printing API.</summary>
        public static string GetApiVersion()
        {
            return typeof(CustomXmlPrinter).Assembly.GetName().Version.ToString();
        }

        public CustomXmlPrintResult SetXmlFileName(string path)
        {
            if (!File.Exists(path)) return CustomXmlPrintResult.CXPR_FILE_NOT_FOUND;
            Dispose();
            tagValues.Clear();
            handler = engine.CreateHandler(path);
            return handler == IntPtr.Zero ? CustomXmlPrintResult.CXPR_ENGINE_ERROR : CustomXmlPrintResult.CXPR_OK;
        }

        public CustomXmlPrintResult SetXmlObjectTag(string tag, string value)
        {
            if (handler == IntPtr.Zero) return CustomXmlPrintResult.CXPR_NO_XML_FILE;
            if (engine.SetObjectTagDictionary(handler, tag, value) != 0) return CustomXmlPrintResult.CXPR_TAG_NOT_SET;
            tagValues[tag] = value;
            return CustomXmlPrintResult.CXPR_OK;
        }

        /// <summary>The value last given to an object tag of the loaded template.</summary>
        public CustomXmlPrintResult GetXmlObjectTag(string tag, out string value)
        {
            value = null;
            if (handler == IntPtr.Zero) return CustomXmlPrintResult.CXPR_NO_XML_FILE;
            return tagValues.TryGetValue(tag, out value) ? CustomXmlPrintResult.CXPR_OK : CustomXmlPrintResult.CXPR_TAG_NOT_SET;
        }

        /// <summary>The object tags and values that a parameter file lists.</summary>
        public CustomXmlPrintResult GetXmlObjectListFromParamFile(string path, out CustomDictionaryItem[] items)
        {
            items = null;
            if (handler == IntPtr.Zero) return CustomXmlPrintResult.CXPR_NO_XML_FILE;
            if (!File.Exists(path)) return CustomXmlPrintResult.CXPR_FILE_NOT_FOUND;
            if (engine.GetDictionaryFromParamFile(handler, path, out string tags, out string values) != 0) return CustomXmlPrintResult.CXPR_PARSING_ERROR;
            if (tags.Length == 0)
            {
                items = new CustomDictionaryItem[0];
                return CustomXmlPrintResult.CXPR_OK;
            }
            string[] valueList = values.Split(';');
            items = tags.Split(';').Select((tag, i) => new CustomDictionaryItem { Tag = tag, Value = i < valueList.Length ? valueList[i] : "" }).ToArray();
            return CustomXmlPrintResult.CXPR_OK;
        }

        public CustomXmlPrintResult GetXmlCheckCorrectParsing(out string info)
        {
            info = "";
            if (handler == IntPtr.Zero) return CustomXmlPrintResult.CXPR_NO_XML_FILE;
            int check = engine.ReadCheckResult(handler, out info);
            info = info.TrimEnd('\0');
            return check == 0 ? CustomXmlPrintResult.CXPR_OK : CustomXmlPrintResult.CXPR_PARSING_ERROR;
        }

        /// <summary>The font families installed on the system.</summary>
        public string[] GetAvailableSystemFontList()
        {
            using (InstalledFontCollection fonts = new InstalledFontCollection())
            {
                return fonts.Families.Select(family => family.Name).ToArray();
            }
        }

        /// <summary>The fonts the template renderer can draw.</summary>
        public string[] GetXmlAvailableFontList()
        {
            return engine.GetAvailableFonts();
        }

        /// <summary>Renders the template with its tags into a new temporary image file.</summary>
        public CustomXmlPrintResult PreviewXml(out string imagePath)
        {
            imagePath = null;
            if (handler == IntPtr.Zero) return CustomXmlPrintResult.CXPR_NO_XML_FILE;
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".bmp");
            if (engine.CreateImage(handler, path) != 0) return CustomXmlPrintResult.CXPR_ENGINE_ERROR;
            imagePath = path;
            return CustomXmlPrintResult.CXPR_OK;
        }

        /// <summary>Renders and prints on the chosen printer; dither makes the image black and white first.</summary>
        public CustomXmlPrintResult PrintXml(bool rotate, bool dither)
        {
            return RenderAndPrint(rotate, dither, false, false);
        }

        public CustomXmlPrintResult PrintXmlFromDialog(bool preview)
        {
            return RenderAndPrint(false, false, true, preview);
        }

        private CustomXmlPrintResult RenderAndPrint(bool rotate, bool dither, bool withDialog, bool preview)
        {
            CustomXmlPrintResult result = PreviewXml(out string imagePath);
            if (result != CustomXmlPrintResult.CXPR_OK) return result;
            string printed = imagePath;
            try
            {
                if (dither || rotate) BitmapDitherer.DitherFile(imagePath, out printed, rotate);
                return PrintImage(printed, withDialog, preview);
            }
            finally
            {
                File.Delete(imagePath);
                if (printed != imagePath) File.Delete(printed);
            }
        }

        public override void Dispose()
        {
            if (handler != IntPtr.Zero) engine.ReleaseHandler(handler);
            handler = IntPtr.Zero;
        }
    }
}
