/*
 * Exposes single-member reads and writes on printer settings, print documents, images, serial
 * ports and the runtime environment through static generic methods, each of which returns or sets
 * exactly one property or call result. No state is kept between calls, so they can be called in
 * any order.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Runtime.InteropServices;

namespace App.Printing {
    internal sealed partial class PrintSupport {
        internal sealed partial class DeviceReader {
            internal static string GetPrinterName<T0>(T0 settings, char keyA, char keyB) where T0 : PrinterSettings {
                return settings.PrinterName;
            }

            internal static void SetOriginAtMargins<T0>(T0 document, bool value, short keyA, char keyB) where T0 : PrintDocument {
                document.OriginAtMargins = value;
            }

            /// <summary>
            /// The installed-printer list is read from the operating system on each access, so two
            /// calls may differ if printers are added or removed in between.
            /// </summary>
            internal static PrinterSettings.StringCollection GetInstalledPrinters(int keyA, int keyB) {
                return PrinterSettings.InstalledPrinters;
            }

            internal static int GetResolutionY<T0>(T0 resolution, int keyA, char keyB) where T0 : PrinterResolution {
                return resolution.Y;
            }

            /// <summary>
            /// Only the right margin is returned; the left, top and bottom values are not
            /// consulted.
            /// </summary>
            internal static int GetMarginSide<T0>(T0 margins, char keyA, char keyB) where T0 : Margins {
                return margins.Right;
            }

            internal static PixelFormat GetPixelFormat<T0>(T0 image, short keyA, short keyB) where T0 : Image {
                return image.PixelFormat;
            }

            /// <summary>
            /// Reads ANSI bytes up to the first null terminator; a zero pointer yields null.
            /// </summary>
            internal static string PtrToAnsiString(IntPtr pointer, short keyA, char keyB) {
                return Marshal.PtrToStringAnsi(pointer);
            }

            /// <summary>
            /// The format must actually be a string at run time, or the cast throws
            /// InvalidCastException; a null format gives the default general date and time pattern.
            /// </summary>
            internal static string FormatDate<T0>(ref DateTime date, T0 format, char keyA, int keyB) where T0 : class {
                return date.ToString((string)(object)format);
            }

            /// <summary>
            /// The result is "\r\n" on Windows and "\n" on Unix-like systems.
            /// </summary>
            internal static string GetNewLine(short keyA, char keyB) {
                return Environment.NewLine;
            }

            internal static StopBits GetStopBits<T0>(T0 port, char keyA, short keyB) where T0 : SerialPort {
                return port.StopBits;
            }

            internal static int GetDataBits<T0>(T0 port, short keyA, char keyB) where T0 : SerialPort {
                return port.DataBits;
            }
        }
    }
}
