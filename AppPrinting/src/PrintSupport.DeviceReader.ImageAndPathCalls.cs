/*
 * Thin static wrappers that send single calls to WMI objects, System.Drawing images and printer
 * settings, BitVector32, strings, file-system paths, Uri, Guid and IntPtr. Each method makes
 * exactly one framework call and returns its result unchanged. Generic parameters constrained only
 * to class are cast through object to string, so at run time they must hold a string or null, or
 * the cast throws InvalidCastException.
 */
namespace App.Printing
{
    internal sealed partial class PrintSupport
    {
        internal sealed partial class DeviceReader
        {
            internal static object ReadManagementValue<T0, T1>(T0 source, T1 propertyName, char check1, short check2) where T0 : System.Management.ManagementBaseObject where T1 : class
            {
                // The indexer reads the named WMI property and returns its value boxed as object,
                // so callers cast it to the type they expect.
                return source[(string)(object)propertyName];
            }

            internal static void RotateImage<T0>(T0 image, System.Drawing.RotateFlipType rotateFlipType, short check1, int check2) where T0 : System.Drawing.Image
            {
                // RotateFlip changes the given image in place and returns nothing, so every holder
                // of this image sees the rotation.
                image.RotateFlip(rotateFlipType);
            }

            internal static int MeasureImageHeight<T0>(T0 image, char check1, int check2) where T0 : System.Drawing.Image
            {
                return image.Height;
            }

            internal static int CreateBitMask(char check1, int check2)
            {
                // The parameterless overload always returns 1, the mask for the first bit;
                // chaining CreateMask(previous) then gives 2, 4 and so on.
                return System.Collections.Specialized.BitVector32.CreateMask();
            }

            internal static int ReadBitSection(ref System.Collections.Specialized.BitVector32 vector, System.Collections.Specialized.BitVector32.Section section, char check1, char check2)
            {
                // The vector is passed by ref so no copy of the struct is made, matching the write
                // method below.
                return vector[section];
            }

            internal static void WriteBitSection(ref System.Collections.Specialized.BitVector32 vector, System.Collections.Specialized.BitVector32.Section section, int value, int check1, int check2)
            {
                // BitVector32 is a struct, so the ref is what lets this write reach the caller's
                // variable; a by-value copy would take the change and then be discarded.
                vector[section] = value;
            }

            internal static string ReplaceText<T0, T1, T2>(T0 text, T1 oldValue, T2 newValue, short check1, short check2) where T0 : class where T1 : class where T2 : class
            {
                return ((string)(object)text).Replace((string)(object)oldValue, (string)(object)newValue);
            }

            internal static bool CheckPathExists<T0>(T0 path, char check1, int check2) where T0 : class
            {
                return System.IO.File.Exists((string)(object)path);
            }

            internal static string NormalizePathDirectory<T0>(T0 path, char check1, short check2) where T0 : class
            {
                // Returns only the directory part, for example a file in C:\a yields C:\a, and
                // null for a root path or null input; nothing is checked on disk.
                return System.IO.Path.GetDirectoryName((string)(object)path);
            }

            internal static bool DirectoryExists<T0>(T0 path, int check1, char check2) where T0 : class
            {
                return System.IO.Directory.Exists((string)(object)path);
            }

            internal static void SaveImage<T0, T1>(T0 image, T1 fileName, int check1, int check2) where T0 : System.Drawing.Image where T1 : class
            {
                image.Save((string)(object)fileName);
            }

            internal static bool TryParseUri<T0>(T0 uriString, System.UriKind uriKind, ref System.Uri result, short check1, char check2) where T0 : class
            {
                // On failure Uri.TryCreate sets result to null, overwriting the value the caller
                // passed in.
                return System.Uri.TryCreate((string)(object)uriString, uriKind, out result);
            }

            internal static System.Guid CreateGuid(short check1, char check2)
            {
                return System.Guid.NewGuid();
            }

            internal static long ConvertPointerToLong(ref System.IntPtr pointer, short check1, char check2)
            {
                return pointer.ToInt64();
            }

            internal static string ConcatToString<T0, T1>(T0 first, T1 second, int check1, short check2)
            {
                // The object overload of string.Concat is used, so a null argument adds an empty
                // string.
                return string.Concat(first, second);
            }

            internal static void SetPrinterName<T0, T1>(T0 settings, T1 printerName, int check1, int check2) where T0 : System.Drawing.Printing.PrinterSettings where T1 : class
            {
                settings.PrinterName = (string)(object)printerName;
            }

            internal static void SetCopies<T0>(T0 settings, short copies, short check1, char check2) where T0 : System.Drawing.Printing.PrinterSettings
            {
                settings.Copies = copies;
            }

            internal static float GetRectangleY(ref System.Drawing.RectangleF rectangle, short check1, int check2)
            {
                return rectangle.Y;
            }
        }
    }
}
