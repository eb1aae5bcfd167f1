/*
 * Writes operator log lines to one text file per day under an OperateLog folder, and lets callers
 * list, delete and address those files. The static constructor fixes the folder once per process.
 * Insert appends under a shared lock. Delete removes a file and then records that removal through
 * the shared ILog instance, which is this class.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using TordeNia.CardSystem.Role.Entity;

namespace TordeNia.CardSystem.Role.WebUI.Log
{
    /// <summary>
    /// 文件系统记录日志
    /// </summary>
    public class FSLog : ILog
    {
        /// <summary>
        /// Absolute folder path that ends in a slash, so file names can be appended by plain
        /// concatenation.
        /// </summary>
        private static string directoryRoot = null;

        /// <summary>
        /// Serializes appends across threads in this process, so two requests never open the same
        /// daily file at once.
        /// </summary>
        private static readonly object writeLock = new object();

        const string logFolder = @"/OperateLog";

        static FSLog()
        {
            if (HttpContext.Current != null)
            {
                // Inside a web request the folder sits under the site root via MapPath; outside
                // one it falls back to the application base directory.
                directoryRoot = HttpContext.Current.Server.MapPath(logFolder) + @"/";
            }
            else
            {
                directoryRoot = AppDomain.CurrentDomain.BaseDirectory + "/OperateLog/";
            }

            //如果目录不存在，则新建
            if (!Directory.Exists(directoryRoot))
            {
                Directory.CreateDirectory(directoryRoot);
            }
        }

        /// <summary>
        /// 选取所有记录文件
        /// </summary>
        /// <returns>日志文件名</returns>
        public override string[] SelectAll()
        {
            string[] originalFileNameArray = Directory.GetFiles(directoryRoot);
            string[] fileNameArray = new string[originalFileNameArray.Length];
            for (int i = 0, length = originalFileNameArray.Length; i < length; i++)
            {
                // Fills the array in reverse of the listing order: a listing of a, b, c yields c,
                // b, a. When the names come back sorted, the yyyyMMdd files therefore show newest
                // first.
                fileNameArray[length - i - 1] = (new FileInfo(originalFileNameArray[i])).Name;
            }

            return fileNameArray;
        }

        /// <summary>
        /// 根据文件名删除，一次删除一个
        /// </summary>
        /// <param name="fileName">日志文件名</param>
        public override void Delete(string fileName)
        {
            string fullName = directoryRoot + fileName;
            if (File.Exists(fullName))
            {
                File.Delete(fullName);
            }
            // The removal is logged even when the file did not exist.
            Instance().Insert(string.Format("删除操作日志文件:{0}", fileName));
        }

        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="message">log信息</param>
        public override void Insert(string message)
        {
            string oper = "System";
            if (HttpContext.Current != null)
            {
                if (HttpContext.Current.Session[RoleConfig.RoleSessionName] != null)
                {
                    oper = (HttpContext.Current.Session[RoleConfig.RoleSessionName] as Pub_Operator).OperName;
                }
            }

            DateTime now = DateTime.Now;

            // Each line is HH:mm:ss, a full-width comma, the operator, a colon, the message and
            // CRLF; the operator stays System outside a request or without a role session.
            string logstr = string.Format("{0}，{1}:{2}\r\n", now.ToString("HH:mm:ss"), oper, message);

            // The file is named from the local date as yyyyMMdd.txt, so every line from one day
            // goes to the same file.
            string filename = directoryRoot + now.ToString("yyyyMMdd") + ".txt";
            try
            {
                lock (writeLock)
                {
                    using (StreamWriter sw = new StreamWriter(filename, true, Encoding.Default))
                    {
                        sw.Write(logstr);
                    }
                }
            }
            catch
            {
                // Any failure while opening or writing surfaces as this single
                // read/write-permission message.
                throw new Exception("没有开放对日志目录的读写权限");
            }
        }

        /// <summary>
        /// 根据文件名获取对应的文件地址
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public override string SelectByFileName(string fileName)
        {
            // Builds a site-relative path from the fixed folder and does not check that the file
            // exists.
            return @"/OperateLog/" + fileName;
        }
    }
}
