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

        public void WriteError(string source, string message)
        {
            Write("ERROR", source, message);
        }

        private static void Write(string level, string source, string message)
        {
            string directory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
            lock (fileLock)
            {
                Directory.CreateDirectory(directory);
                File.AppendAllText(Path.Combine(directory, DateTime.Now.ToString("yyyy-MM-dd") + ".log"),
                    DateTime.Now.ToString("HH:mm:ss") + " " + level + " " + source + " " + message + Environment.NewLine);
            }
        }
    }
}
