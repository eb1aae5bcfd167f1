/*
 * Finds the newest entry in a directory by last write time. One method scans the immediate
 * subfolders and the other scans the files, and each returns the full path of the newest one. A
 * missing or empty directory gives null, and errors are logged through Logger.Error instead of
 * being thrown.
 */
using System;
using System.IO;

namespace ALROREN.AM.Unity.Common
{
    /// <summary>
    /// 从文件的命名方式上来说，需要按照最邻近日期来下载文件，由于自动生成的
    /// 文件名是根据时间（设定为月日时分）产生，因此很容易定位最新生成的文件。
    /// 通过计算机文件产生的时间，确定所需要下载的文件，防止之前生成的文件再
    /// 次被下载和添加数据库，对海量文件进行LastModifyTime 排序。
    /// </summary>
    public class FileUtil
    {
        /// <summary>
        /// 取得指定目录中最近刚被修改过的文件夹全文件名
        /// </summary>
        /// <param name="dir">指定包含被查找目录的目录名,不以"\"结束。如:d:\temp</param>
        /// <returns>文件全名</returns>
        public static string GetLastModifyDir(string dir)
        {
            string strLastFile = null;

            try
            {
                DirectoryInfo theFolder = new DirectoryInfo(dir);
                if (!theFolder.Exists) // 看指定的目录是否存在
                    return null;

                DirectoryInfo[] lstSubFolders = theFolder.GetDirectories(); // 取得目录的子目录列表

                if (lstSubFolders != null && lstSubFolders.Length > 0)
                {
                    // The first entry seeds the search. The loop visits it again, but the strict
                    // test below cannot let it replace itself.
                    DateTime dtLastModifyTime = lstSubFolders[0].LastWriteTime;// 假定第一个文件为最近修改过的文件
                    strLastFile = lstSubFolders[0].FullName;

                    // 循环取得 最后一次 大于目前保存的DateTime 的新纪录
                    foreach (DirectoryInfo di in lstSubFolders)
                    {
                        // The strict > keeps the earliest entry in GetDirectories order when
                        // several share the newest time; e.g. times 10:00, 12:00, 12:00 pick the
                        // second entry.
                        if (di.LastWriteTime > dtLastModifyTime)
                        {
                            dtLastModifyTime = di.LastWriteTime;
                            strLastFile = di.FullName;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // After logging, the method returns the path chosen before the exception, which is
                // null if GetDirectories itself failed.
                Logger.Error(string.Format("在指定目录[{0}]下获取最近修改的文件夹全文件名出现错误。", dir), ex);
            }

            return strLastFile;
        }

        /// <summary>
        /// 取得指定目录中的最近刚被修改过的文件全文件名
        /// </summary>
        /// <param name="dir">指定包含被查找目录的目录名,不以"\"结束。如:d:\temp</param>
        /// <returns>文件全名</returns>
        public static string GetLastModifyFile(string dir)
        {
            string strLastFile = null;
            try
            {
                DirectoryInfo folder = new DirectoryInfo(dir);
                if (!folder.Exists) // 看指定的目录是否存在
                    return null;

                FileInfo[] files = folder.GetFiles();
                if (files != null && files.Length > 0)
                {
                    // Files use the same seeding and strict comparison as folders, so equal newest
                    // times keep the file listed first by GetFiles.
                    DateTime dtLastFileTime = files[0].LastWriteTime; // 假定第一个文档为最近修改过的
                    strLastFile = files[0].FullName;

                    // 循环取得 最后一次 大于目前保存的DateTime 的新纪录
                    foreach (FileInfo f in files)
                    {
                        if (f.LastWriteTime > dtLastFileTime)
                        {
                            dtLastFileTime = f.LastWriteTime;
                            strLastFile = f.FullName;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("在指定目录[{0}]下获取最近修改的文件全文件名出现错误。", dir), ex);
            }
            return strLastFile;
        }
    }
}
