/*
 * Lists printers, printer ports and devices through System.Management and writes their details to
 * the console, and resolves a named printer to a connection kind and an address. ListPrinters and
 * ShowPrinterPorts run several passes over printer instances, and each pass asks the same
 * ManagementClass for a fresh instance collection. Printers are joined to ports by comparing one
 * printer property with one port property. ResolvePrinter stops at the first printer whose name
 * matches, then picks serial, USB or network handling from its port-type text; the serial case
 * reads the registry through ReadRegistryValue. ResolvePrinterConnection asks three probes in a
 * fixed order and keeps the first that succeeds. The class has no fields, so calls share no state.
 */
using System;
using System.IO.Ports;
using System.Management;
using System.Security.AccessControl;
using Custom.PowerToolApi.Communication;
using Microsoft.Win32;

namespace App.Printing
{
    internal sealed class PrinterScanner
    {
        /// <summary>
        /// Writes a console report in up to five sections: a two-value line per printer, serial
        /// settings for the printers that pass a pattern test, printer-to-port matches, one value
        /// for the printers that pass a second pattern test, and one line per device. It then waits
        /// for the user to press Enter. Exceptions from the device pass are not caught here and end
        /// the method.
        /// </summary>
        public static void ListPrinters()
        {
            ManagementClass printerClass = new ManagementClass(PrintSupport.DeviceReader.Helpers.Ⴄ(0, 1035591909, typeof(FileLogger)));
            // Only the printer count check below uses this collection. Every printer pass calls
            // GetManagementInstances on printerClass again, so each pass sees the printers present
            // at the moment it starts.
            ManagementObjectCollection printers = PrintSupport.DeviceReader.Helpers.Converters.GetManagementInstances<ManagementClass>(printerClass, 'Ź', 264);
            ManagementClass portClass = new ManagementClass(DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585915930, 2, null));
            ManagementObjectCollection ports = PrintSupport.DeviceReader.Helpers.Converters.GetManagementInstances<ManagementClass>(portClass, 'Ȓ', 611);
            ManagementClass deviceClass = new ManagementClass(PrintSupport.DeviceReader.Helpers.Ⴄ(1, 1035596483, typeof(PrintSupport)));
            // The returned collection is discarded. The device pass at the end of the method calls
            // GetInstances on deviceClass directly instead.
            PrintSupport.DeviceReader.Helpers.Converters.GetManagementInstances<ManagementClass>(deviceClass, '\u0086', 247);

            // All output sits inside this check, including the port and device sections. When the
            // printer count is zero, nothing is printed and the method only waits at
            // Console.ReadLine.
            if (PrintSupport.DeviceReader.Helpers.GetCount<ManagementObjectCollection>(printers, 'Λ', 'β') != 0)
            {
                PrintSupport.WriteMessage<string>(PrintSupport.DeviceReader.DecodeString(6, 7, 'õ', 2021679537), 632, 542);
                PrintSupport.WriteMessage<string>(DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585915043, 6, null), 37, 67);

