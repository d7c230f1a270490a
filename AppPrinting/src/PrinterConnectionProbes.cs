using System;
using Custom.PowerToolApi.Communication;

namespace App.Printing
{
    // The probes that PrinterScanner.ResolvePrinterConnection runs in turn; each answers from
    // PrinterScanner.ResolvePrinter, and a null port type means the probe did not match.
    internal static partial class Payloads
    {
        /// <summary>Serial probe: the port type, and through portName the serial port.</summary>
        internal static string ProbeSerial(string printerName, ref string portName)
        {
            object found = PrinterScanner.ResolvePrinter(printerName, out PrinterCommType commType);
            if (commType != PrinterCommType.SERIAL) return null;
            portName = found as string;
            return commType.ToString();
        }
    }

    internal static partial class ResourceTable
    {
        /// <summary>USB probe: the port type, or null when the printer is not on USB.</summary>
        internal static string ProbeUsb(string printerName)
        {
            PrinterScanner.ResolvePrinter(printerName, out PrinterCommType commType);
            return commType == PrinterCommType.USB ? commType.ToString() : null;
        }
    }

    internal static class NetworkProbe
    {
        /// <summary>Network probe: the address and port that ResolvePrinter joins with its separator.</summary>
        internal static bool TryGetAddress(string printerName, out string address, out int port)
        {
            address = null;
            port = 0;
            object found = PrinterScanner.ResolvePrinter(printerName, out PrinterCommType commType);
            if (commType != PrinterCommType.ETHERNET) return false;
            string[] parts = ((string)found).Split(new[] { DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585916241, 3, null) }, StringSplitOptions.None);
            address = parts[0];
            return parts.Length > 1 && int.TryParse(parts[1], out port);
        }
    }
}
