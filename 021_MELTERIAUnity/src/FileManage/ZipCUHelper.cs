/*
 * Extracts a zip archive with SharpZipLib into a target folder, which by default sits next to the
 * archive and is named after it. Entries are streamed one at a time. Each entry's target path is
 * resolved and checked against the target folder by IsInsideDir, and entries that land outside it
 * are skipped.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace MELTERIA.Unity.FileManage
{
    public class ZipCUHelper
    {
        /// <summary>
        /// 解压功能(解压压缩文件到指定目录)
        /// </summary>
        /// <param name="zipFilePath">压缩文件路径</param>
        public static void UnZip(string zipFilePath)
        {
            UnZip(zipFilePath, string.Empty);
        }
        /// <summary>
        /// 解压功能(解压压缩文件到指定目录)
        /// </summary>
        /// <param name="zipFilePath">压缩文件路径</param>
        /// <param name="unZipDir">解压文件存放路径,为空时默认与压缩文件同一级目录下，跟压缩文件同名的文件夹</param>
        public static void UnZip(string zipFilePath, string unZipDir)
        {
            // Only an empty string is rejected here; a null path reaches File.Exists, which
            // returns false, and so gives FileNotFoundException.
            if (zipFilePath == string.Empty)
            {
                throw new Exception("压缩文件不能为空！");
            }
            if (!File.Exists(zipFilePath))
            {
                throw new FileNotFoundException("压缩文件不存在！");
            }
            //解压文件夹为空时默认与压缩文件同一级目录下，跟压缩文件同名的文件夹  
            if (unZipDir == string.Empty)
                unZipDir = zipFilePath.Replace(Path.GetFileName(zipFilePath), Path.GetFileNameWithoutExtension(zipFilePath));
            // Example of the default: "data\pack.zip" becomes "data\pack/". The trailing slash
            // lets entry names be appended by plain concatenation.
            if (!unZipDir.EndsWith("/"))
                unZipDir += "/";
            if (!Directory.Exists(unZipDir))
                Directory.CreateDirectory(unZipDir);

            // Computed once, so every entry is compared against the same absolute prefix.
            string baseFullPath = Path.GetFullPath(unZipDir);

            using (var s = new ZipInputStream(File.OpenRead(zipFilePath)))
            {
                ZipEntry theEntry;
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    // Entries with rooted names, or whose resolved path falls outside the target
                    // folder, are skipped without error.
                    if (Path.IsPathRooted(theEntry.Name) || !IsInsideDir(baseFullPath, unZipDir + theEntry.Name))
                        continue;
                    string directoryName = Path.GetDirectoryName(theEntry.Name);
                    string fileName = Path.GetFileName(theEntry.Name);
                    // A directory entry such as "sub/" has an empty file name, so only its folder
                    // is created.
                    if (!string.IsNullOrEmpty(directoryName))
                    {
                        Directory.CreateDirectory(unZipDir + directoryName);
                    }
                    if (fileName != string.Empty)
                    {
                        //解压文件到指定的目录  
                        using (FileStream streamWriter = File.Create(unZipDir + theEntry.Name))
                        {
                            // Copies the current entry in 2048-byte chunks; Read returns 0 at the
                            // end of that entry, not at the end of the archive.
                            var data = new byte[2048];
                            while (true)
                            {
                                var size = s.Read(data, 0, data.Length);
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

        private static bool IsInsideDir(string baseFullPath, string path)
        {
            string fullPath = Path.GetFullPath(path);
            // A case-insensitive prefix test on the full paths.
            return fullPath.StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase);
        }
    }
}
