/*
 * Extends a base file helper with static routines for several jobs: finding files by creation day
 * or name pattern, converting images to and from Base64, and storing user head pictures under
 * images/UserHead in the application folder. It also reads image dimensions from file headers and
 * copies or moves files and folders. The dimension readers work as a chain: GetDimensions(path)
 * opens the file, and GetDimensions(BinaryReader) matches its leading bytes against
 * imageFormatDecoders. The reader, positioned just after the match, then goes to one of the Decode
 * methods. The two GetFullName overloads log failures through Logger and rethrow them wrapped,
 * while CreatePath only logs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing;
using System.Web;
using System.Drawing.Imaging;
using tordenia.Util;

namespace tordenia.Util
{
    /// <summary>
    /// 文件工具类
    /// </summary>
    public class FileUtil : tordenia.os.Util.FileUtil
    {
        /// <summary>
        /// 在指定目录下获取指定日期下的所有文件名（完整路径）
        /// </summary>
        /// <param name="dir">要获取的目录</param>
        /// <param name="dt">指定日期</param>
        /// <returns></returns>
        public static List<string> GetFullName(string dir, DateTime dt)
        {
            List<string> list = new List<string>();
            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(dir);
                if (!dirInfo.Exists)
                {
                    // A missing directory yields null, not an empty list, so callers must check
                    // for null.
                    return null;
                }
                FileInfo[] fileInfos = dirInfo.GetFiles();
                if (fileInfos != null && fileInfos.Length > 0)
                {
                    foreach (FileInfo info in fileInfos)
                    {
                        // Keeps a file when its local creation time falls on the same calendar day
                        // as dt, and the time of day of dt is ignored. For example, a file created
                        // at 23:59 matches, but one created at 00:00 on the next day does not.
                        if (!(info.CreationTime.Year != dt.Year
                            || info.CreationTime.Month != dt.Month
                            || info.CreationTime.Day != dt.Day)
                            )
                        {
                            list.Add(info.FullName);
                        }
                    }
                }
                var subDirs = dirInfo.GetDirectories();
                if (subDirs != null && subDirs.Length > 0)
                {
                    foreach (var subDir in subDirs)
                    {
                        // Recurses into every subdirectory, so the result covers the whole tree. A
                        // failure deep down is logged and wrapped again at each enclosing level.
                        list.AddRange(GetFullName(subDir.FullName, dt));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("在指定目录[{0}]下获取{1}的文件出现错误。", dir, dt.ToString("yyyy-MM-dd")), ex);
                throw new Exception(string.Format("在指定目录[{0}]下获取{1}的文件出现错误。", dir, dt.ToString("yyyy-MM-dd")), ex);
            }

            return list;
        }

        /// <summary>
        /// 在指定目录下获取指定文件名的所有文件名（完整路径）
        /// </summary>
        /// <param name="dir">要获取的目录</param>
        /// <param name="name">指定文件名</param>
        /// <returns></returns>
        public static string[] GetFullName(string dir, string name)
        {
            DirectoryInfo dirInfo = null;
            FileInfo[] infos = null;
            try
            {
                dirInfo = new DirectoryInfo(dir);
                // name is a search pattern, so wildcards such as *.jpg match. AllDirectories
                // searches the whole tree below dir.
                infos = dirInfo.GetFiles(name, SearchOption.AllDirectories);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("在指定目录[{0}]下获取指定文件全名[{1}]出现错误。", dir, name), ex);
                throw new Exception(string.Format("在指定目录[{0}]下获取指定文件全名[{1}]出现错误。", dir, name), ex);
            }
            // No match gives null rather than an empty array.
            if (infos == null || infos.Length == 0)
            {
                return null;
            }
            string[] strs = new string[infos.Length];
            for (int i = 0; i < infos.Length; i++)
            {
                strs[i] = infos[i].FullName;
            }
            return strs;
        }

        /// <summary>
        /// 图片转base64编码的字符串
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string ImageToBase64String(string fileName)
        {
            MemoryStream ms = null;
            string str = null;
            try
            {
                // Any format the Bitmap class can load is re-encoded as JPEG. The Base64 text
                // therefore holds JPEG data, not the original file bytes.
                using (Bitmap bmp = new Bitmap(fileName))
                {
                    ms = new MemoryStream();
                    bmp.Save(ms, ImageFormat.Jpeg);
                }
                byte[] arr = new byte[ms.Length];
                // The stream is rewound because Save leaves its position at the end; without this,
                // Read would copy nothing.
                ms.Position = 0;
                ms.Read(arr, 0, (int)ms.Length);
                str = Convert.ToBase64String(arr);
            }
            finally
            {
                if (ms != null)
                    ms.Close();
            }
            return str;
        }

        /// <summary>
        /// 64编码的字符串转图片
        /// </summary>
        /// <param name="base64Str">图片的Base64</param>
        /// <returns></returns>
        public static Bitmap Base64StringToImage(string base64Str)
        {
            // Accepts a data URL as well as bare Base64. Everything up to and including the first
            // "base64," is dropped, so data:image/png;base64,<data> leaves just <data>.
            int startIndex = base64Str.IndexOf("base64,");
            if (startIndex >= 0)
            {
                base64Str = base64Str.Substring(startIndex + "base64,".Length).Trim();
            }
            byte[] arr = Convert.FromBase64String(base64Str.Trim());
            // The stream is not disposed here, because a Bitmap built from a stream needs that
            // stream for as long as the Bitmap is used.
            MemoryStream ms = new MemoryStream(arr);
            Bitmap bmp = new Bitmap(ms);
            return bmp;
        }

        /// <summary>
        /// 获取头像图片Url
        /// </summary>
        /// <param name="headPic"></param>
        /// <returns></returns>
        public static string GetHeadPicUrl(string headPic)
        {
            // Values starting with http in any case, which includes https, are treated as absolute
            // URLs and returned unchanged.
            if (!string.IsNullOrEmpty(headPic) && headPic.StartsWith("http", StringComparison.OrdinalIgnoreCase))
            {
                return headPic;
            }
            // An empty value falls back to a default picture. Otherwise the file name is placed
            // under images/UserHead with a new random rnd query value, so each call returns a
            // different URL for the same file.
            string fileUrl = string.IsNullOrEmpty(headPic) ? "scripts/images/myhead.jpg" : String.Format("images/UserHead/{0}?rnd={1}", headPic, new Random().NextDouble());
            return HttpHelper.FixUrl(fileUrl, null);
        }

        /// <summary>
        /// 创建头像图片
        /// </summary>
        /// <param name="headPic"></param>
        /// <param name="imgSrc"></param>
        public static void CreateHeadPic(string headPic, string imgSrc)
        {
            // Head pictures live in images/UserHead under the application base directory, which is
            // created on first use.
            string userHeadPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "images/UserHead");
            if (!Directory.Exists(userHeadPath))
            {
                Directory.CreateDirectory(userHeadPath);
            }

            // Resolving through GetHeadPicFullName rejects names that would land outside that
            // directory, before anything is deleted or written.
            string fileFullName = GetHeadPicFullName(userHeadPath, headPic);

            if (File.Exists(fileFullName))
            {
                // An existing file of the same name is removed first, so the new picture replaces
                // it.
                File.Delete(fileFullName);
            }
            // imgSrc is Base64 text or a data URL, decoded by Base64StringToImage.
            Bitmap bmp = Base64StringToImage(imgSrc);
            bmp.Save(fileFullName);
        }

        /// <summary>
        /// 创建头像图片
        /// </summary>
        /// <param name="headPic"></param>
        /// <param name="imgSrcUrl"></param>
        public static void CreateHeadPicByUrl(string headPic, string imgSrcUrl)
        {
            string userHeadPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "images/UserHead");
            if (!Directory.Exists(userHeadPath))
            {
                Directory.CreateDirectory(userHeadPath);
            }
            // Unlike CreateHeadPic, no existing file is deleted beforehand here, and the download
            // itself is left to HttpHelper.DownloadPicture.
            string fileFullName = GetHeadPicFullName(userHeadPath, headPic);
            HttpHelper.DownloadPicture(imgSrcUrl, fileFullName, -1);
        }

        /// <summary>
        /// 获取头像图片的完整路径（必须位于头像目录内）
        /// </summary>
        /// <param name="userHeadPath"></param>
        /// <param name="headPic"></param>
        /// <returns></returns>
        private static string GetHeadPicFullName(string userHeadPath, string headPic)
        {
            // basePath is the normalized directory with exactly one trailing separator, so a
            // sibling such as UserHead2 cannot pass the prefix test below.
            string basePath = Path.GetFullPath(userHeadPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // GetFullPath collapses .. segments, and Path.Combine returns headPic unchanged when
            // it is rooted. For example, headPic "..\a.jpg" resolves to images\a.jpg, which fails
            // the check below and throws.
            string fullName = Path.GetFullPath(Path.Combine(userHeadPath, headPic));
            // The prefix is compared without regard to case.
            if (!fullName.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException(string.Format("头像文件名无效：{0}", headPic), "headPic");
            }
            return fullName;
        }

        /// <summary> 
        /// 获取文件尺寸
        /// </summary> 
        /// <param name="path">图片文件路径</param> 
        /// <returns></returns> 
        public static Size GetDimensions(string path)
        {
            try
            {
                // Only ArgumentException leads to the Bitmap fallback below. Other exceptions,
                // such as one from a stream that ends before a header is complete, propagate.
                using (BinaryReader binaryReader = new BinaryReader(File.OpenRead(path)))
                    try
                    {
                        return GetDimensions(binaryReader);
                    }
                    catch (ArgumentException ex)
                    {
                        // The path is added to the message here, but the outer catch also receives
                        // this rethrown exception, so the Bitmap fallback runs for any
                        // unrecognized header.
                        string format = String.Format("{0} file: '{1}' ", errorMessage, path);
                        throw new ArgumentException(format, "path", ex);
                    }
            }
            catch (ArgumentException)
            {
                // Loads the whole image just to take its size, which also covers formats missing
                // from imageFormatDecoders.
                using (Bitmap bmp = new Bitmap(path))
                {
                    return bmp.Size;
                }
            }
        }

        /// <summary> 
        /// 获取文件尺寸
        /// </summary> 
        /// <param name="binaryReader">图片数据读取器</param> 
        /// <returns></returns> 
        public static Size GetDimensions(BinaryReader binaryReader)
        {
            // The longest key sets how many leading bytes are examined; with the keys shown that
            // is 8.
            int maxMagicBytesLength = imageFormatDecoders.Keys.OrderByDescending(x => x.Length).First().Length;

            byte[] magicBytes = new byte[maxMagicBytesLength];

            for (int i = 0; i < maxMagicBytesLength; i += 1)
            {
                // Every key is tested after each byte. A key matches once the bytes read so far
                // equal it over its full length, and positions not yet read are still zero. The
                // reader is then left right after the matched bytes, e.g. at offset 2 for a
                // two-byte key, which is where each Decode method starts counting.
                magicBytes[i] = binaryReader.ReadByte();

                foreach (var kvPair in imageFormatDecoders)
                {
                    if (StartsWith(magicBytes, kvPair.Key))
                    {
                        return kvPair.Value(binaryReader);
                    }
                }
            }

            // No key matched within the length of the longest key.
            throw new ArgumentException(errorMessage, "binaryReader");
        }

        /// <summary> 
        /// 图片格式字典 
        /// </summary> 
        private static Dictionary<byte[], Func<BinaryReader, Size>> imageFormatDecoders = new Dictionary<byte[], Func<BinaryReader, Size>>()
        { 
            { new byte[]{ 0x42, 0x4D }, DecodeBitmap }, 
            { new byte[]{ 0x47, 0x49, 0x46, 0x38, 0x37, 0x61 }, DecodeGif }, 
            { new byte[]{ 0x47, 0x49, 0x46, 0x38, 0x39, 0x61 }, DecodeGif }, 
            { new byte[]{ 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, DecodePng }, 
            { new byte[]{ 0xff, 0xd8 }, DecodeJfif }, 
	    };

        /// <summary>
        /// Shared message for unrecognized headers, used by both GetDimensions overloads and by
        /// DecodeJfif.
        /// </summary>
        private const string errorMessage = "Could not recognise image format.";


        /// <summary> 
        /// 判断是否相等 
        /// </summary> 
        private static bool StartsWith(byte[] thisBytes, byte[] thatBytes)
        {
            // Compares only the first thatBytes.Length bytes, so thisBytes must be at least that
            // long. Its only caller here passes an array sized to the longest key.
            for (int i = 0; i < thatBytes.Length; i += 1)
            {
                if (thisBytes[i] != thatBytes[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary> 
        /// 读取图片数据 
        /// </summary> 
        private static short ReadLittleEndianInt16(BinaryReader binaryReader)
        {
            byte[] bytes = new byte[sizeof(short)];

            for (int i = 0; i < sizeof(short); i += 1)
            {
                // The first byte read goes into the last array slot, so on a little-endian machine
                // BitConverter treats it as the most significant byte. For example, bytes 0x01
                // 0x02 give 0x0102 = 258.
                bytes[sizeof(short) - 1 - i] = binaryReader.ReadByte();
            }
            return BitConverter.ToInt16(bytes, 0);
        }

        /// <summary> 
        /// 读取图片数据 
        /// </summary> 
        private static ushort ReadLittleEndianUInt16(BinaryReader binaryReader)
        {
            byte[] bytes = new byte[sizeof(ushort)];

            for (int i = 0; i < sizeof(ushort); i += 1)
            {
                // Same byte reversal as ReadLittleEndianInt16, producing an unsigned value.
                bytes[sizeof(ushort) - 1 - i] = binaryReader.ReadByte();
            }
            return BitConverter.ToUInt16(bytes, 0);
        }

        /// <summary> 
        /// 读取图片数据 
        /// </summary> 
        private static int ReadLittleEndianInt32(BinaryReader binaryReader)
        {
            byte[] bytes = new byte[sizeof(int)];
            for (int i = 0; i < sizeof(int); i += 1)
            {
                // Same byte reversal over four bytes, so bytes 00 00 01 00 give 256.
                bytes[sizeof(int) - 1 - i] = binaryReader.ReadByte();
            }
            return BitConverter.ToInt32(bytes, 0);
        }

        /// <summary> 
        /// 获取图片文件尺寸 
        /// </summary> 
        private static Size DecodeBitmap(BinaryReader binaryReader)
        {
            // Runs after the two-byte key, so skipping 16 bytes puts width at offset 18 and height
            // at 22. BinaryReader.ReadInt32 reads these least significant byte first.
            binaryReader.ReadBytes(16);
            int width = binaryReader.ReadInt32();
            int height = binaryReader.ReadInt32();
            return new Size(width, height);
        }

        /// <summary> 
        /// 获取Gif文件尺寸 
        /// </summary> 
        private static Size DecodeGif(BinaryReader binaryReader)
        {
            // Runs after a six-byte key, so width and height are the 16-bit values at offsets 6
            // and 8, read least significant byte first.
            int width = binaryReader.ReadInt16();
            int height = binaryReader.ReadInt16();
            return new Size(width, height);
        }

        /// <summary> 
        /// 获取Png文件尺寸 
        /// </summary> 
        private static Size DecodePng(BinaryReader binaryReader)
        {
            // Runs after the eight-byte key, so skipping 8 more bytes puts width at offset 16 and
            // height at 20. Both are read with the byte-reversing helper.
            binaryReader.ReadBytes(8);
            int width = ReadLittleEndianInt32(binaryReader);
            int height = ReadLittleEndianInt32(binaryReader);
            return new Size(width, height);
        }

        /// <summary> 
        /// 获取Jfif文件尺寸 
        /// </summary> 
        private static Size DecodeJfif(BinaryReader binaryReader)
        {
            // Walks segment by segment while each one starts with 0xff, beginning right after the
            // two-byte key. The length read after the marker counts its own two bytes, which is
            // why 2 is subtracted when skipping.
            while (binaryReader.ReadByte() == 0xff)
            {
                byte marker = binaryReader.ReadByte();
                short chunkLength = ReadLittleEndianInt16(binaryReader);

                // On marker 0xc0, one byte is skipped and then height is read before width.
                if (marker == 0xc0)
                {
                    binaryReader.ReadByte();

                    int height = ReadLittleEndianInt16(binaryReader);
                    int width = ReadLittleEndianInt16(binaryReader);
                    return new Size(width, height);
                }

                // A length above 32767 reads as a negative short, and casting back to ushort
                // restores it. For example, bytes 0x80 0x10 give -32752 and then 32784.
                if (chunkLength < 0)
                {
                    ushort uchunkLength = (ushort)chunkLength;
                    binaryReader.ReadBytes(uchunkLength - 2);
                }
                else
                {
                    binaryReader.ReadBytes(chunkLength - 2);
                }
            }

            // Reached when a byte other than 0xff appears where a segment should start.
            throw new ArgumentException(errorMessage);
        }

        /// <summary> 
        /// 创建图片文件路径
        /// </summary>
        public static void CreatePath(string path)
        {
            try
            {
                if (Directory.Exists(path) == false)
                {
                    Directory.CreateDirectory(path);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so callers get no signal that the directory was
                // not created.
                Logger.GetRoot().Error(string.Format("无法生成目录：{0}", path), ex);
            }
        }

        /// <summary>
        /// 移动文件
        /// </summary>
        /// <param name="srcFullName">源文件完整路径名</param>
        /// <param name="destPath">目标目录(要移动到的目录)</param>
        /// <param name="destFileName">目标文件名</param>
        public static void MoveFile(string srcFullName, string destPath, string destFileName)
        {
            if (!Directory.Exists(destPath))
            {
                Directory.CreateDirectory(destPath);
            }

            // Copies with overwrite and then deletes, so an existing target is replaced. A failed
            // delete is ignored and leaves the source in place alongside the copy.
            File.Copy(srcFullName, Path.Combine(destPath, destFileName), true);
            try
            {
                File.Delete(srcFullName);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 移动文件
        /// </summary>
        /// <param name="fileName">要移动的文件名（完整路径）</param>
        /// <param name="destPath">要移动到的目录</param>
        /// <returns>移动后的文件名（不包括目录）</returns>
        public static string MoveFile(string fileName, string destPath)
        {
            if (!Directory.Exists(destPath))
            {
                Directory.CreateDirectory(destPath);
            }
            string newFileName = new FileInfo(fileName).Name;
            string newFullFileName = Path.Combine(destPath, newFileName);
            // File.Move fails if a file of that name already exists in destPath.
            File.Move(fileName, newFullFileName);
            return newFileName;
        }


        /// <summary>
        /// 获取预览图片的文件路径
        /// </summary>
        /// <param name="path">视频文件的相对路径，如：\1111.mp4 或 /1111.mp4</param>
        /// <returns></returns>
        public static string GetPreviewPath(string path)
        {
            string previewPath = path;
            // Splits on both separators and drops empty parts; with fewer than two parts the input
            // is returned unchanged. Otherwise all parts but the last are joined with backslashes
            // and no leading separator. So /a/b/1111.mp4 gives a\b, while \1111.mp4 stays
            // \1111.mp4.
            var temp = previewPath.Split(new char[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (temp.Length < 2)
            {
                return previewPath;
            }
            previewPath = temp[0];
            for (int i = 1; i < temp.Length - 1; i++)
            {
                previewPath += "\\" + temp[i];
            }
            return previewPath;
        }

        #region copy文件夹

        /// <summary>
        /// 复制文件夹
        /// </summary>
        /// <param name="sources">源文件夹</param>
        /// <param name="dest">目标文件夹</param>
        /// <param name="excludedFolders">应该排除的文件夹名</param>
        /// <param name="filesNeedExcludeFolder">该文件夹下如果存在这样的名字文件，则需要排除</param>
        public static void CopyFolder(string sources, string dest, string[] excludedFolders, string[] filesNeedExcludeFolder)
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(sources);
            if (!Directory.Exists(dest))
                Directory.CreateDirectory(dest);
            foreach (FileSystemInfo fileinfo in directoryInfo.GetFileSystemInfos())
            {
                // sourcePath holds the target path in dest for this entry.
                string sourcePath = Path.Combine(dest, fileinfo.Name);
                if (fileinfo is FileInfo)
                {
                    // Files are copied at every level and overwrite existing ones; the exclusions
                    // apply only to folders.
                    File.Copy(fileinfo.FullName, sourcePath, true);
                }
                else
                {
                    // Folder names are matched exactly and case-sensitively.
                    if (excludedFolders != null && excludedFolders.Length > 0
                        && excludedFolders.FirstOrDefault(e => (e == fileinfo.Name)) != null)
                    {
                        continue;
                    }
                    // A folder is also skipped if it directly contains a file with one of the
                    // given names. Its subfolders are not searched for those names.
                    if (filesNeedExcludeFolder != null && filesNeedExcludeFolder.Length > 0)
                    {
                        bool isExclude = false;
                        foreach (var name in filesNeedExcludeFolder)
                        {
                            if (File.Exists(Path.Combine(fileinfo.FullName, name)))
                            {
                                isExclude = true;
                                break;
                            }
                        }
                        if (isExclude)
                        {
                            continue;
                        }
                    }
                    Directory.CreateDirectory(sourcePath);
                    // Recurses with the same filters, so exclusions apply at every depth, and a
                    // skipped folder is never created in dest.
                    CopyFolder(fileinfo.FullName, sourcePath, excludedFolders, filesNeedExcludeFolder);
                }

            }
        }

        #endregion

        /// <summary>
        /// 获取文件版本号
        /// </summary>
        /// <param name="assemblyPath">指定要查看的程序集，带路径的文件名</param>
        /// <returns></returns>
        public static string GetVersion(string assemblyPath = "")
        {
            // With a path, this returns the file version resource of that file, which can differ
            // from its assembly version. Without a path, it returns the assembly version of the
            // assembly containing this class.
            if(!string.IsNullOrWhiteSpace(assemblyPath))
            {
                System.Diagnostics.FileVersionInfo FileVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(assemblyPath);
                return FileVersion.FileVersion;
            }
            
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            return assembly.GetName().Version.ToString(); 
        }

        /// <summary>
        /// 读取数据流
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static byte[] ReadBytes(BinaryReader reader)
        {
            // Reads in 1024-byte chunks until Read returns 0, reallocating the result and copying
            // what was read so far for each chunk. For example, 1500 bytes arrive as 1024 then
            // 476, giving arrays of 1024 and then 1500 bytes. An empty stream returns null, not an
            // empty array.
            byte[] bytes = new byte[1024];
            int dataLength = 0;

            int offset = reader.Read(bytes, 0, bytes.Length);
            byte[] sendBytes = null;

            // 读取传送过来的数据数组  
            while (offset > 0)
            {
                dataLength += offset; // 接收数据流的大小  
                if (sendBytes == null)
                {
                    sendBytes = new byte[dataLength];
                    System.Array.Copy(bytes, 0, sendBytes, 0, offset);
                }
                else
                {
                    byte[] lastSendBytes = new byte[dataLength];
                    System.Array.Copy(sendBytes, 0, lastSendBytes, 0, sendBytes.Length);
                    System.Array.Copy(bytes, 0, lastSendBytes, sendBytes.Length, offset);
                    sendBytes = lastSendBytes;
                }

                offset = reader.Read(bytes, 0, bytes.Length); // 必须得写上这一句，要不while是死循环  
            }

            return sendBytes;
        }
    }
}
