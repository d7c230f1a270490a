/*
 * Wraps the functions of the native customxmltoimg.dll behind instance methods that log any
 * managed exception and return a failure value (-1, IntPtr.Zero or null) instead of throwing. The
 * constructor starts the library's runtime at most once per process on a background thread, then
 * sets the plugin folder to this assembly's folder. A caller gets a handler pointer from
 * CreateHandler or CreateHandlerWithDirs and passes it to the dictionary, check, settings, font
 * and image methods. The caller frees it with ReleaseHandler, because the class stores no handler
 * itself. Getters give the native side fixed 4096-character StringBuilders or 4-byte unmanaged
 * blocks and copy the results into out parameters.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;

namespace App.Printing
{
	internal sealed class XmlToImgEngine
	{
		/// <summary>
		/// Set only in the instance whose constructor starts the runtime; null in every other
		/// instance.
		/// </summary>
		private Thread initThread;

		/// <summary>
		/// Per-instance holder for the event the init thread sets; its Signal stays null unless
		/// this instance starts the thread.
		/// </summary>
		private PrintSupport.DeviceReader.SignalHolder signalHolder;

		/// <summary>
		/// Process-wide flag that stays 0 until one constructor changes it to 1 with
		/// Interlocked.CompareExchange. It is never reset, so the init thread starts at most once
		/// per process.
		/// </summary>
		private static int initThreadStarted;

		/// <summary>
		/// Called only on the init thread, and nothing waits for it to return: the constructor
		/// continues as soon as the event is set.
		/// </summary>
		[DllImport("customxmltoimg.dll", EntryPoint = "xmlToImgInitializeQtNoReturn", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		private static extern void XmlToImgInitializeQtNoReturn();

		/// <summary>
		/// The constructor starts the runtime only when this returns 0 and treats any other value
		/// as already started.
		/// </summary>
		[DllImport("customxmltoimg.dll", EntryPoint = "xmlToImgQtInitialized", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		private static extern int XmlToImgQtInitialized();

		[DllImport("customxmltoimg.dll", EntryPoint = "xmlToImgSetPluginPathUnicode", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr XmlToImgSetPluginPathUnicode([MarshalAs(UnmanagedType.LPWStr)] string path, int pathLength);

		[DllImport("customxmltoimg.dll", EntryPoint = "xmlToImgCreateHandlerUnicode", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr XmlToImgCreateHandlerUnicode([MarshalAs(UnmanagedType.LPWStr)] string path, int pathLength);

		[DllImport("customxmltoimg.dll", EntryPoint = "xmlToImgCreateHandlerWithDirsUnicode", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr XmlToImgCreateHandlerWithDirsUnicode([MarshalAs(UnmanagedType.LPWStr)] string path, int pathLength, string firstDirectory, int firstDirectoryLength, string secondDirectory, int secondDirectoryLength);

		/// <summary>
		/// Each string is passed with its Length in UTF-16 code units as a separate count argument.
		/// </summary>
		[DllImport("customxmltoimg.dll", EntryPoint = "xmlToImgSetTagDictionaryUnicode", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		private static extern int XmlToImgSetTagDictionaryUnicode(IntPtr handler, [MarshalAs(UnmanagedType.LPWStr)] string key, int keyLength, [MarshalAs(UnmanagedType.LPWStr)] string value, int valueLength);

		[DllImport("customxmltoimg.dll", EntryPoint = "xmlToImgSetObjectTagDictionaryUnicode", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		private static extern int XmlToImgSetObjectTagDictionaryUnicode(IntPtr handler, [MarshalAs(UnmanagedType.LPWStr)] string key, int keyLength, [MarshalAs(UnmanagedType.LPWStr)] string value, int valueLength);

		[DllImport("customxmltoimg.dll", EntryPoint = "xmlToImgGetObjectTagDictionaryUnicode", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		private static extern int XmlToImgGetObjectTagDictionaryUnicode(IntPtr handler, [MarshalAs(UnmanagedType.LPWStr)] string key, int keyLength, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder buffer, int bufferSize);

		[DllImport("customxmltoimg.dll", EntryPoint = "xmlToImgSetObjectLinkDictionaryUnicode", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		private static extern int XmlToImgSetObjectLinkDictionaryUnicode(IntPtr handler, [MarshalAs(UnmanagedType.LPWStr)] string key, int keyLength, [MarshalAs(UnmanagedType.LPWStr)] string value, int valueLength);

		[DllImport("customxmltoimg.dll", EntryPoint = "xmlToImgGetObjectLinkDictionaryUnicode", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		private static extern int XmlToImgGetObjectLinkDictionaryUnicode(IntPtr handler, [MarshalAs(UnmanagedType.LPWStr)] string key, int keyLength, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder buffer, int bufferSize);

		[DllImport("customxmltoimg.dll", EntryPoint = "xmlToImgSetDictionaryFromParamFileUnicode", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		private static extern int XmlToImgSetDictionaryFromParamFileUnicode(IntPtr handler, [MarshalAs(UnmanagedType.LPWStr)] string path, int pathLength);

		[DllImport("customxmltoimg.dll", EntryPoint = "xmlToImgCreateImageUnicode", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		private static extern int XmlToImgCreateImageUnicode(IntPtr handler, [MarshalAs(UnmanagedType.LPWStr)] string path, int pathLength);

		[DllImport("customxmltoimg.dll", EntryPoint = "xmlToImgFreeHandler", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		private static extern int XmlToImgFreeHandler(IntPtr handler);

		[DllImport("customxmltoimg.dll", EntryPoint = "xmlToImgAvailableFontList", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr XmlToImgAvailableFontList();

		[DllImport("customxmltoimg.dll", EntryPoint = "xmlToImgFreeFontList", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		private static extern void XmlToImgFreeFontList(IntPtr fontList);

		/// <summary>
		/// Unlike the other buffers, this one is marshalled as an ANSI string.
		/// </summary>
		[DllImport("customxmltoimg.dll", EntryPoint = "xmlToImgCheckCorrect", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		private static extern int XmlToImgCheckCorrect(IntPtr handler, [MarshalAs(UnmanagedType.LPStr)] StringBuilder buffer, int bufferSize);

		[DllImport("customxmltoimg.dll", EntryPoint = "xmlToImgGetDictionaryFromParamFileUnicode", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		private static extern int XmlToImgGetDictionaryFromParamFileUnicode(IntPtr handler, [MarshalAs(UnmanagedType.LPWStr)] string path, int pathLength, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder firstBuffer, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder secondBuffer, int bufferSize);

		/// <summary>
		/// Each of the three pointers must address a writable 4-byte block;
		/// GetPrinterSettingsValues allocates and frees them.
		/// </summary>
		[DllImport("customxmltoimg.dll", EntryPoint = "xmlToImgGetPrinterSettings", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		private static extern int XmlToImgGetPrinterSettings(IntPtr handler, IntPtr first, IntPtr second, IntPtr third);

		[DllImport("customxmltoimg.dll", EntryPoint = "xmlToImgGetFontPropertyUnicode", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		private static extern int XmlToImgGetFontPropertyUnicode(IntPtr handler, [MarshalAs(UnmanagedType.LPWStr)] string fontName, int fontNameLength, IntPtr bold, IntPtr italic);

		[DllImport("customxmltoimg.dll", EntryPoint = "xmlToImgClearAllDictionary", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
		private static extern int XmlToImgClearAllDictionary(IntPtr handler);

		private string GetAssemblyDirectory()
		{
			UriBuilder uriBuilder = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
			string path = Uri.UnescapeDataString(uriBuilder.Path);
			return Path.GetDirectoryName(path);
		}

		/// <summary>
		/// Entry point of the init thread. The event is set before the native call, so the waiting
		/// constructor resumes once the thread reaches that call, not after the call finishes.
		/// </summary>
		private void InitializeNative()
		{
			if (signalHolder.Signal != null)
			{
				signalHolder.Signal.Set();
			}
			XmlToImgInitializeQtNoReturn();
		}

		/// <summary>
		/// Every instance runs three tests in order: IsSupported, whether the runtime reports it is
		/// already up, then the atomic claim of initThreadStarted. Because &amp;&amp;
		/// short-circuits, the flag is claimed only when the runtime reports 0. An instance created
		/// after start-up leaves the flag untouched.
		/// </summary>
		public XmlToImgEngine()
		{
			signalHolder = new PrintSupport.DeviceReader.SignalHolder();
			if (IsSupported() && XmlToImgQtInitialized() == 0 && Interlocked.CompareExchange(ref initThreadStarted, 1, 0) == 0)
			{
				// This block only runs when the runtime reports it has not started yet and no
				// init thread has been started, so a second instance reuses the running runtime
				// instead of starting another blocking thread.
				signalHolder.Signal = new ManualResetEvent(initialState: false);
				initThread = new Thread(InitializeNative);
				// A background thread does not keep the process alive at exit.
				initThread.IsBackground = true;
				initThread.Start();
				// Blocks until InitializeNative has set the event; the plugin path is set only
				// after that.
				signalHolder.Signal.WaitOne();
				string directory = GetAssemblyDirectory();
				XmlToImgSetPluginPathUnicode(directory, directory.Length);
			}
		}

		/// <summary>
		/// Always returns true, so the constructor's decision rests only on the other two tests.
		/// </summary>
		public bool IsSupported()
		{
			return true;
		}

		/// <summary>
		/// Returns the native handler for path, or IntPtr.Zero when a managed exception is caught,
		/// for example a null path failing at path.Length or the DLL failing to load. The caller
		/// owns the pointer and frees it with ReleaseHandler.
		/// </summary>
		public IntPtr CreateHandler(string path)
		{
			IntPtr result = default(IntPtr);
			try
			{
				result = XmlToImgCreateHandlerUnicode(path, path.Length);
			}
			catch (Exception e)
			{
				FileLogger.LogException(e);
				FileLogger.WriteLogEntry("Failed to create the image handler.");
				result = IntPtr.Zero;
			}
			return result;
		}

		public IntPtr CreateHandlerWithDirs(string path, string firstDirectory, string secondDirectory)
		{
			IntPtr result = default(IntPtr);
			// Null directories become empty strings with length 0, so the native call always gets
			// a string and a count. path itself must not be null, or the catch returns
			// IntPtr.Zero.
			string first = firstDirectory ?? string.Empty;
			string second = secondDirectory ?? string.Empty;
			try
			{
				result = XmlToImgCreateHandlerWithDirsUnicode(path, path.Length, first, first.Length, second, second.Length);
			}
			catch (Exception e)
			{
				FileLogger.LogException(e);
				FileLogger.WriteLogEntry("Failed to create the image handler with directories.");
				result = IntPtr.Zero;
			}
			return result;
		}

		/// <summary>
		/// Returns the native code unchanged, or -1 when a managed exception is caught; the setters
		/// below follow the same pattern.
		/// </summary>
		public int ClearDictionaries(IntPtr handler)
		{
			int result = default(int);
			try
			{
				result = XmlToImgClearAllDictionary(handler);
			}
			catch (Exception e)
			{
				FileLogger.LogException(e);
				FileLogger.WriteLogEntry("Failed to clear the dictionaries.");
				result = -1;
			}
			return result;
		}

		/// <summary>
		/// key and value must be non-null, because their Length is read before the call. A null
		/// reaches the catch and yields -1.
		/// </summary>
		public int SetTagDictionary(IntPtr handler, string key, string value)
		{
			int num = default(int);
			try
			{
				num = XmlToImgSetTagDictionaryUnicode(handler, key, key.Length, value, value.Length);
			}
			catch (Exception e)
			{
				FileLogger.LogException(e);
				FileLogger.WriteLogEntry("Failed to set the tag dictionary.");
				return -1;
			}
			return num;
		}

		public int SetObjectTagDictionary(IntPtr handler, string key, string value)
		{
			int num = default(int);
			try
			{
				num = XmlToImgSetObjectTagDictionaryUnicode(handler, key, key.Length, value, value.Length);
			}
			catch (Exception e)
			{
				FileLogger.LogException(e);
				FileLogger.WriteLogEntry("Failed to set the object tag dictionary.");
				return -1;
			}
			return num;
		}

		public int GetObjectTagDictionary(IntPtr handler, string key, out string value)
		{
			int num = default(int);
			// value is assigned before the try, so the out parameter is set on every path. On an
			// exception it stays "\0" and the method returns -1.
			value = "\0";
			try
			{
				int bufferSize = 4096;
				// The 4096 capacity matches the size passed to the native call, which is the limit
				// given for how many characters it may write.
				StringBuilder stringBuilder = new StringBuilder("\0", bufferSize);
				num = XmlToImgGetObjectTagDictionaryUnicode(handler, key, key.Length, stringBuilder, bufferSize);
				string text = stringBuilder.ToString();
				// Cuts the text at the first NUL, so a buffer reading "abc\0xyz" yields "abc";
				// with no NUL the whole text is kept.
				int index = text.IndexOf('\0');
				if (index >= 0)
				{
					text = text.Remove(index);
				}
				value = text;
			}
			catch (Exception e)
			{
				FileLogger.LogException(e);
				FileLogger.WriteLogEntry("Failed to read the object tag dictionary.");
				num = -1;
			}
			return num;
		}

		public int SetObjectLinkDictionary(IntPtr handler, string key, string value)
		{
			int num = default(int);
			try
			{
				num = XmlToImgSetObjectLinkDictionaryUnicode(handler, key, key.Length, value, value.Length);
			}
			catch (Exception e)
			{
				FileLogger.LogException(e);
				FileLogger.WriteLogEntry("Failed to set the object link dictionary.");
				return -1;
			}
			return num;
		}

		/// <summary>
		/// Uses the same buffer handling as GetObjectTagDictionary. On an exception, value keeps
		/// what it was given before the try and -1 is returned.
		/// </summary>
		public int GetObjectLinkDictionary(IntPtr handler, string key, out string value)
		{
			int num = default(int);
			value = "̽";
			try
			{
				int bufferSize = 4096;
				StringBuilder stringBuilder = new StringBuilder("̧", bufferSize);
				num = XmlToImgGetObjectLinkDictionaryUnicode(handler, key, key.Length, stringBuilder, bufferSize);
				string text = stringBuilder.ToString();
				int index = text.IndexOf('\0');
				if (index >= 0)
				{
					text = text.Remove(index);
				}
				value = text;
			}
			catch (Exception e)
			{
				FileLogger.LogException(e);
				FileLogger.WriteLogEntry("Failed to read the object link dictionary.");
				num = -1;
			}
			return num;
		}

		/// <summary>
		/// Passes the path with its length and returns the native code, or -1 on a managed
		/// exception.
		/// </summary>
		public int SetDictionaryFromParamFile(IntPtr handler, string path)
		{
			int result = default(int);
			try
			{
				result = XmlToImgSetDictionaryFromParamFileUnicode(handler, path, path.Length);
			}
			catch (Exception e)
			{
				FileLogger.LogException(e);
				FileLogger.WriteLogEntry("Failed to set the dictionary from the parameter file.");
				return -1;
			}
			return result;
		}

		/// <summary>
		/// Both buffers get the same 4096-character capacity, and bufferSize is passed once for
		/// both. Each buffer is cut at its own first NUL.
		/// </summary>
		public int GetDictionaryFromParamFile(IntPtr handler, string path, out string first, out string second)
		{
			int num = default(int);
			second = "͖";
			first = "";
			try
			{
				int bufferSize = 4096;
				StringBuilder firstBuilder = new StringBuilder(string.Empty, bufferSize);
				StringBuilder secondBuilder = new StringBuilder("\0", bufferSize);
				num = XmlToImgGetDictionaryFromParamFileUnicode(handler, path, path.Length, firstBuilder, secondBuilder, bufferSize);
				string text = firstBuilder.ToString();
				int index = text.IndexOf('\0');
				if (index >= 0)
				{
					text = text.Remove(index);
				}
				first = text;
				text = secondBuilder.ToString();
				index = text.IndexOf('\0');
				if (index >= 0)
				{
					text = text.Remove(index);
				}
				second = text;
			}
			catch (Exception e)
			{
				FileLogger.LogException(e);
				FileLogger.WriteLogEntry("Failed to read the dictionary from the parameter file.");
				num = -1;
			}
			return num;
		}

		public int GetPrinterSettingsValues(IntPtr handler, out int first, out int second, out int third)
		{
			int result = default(int);
			// Each out value starts at -1 and keeps that value if an exception happens before it
			// is read.
			first = -1;
			second = -1;
			third = -1;
			// The size of an Int32, the type read back from each block.
			int size = 4;
			IntPtr firstPtr = IntPtr.Zero;
			IntPtr secondPtr = IntPtr.Zero;
			IntPtr thirdPtr = IntPtr.Zero;
			try
			{
				try
				{
					firstPtr = Marshal.AllocHGlobal(size);
					secondPtr = Marshal.AllocHGlobal(size);
					thirdPtr = Marshal.AllocHGlobal(size);
					result = XmlToImgGetPrinterSettings(handler, firstPtr, secondPtr, thirdPtr);
					first = Marshal.ReadInt32(firstPtr);
					second = Marshal.ReadInt32(secondPtr);
					third = Marshal.ReadInt32(thirdPtr);
				}
				catch (Exception e)
				{
					FileLogger.LogException(e);
					FileLogger.WriteLogEntry("Failed to read the printer settings.");
					result = -1;
				}
			}
			finally
			{
				// Runs even when allocation or the native call throws, so all three blocks are
				// released; a block never allocated is still IntPtr.Zero.
				Marshal.FreeHGlobal(firstPtr);
				Marshal.FreeHGlobal(secondPtr);
				Marshal.FreeHGlobal(thirdPtr);
			}
			return result;
		}

		/// <summary>
		/// Passes the handler, the path and its length, and returns the native code, or -1 on a
		/// managed exception.
		/// </summary>
		public int CreateImage(IntPtr handler, string path)
		{
			int result = default(int);
			try
			{
				result = XmlToImgCreateImageUnicode(handler, path, path.Length);
			}
			catch (Exception e)
			{
				FileLogger.LogException(e);
				FileLogger.WriteLogEntry("Failed to create the image.");
				return -1;
			}
			return result;
		}

		/// <summary>
		/// Frees a handler from CreateHandler or CreateHandlerWithDirs; returns the native code, or
		/// -1 when a managed exception is caught.
		/// </summary>
		public int ReleaseHandler(IntPtr handler)
		{
			int result = default(int);
			try
			{
				result = XmlToImgFreeHandler(handler);
			}
			catch (Exception e)
			{
				FileLogger.LogException(e);
				FileLogger.WriteLogEntry("Failed to release the image handler.");
				return -1;
			}
			return result;
		}

		public string[] GetAvailableFonts()
		{
			string[] array = default(string[]);
			IntPtr ptr = default(IntPtr);
			try
			{
				// The native ANSI string is copied into a managed string before the list is freed.
				// It is then split on ';': "Arial;Courier" gives ["Arial", "Courier"], and a
				// trailing ';' adds an empty last entry. Returns null on any caught exception.
				ptr = XmlToImgAvailableFontList();
				string text = Marshal.PtrToStringAnsi(ptr);
				char[] separators = new char[1] { ';' };
				array = text.Split(separators);
				XmlToImgFreeFontList(ptr);
			}
			catch (Exception e)
			{
				FileLogger.LogException(e);
				FileLogger.WriteLogEntry("Failed to read the available fonts.");
				array = null;
			}
			return array;
		}

		public int ReadCheckResult(IntPtr handler, out string message)
		{
			int num = default(int);
			message = "\0";
			try
			{
				int bufferSize = 4096;
				StringBuilder stringBuilder = new StringBuilder("\0", bufferSize);
				num = XmlToImgCheckCorrect(handler, stringBuilder, bufferSize);
				// message receives the whole buffer text, without the NUL trimming the other
				// getters apply.
				message = stringBuilder.ToString();
			}
			catch (Exception e)
			{
				FileLogger.LogException(e);
				FileLogger.WriteLogEntry("Failed to read the check result.");
				num = -1;
			}
			return num;
		}

		/// <summary>
		/// bold and italic start false. Each native Int32 maps to true when nonzero, so 2 gives
		/// true and 0 gives false. Both blocks are freed in the finally, as in
		/// GetPrinterSettingsValues.
		/// </summary>
		public int GetFontProperty(IntPtr handler, string fontName, out bool bold, out bool italic)
		{
			int num = default(int);
			int boldValue = default(int);
			int italicValue = default(int);
			bold = false;
			italic = false;
			int size = 4;
			IntPtr boldPtr = IntPtr.Zero;
			IntPtr italicPtr = IntPtr.Zero;
			try
			{
				try
				{
					boldPtr = Marshal.AllocHGlobal(size);
					italicPtr = Marshal.AllocHGlobal(size);
					num = XmlToImgGetFontPropertyUnicode(handler, fontName, fontName.Length, boldPtr, italicPtr);
					boldValue = Marshal.ReadInt32(boldPtr);
					italicValue = Marshal.ReadInt32(italicPtr);
					bold = boldValue != 0;
					italic = italicValue != 0;
				}
				catch (Exception e)
				{
					FileLogger.LogException(e);
					FileLogger.WriteLogEntry("Failed to read the font properties.");
					num = -1;
				}
			}
			finally
			{
				Marshal.FreeHGlobal(boldPtr);
				Marshal.FreeHGlobal(italicPtr);
			}
			return num;
		}
	}
}
