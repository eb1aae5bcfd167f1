/*
 * Extracts a zip archive entry by entry with SharpZipLib's ZipInputStream, creating folders as
 * needed and writing each file under a target directory. IsInsideDir skips entries whose resolved
 * path would fall outside that directory, and the one-argument overload extracts next to the
 * archive.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace ALROREN.AM.Unity.FileManage
{
    public class ZipCUHelper
    {

        /// <summary>
        /// 解压指定文件
        /// </summary>
        /// <param name="zipFilePath">文件路径名称</param>
        public static void UnZip(string zipFilePath)
        {
            UnZip(zipFilePath, string.Empty);
        }

        /// <summary>
        /// 解压指定文件
        /// </summary>
        /// <param name="zipFilePath">文件路径名称</param>
        /// <param name="unZipDir">解压后保存目录</param>
        public static void UnZip(string zipFilePath, string unZipDir)
        {
            // Only an empty string is rejected here. A null path passes this check, fails
            // File.Exists and ends in FileNotFoundException.
            if (zipFilePath == string.Empty)
            {
                throw new Exception("压缩文件不能为空！");
            }
            if (!File.Exists(zipFilePath))
            {
                throw new FileNotFoundException("压缩文件不存在！");
            }
            //读取压缩文件(zip文件)，准备解压缩
            if (unZipDir == string.Empty)
                unZipDir = zipFilePath.Replace(Path.GetFileName(zipFilePath), Path.GetFileNameWithoutExtension(zipFilePath));
            // With the default, "d:\temp\a.zip" extracts to "d:\temp\a". The slash added here lets
            // entry names be appended directly.
            if (!unZipDir.EndsWith("/"))
                unZipDir += "/";
            if (!Directory.Exists(unZipDir))
                Directory.CreateDirectory(unZipDir);

            using (ZipInputStream s = new ZipInputStream(File.OpenRead(zipFilePath)))
            {
                ZipEntry zipSource;

                while ((zipSource = s.GetNextEntry()) != null)
                {
                    // An entry such as "../x.txt" resolves outside unZipDir and is skipped without
                    // notice.
                    if (!IsInsideDir(unZipDir, unZipDir + zipSource.Name))
                    {
                        continue;
                    }
                    string directoryName = Path.GetDirectoryName(zipSource.Name);
                    string fileName = Path.GetFileName(zipSource.Name);

                    //生成目录
                    if (!string.IsNullOrEmpty(directoryName))
                    {
                        Directory.CreateDirectory(unZipDir + directoryName);
                    }

                    // Directory entries have an empty file name, so only their folder is created.
                    if (fileName != String.Empty)
                    {
                        //生成文件
                        using (FileStream streamWriter = File.Create(unZipDir + zipSource.Name))
                        {
                            int size;
                            byte[] data = new byte[2048];
                            while (true)
                            {
                                // Read returns 0 at the end of the current entry, which ends this
                                // file but not the archive.
                                size = s.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    streamWriter.Write(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        private static bool IsInsideDir(string baseDir, string path)
        {
            // Both paths go through GetFullPath, so "..", "." and mixed slashes are resolved
            // before they are compared.
            string baseFull = Path.GetFullPath(baseDir);
            string separator = Path.DirectorySeparatorChar.ToString();
            // The trailing separator stops a sibling such as "C:\out2\f" from matching the base
            // "C:\out". The comparison ignores case.
            if (!baseFull.EndsWith(separator))
                baseFull += separator;
            string targetFull = Path.GetFullPath(path);
            return targetFull.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase)
                || string.Equals(targetFull + separator, baseFull, StringComparison.OrdinalIgnoreCase);
        }
    }
}
