/*
 * Appends date-stamped messages to log.txt in a folder under the user's documents directory,
 * creating the folder when it is missing. The exception overload logs only the exception's message
 * through the string overload.
 */
using System;
using System.Linq;
using System.IO;

namespace ControlPropertiesTool.Utils
{
    public static class AppLog
    {
        /// <summary>
        /// Ends with a backslash because the file name is concatenated directly onto it, so any
        /// value assigned through LogPath needs the same trailing separator.
        /// </summary>
        private static String logPath = String.Concat(
            Environment.GetFolderPath(Environment.SpecialFolder.Personal),
            @"\ControlPropertiesTool\");
        public static String LogPath
        {
            get { return logPath; }
            set { logPath = value; }
        }

        /// <summary>
        /// Log a message on a file
        /// </summary>
        /// <param name="message"></param>
        public static void LogMessageOnFile(String message)
        {
            StreamWriter w = null;

            DirectoryInfo di = new DirectoryInfo(LogPath);

            // Produces a day-month-year date, three underscores, the message, then two newlines,
            // so each entry is followed by a blank line.
            message = String.Format(
                "{0}___{1}{2}{2}",
                DateTime.Now.ToString("dd-MM-yyyy"),
                message,
                Environment.NewLine);

            // Errors from creating the folder or writing are caught and discarded, so the caller
            // sees nothing and the entry is lost.
            try
            {
                if (!di.Exists)
                    di.Create();

                // Opens in append mode, so earlier entries are kept.
                w = new StreamWriter(String.Concat(LogPath, "log.txt"), true);
                w.Write(message);
                w.Close();
            }
            // Problemi accesso al file
            catch (IOException) { }
            catch (Exception) { }
        }

        /// <summary>
        /// Log a message on a file
        /// </summary>
        /// <param name="message"></param>
        public static void LogMessageOnFile(System.Exception exc)
        {
            LogMessageOnFile(exc.Message);
        }
    }
}
