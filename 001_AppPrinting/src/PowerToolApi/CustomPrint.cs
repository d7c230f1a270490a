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
                document.PrintPage += (sender, e) => e.Graphics.DrawImage(image, 0, 0);
                if (withDialog && preview)
                {
                    using (PrintPreviewDialog dialog = new PrintPreviewDialog { Document = document }) dialog.ShowDialog();
                    return CustomXmlPrintResult.CXPR_OK;
                }
                if (withDialog)
                {
                    using (PrintDialog dialog = new PrintDialog { Document = document })
                    {
                        if (dialog.ShowDialog() != DialogResult.OK) return CustomXmlPrintResult.CXPR_CANCELLED;
                    }
                }
                if (!PrintSupport.DeviceReader.Helpers.GetIsValid<PrinterSettings>(document.PrinterSettings, 0, 0)) return CustomXmlPrintResult.CXPR_PRINTER_NOT_FOUND;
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

        public virtual void Dispose()
        {
        }
    }
}
