/*
 * Reads a whole file into memory and returns its bytes as a Base64 string, optionally deleting the
 * file afterwards.
 */
using System;
using System.IO;
namespace PELVOTO.Common
{
	public class ImageUtil
	{
        /// <summary>
        /// 读取并转换图片base64编码
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string ReadBase64(string path)
        {
            return ReadBase64(path, false);
        }

        /// <summary>
        /// 读取并转换图片base64编码,保存之后删除之前图片
        /// </summary>
        /// <param name="path"></param>
        /// <param name="deleteFile">是否删除之前的文件</param>
        /// <returns></returns>
        public static string ReadBase64(string path,bool deleteFile)
        {
            // OpenRead throws if the path is missing or unreadable, before anything is deleted.
            System.IO.FileStream fs = System.IO.File.OpenRead(path);
            byte[] contents = new byte[fs.Length]; 
            fs.Read(contents, 0, contents.Length);
            fs.Close(); 
            if (deleteFile)
            {
                // Deletion failures are swallowed, so the Base64 text is still returned even if
                // the file remains on disk.
                try
                { 
                    System.IO.File.Delete(path);
                }
                catch { }
            }
            return Convert.ToBase64String(contents);
        }
	}
}
