/*
 * Loads an image file, re-encodes it as JPEG and returns it as Base64 text. Any failure is
 * reported through the ref error argument instead of being thrown.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace ALROREN.AM.Unity.FileManage
{
    public class ImgBase64Helper
    {
        /// <summary>  
        /// 图片转为base64编码的字符串  
        /// </summary>  
        /// <param name="filename">路径</param>  
        /// <returns>base64编码的字符串</returns>  
        public static string ImgToBase64String(string filename, ref string error)
        {
            try
            {
                byte[] arr = null;

                using (Bitmap bmp = new Bitmap(filename))//.png/.jpg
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
            catch(Exception ex)
            {
                // On failure the exception message goes to error and an empty string is returned.
                // On success error keeps whatever value was passed in.
                error = ex.Message;
                return string.Empty;
            }
        }
    }
}
