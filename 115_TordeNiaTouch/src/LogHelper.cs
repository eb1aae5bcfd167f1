/*
 * Appends timestamped lines to a per-day text file in a "log" folder under the current directory.
 * The static constructor creates the folder and an empty file once, and Debug opens, appends to
 * and closes the file for each message.
 */
using System;
using System.IO;

namespace TordeNia.Touch
{
    public class LogHelper
    {
        private static readonly string FilePath;

        static LogHelper()
        {
            string dir = Path.Combine(Environment.CurrentDirectory, "log");
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            // The date is read once, when the type is first used, so a process that runs past
            // midnight keeps writing to the earlier day's file.
            FilePath = string.Format(@"{0}\{1}.log", dir, DateTime.Today.ToString("yyyy-MM-dd"));
            if (!File.Exists(FilePath))
            {
                using (FileStream fs = File.Create(FilePath))
                {
                    fs.Close();
                }
            }
        }

        public static void Debug(string msg)
        {
            // Any exception while writing, such as a locked file, is swallowed, so a failed write
            // just drops the message.
            try
            {
                using (StreamWriter sw = File.AppendText(FilePath))
                {
                    sw.WriteLine(string.Format("{0}    {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), msg));
                    sw.Flush();
                    sw.Close();
                }
            }
            catch { }
        }
    }
}
