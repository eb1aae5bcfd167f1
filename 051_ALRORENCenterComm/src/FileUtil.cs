/*
 * File and image helpers: recursive lookup of files by creation day or by name pattern, and
 * conversion between image files, Bitmap objects and Base64 text. The directory searches log
 * failures through Logger and rethrow them wrapped in a new exception. The image methods share
 * Base64StringToImage, which decodes Base64, optionally behind a prefix ending in a comma, into a
 * Bitmap. The save and re-encode methods then write that Bitmap out as JPEG or PNG.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace ALROREN.Center.Comm
{
    public class FileUtil
    {
        /// <summary>
        /// 在指定的目录下，获取指定时间对应的文件全名
        /// </summary>
        /// <param name="dir">目录</param>
        /// <param name="dt">文件创建时间</param>
        /// <returns></returns>
        public static List<string> GetFullName(string dir, DateTime dt)
        {
            List<string> list = new List<string>();
            try
            {
                DirectoryInfo root = new DirectoryInfo(dir);
                // A missing root yields null, not an empty list; an existing directory always
                // gives a list, possibly empty.
                if (!root.Exists) return null;

                FileInfo[] fis = root.GetFiles();
                if (fis != null && fis.Length > 0)
                {
                    foreach (FileInfo fi in fis)
                    {
                        // Only the calendar day of the local creation time is compared; time of
                        // day is ignored, so any file created on that date matches.
                        if (fi.CreationTime.Year != dt.Year || fi.CreationTime.Month != dt.Month
                            || fi.CreationTime.Day != dt.Day) continue;
                        list.Add(fi.FullName);
                    }
                }
                DirectoryInfo[] dirs = root.GetDirectories();
                if (dirs != null && dirs.Length > 0)
                {
                    foreach (DirectoryInfo di in dirs)
                    {
                        // Depth-first: a directory's own matches come before those of its
                        // subdirectories. A failure deep in the tree is caught, logged and wrapped
                        // again at every enclosing level.
                        list.AddRange(GetFullName(di.FullName, dt));
                    }
                }

            }
            catch (Exception err)
            {
                Logger.GetRoot().Error(string.Format("在指定目录[{0}]下获取{1}的文件出现错误。", dir, dt.ToString("yyyy-MM-dd")), err);
                throw new Exception(string.Format("在指定目录[{0}]下获取{1}的文件出现错误。", dir, dt.ToString("yyyy-MM-dd")), err);
            }
            return list;
        }


        /// <summary>
        /// 在指定的目录下，获取指定文件的全名
        /// </summary>
        /// <param name="dir">目录</param>
        /// <param name="name">要匹配的文件名</param>
        /// <returns></returns>
        public static string[] GetFullName(string dir, string name)
        {
            DirectoryInfo info = null;
            FileInfo[] fis = null;
            try
            {
                info = new DirectoryInfo(dir);
                // name is a search pattern, so * and ? wildcards work, and every subdirectory is
                // searched.
                fis = info.GetFiles(name, SearchOption.AllDirectories);

            }
            catch (Exception err)
            {
                Logger.GetRoot().Error(string.Format("在指定目录[{0}]下获取指定文件全名[{1}]出现错误。", dir, name), err);
                throw new Exception(string.Format("在指定目录[{0}]下获取指定文件全名[{1}]出现错误。", dir, name), err);
            }
            // No match gives null rather than an empty array.
            if (fis == null || fis.Length == 0) return null;

            string[] fullNames = new string[fis.Length];
            for (int i = 0; i < fis.Length; i++)
            {
                fullNames[i] = fis[i].FullName;
            }

            return fullNames;
        }


        /// <summary>
        /// Loads any image format GDI+ can read, re-encodes it as JPEG in memory and returns the
        /// bytes as Base64; the stream is closed in the finally block even when loading fails.
        /// </summary>
        public static string ImageToBase64String(string fileName)
        {
            MemoryStream ms = null;
            string result = null;
            try
            {
                using (Bitmap bmp = new Bitmap(fileName))
                {
                    ms = new MemoryStream();
                    bmp.Save(ms, ImageFormat.Jpeg);
                }
                byte[] arr = new byte[ms.Length];
                ms.Position = 0;
                ms.Read(arr, 0, (int)ms.Length);
                result = Convert.ToBase64String(arr);
            }
            finally
            {
                if (ms != null) ms.Close();
            }
            return result;
        }

        /// <summary>
        /// 把base64字符转成位图
        /// </summary>
        /// <param name="base64Str">base64字符串</param>
        /// <returns>如果转换成功返回位图，否则返回null</returns>
        public static Bitmap Base64StringToImage(string base64Str)
        {
            if (string.IsNullOrEmpty(base64Str)) return null;

            // Everything up to the first comma is dropped, so input such as
            // "data:image/png;base64,AAAA" becomes "AAAA"; plain Base64 contains no comma and
            // passes through unchanged.
            int index = base64Str.IndexOf(",");
            if (index >= 0)
            {
                base64Str = base64Str.Substring(index + 1);
            }

            // Null or empty input returns null above, but malformed Base64 throws FormatException
            // here.
            byte[] bmpByte = Convert.FromBase64String(base64Str);
            // The stream is left open because GDI+ needs the source stream for the Bitmap's whole
            // lifetime.
            MemoryStream ms = new MemoryStream(bmpByte);
            Bitmap bmp = new Bitmap(ms);
            return bmp;
        }


        /// <summary>
        /// 把base64字符串转换成jpg图片
        /// </summary>
        /// <param name="base64Str">base64字符传</param>
        /// <param name="filename">文件名</param>
        public static void SaveBase64StringToJpgImage(string base64Str, string filename)
        {
            // Empty input writes no file and reports nothing.
            if (string.IsNullOrEmpty(base64Str)) return;

            Bitmap bmp = Base64StringToImage(base64Str);
            bmp.Save(filename, ImageFormat.Jpeg);
        }


        /// <summary>
        /// 把base64字符串转换成png图片
        /// </summary>
        /// <param name="base64Str">base64字符传</param>
        /// <param name="filename">文件名</param>
        public static void SaveBase64StringToPngImage(string base64Str, string filename)
        {
            if (string.IsNullOrEmpty(base64Str)) return;

            Bitmap bmp = Base64StringToImage(base64Str);
            bmp.Save(filename, ImageFormat.Png);
        }

        /// <summary>
        /// 把base64字符串从bmp图片格式转换成jpg图片格式
        /// </summary>
        /// <param name="base64Str"></param>
        /// <returns></returns>
        public static string Base64FromBmpToJpg(string base64Str)
        {
            if (string.IsNullOrEmpty(base64Str)) return null;
            byte[] arr = null;
            // Any decodable image is accepted, not only BMP; the result is plain Base64 JPEG
            // without any prefix the input carried.
            using (Bitmap bmp = Base64StringToImage(base64Str))
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    bmp.Save(ms, ImageFormat.Jpeg);
                    arr = new byte[ms.Length];
                    ms.Position = 0;
                    ms.Read(arr, 0, (int)ms.Length);
                }
            }
            return Convert.ToBase64String(arr);
            
        }



    }
}
