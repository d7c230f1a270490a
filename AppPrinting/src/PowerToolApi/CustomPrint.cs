using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using App.Printing;

namespace Custom.PowerToolApi
{
    /// <summary>
    /// Prints an image file on a named printer (the default printer when none is set), through
    /// the system's print spooler.
    /// </summary>
    public class CustomPrint : IDisposable
    {
        protected string printerName;
        protected CustomPrintMode printMode = CustomPrintMode.Default;
        protected CustomPrintOrientation orientation = CustomPrintOrientation.Portrait;
        protected string pageSizeName;
        protected float[] margins = new float[4];
        protected short copies = 1;
        protected Quality quality = Quality.NonDraft;

        public static string[] GetAvailablePrinters()
        {
            return PrintSupport.DeviceReader.GetInstalledPrinters(0, 0).Cast<string>().ToArray();
        }

        public CustomXmlPrintResult SetPrinterName(string name)
        {
            if (!GetAvailablePrinters().Contains(name)) return CustomXmlPrintResult.CXPR_PRINTER_NOT_FOUND;
            printerName = name;
            return CustomXmlPrintResult.CXPR_OK;
        }

        public CustomXmlPrintResult SetPrintMode(CustomPrintMode mode)
        {
            printMode = mode;
            return CustomXmlPrintResult.CXPR_OK;
        }

        public CustomXmlPrintResult SetOrientation(CustomPrintOrientation value)
        {
            orientation = value;
            return CustomXmlPrintResult.CXPR_OK;
        }

        /// <summary>The paper, by one of the printer's paper size names, used when printing.</summary>
        public CustomXmlPrintResult SetPageSizeName(string name)
        {
            pageSizeName = name;
            return CustomXmlPrintResult.CXPR_OK;
        }

        /// <summary>The paper size names of the chosen printer (the default printer when none is chosen).</summary>
        public string[] GetAvailablePageSizes()
        {
            PrinterSettings settings = new PrinterSettings();
            if (printerName != null) PrintSupport.DeviceReader.SetPrinterName<PrinterSettings, string>(settings, printerName, 0, 0);
            if (!PrintSupport.DeviceReader.Helpers.GetIsValid<PrinterSettings>(settings, 0, 0)) return new string[0];
            return PrintSupport.DeviceReader.Helpers.GetPaperSizes<PrinterSettings>(settings, 0, '\0').Cast<PaperSize>().Select(size => size.PaperName).ToArray();
        }

        /// <summary>The page margins in millimetres, used when printing.</summary>
        public CustomXmlPrintResult SetMargins(float left, float top, float right, float bottom)
        {
            margins = new[] { left, top, right, bottom };
            return CustomXmlPrintResult.CXPR_OK;
        }

        public CustomXmlPrintResult GetMargins(out float left, out float top, out float right, out float bottom)
        {
            left = margins[0];
            top = margins[1];
            right = margins[2];
            bottom = margins[3];
            return CustomXmlPrintResult.CXPR_OK;
        }

        public CustomXmlPrintResult SetCopies(int count)
        {
            if (count < 1 || count > short.MaxValue) return CustomXmlPrintResult.CXPR_PRINT_ERROR;
            copies = (short)count;
            return CustomXmlPrintResult.CXPR_OK;
        }

        /// <summary>Draft or full print quality (the printer's draft or high resolution).</summary>
        public CustomXmlPrintResult SetQuality(Quality value)
        {
            quality = value;
            return CustomXmlPrintResult.CXPR_OK;
        }

        /// <summary>Prints the image, after a print dialog when one is asked for.</summary>
        protected CustomXmlPrintResult PrintImage(string imagePath, bool withDialog, bool preview)
        {
            using (PrintDocument document = new PrintDocument())
            using (Image image = Image.FromFile(imagePath))
            {
                if (printerName != null) PrintSupport.DeviceReader.SetPrinterName<PrinterSettings, string>(document.PrinterSettings, printerName, 0, 0);
                PrintSupport.DeviceReader.SetOriginAtMargins<PrintDocument>(document, false, 0, '\0');
                document.DefaultPageSettings.Landscape = orientation == CustomPrintOrientation.Landscape;
                PaperSize paper = pageSizeName == null ? null : PrintSupport.DeviceReader.Helpers.GetPaperSizes<PrinterSettings>(document.PrinterSettings, 0, '\0').Cast<PaperSize>().FirstOrDefault(size => size.PaperName == pageSizeName);
                if (paper != null) document.DefaultPageSettings.PaperSize = paper;
                document.DefaultPageSettings.Margins = new Margins(Hundredths(margins[0]), Hundredths(margins[2]), Hundredths(margins[1]), Hundredths(margins[3]));
                document.PrinterSettings.Copies = copies;
                document.PrintPage += (sender, e) => e.Graphics.DrawImage(image, e.MarginBounds.Left, e.MarginBounds.Top);
                if (withDialog && !preview)
                {
                    using (PrintDialog dialog = new PrintDialog { Document = document })
                    {
                        if (dialog.ShowDialog() != DialogResult.OK) return CustomXmlPrintResult.CXPR_CANCELLED;
                    }
                }
                if (!PrintSupport.DeviceReader.Helpers.GetIsValid<PrinterSettings>(document.PrinterSettings, 0, 0)) return CustomXmlPrintResult.CXPR_PRINTER_NOT_FOUND;
                if (withDialog && preview)
                {
                    using (PrintPreviewDialog dialog = new PrintPreviewDialog { Document = document }) dialog.ShowDialog();
                    return CustomXmlPrintResult.CXPR_OK;
                }
                PrinterResolution resolution = document.PrinterSettings.PrinterResolutions.Cast<PrinterResolution>().FirstOrDefault(r => r.Kind == (quality == Quality.Draft ? PrinterResolutionKind.Draft : PrinterResolutionKind.High));
                if (resolution != null) document.DefaultPageSettings.PrinterResolution = resolution;
                try
                {
                    document.Print();
                }
                catch (Exception e)
                {
                    FileLogger.LogException(e);
                    return CustomXmlPrintResult.CXPR_PRINT_ERROR;
                }
                return CustomXmlPrintResult.CXPR_OK;
            }
        }

        private static int Hundredths(float millimetres)
        {
            return (int)Math.Round(millimetres / 25.4 * 100);
        }

        public virtual void Dispose()
        {
        }
    }
}
