/*
 * Runs temp-file housekeeping for exported records. GetTempPath resolves a "temp" folder under the
 * web application root, or under the process base directory when there is no web root, and creates
 * the folder if it is missing. GetVIORecordExportTempPath nests a "VIORecordExport" folder inside
 * that one. StartDeleteVIORecordExportTempFile starts one background thread that wakes at a
 * configured interval and deletes files in that folder once they pass a configured age. Both
 * settings are read once, when the thread starts.
 */
using System;
using System.IO;
using System.Threading;
using System.Web;

namespace MELTERIA.Unity.Common
{
    /// <summary>
    /// 文件工具类
    /// </summary>
    public class FileUtil
    {
        /// <summary>
        /// Sweep interval, set in minutes and returned in milliseconds for Thread.Sleep. A missing,
        /// unparsable, zero or negative value gives 60, so 60 * 60 * 1000 = 3,600,000 ms.
        /// </summary>
        private static int VIORecordExportTempFileDeleteInterval
        {
            get
            {
                int value = 0;
                if (!string.IsNullOrEmpty(ConfigFile.Get("VIORecordExportTempFile.Delete.Interval")))
                {
                    int.TryParse(ConfigFile.Get("VIORecordExportTempFile.Delete.Interval"), out value);
                }
                if (value <= 0) value = 60;

                return value * 60 * 1000;
            }
        }

        /// <summary>
        /// Age limit in hours before a file is deleted; a missing or non-positive value gives 24.
        /// </summary>
        private static int VIORecordExportTempFileTimeout
        {
            get
            {
                int value = 0;
                if (!string.IsNullOrEmpty(ConfigFile.Get("VIORecordExportTempFile.Timeout")))
                {
                    int.TryParse(ConfigFile.Get("VIORecordExportTempFile.Timeout"), out value);
                }
                if (value <= 0) value = 24;

                return value;
            }
        }

        /// <summary>
        /// 获取临时文件夹
        /// </summary>
        /// <returns></returns>
        public static string GetTempPath()
        {
            string path = null;
            try
            {
                // Outside an ASP.NET host this can throw or yield null, and either way the
                // fallback below is used.
                path = HttpRuntime.AppDomainAppPath;
            }
            catch (Exception) { }

            if (string.IsNullOrEmpty(path))
            {
                path = AppDomain.CurrentDomain.BaseDirectory;
            }

            path = Path.Combine(path, "temp");

            if (!Directory.Exists(path)) Directory.CreateDirectory(path);

            return path;
        }

        /// <summary>
        /// 取得人脸比对记录导出的临时文件保存的文件夹路径
        /// </summary>
        /// <returns></returns>
        public static string GetVIORecordExportTempPath()
        {
            string path = Path.Combine(GetTempPath(), "VIORecordExport");

            if (!Directory.Exists(path)) Directory.CreateDirectory(path);

            return path;
        }

        private static bool _deletingVIORecordExportTempFile = false;
        /// <summary>
        /// 启动定时删除人脸比对记录导出的临时文件线程
        /// </summary>
        public static void StartDeleteVIORecordExportTempFile()
        {
            // Only the first call starts the sweeper; later calls return at once.
            if (_deletingVIORecordExportTempFile)
                return;

            _deletingVIORecordExportTempFile = true;

            Thread thread = new Thread(DeleteVIORecordExportTempFile);
            // A background thread does not keep the process alive, so this endless loop ends when
            // the process exits.
            thread.IsBackground = true;
            thread.Name = "DeleteVIORecordExportTempFile";
            thread.Start();
        }

        /// <summary>
        /// 删除人脸比对记录导出的临时文件
        /// </summary>
        private static void DeleteVIORecordExportTempFile()
        {
            string path = GetVIORecordExportTempPath();
            int timeInterval = VIORecordExportTempFileDeleteInterval;
            int timeOut = VIORecordExportTempFileTimeout;

            Logger.Info(string.Format("开始定时删除人脸比对记录导出的临时文件[{0}]。", path));

            while (true)
            {
                // The sleep comes first, so nothing is deleted until one full interval after
                // start.
                Thread.Sleep(timeInterval);
                try
                {
                    if (!Directory.Exists(path))
                    {
                        continue;
                    }
                    string[] files = Directory.GetFiles(path);
                    foreach (string file in files)
                    {
                        // Example with the defaults: a file created 25 hours ago has creation time
                        // + 24 h in the past and is removed, while one created 23 hours ago is
                        // kept.
                        if (File.GetCreationTime(file).AddHours((double)timeOut) < DateTime.Now)
                        {
                            try
                            {
                                File.Delete(file);
                            }
                            catch (Exception ex)
                            {
                                Logger.Error(string.Format("人脸比对记录导出的临时文件无法清理[{0}]。", file), ex);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This outer catch keeps the thread looping after folder-level errors.
                    Logger.Error("定时删除人脸比对记录导出的临时文件时出现错误。", ex);
                }
            }
        }
    }
}