                using (ManagementObjectCollection.ManagementObjectEnumerator enumerator = DeepSeaObfuscator.ObfuscateAssemblyAttribute.GetEnumerator<ManagementObjectCollection>(PrintSupport.DeviceReader.Helpers.Converters.GetManagementInstances<ManagementClass>(printerClass, '˲', 643), 228, 194))
                {
                    while (enumerator.MoveNext())
                    {
                        ManagementObject printer = (ManagementObject)enumerator.Current;
                        // Writes two values per printer. Only the first is passed through
                        // ToStringValue; the second goes to WriteFormatted as it was read.
                        PrintSupport.WriteFormatted<object, object, string>(DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585915221, 8, null), PrintSupport.ToStringValue<object>(PrintSupport.DeviceReader.ReadManagementValue<ManagementBaseObject, string>(printer, DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585916005, 3, null), 'Ϳ', 825), 613, 'Ȋ'), PrintSupport.DeviceReader.ReadManagementValue<ManagementBaseObject, string>(printer, DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585916011, 4, null), 'ý', 187), 373, 373);
                    }
                }

                PrintSupport.WriteMessage<string>(PrintSupport.DeviceReader.DecodeString(7, 4, '"', 2021679566), 22, 112);

                using (ManagementObjectCollection.ManagementObjectEnumerator enumerator = DeepSeaObfuscator.ObfuscateAssemblyAttribute.GetEnumerator<ManagementObjectCollection>(PrintSupport.DeviceReader.Helpers.Converters.GetManagementInstances<ManagementClass>(printerClass, 'ɢ', 531), 580, 610))
                {
                    while (enumerator.MoveNext())
                    {
                        ManagementObject printer = (ManagementObject)enumerator.Current;
                        // Skips printers whose property does not pass MatchStrings against the
                        // pattern, so only matching printers get a serial settings line.
                        if (!PrintSupport.DeviceReader.Helpers.MatchStrings<string, string>(PrintSupport.ToStringValue<object>(PrintSupport.DeviceReader.ReadManagementValue<ManagementBaseObject, string>(printer, DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585916015, 0, null), 'đ', 343), 203, '¤'), DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585916242, 4, null), '*', '\u007F'))
                        {
                            continue;
                        }
                        // The SerialPort is built from a printer property and is not opened in
                        // this method. The values below are read from this object and not from any
                        // exchange with the device.
                        SerialPort serialPort = new SerialPort(PrintSupport.ToStringValue<object>(PrintSupport.DeviceReader.ReadManagementValue<ManagementBaseObject, string>(printer, DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585916012, 3, null), '̾', 888), 730, 'ʵ'));
                        string format = PrintSupport.DeviceReader.Helpers.Ⴄ(7, 1035596490, typeof(ႰႣ));
                        // Seven slots fill the placeholders of the format string: a printer
                        // property, then port name, handshake, stop bits, data bits, parity and
                        // baud rate as read from the SerialPort.
                        object[] values = new object[7];
                        values[0] = PrintSupport.ToStringValue<object>(PrintSupport.DeviceReader.ReadManagementValue<ManagementBaseObject, string>(printer, DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585916007, 1, null), 'á', 167), 750, 'ʁ');
                        values[1] = PrintSupport.DeviceReader.Helpers.Converters.ReadPortName<SerialPort>(serialPort, 146, 134);
                        values[2] = PrintSupport.ToStringValue<object>(DeepSeaObfuscator.ObfuscateAssemblyAttribute.GetHandshake<SerialPort>(serialPort, 609, 'Ȏ'), 578, 'ȭ');
                        values[3] = PrintSupport.DeviceReader.GetStopBits<SerialPort>(serialPort, 'Ȕ', 584);
                        values[4] = PrintSupport.DeviceReader.GetDataBits<SerialPort>(serialPort, 486, 'Ǵ');
                        values[5] = PrintSupport.DeviceReader.Helpers.Converters.ReadParity<SerialPort>(serialPort, 'ȿ', 'Ȱ');
                        values[6] = PrintSupport.GetBaudRate<SerialPort>(serialPort, 182, 202);
                        PrintSupport.DeviceReader.Helpers.Converters.WriteLine<string>(format, values, 524, 'ə');
                    }
                }

                PrintSupport.WriteMessage<string>(PrintSupport.DeviceReader.DecodeString(6, 7, 'ú', 2021679589), 88, 62);

                // The port join runs only when the port collection is non-empty. The pattern pass
                // and the device pass that follow run either way, as long as printers were found.
                if (PrintSupport.DeviceReader.Helpers.GetCount<ManagementObjectCollection>(ports, 'o', 'F') != 0)
                {
                    using (ManagementObjectCollection.ManagementObjectEnumerator printerEnumerator = DeepSeaObfuscator.ObfuscateAssemblyAttribute.GetEnumerator<ManagementObjectCollection>(PrintSupport.DeviceReader.Helpers.Converters.GetManagementInstances<ManagementClass>(printerClass, 'ɟ', 558), 760, 734))
                    {
                        while (printerEnumerator.MoveNext())
                        {
                            ManagementObject printer = (ManagementObject)printerEnumerator.Current;
                            // The port query is issued again for every printer, so the join costs
                            // one port enumeration per printer. A printer whose value matches
                            // several ports is printed once per match.
                            using (ManagementObjectCollection.ManagementObjectEnumerator portEnumerator = DeepSeaObfuscator.ObfuscateAssemblyAttribute.GetEnumerator<ManagementObjectCollection>(PrintSupport.DeviceReader.Helpers.Converters.GetManagementInstances<ManagementClass>(portClass, 'ɩ', 536), 954, 924))
                            {
                                while (portEnumerator.MoveNext())
                                {
                                    ManagementObject port = (ManagementObject)portEnumerator.Current;
                                    string printerPort = PrintSupport.ToStringValue<object>(PrintSupport.DeviceReader.ReadManagementValue<ManagementBaseObject, string>(printer, DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585916015, 0, null), '͐', 790), 107, '\u0004');
                                    string portName = PrintSupport.ToStringValue<object>(PrintSupport.DeviceReader.ReadManagementValue<ManagementBaseObject, string>(port, DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585916007, 1, null), 'Ʒ', 497), 301, 'ł');
                                    // Compares the printer's port value with the port's name
                                    // through AreStringsEqual. Pairs that differ are skipped, so a
                                    // printer with no matching port produces no line.
                                    if (!PrintSupport.DeviceReader.Helpers.AreStringsEqual<string, string>(printerPort, portName, 418, 485))
                                    {
                                        continue;
                                    }
                                    string format = PrintSupport.DeviceReader.Helpers.Ⴄ(2, 1035596609, typeof(PrinterScanner));
                                    // Four values per matched pair: two printer properties
                                    // followed by two port properties. Only the first passes
                                    // through ToStringValue; the rest are written as read.
                                    object[] values = new object[4];
                                    values[0] = PrintSupport.ToStringValue<object>(PrintSupport.DeviceReader.ReadManagementValue<ManagementBaseObject, string>(printer, DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585916004, 2, null), 'ͷ', 817), 119, '\u0018');
                                    values[1] = PrintSupport.DeviceReader.ReadManagementValue<ManagementBaseObject, string>(printer, DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585916014, 1, null), 'Ʉ', 514);
                                    values[2] = PrintSupport.DeviceReader.ReadManagementValue<ManagementBaseObject, string>(port, PrintSupport.DeviceReader.DecodeString(11, 7, 'à', 2021682699), 'ņ', 256);
                                    values[3] = PrintSupport.DeviceReader.ReadManagementValue<ManagementBaseObject, string>(port, DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585915952, 3, null), '²', 244);
                                    PrintSupport.DeviceReader.Helpers.Converters.WriteLine<string>(format, values, 370, 'ħ');
                                }
                            }
                        }
                    }
                }

                PrintSupport.WriteMessage<string>(PrintSupport.DeviceReader.Helpers.Ⴄ(2, 1035596686, typeof(BitmapDitherer.BitmapInfo)), 773, 867);

                using (ManagementObjectCollection.ManagementObjectEnumerator enumerator = DeepSeaObfuscator.ObfuscateAssemblyAttribute.GetEnumerator<ManagementObjectCollection>(PrintSupport.DeviceReader.Helpers.Converters.GetManagementInstances<ManagementClass>(printerClass, 'Λ', 1002), 1017, 991))
                {
                    while (enumerator.MoveNext())
                    {
                        ManagementObject printer = (ManagementObject)enumerator.Current;
                        // Second pattern filter: only printers whose property passes MatchStrings
                        // produce a line, which carries one printer property.
                        if (!PrintSupport.DeviceReader.Helpers.MatchStrings<string, string>(PrintSupport.ToStringValue<object>(PrintSupport.DeviceReader.ReadManagementValue<ManagementBaseObject, string>(printer, DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585916007, 8, null), '͡', 807), 983, 'θ'), DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585915232, 0, null), 'ź', 'į'))
                        {
                            continue;
                        }
                        PrintSupport.DeviceReader.Helpers.WriteMessage<string, object>(DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585915238, 0, null), PrintSupport.ToStringValue<object>(PrintSupport.DeviceReader.ReadManagementValue<ManagementBaseObject, string>(printer, DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585916004, 2, null), 'Υ', 995), 916, 'ϻ'), 384, 386);
                    }
                }

                PrintSupport.WriteMessage<string>(PrintSupport.DeviceReader.DecodeString(15, 8, 'O', 2021679379), 710, 672);

                // Iterates deviceClass.GetInstances() with foreach. A cast failure or a null
                // property here throws, and nothing in this method catches it.
                foreach (ManagementObject device in deviceClass.GetInstances())
                {
                    // Calling ToString on the indexer result throws NullReferenceException when
                    // the property is null. StartsWith with a single string argument uses the
                    // current culture's comparison. Devices whose text does not begin with the
                    // prefix are skipped.
                    if (!device[PrintSupport.DeviceReader.DecodeString(13, 2, '¸', 2021679412)].ToString().StartsWith(DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585915236, 4, null)))
                    {
                        continue;
                    }

                    // Each index is -1 when its marker is absent. The two searches use separate
                    // markers, and the branches below handle each result separately.
                    int firstIndex = device[PrintSupport.DeviceReader.DecodeString(4, 6, '\u0085', 2021679408)].ToString().IndexOf(PrintSupport.DeviceReader.Helpers.Ⴄ(4, 1035596772, typeof(ႤႷ)));
                    int secondIndex = device[PrintSupport.DeviceReader.DecodeString(10, 7, 'g', 2021679409)].ToString().IndexOf(DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585915159, 1, null));

                    string firstId;
                    // When the marker is missing, a fixed fallback string from the helper replaces
                    // the id, so the output line always has four values.
                    if (firstIndex == -1)
                    {
                        firstId = PrintSupport.DeviceReader.Helpers.Ⴄ(8, 1035596771, typeof(Payloads.ႥႰ));
                    }
                    else
                    {
                        // Takes the text that starts four characters after the marker position,
                        // then keeps its first four characters. For example, a marker found at
                        // index 10 gives rest from index 14, and firstId is the characters at 14
                        // through 17. Substring throws ArgumentOutOfRangeException if firstIndex +
                        // 4 passes the end of the string or if fewer than four characters remain.
                        string rest = device[PrintSupport.DeviceReader.DecodeString(5, 7, ')', 2021679409)].ToString().Substring(firstIndex + 4);
                        firstId = rest.Substring(0, 4);
                    }

                    string secondId;
                    if (secondIndex == -1)
                    {
                        secondId = PrintSupport.DeviceReader.Helpers.Ⴄ(0, 1035596779, typeof(Payloads.ႥႭ));
                    }
                    else
                    {
                        // Same extraction for the second marker: a hit at index 20 yields the
                        // characters at 24 through 27. The same ArgumentOutOfRangeException cases
                        // apply when the text is too short.
                        string rest = device[PrintSupport.DeviceReader.DecodeString(11, 1, '\u0091', 2021679415)].ToString().Substring(secondIndex + 4);
                        secondId = rest.Substring(0, 4);
                    }

                    string format = PrintSupport.DeviceReader.Helpers.Ⴄ(5, 1035596759, typeof(ႤႤ));
                    object[] values = new object[4];
                    // Values passed to Console.WriteLine: a device property as a string, a second
                    // device property as read, and the two four-character ids or their fallbacks.
                    values[0] = device[DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585916007, 1, null)].ToString();
                    values[1] = device[PrintSupport.DeviceReader.DecodeString(0, 3, 'f', 2021679413)];
                    values[2] = firstId;
                    values[3] = secondId;
                    Console.WriteLine(format, values);
                }
            }

            // Runs whether or not any printers were found, and blocks until a line is read from
            // the console.
            Console.ReadLine();
        }

        /// <summary>
        /// Writes the same serial settings and printer-to-port sections as ListPrinters, restricted
        /// to the printer whose name equals printerName. If no printer matches, only the headers
        /// are printed before the final Console.ReadLine.
        /// </summary>
        private void ShowPrinterPorts(string printerName)
        {
            ManagementClass printerClass = new ManagementClass(PrintSupport.DeviceReader.Helpers.Ⴄ(2, 1035591911, typeof(Payloads.ႥႷ)));
            ManagementObjectCollection printers = PrintSupport.DeviceReader.Helpers.Converters.GetManagementInstances<ManagementClass>(printerClass, '͔', 805);
            ManagementClass portClass = new ManagementClass(DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585915933, 5, null));
            ManagementObjectCollection ports = PrintSupport.DeviceReader.Helpers.Converters.GetManagementInstances<ManagementClass>(portClass, 'ˋ', 698);

            if (PrintSupport.DeviceReader.Helpers.GetCount<ManagementObjectCollection>(printers, 'ʬ', 'ʅ') != 0)
            {
                PrintSupport.WriteMessage<string>(PrintSupport.DeviceReader.DecodeString(8, 2, '\'', 2021679540), 887, 785);
                PrintSupport.WriteMessage<string>(PrintSupport.DeviceReader.DecodeString(4, 1, '½', 2021679563), 6, 96);

                using (ManagementObjectCollection.ManagementObjectEnumerator enumerator = DeepSeaObfuscator.ObfuscateAssemblyAttribute.GetEnumerator<ManagementObjectCollection>(PrintSupport.DeviceReader.Helpers.Converters.GetManagementInstances<ManagementClass>(printerClass, 'ʹ', 773), 962, 996))
                {
                    while (enumerator.MoveNext())
                    {
                        ManagementObject printer = (ManagementObject)enumerator.Current;
                        // Skips every printer whose name differs from printerName. The comparison
                        // is done by AreStringsEqual, and printerName is its first argument.
                        if (!PrintSupport.DeviceReader.Helpers.AreStringsEqual<string, string>(printerName, PrintSupport.ToStringValue<object>(PrintSupport.DeviceReader.ReadManagementValue<ManagementBaseObject, string>(printer, DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585916003, 5, null), '\u0008', 78), 761, 'ʖ'), 35, 100))
                        {
                            continue;
                        }
                        // Among printers with the requested name, only those passing the pattern
                        // test get a serial settings line.
                        if (!PrintSupport.DeviceReader.Helpers.MatchStrings<string, string>(PrintSupport.ToStringValue<object>(PrintSupport.DeviceReader.ReadManagementValue<ManagementBaseObject, string>(printer, DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585916007, 8, null), '̔', 850), 848, '̿'), DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585916240, 6, null), 'Ö', '\u0083'))
                        {
                            continue;
                        }
                        // The SerialPort is built from a printer property and is not opened. The
                        // seven values are then read from this object in the same order as in
                        // ListPrinters.
                        SerialPort serialPort = new SerialPort(PrintSupport.ToStringValue<object>(PrintSupport.DeviceReader.ReadManagementValue<ManagementBaseObject, string>(printer, DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585916010, 5, null), 'ņ', 256), 491, 'Ƅ'));
                        string format = PrintSupport.DeviceReader.Helpers.Ⴄ(7, 1035596490, typeof(SafetyOptionBuffer.Setting));
                        object[] values = new object[7];
                        values[0] = PrintSupport.ToStringValue<object>(PrintSupport.DeviceReader.ReadManagementValue<ManagementBaseObject, string>(printer, DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585916004, 2, null), 'ɓ', 533), 709, 'ʪ');
                        values[1] = PrintSupport.DeviceReader.Helpers.Converters.ReadPortName<SerialPort>(serialPort, 146, 134);
                        values[2] = PrintSupport.ToStringValue<object>(DeepSeaObfuscator.ObfuscateAssemblyAttribute.GetHandshake<SerialPort>(serialPort, 889, '̖'), 725, 'ʺ');
                        values[3] = PrintSupport.DeviceReader.GetStopBits<SerialPort>(serialPort, 'ʿ', 739);
                        values[4] = PrintSupport.DeviceReader.GetDataBits<SerialPort>(serialPort, 153, '\u008B');
                        values[5] = PrintSupport.DeviceReader.Helpers.Converters.ReadParity<SerialPort>(serialPort, 'Ĝ', 'ē');
                        values[6] = PrintSupport.GetBaudRate<SerialPort>(serialPort, 830, 834);
                        PrintSupport.DeviceReader.Helpers.Converters.WriteLine<string>(format, values, 537, 'Ɍ');
                    }
                }

                PrintSupport.WriteMessage<string>(PrintSupport.DeviceReader.DecodeString(1, 0, 'é', 2021679586), 997, 899);

                if (PrintSupport.DeviceReader.Helpers.GetCount<ManagementObjectCollection>(ports, '̸', '̑') != 0)
                {
                    // Re-enumerates printers for the port section, again filtered by printerName.
                    // Each matching printer triggers its own full port query.
                    using (ManagementObjectCollection.ManagementObjectEnumerator printerEnumerator = DeepSeaObfuscator.ObfuscateAssemblyAttribute.GetEnumerator<ManagementObjectCollection>(PrintSupport.DeviceReader.Helpers.Converters.GetManagementInstances<ManagementClass>(printerClass, 'Ť', 277), 627, 597))
                    {
                        while (printerEnumerator.MoveNext())
                        {
                            ManagementObject printer = (ManagementObject)printerEnumerator.Current;
                            if (!PrintSupport.DeviceReader.Helpers.AreStringsEqual<string, string>(printerName, PrintSupport.ToStringValue<object>(PrintSupport.DeviceReader.ReadManagementValue<ManagementBaseObject, string>(printer, DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585916000, 6, null), 'ϳ', 949), 991, 'ΰ'), 311, 368))
                            {
                                continue;
                            }
                            using (ManagementObjectCollection.ManagementObjectEnumerator portEnumerator = DeepSeaObfuscator.ObfuscateAssemblyAttribute.GetEnumerator<ManagementObjectCollection>(PrintSupport.DeviceReader.Helpers.Converters.GetManagementInstances<ManagementClass>(portClass, '̰', 833), 759, 721))
                            {
                                while (portEnumerator.MoveNext())
                                {
                                    ManagementObject port = (ManagementObject)portEnumerator.Current;
                                    // This section reads properties through the indexer and calls
                                    // ToString directly. A null printer or port property throws
                                    // NullReferenceException, which is not caught.
                                    string printerPort = printer[DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585916008, 7, null)].ToString();
                                    string portName = port[DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585916007, 1, null)].ToString();
                                    // String == is an ordinal, case-sensitive comparison. Only
                                    // exact matches between the printer's value and the port's
                                    // name print a line.
                                    if (!(printerPort == portName))
                                    {
                                        continue;
                                    }
                                    string format = PrintSupport.DeviceReader.Helpers.Ⴄ(6, 1035596613, typeof(Payloads.ႳႰ));
                                    object[] values = new object[4];
                                    // Only the first value is converted with ToString. The other
                                    // three are passed to Console.WriteLine as the raw property
                                    // objects and are formatted there.
                                    values[0] = printer[DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585916004, 2, null)].ToString();
                                    values[1] = printer[DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585916009, 6, null)];
                                    values[2] = port[PrintSupport.DeviceReader.DecodeString(2, 1, '\u0014', 2021682701)];
                                    values[3] = port[DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585915952, 3, null)];
                                    Console.WriteLine(format, values);
                                }
                            }
                        }
                    }
                }
            }

            Console.ReadLine();
        }

        /// <summary>
        /// Reads the value called name from a fixed subkey under HKEY_LOCAL_MACHINE. The subkey is
        /// opened with QueryValues rights only.
        /// </summary>
        private static string ReadRegistryValue(string name)
        {
            using (RegistryKey key = DeepSeaObfuscator.ObfuscateAssemblyAttribute.OpenSubKey<RegistryKey, string>(Registry.LocalMachine, PrintSupport.DeviceReader.DecodeString(13, 4, 'z', 2021679397), RegistryKeyPermissionCheck.Default, RegistryRights.QueryValues, '^', 14))
            {
                // A subkey that cannot be found is reported as ArgumentOutOfRangeException, not as
                // a null return. ResolvePrinter catches this and treats it as no result.
                if (key == null)
                {
                    throw new ArgumentOutOfRangeException(DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585915166, 1, null), PrintSupport.DeviceReader.DecodeString(3, 6, '\u000C', 2021679484));
                }
                // The cast returns null when the value is absent, and throws InvalidCastException
                // when the stored value is not a string. The using block disposes the key on both
                // paths.
                return (string)PrintSupport.GetRegistryValue<string, RegistryKey>(key, name, 208, 204);
            }
        }

        /// <summary>
        /// Finds the first printer whose name matches printerName, then chooses how to resolve it
        /// by testing the port-type text against two patterns in turn. A serial match yields a
        /// registry value, a USB match yields a symbolic link, and any other type yields a string
        /// built from the matching port's properties. commType changes from UNKNOWN only when one
        /// of these steps succeeds.
        /// </summary>
        public static object ResolvePrinter(string printerName, out PrinterCommType commType)
        {
            object result = null;
            // Defaults returned when no printers exist, no name matches or every resolution step
            // fails: result null and commType UNKNOWN.
            commType = PrinterCommType.UNKNOWN;
            ManagementClass printerClass = new ManagementClass(PrintSupport.DeviceReader.Helpers.Ⴄ(1, 1035591908, typeof(Payloads.ႥႷ)));
            ManagementObjectCollection printers = PrintSupport.DeviceReader.Helpers.Converters.GetManagementInstances<ManagementClass>(printerClass, 'ř', 296);

            if (PrintSupport.DeviceReader.Helpers.GetCount<ManagementObjectCollection>(printers, 'y', 'P') != 0)
            {
                ManagementObject found = null;
                string portType = null;
                string name = null;

                using (ManagementObjectCollection.ManagementObjectEnumerator enumerator = DeepSeaObfuscator.ObfuscateAssemblyAttribute.GetEnumerator<ManagementObjectCollection>(PrintSupport.DeviceReader.Helpers.Converters.GetManagementInstances<ManagementClass>(printerClass, '͗', 806), 413, 443))
                {
                    // name and portType are declared outside the loop, so after a break they still
                    // hold the values of the found printer. The port-type branch below depends on
                    // this.
                    while (enumerator.MoveNext())
                    {
                        ManagementObject printer = (ManagementObject)enumerator.Current;
                        try
                        {
                            name = PrintSupport.ToStringValue<object>(PrintSupport.DeviceReader.ReadManagementValue<ManagementBaseObject, string>(printer, DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585916003, 5, null), 'π', 902), 925, 'ϲ');
                            portType = PrintSupport.ToStringValue<object>(PrintSupport.DeviceReader.ReadManagementValue<ManagementBaseObject, string>(printer, DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585916014, 1, null), '̸', 894), 522, 'ɥ');
                        }
                        catch (Exception)
                        {
                            // A printer whose property reads throw is cleared, so it cannot match.
                            // A stale value from an earlier printer cannot carry over into the
                            // name test.
                            name = null;
                            portType = null;
                        }

                        // Both values must be present and the name must match. Because the loop
                        // breaks at the first hit, duplicate names resolve to the first printer in
                        // enumeration order.
                        if (name != null && portType != null && PrintSupport.DeviceReader.Helpers.AreStringsEqual<string, string>(name, printerName, 252, 187))
                        {
                            found = printer;
                            break;
                        }
                    }
                }

                if (found != null)
                {
                    // The port-type tests are tried in order: this pattern first, then the second
                    // pattern. Every other port type falls through to the port lookup below.
                    if (PrintSupport.DeviceReader.Helpers.MatchStrings<string, string>(portType, DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585916241, 7, null), '˾', 'ʫ'))
                    {
                        try
                        {
                            // The port-type text itself is used as the registry value name.
                            // commType becomes SERIAL only if ReadRegistryValue returns without
                            // throwing.
                            result = ReadRegistryValue(portType);
                            commType = PrinterCommType.SERIAL;
                        }
                        catch (Exception)
                        {
                            // Any failure, including a missing subkey or a non-string value,
                            // leaves result null and commType UNKNOWN.
                            result = null;
                        }
                    }
                    else if (PrintSupport.DeviceReader.Helpers.MatchStrings<string, string>(portType, DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585915233, 1, null), 'Ǥ', 'Ʊ'))
                    {
                        try
                        {
                            result = UsbPrinterResolver.GetSymbolicLink(printerName);
                            commType = PrinterCommType.USB;
                        }
                        catch (Exception ex)
                        {
                            // On failure, result holds the exception message while commType stays
                            // UNKNOWN. Callers must test commType rather than check for a non-null
                            // result.
                            result = DeepSeaObfuscator.ObfuscateAssemblyAttribute.GetMessage<Exception>(ex, 217, 235);
                        }
                    }
                    else
                    {
                        // Used only for port types matching neither pattern. The port query runs
                        // once, and its count must be non-zero before the ports are scanned.
                        ManagementClass portClass = new ManagementClass(DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585915920, 8, null));
                        ManagementObjectCollection ports = PrintSupport.DeviceReader.Helpers.Converters.GetManagementInstances<ManagementClass>(portClass, 'ʹ', 712);

                        if (PrintSupport.DeviceReader.Helpers.GetCount<ManagementObjectCollection>(ports, '˧', 'ˎ') != 0)
                        {
                            using (ManagementObjectCollection.ManagementObjectEnumerator enumerator = DeepSeaObfuscator.ObfuscateAssemblyAttribute.GetEnumerator<ManagementObjectCollection>(PrintSupport.DeviceReader.Helpers.Converters.GetManagementInstances<ManagementClass>(portClass, 'Ź', 264), 552, 526))
                            {
                                while (enumerator.MoveNext())
                                {
                                    ManagementObject port = (ManagementObject)enumerator.Current;
                                    string printerPort = null;
                                    string portName = null;
                                    try
                                    {
                                        // The found printer's port value is read again for every
                                        // port. If either read throws, the empty catch leaves the
                                        // value null and the port is skipped by the check below.
                                        printerPort = PrintSupport.ToStringValue<object>(PrintSupport.DeviceReader.ReadManagementValue<ManagementBaseObject, string>(found, DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585916013, 2, null), 'ø', 190), 680, 'ˇ');
                                        portName = PrintSupport.DeviceReader.ReadManagementValue<ManagementBaseObject, string>(port, DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585916014, 8, null), 'ν', 1019).ToString();
                                    }
                                    catch (Exception)
                                    {
                                    }

                                    if (printerPort == null || portName == null) continue;

                                    // Requires an exact ordinal match between the printer's port
                                    // value and the port's property before the port is used.
                                    if (!(printerPort == portName)) continue;

                                    try
                                    {
                                        // Builds the result by joining two port properties with a
                                        // separator string from the helper. If either property is
                                        // null, ToString throws; the empty catch then leaves
                                        // result null and commType unchanged, and the scan moves
                                        // on.
                                        result = port[PrintSupport.DeviceReader.DecodeString(4, 8, '»', 2021682692)].ToString() + DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585916241, 3, null) + port[DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585915955, 0, null)].ToString();
                                        commType = PrinterCommType.ETHERNET;
                                    }
                                    catch (Exception)
                                    {
                                    }

                                    // Stops at the first port that yields a result. If none does,
                                    // the method returns null with commType UNKNOWN.
                                    if (result != null)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Decides the connection kind by trying the serial probe, then the USB probe, then the
        /// network lookup. Each later step runs only while commType is still UNKNOWN, so the first
        /// success wins.
        /// </summary>
        public static void ResolvePrinterConnection(string printerName, out PrinterCommType commType, out string address, out int port)
        {
            string portName = null;
            string portType;

            // All out parameters are assigned before any probe runs. A printer that no probe
            // recognises returns UNKNOWN with a null address and port 0.
            commType = PrinterCommType.UNKNOWN;
            port = 0;
            address = null;

            // portName is passed by ref to ProbeSerial and is not read afterwards in this method.
            // A null return or a port type that fails the pattern leaves commType UNKNOWN.
            portType = Payloads.ProbeSerial(printerName, ref portName);
            if (portType != null && PrintSupport.DeviceReader.Helpers.MatchStrings<string, string>(portType, DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585915966, 0, null), 'Ǡ', 'Ʒ'))
            {
                commType = PrinterCommType.SERIAL;
            }

            if (commType == PrinterCommType.UNKNOWN)
            {
                // Reached only when the serial step did not succeed. The result is tested against
                // a different pattern before commType becomes USB.
                portType = ResourceTable.ProbeUsb(printerName);
                if (portType != null && PrintSupport.DeviceReader.Helpers.MatchStrings<string, string>(portType, DeepSeaObfuscator.ObfuscateAssemblyAttribute.Ⴄ(1585915962, 4, null), '̐', '͇'))
                {
                    commType = PrinterCommType.USB;
                }
            }

            if (commType == PrinterCommType.UNKNOWN)
            {
                // address and port are written only by this call. When the serial or USB probe
                // succeeds they stay null and 0. Because they are out arguments, their values
                // after a false return are whatever TryGetAddress assigned.
                if (NetworkProbe.TryGetAddress(printerName, out address, out port))
                {
                    commType = PrinterCommType.ETHERNET;
                }
            }
        }
    }
}
