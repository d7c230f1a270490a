/*
 * Sends raw byte buffers to a named Windows printer through winspool, and wraps many framework
 * calls behind two-key guards. SendBytesToPrinter copies a managed array into unmanaged memory and
 * passes it to SendRawToPrinter. SendRawToPrinter opens the printer, wraps a single WritePrinter
 * call in one document and one page, then closes the handle. Each guarded helper makes its call
 * only when its two keys, combined by XOR and offset, give zero; otherwise it returns a default or
 * fixed value. No state is kept between calls.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace App.Printing
{
	internal sealed partial class PrintSupport
	{
		/// <summary>
		/// p1 receives the printer handle that every other winspool call here takes as its first
		/// argument; p2 is passed as zero so default printer settings apply.
		/// </summary>
		[DllImport("winspool.Drv", EntryPoint = "OpenPrinterW", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
		public static extern bool OpenPrinter([MarshalAs(UnmanagedType.LPWStr)] [In] string p0, ref IntPtr p1, [In] IntPtr p2);

		[DllImport("winspool.Drv", EntryPoint = "ClosePrinter", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
		public static extern bool ClosePrinter([In] IntPtr p0);

		[DllImport("winspool.Drv", EntryPoint = "StartDocPrinterW", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
		public static extern bool StartDocPrinter([In] IntPtr p0, [In] int p1, [In] ref DocInfo p2);

		[DllImport("winspool.Drv", EntryPoint = "EndDocPrinter", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
		public static extern bool EndDocPrinter([In] IntPtr p0);

		[DllImport("winspool.Drv", EntryPoint = "StartPagePrinter", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
		public static extern bool StartPagePrinter([In] IntPtr p0);

		[DllImport("winspool.Drv", EntryPoint = "EndPagePrinter", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
		public static extern bool EndPagePrinter([In] IntPtr p0);

		/// <summary>
		/// p1 and p2 give the buffer and its length in bytes; p3 receives the number of bytes
		/// actually written.
		/// </summary>
		[DllImport("winspool.Drv", EntryPoint = "WritePrinter", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
		public static extern bool WritePrinter([In] IntPtr p0, [In] IntPtr p1, [In] int p2, ref int p3);

		/// <summary>
		/// Returns true only if the printer opens, a document and a page start, and WritePrinter
		/// reports success; a failure at any step skips the later steps.
		/// </summary>
		public static bool SendRawToPrinter(string printerName, IntPtr bytes, int count)
		{
			IntPtr zero = IntPtr.Zero;
			DocInfo docInfo = default(DocInfo);
			int num = 0;
			bool result = false;
			if (!PrintSupport.OpenPrinter(printerName, ref zero, IntPtr.Zero))
			{
				// No handle was obtained, so there is nothing to close.
				return false;
			}
			// Level 1 is used with a zero-initialized DocInfo struct.
			if (PrintSupport.StartDocPrinter(zero, 1, ref docInfo))
			{
				if (PrintSupport.StartPagePrinter(zero))
				{
					// The count written into num is not compared with count; only WritePrinter's
					// success flag is returned.
					result = PrintSupport.WritePrinter(zero, bytes, count, ref num);
					// Each End call runs only when its matching Start call succeeded, so the calls
					// stay paired.
					PrintSupport.EndPagePrinter(zero);
				}
				PrintSupport.EndDocPrinter(zero);
			}
			// The handle is closed whether or not the document steps succeeded.
			PrintSupport.ClosePrinter(zero);
			return result;
		}

		public static bool SendBytesToPrinter(string printerName, byte[] bytes)
		{
			IntPtr zero = IntPtr.Zero;
			int length = bytes.Length;
			// 756 XOR 659 is 103, and 103 minus 102 is 1, so AllocateUnmanagedMemory takes its
			// AllocCoTaskMem branch; that is why FreeCoTaskMem releases the buffer below.
			zero = PrintSupport.AllocateUnmanagedMemory(length, 756, 659);
			PrintSupport.CopyBuffer(bytes, 0, zero, length, 377, 373);
			bool result = PrintSupport.SendRawToPrinter(printerName, zero, length);
			Marshal.FreeCoTaskMem(zero);
			return result;
		}

		internal static NetworkStream GetTcpStream<T0>(T0 client, int key1, int key2) where T0 : TcpClient
		{
			NetworkStream result = null;
			// GetStream is called only when key1 XOR key2 equals 83; otherwise null is returned.
			if ((key1 ^ key2) - 83 == 0)
			{
				result = client.GetStream();
			}
			return result;
		}

		internal static PingReply PingHost<T0, T1>(T1 ping, T0 address, int key1, short key2) where T0 : IPAddress where T1 : Ping
		{
			PingReply result = null;
			// The keys must be equal for their XOR to be zero; otherwise no ping is sent and null
			// is returned.
			if ((key1 ^ key2) == 0)
			{
				result = ping.Send(address);
			}
			return result;
		}

		internal static void ConnectTcp<T0, T1>(T1 client, T0 address, int port, char key1, char key2) where T0 : IPAddress where T1 : TcpClient
		{
			// With any other key pair, no connection is attempted and no error is raised.
			if ((key1 ^ key2) - 3 == 0)
			{
				client.Connect(address, port);
			}
		}

		internal static DateTime GetCurrentTime(short key1, int key2)
		{
			DateTime result = default(DateTime);
			// A key mismatch returns default(DateTime), which is DateTime.MinValue.
			if ((key2 ^ key1) - 82 == 0)
			{
				result = DateTime.Now;
			}
			return result;
		}

		internal static double GetTotalMilliseconds(ref TimeSpan span, short key1, char key2)
		{
			double result;
			if ((key2 ^ key1) - 50 == 0)
			{
				result = span.TotalMilliseconds;
			}
			else
			{
				// A key mismatch returns this fixed constant instead of the span's duration.
				result = 0.455290134181748;
			}
			return result;
		}

		internal static byte ToByteValue(int value, char key1, short key2)
		{
			byte result;
			if ((key1 ^ key2) - 16 == 0)
			{
				// Convert.ToByte throws OverflowException for values outside 0 to 255.
				result = Convert.ToByte(value);
			}
			else
			{
				result = 21;
			}
			return result;
		}

		internal static string ToStringValue<T0>(T0 value, short key1, char key2)
		{
			object result = null;
			if ((key1 ^ key2) - 111 == 0)
			{
				// If value is null, this call throws NullReferenceException.
				result = ((object)value).ToString();
			}
			return (string)result;
		}

		internal static int ToInt32Value(ref IntPtr pointer, char key1, short key2)
		{
			int result;
			if ((key1 ^ key2) - 58 == 0)
			{
				// In a 64-bit process, ToInt32 throws OverflowException when the pointer value
				// does not fit in an Int32.
				result = pointer.ToInt32();
			}
			else
			{
				result = 11;
			}
			return result;
		}

		internal static string FormatText<T0, T1, T2>(T1 format, T2 arg0, T0 arg1, int key1, short key2) where T1 : class
		{
			string result = null;
			if ((key1 ^ key2) - 113 == 0)
			{
				// If format is a class other than string, this cast throws InvalidCastException.
				result = string.Format((string)(object)format, (object)arg0, (object)arg1);
			}
			return result;
		}

		internal static IntPtr AllocateUnmanagedMemory(int size, short key1, int key2)
		{
			IntPtr ptr = default(IntPtr);
			// A result of 0 selects AllocHGlobal and 1 selects AllocCoTaskMem; any other result
			// returns IntPtr.Zero. Each block must be freed with the matching function, and
			// FreeUnmanagedMemory only frees HGlobal memory.
			int key = (key2 ^ key1) - 102;
			if (key == 0)
			{
				ptr = Marshal.AllocHGlobal(size);
			}
			else if (key == 1)
			{
				ptr = Marshal.AllocCoTaskMem(size);
			}
			return ptr;
		}

		internal static void FreeUnmanagedMemory(IntPtr pointer, char key1, char key2)
		{
			if ((key2 ^ key1) - 60 == 0)
			{
				Marshal.FreeHGlobal(pointer);
			}
		}

		internal static Color MakeColor(int red, int green, int blue, char key1, int key2)
		{
			Color result = default(Color);
			// Color.FromArgb throws ArgumentException if any component is outside 0 to 255.
			if ((key2 ^ key1) == 0)
			{
				result = Color.FromArgb(red, green, blue);
			}
			return result;
		}

		internal static byte GetColorByte(ref Color color, short key1, int key2)
		{
			byte result;
			// A result of 0 returns the green component and 1 returns blue; any other result
			// returns 1.
			int key = (key1 ^ key2) - 31;
			if (key == 0)
			{
				result = color.G;
			}
			else if (key == 1)
			{
				result = color.B;
			}
			else
			{
				result = 1;
			}
			return result;
		}

		internal static BitVector32.Section CreateBitSection(short maxValue, char key1, char key2)
		{
			BitVector32.Section result = default(BitVector32.Section);
			if ((key1 ^ key2) - 97 == 0)
			{
				// CreateSection throws ArgumentException when maxValue is less than 1.
				result = BitVector32.CreateSection(maxValue);
			}
			return result;
		}
	}
}
