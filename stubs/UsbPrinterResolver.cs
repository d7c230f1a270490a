// STAND-IN for the Windows device lookup that finds a USB printer's device path (a device
// interface of the USB printing class). No such device exists here: the spooler name of an
// installed printer stands for its link, and any other name is refused.
using System;
using System.Drawing.Printing;

namespace App.Printing
{
    internal static class UsbPrinterResolver
    {
        internal static string GetSymbolicLink(string printerName)
        {
            foreach (string installed in PrinterSettings.InstalledPrinters)
            {
                if (installed == printerName) return installed;
            }
            throw new ArgumentException(printerName);
        }
    }
}
