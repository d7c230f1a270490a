/*
 * Static logger that appends timestamped entries to a text file in a directory chosen when the
 * type initializes. Nothing is written until Level is set to something other than Disabled. Log
 * formats a message and hands it to WriteLogEntry, which the other entry points call directly.
 * When the log reaches 1048576 bytes (1 MiB), it is moved to a backup path, replacing any earlier
 * backup, and a fresh empty log is started. All file errors are swallowed, so logging never throws
 * to callers.
 */
namespace App.Printing
{
    using System;
    using System.IO;
    using System.Text;

    internal static class FileLogger
    {
        private const string LogFileName = "CustomValbetorLog";
        private const string LogFileExtension = ".txt";
        private static string LogFilePath; // The file where logging is saved
        private static string BackupFilePath; // The backup file where logs are transferred when it gets too big
        internal static SafetyMode Level { get; set; }
        internal static string LogDirectory { get; set; }

        static FileLogger()
        {
            // Starting at Disabled means every write is skipped until a caller raises Level.
            Level = SafetyMode.Disabled;

            LogDirectory = PrintSupport.DeviceReader.JoinStrings<string, string>(PrintSupport.DeviceReader.Helpers.GetFolderPathName(Environment.SpecialFolder.Personal, 908, 923),
                PrintSupport.DeviceReader.DecodeString(1, 3, 'Ã', 2021679176), 'ĥ', 332);
            LogFilePath = PrintSupport.DeviceReader.JoinStrings<string, string>(LogDirectory, PrintSupport.DeviceReader.Helpers.DecodeString(7, 1035596536, typeof(SafetyOptionBuffer.Setting)), '~', 23);
            BackupFilePath = PrintSupport.DeviceReader.JoinStrings<string, string>(LogDirectory, DeepSeaObfuscator.ObfuscateAssemblyAttribute.DecodeString(1585915022, 2, null), 'ʘ', 753);

            // Catching everything here keeps the static constructor from throwing, which would
            // otherwise leave the whole class unusable for the rest of the process.
            try
            {
                var directory = new DirectoryInfo(LogDirectory);

                if (!directory.Exists)
                {
                    directory.Create();
                }
            }
            catch (IOException)
            {
            }
            catch (Exception)
            {
            }
        }

        internal static void Log(string format, params Object[] args)
        {
            // Returning before formatting avoids the cost of building a message that would be
            // dropped.
            if (Level == SafetyMode.Disabled) return;
            string message = null;
            // If formatting throws, message stays null and the entry is silently dropped.
            try { message = PrintSupport.DeviceReader.Helpers.Converters.FormatMessage<string>(format, args, 701, 643); } catch (Exception) { }
            if (null != message)
            {
                WriteLogEntry(message);
            }
        }

        internal static void WriteLogEntry(string message)
        {
            DateTime now = PrintSupport.GetCurrentTime(923, 969);

            message = PrintSupport.FormatText<object, object, string, object>(PrintSupport.DeviceReader.Helpers.DecodeString(8, 1035596506, typeof(Payloads.Record)),
                PrintSupport.DeviceReader.FormatDate<string>(ref now, PrintSupport.DeviceReader.DecodeString(1, 4, '¸', 2021679204), '\u008D', 180),
                message, PrintSupport.DeviceReader.GetNewLine(1017, 'τ'), 222, '¬');
            // Checked again here because LogException and LogAtLevel call this method directly,
            // bypassing the check in Log.
            if (Level != SafetyMode.Disabled)
            {
                try
                {
                    if (PrintSupport.DeviceReader.CheckPathExists<string>(LogFilePath, 'ƣ', 407)
                        && PrintSupport.GetFileLength<FileInfo>(new FileInfo(LogFilePath), 157, '¾') >= 1048576L)
                    {
                        if (PrintSupport.DeviceReader.CheckPathExists<string>(BackupFilePath, 'Ø', 236))
                        {
                            DeepSeaObfuscator.ObfuscateAssemblyAttribute.DeleteFile<string>(BackupFilePath, 168, 239);
                        }

                        // File.Move fails when the destination already exists, so the old backup
                        // has to be deleted first.
                        File.Move(LogFilePath, BackupFilePath);
                        File.Create(LogFilePath).Dispose();
                    }

                    // The true flag appends to the file, and Encoding.Unicode writes UTF-16.
                    using (var writer = new StreamWriter(LogFilePath, true, Encoding.Unicode))
                    {
                        writer.Write(message);
                    }
                }
                catch (IOException)
                {
                }
                catch (Exception)
                {
                }
            }
        }


        internal static void LogException(Exception exception)
        {
            WriteLogEntry(PrintSupport.DeviceReader.DecodeString(2, 6, '\u0001', 2021679514) + DeepSeaObfuscator.ObfuscateAssemblyAttribute.DescribeException<Exception>(exception, 594, 608));
        }


        internal static void LogAtLevel(SafetyMode level, string message)
        {
            // Level has its own check inside WriteLogEntry.
            WriteLogEntry(message);
        }
    }
}
