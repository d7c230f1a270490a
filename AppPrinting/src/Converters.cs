/*
 * Static helpers that each forward to a single framework call: parsing IP text, converting seconds
 * to a TimeSpan, waiting on a handle, closing a TCP client, reading ping status, formatting text,
 * checking and writing stream data, subtracting times, querying management instances, reading
 * image and color values, converting pointers and working with BitVector32. Generic text arguments
 * are cast to string through object, so a non-string type argument throws InvalidCastException
 * when the method runs.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;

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
					/// IPAddress.Parse throws FormatException on text that is not a valid address
					/// and ArgumentNullException on null.
					/// </summary>
					internal static IPAddress ParseIpAddress<T>(T text, short checkA, int checkB) where T : class
					{
						return IPAddress.Parse((string)(object)text);
					}

					internal static TimeSpan ToTimeSpan(double seconds, short checkA, int checkB)
					{
						return TimeSpan.FromSeconds(seconds);
					}

					/// <summary>
					/// Returns true if the handle is signaled within the timeout, and false if the
					/// timeout runs out first.
					/// </summary>
					internal static bool WaitForHandle<T>(T handle, TimeSpan timeout, bool exitContext, short checkA, short checkB) where T : WaitHandle
					{
						return handle.WaitOne(timeout, exitContext);
					}

					internal static void CloseClient<T>(T client, short checkA, short checkB) where T : TcpClient
					{
						client.Close();
					}

					internal static IPStatus GetPingStatus<T>(T reply, int checkA, int checkB) where T : PingReply
					{
						return reply.Status;
					}

					/// <summary>
					/// The argument is passed as one object, so the format may only use {0}; a
					/// higher index throws FormatException.
					/// </summary>
					internal static string FormatText<T1, T2>(T1 format, T2 argument, char checkA, short checkB) where T1 : class
					{
						return string.Format((string)(object)format, (object)argument);
					}

					internal static bool HasDataAvailable<T>(T stream, char checkA, int checkB) where T : NetworkStream
					{
						return stream.DataAvailable;
					}

					internal static void WriteBytes<T>(T stream, byte[] buffer, int offset, int count, int checkA, int checkB) where T : Stream
					{
						stream.Write(buffer, offset, count);
					}

					/// <summary>
					/// The result is end minus start, so it is negative when end is earlier than
					/// start.
					/// </summary>
					internal static TimeSpan GetElapsed(ref DateTime end, DateTime start, int checkA, short checkB)
					{
						return end.Subtract(start);
					}

					internal static ManagementObjectCollection GetManagementInstances<T>(T managementClass, char checkA, short checkB) where T : ManagementClass
					{
						return managementClass.GetInstances();
					}

					internal static float GetVerticalResolution<T>(T image, char checkA, char checkB) where T : Image
					{
						return image.VerticalResolution;
					}

					internal static byte GetRedComponent(ref Color color, short checkA, int checkB)
					{
						return color.R;
					}

					internal static unsafe void* ToVoidPointer(ref IntPtr pointer, char checkA, short checkB)
					{
						return pointer.ToPointer();
					}

					/// <summary>
					/// Returns the next mask after previous, for example 0 gives 1, 1 gives 2 and 2
					/// gives 4.
					/// </summary>
					internal static int CreateBitMask(int previous, char checkA, char checkB)
					{
						return BitVector32.CreateMask(previous);
					}

					/// <summary>
					/// The bit argument is a mask, not an index: a mask of 4 sets the third bit.
					/// </summary>
					internal static void SetBitValue(ref BitVector32 vector, int bit, bool value, char checkA, char checkB)
					{
						vector[bit] = value;
					}

					/// <summary>
					/// ToUpper uses the current culture.
					/// </summary>
					internal static string ToUpperText<T>(T text, int checkA, int checkB) where T : class
					{
						return ((string)(object)text).ToUpper();
					}
				}
			}
		}
	}
}
