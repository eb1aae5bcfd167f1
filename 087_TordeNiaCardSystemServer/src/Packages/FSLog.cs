/*
 * File-based ILog implementation, and the instance that ILog.Instance returns. The static
 * constructor picks the log directory once and creates it if it is missing: the mapped /Log folder
 * when HttpContext.Current exists, otherwise a Log folder under the application base directory.
 * Insert appends one line per call to a file named after the current day (yyyyMMdd.txt), and
 * Delete removes a file and records that through Insert. SelectAll lists the file names, and
 * SelectByFileName only builds a path.
 */
using System.IO;
using System.Text;
using System.Web;

namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// FSLog
    /// </summary>
    public class FSLog : ILog
    {
        private const string logFolder = "/Log";
        private static string directoryRoot;

        static FSLog()
        {
            directoryRoot = null;
            // The choice depends on whether an HttpContext exists when the class is first used,
            // and it stays fixed after that.
            if (HttpContext.Current != null)
            {
               directoryRoot = HttpContext.Current.Server.MapPath(logFolder) + "/";
            }
            else
            {
                directoryRoot = System.AppDomain.CurrentDomain.BaseDirectory + "/Log/";
            }

            if (!Directory.Exists(directoryRoot))
            {
                Directory.CreateDirectory(directoryRoot);
            }
        }

        /// <summary>
        /// 查询所有日志记录
        /// </summary>
        /// <returns></returns>
        public override string[] SelectAll()
        {
            string[] paths = Directory.GetFiles(directoryRoot);
            string[] logName = new string[paths.Length];
            for (int i = 0, j = paths.Length; i < j; i++)
            {
                // Names are written back to front, so the result is the reverse of the order
                // Directory.GetFiles returned.
                logName[j - i - 1] = new FileInfo(paths[i]).Name;
            }
            return logName;
        }

        /// <summary>
        /// 删除某个日志记录
        /// </summary>
        /// <param name="fileName">指定的日志记录</param>
        public override void Delete(string fileName)
        {
            string path = directoryRoot + fileName;
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            // The deletion is logged with operator "0" even when the file did not exist.
            ILog.Instance().Insert(string.Format("删除操作日志文件:{0}", fileName), "0");
        }

        /// <summary>
        /// 写入一行日志记录
        /// </summary>
        /// <param name="message">log内容</param>
        /// <param name="logOperator">操作者</param>
        public override void Insert(string message, string logOperator)
        {
            System.DateTime now = System.DateTime.Now;
            // A line looks like "14:03:27，op:message" followed by CRLF; the separator after the
            // time is a full-width comma.
            string line = string.Format("{0}，{1}:{2}\r\n", now.ToString("HH:mm:ss"), logOperator, message);
            string filePath = directoryRoot + now.ToString("yyyyMMdd") + ".txt";
            try
            {
                using (StreamWriter streamWriter = new StreamWriter(filePath, true, Encoding.Default))
                {
                    streamWriter.Write(line);
                }
            }
            catch
            {
                // Any failure while opening or writing the file, not only a permission problem, is
                // replaced by this generic exception, and the original error is discarded.
                throw new System.Exception("没有开放对日志目录的读写权限");
            }
        }

        /// <summary>
        /// 读取日志记录
        /// </summary>
        /// <param name="fileName">日志名称 如：20050101.txt</param>
        /// <returns></returns>
        public override string SelectByFileName(string fileName)
        {
            // Returns a site-relative path built from the folder constant, not the file's content
            // and not the physical directoryRoot.
            return logFolder + "/" + fileName;
        }
    }
}
