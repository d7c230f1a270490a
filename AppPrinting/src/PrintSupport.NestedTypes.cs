/*
 * Groups small helper types for a printing component. A set of static generic wrappers each
 * performs one operation: writing to the console, setting a request timeout, formatting a string,
 * or reading a serial port's name or parity. Each does so only when the XOR of its two key
 * arguments equals that method's fixed constant. The file also holds a holder for a
 * ManualResetEvent, a Unicode-marshalled document-info struct, and a WorkerState class of plain
 * get/set properties. The wrappers keep no state, and nothing here ties these types to each other.
 */
using System;

namespace App.Printing
{
    internal sealed partial class PrintSupport
    {
        internal sealed partial class DeviceReader
        {
            internal sealed partial class Helpers
            {
                internal sealed partial class Converters
                {
                    /// <summary>
                    /// Both keys are promoted to int before the XOR, and the write runs only when
                    /// the result equals 85, e.g. key1 80 and key2 (char)5 give 80^5 = 85. format
                    /// is cast to string, so a non-string argument throws InvalidCastException once
                    /// the check passes.
                    /// </summary>
                    internal static void WriteLine<T0>(T0 format, object[] args, int key1, char key2) where T0 : class
                    {
                        if ((key2 ^ key1) - 85 == 0)
                        {
                            Console.WriteLine((string)(object)format, args);
                        }
                    }

                    /// <summary>
                    /// The request is left untouched unless key2 XOR key1 equals 40;
                    /// WebRequest.Timeout is in milliseconds.
                    /// </summary>
                    internal static void SetTimeout<T0>(T0 request, int timeout, short key1, char key2) where T0 : System.Net.WebRequest
                    {
                        if ((key2 ^ key1) - 40 == 0)
                        {
                            request.Timeout = timeout;
                        }
                    }

                    /// <summary>
                    /// Returns null rather than throwing when the XOR differs from 62, so callers
                    /// must handle a null result.
                    /// </summary>
                    internal static string FormatMessage<T0>(T0 format, object[] args, short key1, int key2) where T0 : class
                    {
                        string result = null;
                        if ((key2 ^ key1) - 62 == 0)
                        {
                            result = string.Format((string)(object)format, args);
                        }

                        return result;
                    }

                    /// <summary>
                    /// Yields null unless key1 XOR key2 equals 20.
                    /// </summary>
                    internal static string ReadPortName<T0>(T0 port, short key1, int key2) where T0 : System.IO.Ports.SerialPort
                    {
                        string portName = null;
                        if ((key1 ^ key2) - 20 == 0)
                        {
                            portName = port.PortName;
                        }

                        return portName;
                    }

                    /// <summary>
                    /// A failed check (XOR not 15) falls back to Parity.None, which looks the same
                    /// to the caller as a port actually configured with no parity.
                    /// </summary>
                    internal static System.IO.Ports.Parity ReadParity<T0>(T0 port, char key1, char key2) where T0 : System.IO.Ports.SerialPort
                    {
                        System.IO.Ports.Parity parity;
                        if ((key1 ^ key2) - 15 == 0)
                        {
                            parity = port.Parity;
                        }
                        else
                        {
                            parity = System.IO.Ports.Parity.None;
                        }

                        return parity;
                    }
                }
            }

            /// <summary>
            /// Signal stays null until a caller assigns it, and the constructor does no setup.
            /// </summary>
            internal sealed class SignalHolder
            {
                internal System.Threading.ManualResetEvent Signal;

                internal SignalHolder()
                {
                }
            }
        }

        /// <summary>
        /// Sequential layout with a Unicode charset marshals the three strings as wide-character
        /// pointers in declaration order, so reordering fields changes what native code reads.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public struct DocInfo
        {
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
            public string Name;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
            public string Path;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
            public string Description;
        }
    }

    /// <summary>
    /// A plain mutable record with no locking or validation; ElapsedTicks is stored as given and is
    /// never derived from StartTime and EndTime.
    /// </summary>
    internal sealed class WorkerState
    {
        private System.Threading.Thread workerThread;
        private long elapsedTicks;
        private DateTime startTime;
        private DateTime endTime;
        private bool isFinished;
        private string status;
        public System.Threading.Thread WorkerThread
        {
            get
            {
                return this.workerThread;
            }

            set
            {
                this.workerThread = value;
            }

        }

        public long ElapsedTicks
        {
            get
            {
                return this.elapsedTicks;
            }

            set
            {
                this.elapsedTicks = value;
            }
        }

        public DateTime StartTime
        {
            get
            {
                return this.startTime;
            }

            set
            {
                this.startTime = value;
            }
        }

        public DateTime EndTime
        {
            get
            {
                return this.endTime;
            }

            set
            {
                this.endTime = value;
            }
        }

        public bool IsFinished
        {
            get
            {
                return this.isFinished;
            }

            set
            {
                this.isFinished = value;
            }
        }

        public string Status
        {
            get
            {
                return this.status;
            }

            set
            {
                this.status = value;
            }
        }
    }
}
