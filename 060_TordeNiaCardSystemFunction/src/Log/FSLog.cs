/*
 * Keeps an operation log as one text file per day in an OperateLog folder, and lets callers list,
 * delete and address those files. The static constructor fixes the folder once per process and
 * creates it if it is missing. It uses the web application's mapped path when it runs inside an
 * HTTP request and the application base directory otherwise. Every other member builds its paths
 * from that root.
 */
using System;
using System.IO;
using System.Web;
using System.Text;

namespace TordeNia.CardSystem.Function.Log
{
    /// <summary>
    /// ILog的文件系统实现
    /// </summary>
    public class FSLog : ILog
    {
        /// <summary>
        /// Used only by MapPath. The non-web branch and SelectByFileName write the folder name out
        /// on their own.
        /// </summary>
        private const string logFolder = "/OperateLog";
        /// <summary>
        /// 日志根路径
        /// </summary>
        private static string directoryRoot = null;

        static FSLog()
        {
            //日志根目录设置
            directoryRoot = null;
            //如果HttpContext不为空，把日志目录设置为logFolder
            if (HttpContext.Current != null)
            {
                directoryRoot = HttpContext.Current.Server.MapPath(logFolder) + "/";
            }
            else
            {
                //否则放置到应用程序运行目录
                directoryRoot = AppDomain.CurrentDomain.BaseDirectory + "/OperateLog/";
            }

            //如果不存在此目录，就创建此目录
            if (!Directory.Exists(directoryRoot))
            {
                Directory.CreateDirectory(directoryRoot);
            }
        }

        /// <summary>
        /// 取日志文件列表
        /// </summary>
        /// <returns>返回日志文件列表</returns>
        public override string[] SelectAll()
        {
            ///结果文件数组
            string[] files = Directory.GetFiles(directoryRoot);
            // Filling the array from its end returns the names in the reverse of the order
            // Directory.GetFiles gives. If that order is ascending, the newest day's file comes
            // first.
            string[] fileNames = new string[files.Length];
            for (int i = 0, j = files.Length; i < j; i++)
            {
                //只返回文件名称，不返回路径
                fileNames[j - i - 1] = new FileInfo(files[i]).Name;
            }
            //返回文件命名数组,逆序排列实现
            return fileNames;
        }

        /// <summary>
        /// 删除指定文件名的文件
        /// </summary>
        /// <param name="fileName"></param>
        public override void Delete(string fileName)
        {
            // GetFullPath resolves segments such as "..", so the check below compares where the
            // name really points, not the raw text.
            string fileFullPath = Path.GetFullPath(directoryRoot + fileName);
            // A file is removed only if it exists and resolves inside the log root. Either way,
            // the request is then logged with operator "0".
            if (IsInLogDirectory(fileFullPath) && File.Exists(fileFullPath))
            {
                File.Delete(fileFullPath);
            }
            //操作日志
            ILog.Instance().Insert(string.Format("删除操作日志文件:{0}", fileName), "0");
        }

        /// <summary>
        /// 判断路径是否位于日志目录内
        /// </summary>
        /// <param name="fullPath">完整路径</param>
        /// <returns></returns>
        private static bool IsInLogDirectory(string fullPath)
        {
            // Adding a trailing separator keeps a sibling folder such as OperateLogOld from
            // matching the prefix. The strict length test rejects the root itself, and the
            // comparison ignores case.
            string rootFull = Path.GetFullPath(directoryRoot);
            if (!rootFull.EndsWith(Path.DirectorySeparatorChar.ToString()) && !rootFull.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            {
                rootFull += Path.DirectorySeparatorChar;
            }
            return fullPath.Length > rootFull.Length
                && fullPath.StartsWith(rootFull, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 保存日志
        /// </summary>
        /// <param name="message">日志信息</param>
        public override void Insert(string message, string logOperator)
        {
            // Example: at 09:05:03 with operator "0" and message "x", the line written is
            // "09:05:03，0:x" followed by CRLF, appended to that day's file.
            DateTime now = DateTime.Now;
            //时间信息
            string content = string.Format("{0}，{1}:{2}\r\n", now.ToString("HH:mm:ss"), logOperator, message);
            //文件全名
            string fullPath = directoryRoot + now.ToString("yyyyMMdd") + ".txt";

            // Any failure while opening or writing is replaced by a new exception that reports
            // missing read/write permission. The original exception is not kept as an inner
            // exception.
            try
            {
                //写文件
                using (StreamWriter writer = new StreamWriter(fullPath, true, Encoding.Default))
                {
                    writer.Write(content);
                }
            }
            catch
            {
                throw new Exception("没有开放对日志目录的读写权限");
            }
        }

        /// <summary>
        /// 取出日志文件的相对路径
        /// </summary>
        /// <param name="fileName">日志文件名</param>
        /// <returns>返回日志文件的相对路径</returns>
        public override string SelectByFileName(string fileName)
        {
            // The result is a fixed site-relative path that does not use directoryRoot: "a.txt"
            // gives "/OperateLog/a.txt".
            return "/OperateLog/" + fileName;
        }
    }
}
