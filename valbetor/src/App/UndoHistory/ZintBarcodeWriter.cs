using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Imaging;
using System.Xml;
using Microsoft.Win32;
using ControlPropertiesTool.Utils;
using VALBETOR.Utils;

namespace App.UndoHistory
{
    internal sealed class ZintBarcodeWriter
    {
        /// <summary>
        /// Option value that leaves the library's default untouched.
        /// </summary>
        private const int OptionNotSet = 1515870810;

        [DllImport("zint.dll", EntryPoint = "ZBarcode_Create", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr ZBarcode_Create();

        [DllImport("zint.dll", EntryPoint = "ZBarcode_Delete", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        private static extern void ZBarcode_Delete(IntPtr symbol);

        [DllImport("zint.dll", EntryPoint = "ZBarcode_Encode", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        private static extern int ZBarcode_Encode(ref BARCODE_SYMBOL_STRUCT symbol, byte[] text, int length);

        [DllImport("zint.dll", EntryPoint = "ZBarcode_Print", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        private static extern int ZBarcode_Print(ref BARCODE_SYMBOL_STRUCT symbol, int rotate_angle);

        /// <summary>
        /// Encodes the text into the symbol. In data mode (input_mode 0) the text is read as
        /// comma-separated hex bytes; if that fails, or in any other mode, backslash escapes
        /// are resolved and the text is passed as UTF-8.
        /// </summary>
        private int EncodeBarcode(ref BARCODE_SYMBOL_STRUCT symbol, string text, int length)
        {
            int rt;
            byte[] inputData = null;
            StringBuilder sb = new StringBuilder(text.Length + 1);
            int position = 0;
            int index = 0;

            // Data mode reads the text as comma-separated hex bytes, so "41,0D,ff" gives the bytes
            // 0x41, 0x0D and 0xFF. Any part that does not parse as a hex byte drops the whole list
            // and switches to mode 1.
            if (symbol.input_mode == 0)
            {
                bool isByteList = true;
                string[] parts = text.Split(new char[] { ',' });
                if (parts.Length <= 0)
                {
                    isByteList = false;
                }
                else
                {
                    inputData = new byte[parts.Length];
                    for (index = 0; index < parts.Length; index++)
                    {
                        byte value;
                        try
                        {
                            value = Convert.ToByte(parts[index], 16);
                        }
                        catch (Exception)
                        {
                            // Stops at the first bad part. The bytes already stored are ignored
                            // because the text is then rebuilt from the escape path.
                            isByteList = false;
                            break;
                        }
                        inputData[position] = value;
                        position++;
                    }
                }
                if (!isByteList)
                    symbol.input_mode = 1;
            }

            // Backslash escapes are resolved here: "\n" gives a newline, "\G" gives 0x1D and "\\"
            // gives one backslash. An unknown escape such as "\q" keeps the backslash, which is
            // copied on its own, and the next character follows on the next pass.
            if (symbol.input_mode != 0)
            {
                // Both counters are reset because the hex pass may have moved them before failing.
                index = 0;
                position = 0;
                do
                {
                    if (text[index] != '\\')
                    {
                        // Position always points at the end of the builder, so Insert appends
                        // here.
                        sb.Insert(position, text[index]);
                        index++;
                    }
                    else
                    {
                        char escaped = text[index + 1];
                        switch (escaped)
                        {
                            case '0':
                                sb.Insert(position, '\0');
                                index += 2;
                                break;
                            case 'E':
                                sb.Insert(position, '\u0004');
                                index += 2;
                                break;
                            case 'a':
                                sb.Insert(position, '\u0007');
                                index += 2;
                                break;
                            case 'b':
                                sb.Insert(position, '\u0008');
                                index += 2;
                                break;
                            case 't':
                                sb.Insert(position, '\t');
                                index += 2;
                                break;
                            case 'n':
                                sb.Insert(position, '\n');
                                index += 2;
                                break;
                            case 'v':
                                sb.Insert(position, '\u000B');
                                index += 2;
                                break;
                            case 'f':
                                sb.Insert(position, '\u000C');
                                index += 2;
                                break;
                            case 'r':
                                sb.Insert(position, '\r');
                                index += 2;
                                break;
                            case 'e':
                                sb.Insert(position, '\u001B');
                                index += 2;
                                break;
                            case 'G':
                                sb.Insert(position, '\u001D');
                                index += 2;
                                break;
                            case 'R':
                                sb.Insert(position, '\u001E');
                                index += 2;
                                break;
                            case '\\':
                                sb.Insert(position, '\\');
                                index += 2;
                                break;
                            default:
                                // Only the backslash is consumed, so the character after it is
                                // read again as an ordinary character.
                                sb.Insert(position, text[index]);
                                index++;
                                break;
                        }
                    }
                    position++;
                } while (index < length);

                // Characters above 0x7F become multi-byte UTF-8 sequences, so the byte count can
                // be larger than the character count.
                inputData = Encoding.UTF8.GetBytes(sb.ToString());
            }

            if (inputData is byte[])
            {
                // A zero byte is appended after the data for the native side, but the length
                // passed does not count it. For example, 3 data bytes give a 4-byte buffer and a
                // length of 3.
                byte[] nullTerminatedData = new byte[inputData.Length + 1];
                inputData.CopyTo(nullTerminatedData, 0);
                nullTerminatedData[inputData.Length] = 0x00;
                rt = ZBarcode_Encode(ref symbol, nullTerminatedData, inputData.Length);
            }
            else
                rt = -1;

            return rt;
        }

        /// <summary>
        /// Calls ZBarcode_Encode and ZBarcode_Print to generate the image file
        /// with <c>text</c> as input and <c>file</c> as output path.
        /// </summary>
        /// <param name="width">Receives twice the symbol width.</param>
        /// <param name="height">Receives twice the symbol height.</param>
        /// <param name="height_perc">Symbol height, -1 to keep the default.</param>
        /// <param name="scale">Scale factor, 0 to keep the default.</param>
        /// <param name="unicode">When false the human readable text is cleared before printing.</param>
        /// <param name="errtxt">Error text of the library when generation fails.</param>
        /// <returns>0 on success, -1 on error</returns>
        private int GenerateBarcode(int symbology, string text, int input_mode, string primary, int option_1, int option_2, int option_3, string file, ref int width, ref int height,
              int height_perc, float scale, bool unicode, out string errtxt)
        {
            int ret = 0;
            int rotate_angle = 0;

            errtxt = null;

            // The native library owns this symbol. Every path that leaves after this call deletes
            // it.
            IntPtr ptr = ZBarcode_Create();

            // The struct is a managed copy of the native symbol. Changes reach the library only
            // through the ref arguments of Encode and Print.
            BARCODE_SYMBOL_STRUCT symbol =
                (BARCODE_SYMBOL_STRUCT)Marshal.PtrToStructure(ptr, typeof(BARCODE_SYMBOL_STRUCT));

            // Defaults to mode 1. The caller's input_mode is used only when it lies in the range 0
            // to 4.
            symbol.input_mode = 1;
            if (height_perc != -1)
                symbol.height = height_perc;
            if (scale != 0)
                symbol.scale = scale;
            symbol.symbology = symbology;

            symbol.outfile = file;
            // OptionNotSet keeps the library's own value for each option.
            if (option_1 != OptionNotSet)
                symbol.option_1 = option_1;
            if (option_2 != OptionNotSet)
                symbol.option_2 = option_2;
            if (option_3 != OptionNotSet)
                symbol.option_3 = option_3;

            if (primary != null && primary.Length > 0)
                symbol.primary = primary;

            if (input_mode >= 0 && input_mode <= 4)
                symbol.input_mode = input_mode;

            ret = EncodeBarcode(ref symbol, text, text.Length);

            if (ret == 0)
            {
                // Clearing the text stops the human-readable line from being printed under the
                // symbol.
                if (!unicode)
                    symbol.text = null;

                ret = ZBarcode_Print(ref symbol, rotate_angle);
            }

            if (ret != 0)
            {
                // The error text is read from the managed copy before the native symbol is freed.
                errtxt = symbol.errtxt;
                ZBarcode_Delete(ptr);
                return -1;
            }

            // Both sizes are reported doubled, matching the 0.5 scale used for the measuring pass
            // in GenerateBitmap.
            width = symbol.width * 2;
            height = (int)(symbol.height * 2);

            try
            {
                ZBarcode_Delete(ptr);
            }
            catch (Exception)
            {
            }

            return 0;
        }

        /// <summary>
        /// Returns 0 for symbologies whose proportions are fixed and 1 for those
        /// whose height can be set independently of the width.
        /// </summary>
        /// <param name="symbology">Symbology id</param>
        public static int GetEncodingMode(int symbology)
        {
            int mode = 1;
            switch (symbology)
            {
                case 40:
                case 55:
                case 57:
                case 58:
                case 63:
                case 66:
                case 67:
                case 68:
                case 70:
                case 71:
                case 79:
                case 81:
                case 82:
                case 84:
                case 85:
                    mode = 0;
                    break;
                default:
                    mode = 1;
                    break;
            }
            return mode;
        }

        /// <summary>
        /// Generates the barcode into <c>file</c>, then generates it again with a scale
        /// (and height) chosen so that the image fits the requested width and height.
        /// </summary>
        /// <param name="width">Requested width in pixels, 0 or less to ignore</param>
        /// <param name="height">Requested height in pixels, 0 or less to ignore</param>
        /// <param name="errtxt">Error text of the library when generation fails.</param>
        /// <returns>0: Success; otherwise the error of the generation</returns>
        public int GenerateBitmap(int symbology, string text, int input_mode, string primary, int option_1, int option_2, int option_3, string file,
            int width, int height, bool show_text, out string errtxt)
        {
            int generation_status;
            errtxt = null;
            // Mode 0 symbols keep fixed proportions, so only the scale can be changed. Mode 1
            // symbols can also take a separate height.
            int mode = GetEncodingMode(symbology);
            int symbolWidth = 0;
            int symbolHeight = 0;

            // This first pass at scale 0.5 is a measurement only. The real size comes from the
            // image it writes.
            generation_status = GenerateBarcode(symbology, text, input_mode, primary, option_1, option_2, option_3, file, ref symbolWidth, ref symbolHeight,
                -1, 0.5f, show_text, out errtxt);
            if (generation_status != 0)
                return generation_status;

            int pixelWidth;
            int pixelHeight;
            // Only the pixel size is needed, so the frame is created lazily and the file is
            // released before it is regenerated.
            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
            {
                BitmapFrame frame = BitmapFrame.Create(fs, BitmapCreateOptions.DelayCreation, BitmapCacheOption.None);
                pixelHeight = frame.PixelHeight;
                pixelWidth = frame.PixelWidth;
            }

            // This is the part of the image below the symbol, taken up by the text. For example, a
            // 120-pixel-high image with a reported symbol height of 100 leaves 20.
            int textHeight = pixelHeight - symbolHeight;
            if (textHeight < 0)
                textHeight = 0;

            // With no requested size, the measuring image is kept as the result.
            if (width <= 0 && height <= 0)
                return generation_status;

            if (mode == 0)
            {
                float local_scale;
                if (width > 0)
                {
                    // The ratio is truncated to a whole number before it is halved, so the scale
                    // moves in steps of 0.5. For example, a width of 400 over 150 pixels gives
                    // 2.67, which becomes 2 and then a scale of 1.0.
                    float scaleX = (int)((float)width / (float)pixelWidth) * 0.5f;
                    if (height > 0)
                    {
                        float scaleY = (int)((float)height / (float)pixelHeight) * 0.5f;
                        // The smaller of the two scales is taken so the image fits both limits.
                        local_scale = scaleX > scaleY ? scaleY : scaleX;
                    }
                    else
                        local_scale = scaleX;
                }
                else
                    local_scale = (int)((float)height / (float)pixelHeight) * 0.5f;

                // This floor keeps the scale at or above that of the measuring pass, so a request
                // smaller than the measured image still produces it at 0.5.
                if (local_scale < 0.5f)
                    local_scale = 0.5f;

                generation_status = GenerateBarcode(symbology, text, input_mode, primary, option_1, option_2, option_3, file, ref symbolWidth, ref symbolHeight,
                    -1, local_scale, show_text, out errtxt);
            }
            else if (width > 0)
            {
                int barcodeHeight = -1;
                float local_scale = (int)((float)width / (float)pixelWidth) * 0.5f;
                if (local_scale < 0.5f)
                    local_scale = 0.5f;
                if (height > 0)
                    barcodeHeight = Convert.ToInt32((height / local_scale - textHeight) / 2f);

                generation_status = GenerateBarcode(symbology, text, input_mode, primary, option_1, option_2, option_3, file, ref symbolWidth, ref symbolHeight,
                    barcodeHeight, local_scale, show_text, out errtxt);
            }
            else if (height > textHeight)
            {
                // The text area is removed before halving. For example, a height of 220 with a
                // 20-pixel text area gives 100.
                int barcodeHeight = (height - textHeight) / 2;

                generation_status = GenerateBarcode(symbology, text, input_mode, primary, option_1, option_2, option_3, file, ref symbolWidth, ref symbolHeight,
                    barcodeHeight, 0f, show_text, out errtxt);
            }

            return generation_status;
        }

        [System.Security.SecuritySafeCritical]
        static ZintBarcodeWriter()
        {
            VALBETOR.Utils.SimpleHAlignementConverter.InitializeResources();
        }

        [System.Security.SecuritySafeCritical]
        internal static XmlElement SelectXmlElement<T0, T1>(T0 node, T1 name, int check, char seed)
            where T0 : XmlNode
            where T1 : class
        {
            // The name is cast through object, so anything other than a string throws
            // InvalidCastException.
            return node[(string)(object)name];
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetDialogFilter<T0, T1>(T1 dialog, T0 filter, char check, int seed)
            where T0 : class
            where T1 : FileDialog
        {
            dialog.Filter = (string)(object)filter;
        }

        [System.Security.SecuritySafeCritical]
        internal static int AddListItem<T0, T1>(T0 list, T1 item, int check, int seed) where T0 : ArrayList
        {
            return list.Add((object)item);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetFontSize<T0>(T0 control, double size, char check, short seed) where T0 : Control
        {
            control.FontSize = size;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetSelectedItem<T0, T1>(T1 selector, T0 item, int check, short seed) where T1 : Selector
        {
            selector.SelectedItem = (object)item;
        }

        [System.Security.SecuritySafeCritical]
        internal static void DeleteFile<T0>(T0 path, short check, int seed) where T0 : class
        {
            // The path is cast to string the same way, so any other type throws here.
            File.Delete((string)(object)path);
        }

        internal sealed class OptionsHolder
        {
            internal BarcodeZintOptions Options;

            internal OptionsHolder()
            {
            }
        }
    }
}
