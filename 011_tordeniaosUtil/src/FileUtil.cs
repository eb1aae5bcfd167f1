/*
 * Static helpers for file trees, zip archives and processes. GetFullName finds files either by
 * walking a tree and matching creation dates or through one recursive search pattern. CopyFolder
 * mirrors a tree and skips folders by name or by a marker file. Both Zip and AddZipFile hand each
 * file to one private writer that streams it into an open ZipOutputStream as a single entry;
 * AddZipFile rebuilds an existing archive in a temporary file and then swaps it in. UnZip reports
 * failure as false instead of throwing, and the last two helpers kill or start a program.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace tordenia.os.Util
{
    /// <summary>
    /// 文件操作公共接口
    /// </summary>
    public class FileUtil
    {
        /// <summary>
        /// 获取指定日期下的所有文件的全名
        /// </summary>
        /// <param name="dir">文件的根路径</param>
        /// <param name="dt">指定的日期</param>
        /// <returns></returns>
        public static List<string> GetFullName(string dir, DateTime dt)
        {
            // Matches files whose creation year, month and day equal dt's, whatever the time of
            // day, in dir and, by recursion, in each subdirectory. Returns null only when dir
            // itself does not exist; an existing tree with no matches yields an empty list.
            List<string> result = new List<string>();
            try
            {
                DirectoryInfo di = new DirectoryInfo(dir);
                if (!di.Exists)
                {
                    return null;
                }

                //获取当前目录和其子目录中满足指定条件的文件
                FileInfo[] fis = di.GetFiles();
                if (fis != null && fis.Length > 0)
                {
                    foreach (FileInfo fi in fis)
                    {
                        if (fi.CreationTime.Year == dt.Year && fi.CreationTime.Month == dt.Month && fi.CreationTime.Day == dt.Day)
                        {
                            result.Add(fi.FullName);
                        }
                    }
                }

                //获取所有的子目录
                DirectoryInfo[] diss = di.GetDirectories();
                if (diss != null && diss.Length > 0)
                {
                    foreach (DirectoryInfo subdi in diss)
                    {
                        result.AddRange(GetFullName(subdi.FullName, dt));
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure in a nested call is caught again here, so an error deep in the tree is
                // logged and wrapped once at each enclosing level.
                Logger.GetRoot().Error(string.Format("在指定目录[{0}]下获取{1}的文件出现错误。", dir, dt.ToString("yyyy-MM-dd")), ex);

                throw new Exception(string.Format("在指定目录[{0}]下获取{1}的文件出现错误。", dir, dt.ToString("yyyy-MM-dd")), ex);
            }
            return result;
        }

        /// <summary>
        /// 拷贝文件目录
        /// </summary>
        /// <param name="sources">拷贝目录</param>
        /// <param name="dest">目的目录</param>
        /// <param name="extludeFolders">排除文件夹，内容为文件夹名称</param>
        /// <param name="filesNeedExcludeFolder">排除内含filesNeedExcludeFolder文件的目录</param>
        public static void CopyFolder(string sources, string dest, string[] excludedFolders = null, string[] filesNeedExcludeFolder = null)
        {
            // Files are copied into dest and overwrite existing ones. The exclusion lists are
            // passed down unchanged, so they apply at every depth, but the sources root itself is
            // never tested against them.
            DirectoryInfo dir = new DirectoryInfo(sources);
            if (!Directory.Exists(dest)) Directory.CreateDirectory(dest);

            foreach (FileSystemInfo item in dir.GetFileSystemInfos())
            {
                string destFolderPath = Path.Combine(dest, item.Name);
                if (item is FileInfo)
                {
                    File.Copy(item.FullName, destFolderPath, true);
                }
                else
                {
                    if (excludedFolders != null && excludedFolders.Length > 0)
                    {
                        // Matching is by exact, case-sensitive folder name, not by path: excluding
                        // bin skips every folder named bin but not one named Bin.
                        var fid = excludedFolders.FirstOrDefault(e => e == item.Name);
                        if (fid != null)
                        {
                            continue;
                        }
                    }

                    //当前目录或者子目录中包含文件名为filesNeedExcludeFolder则不拷贝
                    if (filesNeedExcludeFolder != null && filesNeedExcludeFolder.Length > 0)
                    {
                        bool check = false;
                        foreach (string fileNeedExcludeFolder in filesNeedExcludeFolder)
                        {
                            // Only the folder's own top level is checked. A marker file further
                            // down excludes just the folder that directly holds it, once the
                            // recursion reaches that folder.
                            if (File.Exists(Path.Combine(item.FullName, fileNeedExcludeFolder)))
                            {
                                check = true;
                                break;
                            }
                        }
                        if (check)
                        {
                            continue;
                        }
                    }

                    Directory.CreateDirectory(destFolderPath);
                    CopyFolder(item.FullName, destFolderPath, excludedFolders, filesNeedExcludeFolder);
                }
            }
        }

        /// <summary>
        /// 获取指定目录下指定文件各自的完整名称
        /// </summary>
        /// <param name="dir">文件的根路径</param>
        /// <param name="name">指定文件的名称</param>
        /// <returns></returns>
        public static string[] GetFullName(string dir, string name)
        {
            // name is used as a search pattern over all subdirectories, so wildcards such as *.log
            // work. Returns null, not an empty array, when nothing matches.
            DirectoryInfo di = null;
            FileInfo[] fis = null;

            try
            {
                di = new DirectoryInfo(dir);

                //获取当前目录和其子目录中满足指定条件的文件
                fis = di.GetFiles(name, SearchOption.AllDirectories);
            }
            catch (Exception ex)
            {
                // A missing directory ends up here and is thrown, unlike the date overload, which
                // returns null for it.
                Logger.GetRoot().Error(string.Format("在指定目录[{0}]下获取指定文件全名[{1}]出现错误。", dir, name), ex);

                throw new Exception(string.Format("在指定目录[{0}]下获取指定文件全名[{1}]出现错误。", dir, name), ex);
            }

            if (fis == null || fis.Length == 0)
            {
                return null;
            }
            else
            {
                string[] result = new string[fis.Length];
                for (int i = 0; i < fis.Length; i++)
                {
                    result[i] = fis[i].FullName;
                }

                return result;
            }
        }

        /// <summary>
        /// 压缩文件
        /// </summary>
        /// <param name="zipFullName">压缩文件名</param>
        /// <param name="sourceFiles">待压缩的源文件</param>
        /// <param name="password">密码</param>
        public static void Zip(string zipFullName, string sourceFile, string password = "")
        {
            Zip(zipFullName, new string[] { sourceFile }, password);
        }

        /// <summary>
        /// 压缩文件
        /// </summary>
        /// <param name="zipFullName">压缩文件名</param>
        /// <param name="sourceFiles">待压缩的源文件</param>
        /// <param name="password">密码</param>
        public static void Zip(string zipFullName, string[] sourceFiles, string password = "")
        {
            // Creates or truncates zipFullName. Each source becomes one entry named by its bare
            // file name, so folder structure is lost and two sources with the same name give two
            // entries with that name.
            ICSharpCode.SharpZipLib.Zip.ZipOutputStream s = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(File.Create(zipFullName));

            s.SetLevel(6); // 压缩质量和压缩速度的平衡点

            // A non-empty password is not used as given: the archive is protected with the value
            // SecurityUtil.Md5Base64 returns for it, so a reader must supply that value.
            if (password != "") s.Password = SecurityUtil.Md5Base64(password);

            try
            {
                foreach (string sourceFile in sourceFiles)
                {
                    Zip(s, sourceFile);
                }
            }
            finally
            {
                // Runs even when a source file fails, so the output file is always finished and
                // closed.
                s.Finish();
                s.Close();
            }
        }

        private static void Zip(ICSharpCode.SharpZipLib.Zip.ZipOutputStream s, string file)
        {
            // The caller owns s and must Finish and Close it after the last entry. The entry keeps
            // the file's last write time.
            FileStream fs = File.OpenRead(file);
            string fileName = Path.GetFileName(file);
            ICSharpCode.SharpZipLib.Zip.ZipEntry entry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(fileName);
            entry.DateTime = File.GetLastWriteTime(file);
            entry.Size = fs.Length;

            s.PutNextEntry(entry);

            // The buffer is 50 KB, or 1 GB for files over 1 GB. For example, a file of 122880
            // bytes is read as 51200, 51200 and 20480 bytes, and the loop stops once the running
            // total reaches the file length.
            long bufferSize = 1024 * 50;
            long sourceBytes = fs.Length;
            int gbSize = 1024 * 1024 * 1024;
            if (sourceBytes > gbSize)
            {
                bufferSize = gbSize;
            }
            byte[] buffer = new byte[bufferSize];
            // From here on sourceBytes counts the bytes copied so far, not the file length.
            sourceBytes = fs.Read(buffer, 0, buffer.Length);
            s.Write(buffer, 0, (int)sourceBytes);
            while (sourceBytes < fs.Length)
            {
                int read = fs.Read(buffer, 0, buffer.Length);
                s.Write(buffer, 0, read);
                sourceBytes += read;
            }
            s.Flush();

            fs.Close();
        }

        /// <summary>
        /// 增加新的文件到已有的zip中
        /// </summary>
        /// <param name="zipFullName">已压缩文件的全名</param>
        /// <param name="file">新增的文件</param>
        public static void AddZipFile(string zipFullName, string file)
        {
            List<string> files = new List<string>();
            files.Add(file);
            AddZipFile(zipFullName, files);
        }

        /// <summary>
        /// 增加新的文件到已有的zip中
        /// </summary>
        /// <param name="zipFullName">已压缩文件的全名</param>
        /// <param name="file">新增的文件列表</param>
        public static void AddZipFile(string zipFullName, List<string> files)
        {
            // Builds zipFullName plus .tmp. Every old entry is decompressed and compressed again
            // at level 6 with only its name and time kept. Then each listed file that exists is
            // appended, and missing ones are skipped silently.
            string tmpFile = string.Format("{0}.tmp", zipFullName);
            using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream s = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(File.Create(tmpFile)))
            {
                s.SetLevel(6); // 压缩质量和压缩速度的平衡点

                ICSharpCode.SharpZipLib.Zip.ZipEntry entry = null;
                using (ICSharpCode.SharpZipLib.Zip.ZipInputStream oldFile = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.OpenRead(zipFullName)))
                {
                    while ((entry = oldFile.GetNextEntry()) != null)
                    {
                        ICSharpCode.SharpZipLib.Zip.ZipEntry newEntry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(entry.Name);
                        newEntry.DateTime = entry.DateTime;
                        s.PutNextEntry(newEntry);

                        byte[] buffer = new byte[1024 * 200];
                        int sourceBytes;
                        do
                        {
                            sourceBytes = oldFile.Read(buffer, 0, buffer.Length);
                            s.Write(buffer, 0, sourceBytes);
                        }
                        while (sourceBytes > 0);
                    }

                    foreach (string file in files)
                    {
                        if (File.Exists(file))
                        {
                            // New files come after all old entries, so a name already in the
                            // archive appears twice.
                            Zip(s, file);
                        }
                    }

                    // Both streams are closed here, before the swap below, so neither file is
                    // still open when it is deleted or moved.
                    s.Finish();
                    s.Close();
                    oldFile.Close();
                }
            }

            // The original is removed only after the temporary archive is complete. If an
            // exception escapes earlier, the original stays and the .tmp file is left behind.
            File.Delete(zipFullName);
            File.Move(tmpFile, zipFullName);
        }

        /// <summary>
        /// 取得zip相关文件信息
        /// </summary>
        /// <param name="zipFullName">zip文件全名</param>
        /// <returns>含有Tuple<HashSet<日期列表>, string 最小日期, string 最大日期></returns>
        public static Tuple<HashSet<string>, string, string> GetZipFileInfo(string zipFullName)
        {
            // Directory entries are skipped. An archive with no file entries returns an empty set
            // and null for both bounds.
            ICSharpCode.SharpZipLib.Zip.ZipFile zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(zipFullName);
            HashSet<string> fileDates = new HashSet<string>();
            string minDate = null;
            string maxDate = null;
            foreach (ICSharpCode.SharpZipLib.Zip.ZipEntry entry in zip)
            {
                if (!entry.IsFile) continue;
                string fileDate = entry.DateTime.ToString("yyyyMMdd");
                if (!fileDates.Contains(fileDate))
                {
                    fileDates.Add(fileDate);
                }
                // yyyyMMdd puts year, then month, then day, so comparing the strings as integers
                // orders them by calendar day.
                if (minDate == null || int.Parse(fileDate) < int.Parse(minDate))
                {
                    minDate = fileDate;
                }
                if (maxDate == null || int.Parse(fileDate) > int.Parse(maxDate))
                {
                    maxDate = fileDate;
                }
            }
            zip.Close();
            return Tuple.Create(fileDates, minDate, maxDate);
        }

        /// <summary>
        /// 解压缩
        /// </summary>
        /// <param name="fileToUnZip">压缩的文件全路径</param>
        /// <param name="zipedFolder">解压后的目录</param>
        /// <param name="password">密码</param>
        /// <returns></returns>
        public static bool UnZip(string fileToUnZip, string zipedFolder, string password)
        {
            // Existing files are overwritten. Files written before an error stay on disk even
            // though the result is false.
            bool result = true;
            FileStream fs = null;
            ICSharpCode.SharpZipLib.Zip.ZipInputStream zipStream = null;
            ICSharpCode.SharpZipLib.Zip.ZipEntry ent = null;
            string fileName;

            if (!File.Exists(fileToUnZip))
                return false;

            if (!Directory.Exists(zipedFolder))
                Directory.CreateDirectory(zipedFolder);

            try
            {
                // The trailing separator makes the prefix test below exact: without it a base of
                // C:\out would also accept C:\output\a.txt.
                string baseFolder = Path.GetFullPath(zipedFolder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;

                zipStream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.OpenRead(fileToUnZip));
                if (!string.IsNullOrEmpty(password))
                    zipStream.Password = password;

                while ((ent = zipStream.GetNextEntry()) != null)
                {
                    if (!string.IsNullOrEmpty(ent.Name))
                    {
                        fileName = Path.Combine(zipedFolder, ent.Name);
                        // Entry names use forward slashes. Converting them lets a folder entry
                        // ending in / be recognised by the separator test below.
                        fileName = fileName.Replace('/', Path.DirectorySeparatorChar);

                        // Entries that resolve outside the base folder, such as ../x.txt, are
                        // skipped and not written.
                        if (!Path.GetFullPath(fileName).StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }

                        if (fileName.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        {
                            Directory.CreateDirectory(fileName);
                            continue;
                        }

                        // File.Create overwrites existing files. Missing parent folders are
                        // created first.
                        Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                        fs = File.Create(fileName);
                        int size = 2048;
                        byte[] data = new byte[size];
                        while (true)
                        {
                            size = zipStream.Read(data, 0, data.Length);
                            if (size > 0)
                                fs.Write(data, 0, size);
                            else
                                break;
                        }
                        fs.Close();
                    }
                }

            }
            catch
            {
                // Any exception becomes a false result, with nothing logged or rethrown.
                result = false;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
                if (zipStream != null)
                {
                    zipStream.Close();
                    zipStream.Dispose();
                }
                if (ent != null)
                {
                    ent = null;
                }
                GC.Collect();
                GC.Collect(1);
            }
            return result;
        }

        /// <summary>
        /// 解压缩
        /// </summary>
        /// <param name="fileToUnZip">压缩的文件全路径</param>
        /// <param name="zipedFolder">解压后的目录</param>
        /// <returns></returns>
        public static bool UnZip(string fileToUnZip, string zipedFolder)
        {
            bool result = UnZip(fileToUnZip, zipedFolder, null);
            return result;
        }

        /// <summary>
        /// 根据指定的程序全名杀该程序所对应的进程
        /// </summary>
        /// <param name="processFullName">程序全名</param>
        /// <returns></returns>
        public static bool KillProcess(string processFullName)
        {
            // Kills the first running process whose name matches the file name without its
            // extension and whose main module path matches the full path. The file name must
            // contain a dot. Returns true also when no process matched.
            bool IsKill = true;

            processFullName = processFullName.ToLower();
            FileInfo fi = new FileInfo(processFullName);
            // For example, C:\Apps\Foo.EXE is lowercased to c:\apps\foo.exe, and the process name
            // compared below is foo.
            string processName = fi.Name.Substring(0, fi.Name.LastIndexOf("."));

            var processes = System.Diagnostics.Process.GetProcesses().Where(p => p.ProcessName.ToLower() == processName);
            foreach (var p in processes)
            {
                try
                {
                    // Slashes and letter case are normalised so a path written either way still
                    // matches. Only the first match is killed.
                    if (p.MainModule.FileName.Replace("/", "\\").ToLower() == processFullName)
                    {
                        p.Kill();
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // The first failure to read MainModule or to kill ends the search and returns
                    // false, even if a later process would have matched.
                    Logger.GetRoot().Error(string.Format("根据程序名称杀死该进程失败：{0}", processFullName), ex);
                    IsKill = false;
                    break;
                }
            }

            return IsKill;
        }

        /// <summary>
        /// 根据指定的程序名字重启程序
        /// </summary>
        /// <param name="processName">程序全名或程序名称</param>
        /// <returns></returns>
        public static bool StartNewProcess(string processName)
        {
            bool Isstart = false;

            // processName can be anything Process.Start accepts. The result is true when the call
            // did not throw; otherwise the error is logged.
            try
            {
                System.Diagnostics.Process.Start(processName);
                Isstart = true;
            }
            catch (Exception ex)
            {
                Isstart = false;
                Logger.GetRoot().Error("根据程序名称重启进程失败！", ex);
            }

            return Isstart;
        }
    }
}
