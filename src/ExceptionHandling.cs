using System;
using System.IO;

namespace WelsaDex
{
    public static class ExceptionHandling
    {
        /// <summary>
        /// The program's error log in the user's application-data folder.
        /// </summary>
        public static readonly string ErrorLogFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "WelsaDex", "ErrorLog.txt");

        /// <summary>
        /// Appends the time, message and stack trace of the exception to the error log.
        /// </summary>
        public static void WriteToErrorLogFile(Exception ex)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ErrorLogFile));
            File.AppendAllText(ErrorLogFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "  " + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
        }
    }
}
