/*
 * Thin static forwarders, each passing its arguments to one framework call: regex splitting,
 * joining and formatting strings, creating directories, marshalling to native memory, console
 * output, and reading printer, serial-port and TCP properties. Arguments constrained only to class
 * are converted with as string, so a non-string argument becomes null.
 */
using System;
using System.Drawing.Printing;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace App.Printing
{
	internal sealed partial class PrintSupport
	{
		internal static string[] SplitText<T0, T1>(T0 text, T1 pattern, short key1, int key2) where T0 : class where T1 : class
		{
			// Regex.Split throws ArgumentNullException if text or pattern is null; a pattern that
			// never matches yields a one-element array holding the whole text.
			return Regex.Split(text as string, pattern as string);
		}

		internal static string ConcatStrings<T0, T1, T2>(T2 first, T0 second, T1 third, char key1, short key2) where T0 : class where T1 : class where T2 : class
		{
			// string.Concat treats null parts as empty, so ("a", null, "c") gives "ac".
			return string.Concat(first as string, second as string, third as string);
		}

		internal static DirectoryInfo EnsureDirectory<T0>(T0 path, int key1, int key2) where T0 : class
		{
			// CreateDirectory also creates missing parent directories and returns the existing
			// directory without error if it already exists.
			return Directory.CreateDirectory(path as string);
		}

		internal static IntPtr GetFieldOffset<T0, T1>(T1 type, T0 fieldName, short key1, int key2) where T0 : class where T1 : Type
		{
			return Marshal.OffsetOf(type, fieldName as string);
		}

		internal static void FillRandomBytes<T0>(T0 random, byte[] buffer, char key1, char key2) where T0 : Random
		{
			random.NextBytes(buffer);
		}

		internal static void ApplyMargins<T0, T1>(T1 pageSettings, T0 margins, short key1, char key2) where T0 : Margins where T1 : PageSettings
		{
			pageSettings.Margins = margins;
		}

		internal static string RemoveFrom<T0>(T0 text, int startIndex, int key1, short key2) where T0 : class
		{
			// Keeps only the first startIndex characters, e.g. "printer" with 5 gives "print"; an
			// index past the length throws.
			return (text as string).Remove(startIndex);
		}

		internal static string FormatText<T0, T1, T2, T3>(T2 format, T3 arg0, T1 arg1, T0 arg2, int key1, char key2) where T2 : class
		{
			return string.Format(format as string, arg0, arg1, arg2);
		}

		internal static void WriteMessage<T0>(T0 message, short key1, short key2) where T0 : class
		{
			Console.WriteLine(message as string);
		}

		internal static void WriteFormatted<T0, T1, T2>(T2 format, T1 arg0, T0 arg1, short key1, int key2) where T2 : class
		{
			Console.WriteLine(format as string, arg0, arg1);
		}

		internal static int GetBaudRate<T0>(T0 port, int key1, int key2) where T0 : SerialPort
		{
			return port.BaudRate;
		}

		internal static object ReadStructure<T0>(IntPtr pointer, T0 type, short key1, char key2) where T0 : Type
		{
			// Builds a new object of the given type from unmanaged memory at pointer, so callers
			// must cast the result.
			return Marshal.PtrToStructure(pointer, (Type)type);
		}

		internal static void CopyBuffer(byte[] source, int startIndex, IntPtr destination, int length, int key1, int key2)
		{
			// The native block at destination must hold at least length bytes.
			Marshal.Copy(source, startIndex, destination, length);
		}

		internal sealed partial class DeviceReader
		{
			internal static bool IsClientConnected<T0>(T0 client, int key1, short key2) where T0 : TcpClient
			{
				// Connected reflects the last socket operation, not a live check of the remote
				// end.
				return client.Connected;
			}

			internal static Encoding ResolveEncoding(short key1, char key2)
			{
				return Encoding.UTF8;
			}

			internal static string JoinStrings<T0, T1>(T1 first, T0 second, char key1, short key2) where T0 : class where T1 : class
			{
				return string.Concat(first as string, second as string);
			}
		}
	};
}
