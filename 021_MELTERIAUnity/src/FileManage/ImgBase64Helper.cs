/*
 * Converts images to and from Base64. Files are loaded as bitmaps and re-encoded as JPEG before
 * encoding, and SaveImg writes decoded Base64 bytes straight to a file.
 */
using System;
using System.Drawing;
using System.IO;

namespace MELTERIA.Unity.FileManage
{
    public class ImgBase64Helper
    {
        /// <summary>
        /// Catches any failure, such as a missing file, returns an empty string and puts the
        /// exception's full text in error.
        /// </summary>
        public static string ImgToBase64String(string filename, ref string error)
        {
            try
            {
                return ImgToBase64String(filename);
            }
            catch (Exception ex)
            {
                error = ex.ToString();
                return string.Empty;
            }
        }
        public static string ImgToBase64String(string filename)
        {
            byte[] bt = null;
            using (Bitmap bmp = new Bitmap(filename))
            using (MemoryStream ms = new MemoryStream())
            {
                // Every source format is re-encoded as JPEG, so PNG transparency is lost.
                bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                bt = new byte[ms.Length];
                ms.Position = 0;
                ms.Read(bt, 0, (int)(ms.Length));
            }
            return Convert.ToBase64String(bt);
        }

        public static string GetEmptyFaceImgBase64String()
        {
            // The path is resolved against the process base directory.
            string strFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Images", @"emptyFace.png");
            return ImgToBase64String(strFileName);
        }

        /// <summary>
        /// 保存 Base64 字符串的图片
        /// </summary>
        /// <param name="photoBase64">Base64字符串数据</param>
        /// <param name="fullfilename">保存路径</param>
        public static void SaveImg(string photoBase64, string fullfilename)
        {
            // Null or empty input writes nothing; otherwise FileMode.Create overwrites any
            // existing file.
            if (string.IsNullOrEmpty(photoBase64)) { return; }
            byte[] img_bts = Convert.FromBase64String(photoBase64);

            FileStream w = new FileStream(fullfilename, FileMode.Create);
            w.Write(img_bts, 0, img_bts.Length);
            w.Close();
            w.Dispose();
        }
    }
}
