/*
 * Stores image bytes under a configured root folder and builds the path handed back to callers.
 * UploadPath resolves and creates the root, and GetSavePath adds a subfolder and a daily folder.
 * SaveImg decodes the bytes as an image and writes it under a new GUID name. It returns either the
 * local path or a path rebased on the ReturnUploadPath setting.
 */
using System;
using System.Drawing;
using System.IO;
using System.Configuration;
using TordeNia.ParkLotSystem.Common;

namespace TordeNia.ParkLotSystem.Server.Services
{
    /// <summary>
    /// 文件服务
    /// </summary>
    public class FileService
    {
        /// <summary>
        /// Cached after the first successful read of the UploadPath setting.
        /// </summary>
        private static string _uploadPath = string.Empty;
        /// <summary>
        /// 上传路径
        /// </summary>
        public static string UploadPath
        {
            get
            {
                try
                {
                    if (string.IsNullOrEmpty(_uploadPath))
                    {
                        // A missing key yields null from AppSettings, so ToString throws, and the
                        // catch turns that into the fallback folder.
                        _uploadPath = System.Configuration.ConfigurationManager.AppSettings["UploadPath"].ToString();
                    }
                }
                catch
                {
                    _uploadPath = @"C:\img";
                }
                // The folder is checked and created on every read, so callers can rely on it
                // existing.
                if (!Directory.Exists(_uploadPath))
                {
                    Directory.CreateDirectory(_uploadPath);
                }
                return _uploadPath;
            }
        }

        /// <summary>
        /// 手动抓拍图片保存目录
        /// </summary>
        public static string ManualSnapImgDir
        {
            get { return "snap"; }
        }

        /// <summary>
        /// 创建上传路径
        /// </summary>
        /// <param name="savePath"></param>
        public static void CreateUploadPath(string savePath)
        {
            savePath = UploadPath + @"\" + savePath;
            if (!Directory.Exists(savePath))
            {
                Directory.CreateDirectory(savePath);
            }
        }
        /// <summary>
        /// 获取文件储存路径
        /// </summary>
        /// <param name="savePath"></param>
        /// <returns></returns>
        public static string GetSavePath(string savePath)
        {
            // For savePath "snap" this gives UploadPath\snap\ followed by the current date as
            // yyyyMMdd, so each day gets its own folder.
            savePath = UploadPath + @"\" + savePath + @"\" + DateTime.Now.ToString("yyyyMMdd");
            if (!Directory.Exists(savePath))
            {
                Directory.CreateDirectory(savePath);
            }
            return savePath;
        }

        /// <summary>
        /// 保存图片
        /// </summary>
        /// <param name="imgByte"></param>
        /// <param name="savePath">保存目录</param>
        /// <returns></returns>
        public static string SaveImg(byte[] imgByte, string savePath)
        {
            if (imgByte == null || imgByte.Length == 0)
            {
                throw new Exception("图片数据为空。");
            }
            Guid id = Guid.NewGuid();
            CreateUploadPath(savePath);
            // A new GUID per call keeps file names unique within the daily folder.
            savePath = GetSavePath(savePath) + @"\" + id + ".jpg";
            string returnPath = "";
            try
            {
                returnPath = ConfigurationManager.AppSettings["ReturnUploadPath"].ToString();
            }
            catch
            {
                   
            }
            // Without ReturnUploadPath the full local path is returned. With it, the UploadPath
            // prefix is cut off and backslashes become slashes. For example, prefix P and a file
            // at UploadPath\snap\<day>\<guid>.jpg give P/snap/<day>/<guid>.jpg.
            if (string.IsNullOrWhiteSpace(returnPath))
            {
                returnPath = savePath;
            }
            else
            {
                returnPath += savePath.Replace(ConfigurationManager.AppSettings["UploadPath"].ToString(), "").Replace(@"\", "/");
            }

            byte[] tempimgbyte = imgByte;
            Log.Debug(string.Format("正在保存图片：{0},返回路径{1}", savePath, returnPath));
            using (MemoryStream ms = new MemoryStream(tempimgbyte, true))
            {
                ms.Write(tempimgbyte, 0, tempimgbyte.Length);
                // The Bitmap constructor decodes the bytes, so data that is not a readable image
                // throws ArgumentException and nothing is written.
                System.Drawing.Bitmap bimg = new Bitmap(ms);
                bimg.Save(savePath);
                ms.Close();
            }
            return returnPath;
        }
    }
}
