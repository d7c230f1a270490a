using System;
using System.Windows.Media;
using Custom.PowerToolApi;

namespace VALBETOR
{
    /// <summary>Reads the style of a font file; and the print-copies call the obfuscator parked here.</summary>
    public static class FontFileReader
    {
        /// <summary>Whether the font in the file is bold and whether it is italic (its first face).</summary>
        public static void GetStyleFlags(string file, FontFamily family, out bool isBold, out bool isItalic)
        {
            GlyphTypeface face = new GlyphTypeface(new Uri(System.IO.Path.GetFullPath(file)));
            isBold = face.Weight.ToOpenTypeWeight() >= System.Windows.FontWeights.Bold.ToOpenTypeWeight();
            isItalic = face.Style != System.Windows.FontStyles.Normal;
        }

        internal static CustomXmlPrintResult SetPrintCopies<T>(T printer, int copies, int key1, char key2) where T : CustomPrint => printer.SetCopies(copies);
    }
}
