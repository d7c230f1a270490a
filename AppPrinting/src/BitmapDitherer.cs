/*
 * Turns an image file into a 1-bit black-and-white bitmap. DitherFile loads the image and can
 * rotate it 180 degrees. Dither then sets each pixel in place to pure black or white by error
 * diffusion, and ReduceBitDepth copies the result through GDI into a 1-bit DIB section with a
 * two-entry palette. The reduced bitmap is saved under a derived name and that path is handed
 * back; on any exception the original path is handed back instead.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace App.Printing
{
    internal sealed class BitmapDitherer
    {
        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        [DllImport("user32.dll")]
        private static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("gdi32.dll")]
        private static extern IntPtr CreateCompatibleDC(IntPtr hDC);

        [DllImport("user32.dll")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("gdi32.dll")]
        private static extern int DeleteDC(IntPtr hDC);

        [DllImport("gdi32.dll")]
        private static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

        [DllImport("gdi32.dll")]
        private static extern int BitBlt(IntPtr hdcDest, int xDest, int yDest, int wDest, int hDest, IntPtr hdcSource, int xSrc, int ySrc, int RasterOp);

        [DllImport("gdi32.dll")]
        private static extern IntPtr CreateDIBSection(IntPtr hdc, ref BitmapInfo bmi, uint Usage, out IntPtr bits, IntPtr hSection, uint dwOffset);

        /// <summary>
        /// A BITMAPINFOHEADER followed inline by a 256-entry color table, so one layout serves both
        /// the 1-bit and 8-bit palettes.
        /// </summary>
        internal struct BitmapInfo
        {
            /// <summary>
            /// Header size in bytes, excluding the color table: nine 4-byte fields plus two 2-byte
            /// fields gives 40.
            /// </summary>
            public uint Size;
            public int Width;
            public int Height;
            public short Planes;
            public short BitCount;
            public uint Compression;
            public uint SizeImage;
            public int XPelsPerMeter;
            public int YPelsPerMeter;
            public uint ClrUsed;
            public uint ClrImportant;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public uint[] Colors;
        }

        /// <summary>
        /// Raster operation passed to BitBlt that copies source pixels straight to the destination.
        /// </summary>
        private const int SrcCopy = 13369376;

        private const uint BiRgb = 0;


        /// <summary>
        /// Packs the components as blue in the low byte, then green, then red. Every call shown
        /// passes three equal values, so the argument order does not change the result.
        /// </summary>
        private static uint ToRgbQuad(int green, int red, int blue)
        {
            return unchecked((uint)(((blue) & 0xff) |
                               ((green << 8) & 0xff00) |
                               ((red << 16) & 0xff0000)));
        }

        private const uint DibRgbColors = 0;

        public static void DitherFile(string path, out string ditheredPath, bool rotate)
        {
            string outputPath;
            Bitmap source = null;
            Bitmap reduced = null;
            ditheredPath = null;
            try
            {
                // The output name is the input path cut at the last occurrence of one looked-up
                // string, with a second looked-up string appended. If the first string is absent,
                // LastIndexOf gives -1, Substring throws, and the catch falls back to the original
                // path.
                outputPath = string.Concat(
                    path.Substring(0, path.LastIndexOf(PrintSupport.DeviceReader.Helpers.GetString(4, 1035592025, typeof(ResourceTable.ResourceEntry)))),
                    PrintSupport.DeviceReader.Helpers.GetString(4, 1035592005, typeof(BitmapDitherer)));
                source = new Bitmap(path);
                if (rotate)
                    source.RotateFlip(RotateFlipType.Rotate180FlipNone);
                Dither(ref source);
                reduced = ReduceBitDepth(source, 1);
                // Carries the source DPI onto the saved file instead of whatever resolution the
                // converted bitmap reports.
                reduced.SetResolution(source.HorizontalResolution, source.VerticalResolution);
                reduced.Save(outputPath);
                source.Dispose();
                source = null;
                reduced.Dispose();
                reduced = null;
                ditheredPath = outputPath;
            }
            catch (Exception)
            {
                if (source != null)
                    source.Dispose();
                if (reduced != null)
                    reduced.Dispose();
                // Callers always receive a usable path, so a failed conversion prints the
                // unprocessed file.
                ditheredPath = path;
            }
        }

        /// <summary>
        /// Floyd–Steinberg dithering on a luma value, overwriting all three channels of each pixel
        /// with 0 or 255. Two row buffers hold the error carried into the current and the next scan
        /// line.
        /// </summary>
        private static unsafe void Dither(ref Bitmap bitmap)
        {
            double value, error;
            int threshold;
            byte white = 255;
            byte black = 0;

            threshold = 127;

            int width = bitmap.Width;
            int[] currentErrors = new int[width];
            int[] nextErrors = new int[width];
            for (int i = 0; i < width; i++)
            {
                currentErrors[i] = 0;
                nextErrors[i] = 0;
            }

            // Locking as 24bpp puts each pixel in memory as blue, green, red, which is why the
            // blue index comes first below.
            var data = bitmap.LockBits(new Rectangle(0, 0, width, bitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            int bytesPerPixel = 3;
            byte* scan0 = (byte*)data.Scan0;

            for (int j = 0; j < bitmap.Height; j++)
            {
                for (int i = 0; i < width; i++)
                {
                    // Moves the errors gathered for this row out of nextErrors and clears it, so
                    // the buffer can collect errors for the row below.
                    currentErrors[i] = nextErrors[i];
                    nextErrors[i] = 0;
                }

                int stride = data.Stride;
                // Rows are addressed by stride, not width times 3, because each locked row may be
                // padded.
                byte* row = scan0 + (j * stride);

                for (int i = 0; i < width; i++)
                {
                    int blueIndex = i * bytesPerPixel;
                    int greenIndex = blueIndex + 1;
                    int redIndex = blueIndex + 2;

                    byte red = row[redIndex];
                    byte green = row[greenIndex];
                    byte blue = row[blueIndex];

                    // Convert to grayscale
                    byte gray = (byte)(0.299 * red + 0.587 * green + 0.114 * blue);

                    // Clamps the corrected level to 0..255 before thresholding, so accumulated
                    // error cannot push the value out of range.
                    if (gray + currentErrors[i] >= 255)
                        value = 255D;
                    else if (gray + currentErrors[i] < 0)
                        value = 0D;
                    else
                        value = gray + currentErrors[i];

                    if (value > threshold)
                    {
                        row[redIndex] = row[greenIndex] = row[blueIndex] = white;
                        // A negative error darkens neighbors. Example: gray 200 with no carried
                        // error becomes white, error -55, and the right neighbor gets
                        // (int)(-55*7/16) = -24.
                        error = value - 255D;
                    }
                    else
                    {
                        row[redIndex] = row[greenIndex] = row[blueIndex] = black;
                        error = value;
                    }

                    // Apply error diffusion
                    if (i < width - 1)
                        currentErrors[i + 1] += (int)(error * (7D / 16D));

                    // The remaining weights are 5/16 below, 1/16 below-right and 3/16 below-left,
                    // each truncated toward zero. An error of 100 sends 43 right, 31 below, 6
                    // below-right and 18 below-left.
                    if (j < bitmap.Height - 1)
                        nextErrors[i] += (int)(error * (5D / 16D));
                    if (i < width - 1)
                        if (j < bitmap.Height - 1)
                            nextErrors[i + 1] += (int)(error * (1D / 16D));

                    if (i > 0)
                        if (j < bitmap.Height - 1)
                            nextErrors[i - 1] += (int)(error * (3D / 16D));
                }
            }

            bitmap.UnlockBits(data);
        }
        /// <summary>
        /// Only 1 or 8 bits per pixel are accepted. GDI maps each source pixel to the nearest entry
        /// of a black/white or 256-level gray palette during the blit.
        /// </summary>
        public static Bitmap ReduceBitDepth(Bitmap source, int bitsPerPixel)
        {
            int width, height;
            IntPtr hBitmap;
            BitmapInfo info;
            uint colorCount;
            uint index;
            IntPtr bits, hDib, screenDc, sourceDc;
            Bitmap result;
            if (bitsPerPixel != 1 && bitsPerPixel != 8)
                throw new ArgumentException(PrintSupport.DeviceReader.Helpers.GetString(2, 1035592015, typeof(DeepSeaObfuscator.ObfuscateAssemblyAttribute)), DeepSeaObfuscator.ObfuscateAssemblyAttribute.GetString(1585915940, 7, null));
            width = source.Width;
            height = source.Height;
            hBitmap = source.GetHbitmap();
            info = new BitmapInfo();
            info.Size = 40;
            info.Width = width;
            info.Height = height;
            info.Planes = 1;
            info.BitCount = (short)bitsPerPixel;
            info.Compression = BiRgb;
            // Rounds the width up to a multiple of 8 pixels and divides by 8, giving bytes for
            // 1-bit rows; a 10-pixel width counts as 2 bytes per row.
            info.SizeImage = (uint)(((width + 7) & ~7) * height / 8);
            info.XPelsPerMeter = 1000000;
            info.YPelsPerMeter = 1000000;
            // Palette size is 2 for 1 bit and 256 for 8 bits.
            colorCount = (uint)(1 << bitsPerPixel);
            info.ClrUsed = colorCount;
            info.ClrImportant = colorCount;
            info.Colors = new uint[256];
            // Index 0 is black and index 1 white. The 8-bit branch fills a linear gray ramp where
            // entry n has all three components equal to n.
            if (bitsPerPixel == 1) { info.Colors[0] = ToRgbQuad(0, 0, 0); info.Colors[1] = ToRgbQuad(255, 255, 255); }
            else for (index = 0; index < colorCount; index++) info.Colors[index] = ToRgbQuad((int)index, (int)index, (int)index);
            hDib = CreateDIBSection(IntPtr.Zero, ref info, DibRgbColors, out bits, IntPtr.Zero, 0);
            // Both memory DCs are created compatible with the screen DC, so the source and target
            // bitmaps can be selected and blitted between them.
            screenDc = GetDC(IntPtr.Zero);
            sourceDc = CreateCompatibleDC(screenDc);
            SelectObject(sourceDc, hBitmap);
            IntPtr targetDc = CreateCompatibleDC(screenDc);
            SelectObject(targetDc, hDib);
            BitBlt(targetDc, 0, 0, width, height, sourceDc, 0, 0, SrcCopy);
            result = (Bitmap)Image.FromHbitmap(hDib);
            // The memory DCs are deleted before the bitmaps selected into them, then the screen DC
            // is released and both GDI bitmaps are freed.
            DeleteDC(sourceDc);
            DeleteDC(targetDc);
            ReleaseDC(IntPtr.Zero, screenDc);
            DeleteObject(hBitmap);
            DeleteObject(hDib);

            return result;
        }
    }
}
