using System;
using System.Runtime.InteropServices;

namespace VALBETOR.Utils
{
    /// <summary>
    /// The barcode library's symbol (struct zint_symbol of zint 2.11, the version Debian serves and
    /// LabelDesigner.exe.config maps zint.dll to), field for field.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct BARCODE_SYMBOL_STRUCT
    {
        public int symbology;
        public float height;
        public float scale;
        public int whitespace_width;
        public int whitespace_height;
        public int border_width;
        public int output_options;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)] public string fgcolour;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)] public string bgcolour;
        public IntPtr fgcolor;
        public IntPtr bgcolor;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string outfile;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] public string primary;
        public int option_1;
        public int option_2;
        public int option_3;
        public int show_hrt;
        public int fontsize;
        public int input_mode;
        public int eci;
        public float dot_size;
        public float guard_descent;
        public int structapp_index;
        public int structapp_count;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] structapp_id;
        public int warn_level;
        public int debug;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] public string text;
        public int rows;
        public int width;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 200 * 144)] public byte[] encoded_data;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 200)] public float[] row_height;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100)] public string errtxt;
        public IntPtr bitmap;
        public int bitmap_width;
        public int bitmap_height;
        public IntPtr alphamap;
        public uint bitmap_byte_length;
        public IntPtr vector;
    }
}
