/*
 * Static pass-through helpers for printer settings, page settings, native memory, special folders,
 * console output and default network credentials, each handing its first arguments to one
 * framework member and returning that member's result. The generic parameters are constrained to
 * the framework types they wrap, so a caller gets compile-time checks on the argument types.
 * MatchStrings is the one helper whose extra arguments pick what it does. The helpers share no
 * state, so they can be called in any order.
 */
using System;
using System.Drawing.Printing;
using System.Net;
using System.Runtime.InteropServices;

namespace App.Printing
{
    internal sealed partial class PrintSupport
    {
        internal sealed partial class DeviceReader
        {
            internal sealed partial class Helpers
            {
                internal static bool GetIsValid<TSettings>(TSettings settings, short key, short salt) where TSettings : PrinterSettings
                {
                    return settings.IsValid;
                }

                internal static PageSettings GetDefaultPageSettings<TDocument>(TDocument document, char key, int salt) where TDocument : PrintDocument
                {
                    return document.DefaultPageSettings;
                }

                internal static void SetPaperSize<TPaperSize, TPageSettings>(TPageSettings pageSettings, TPaperSize paperSize, int key, char salt) where TPaperSize : PaperSize where TPageSettings : PageSettings
                {
                    pageSettings.PaperSize = paperSize;
                }

                /// <summary>
                /// Convert.ToInt32 rounds to the nearest integer with ties going to even, so 2.5
                /// gives 2 and 3.5 gives 4, and it throws OverflowException when the value falls
                /// outside the Int32 range.
                /// </summary>
                internal static int ConvertToInt(double value, int key, int salt)
                {
                    return Convert.ToInt32(value);
                }

                internal static PrinterSettings.PaperSizeCollection GetPaperSizes<TSettings>(TSettings settings, short key, char salt) where TSettings : PrinterSettings
                {
                    return settings.PaperSizes;
                }

                internal static string GetPaperName<TPaperSize>(TPaperSize paperSize, int key, short salt) where TPaperSize : PaperSize
                {
                    return paperSize.PaperName;
                }

                internal static int GetResolutionX<TResolution>(TResolution resolution, char key, int salt) where TResolution : PrinterResolution
                {
                    return resolution.X;
                }

                /// <summary>
                /// Both arguments are cast to string, so anything other than a string (or null)
                /// throws InvalidCastException here rather than returning false.
                /// </summary>
                internal static bool MatchStrings<TValue, TText>(TText text, TValue value, char mode, char salt) where TValue : class where TText : class
                {
                    string source = (string)(object)text;
                    string other = (string)(object)value;
                    // For example, mode ^ salt equal to 86 gives case 1 (Contains); any result
                    // outside 0 to 2 returns false. A null source throws for the StartsWith and
                    // Contains cases.
                    switch ((mode ^ salt) - 85)
                    {
                        case 0:
                            return source.StartsWith(other);
                        case 1:
                            return source.Contains(other);
                        case 2:
                            // Unlike the other cases, this one compares the whole string values
                            // with ordinal inequality.
                            return source != other;
                        default:
                            return false;
                    }
                }

                internal static int GetMarginBottom<TMargins>(TMargins margins, char key, short salt) where TMargins : Margins
                {
                    return margins.Bottom;
                }

                /// <summary>
                /// Reads four bytes at the address, so the pointer must point to readable memory
                /// holding at least that many bytes.
                /// </summary>
                internal static int ReadInt32At(IntPtr pointer, char key, int salt)
                {
                    return Marshal.ReadInt32(pointer);
                }

                internal static string GetFolderPathName(Environment.SpecialFolder folder, short key, short salt)
                {
                    return Environment.GetFolderPath(folder);
                }

                /// <summary>
                /// The argument is boxed and fills the {0} placeholder in the format string.
                /// </summary>
                internal static void WriteMessage<TFormat, TArgument>(TFormat format, TArgument argument, int key, int salt) where TFormat : class
                {
                    Console.WriteLine((string)(object)format, (object)argument);
                }

                internal static ICredentials GetDefaultCredentials(short key, short salt)
                {
                    return CredentialCache.DefaultCredentials;
                }
            }
        }
    }
}
