/*
 * Wraps single framework calls (XML writing, printing, adorners, cursors, fonts, paper sizes,
 * stream reads) in static helpers, and parses integers from decimal or hexadecimal text.
 * TryDecHexParse tries decimal first through TryParseIntValue, and falls back to hex only when a
 * string test on the input passes. The other helpers return the wrapped call's result directly.
 */
using System;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml;
using VALBETOR.CustomControls;
using Custom.PowerToolApi;
using ControlPropertiesTool.Utils;

namespace VALBETOR.Utils
{
    public class GenericConverter
    {
        public static bool TryDecHexParse(string value, out int ret
        )
        {
            int result = 0;
            bool success = false;
            // Decimal attempt with the default integer style. When it fails, int.TryParse leaves
            // result at 0.
            if (TryParseIntValue<string>(value, ref result, 456, 406))
            {
                success = true;
            }
            else if (SimpleHAlignementConverter.EvaluateStringTest<string, string>(value, SimpleTextToMmConverter.DecodeString(value, 6, 571030347), 'ƶ', 494))
            {
                object hexText = RowColumnDefinitions.SubstringFrom<string>(value, 2, 786, 845);
                // AllowHexSpecifier takes bare hex digits with no sign, so "1A" gives 26.
                // "FFFFFFFF" gives -1 because the bits are read as a signed int.
                if (int.TryParse((string)hexText, NumberStyles.AllowHexSpecifier, (IFormatProvider)XLine.ResolveCulture(542, 529), out result))
                {
                    success = true;
                }
            }
            // Every failed path leaves result at 0, so ret is 0 whenever false is returned.
            ret = result;
            return success;
        }

        [SecuritySafeCritical]
        internal static Color ResolveColor(int check1, char check2)
        {
            // Black is returned whatever the arguments.
            return Colors.Black;
        }

        [SecuritySafeCritical]
        internal static bool TryParseIntValue<T>(T value, ref int result, short check1, short check2) where T : class
        {
            // A value that is not a string becomes null, which int.TryParse rejects, setting
            // result to 0.
            return int.TryParse(value as string, out result);
        }

        [SecuritySafeCritical]
        internal static void WriteStringValue<TWriter, TValue>(TWriter writer, TValue text, char check1, short check2) where TWriter : XmlWriter where TValue : class
        {
            writer.WriteString(text as string);
        }

        [SecuritySafeCritical]
        internal static CustomXmlPrintResult ApplyPrinterName<TPrint, TValue>(TPrint print, TValue printerName, short check1, char check2) where TPrint : CustomPrint where TValue : class
        {
            // A printerName that is not a string is passed on as null.
            return print.SetPrinterName(printerName as string);
        }

        [SecuritySafeCritical]
        internal static Adorner[] GetAdornersOf<TLayer, TElement>(TLayer layer, TElement element, short check1, char check2) where TLayer : AdornerLayer where TElement : UIElement
        {
            return layer.GetAdorners(element);
        }

        [SecuritySafeCritical]
        internal static Cursor GetResizeCursor(int check1, char check2)
        {
            return Cursors.SizeWE;
        }

        [SecuritySafeCritical]
        internal static FontWeight GetFontWeight<T>(T control, int check1, char check2) where T : Control
        {
            return control.FontWeight;
        }

        [SecuritySafeCritical]
        internal static string GetPaperName<T>(T paperSize, int check1, short check2) where T : PaperSize
        {
            return paperSize.PaperName;
        }

        [SecuritySafeCritical]
        internal static int ReadFromStream<T>(T stream, byte[] buffer, int offset, int count, short check1, short check2) where T : Stream
        {
            // Returns the count actually read, which can be below count and is 0 at the end of the
            // stream.
            return stream.Read(buffer, offset, count);
        }
    }
}
