using System;
using System.IO;

namespace valbetor.Common
{
    /// <summary>
    /// Appends one line per entry to log/yyyy-MM-dd.log beside the program: time, level, source and message.
    /// </summary>
    public class LogHelper
    {
        private static readonly object fileLock = new object();

        public void WriteInfo(string source, string message)
        {
            Write("INFO", source, message);
        }

        /// <summary>An entry of a message category (1: the services' request and reply texts), kept in log/yyyy-MM-dd_category.log.</summary>
        public void WriteInfo(string source, string message, int category)
        {
            WriteInfo(source, message, DateTime.Now.ToString("yyyy-MM-dd") + "_" + category);
        }

        /// <summary>An entry kept in its own file, log/logName.log.</summary>
        public void WriteInfo(string source, string message, string logName)
        {
            Write("INFO", source, message, logName);
        }

        public void WriteError(string source, string message)
        {
            Write("ERROR", source, message);
        }

        private static void Write(string level, string source, string message, string logName = null)
        {
            string directory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
            lock (fileLock)
            {
                Directory.CreateDirectory(directory);
                File.AppendAllText(Path.Combine(directory, (logName ?? DateTime.Now.ToString("yyyy-MM-dd")) + ".log"),
                    DateTime.Now.ToString("HH:mm:ss") + " " + level + " " + source + " " + message + Environment.NewLine);
            }
        }
    }
}
