/*
 * Resizes images with GDI+ and converts between image files, encoded bytes and Base64 text.
 * ConvertImage scales a source to fit a target box while keeping its aspect ratio, then encodes
 * it, as JPEG by default. The file-name overloads load the image first, and Base64StringToImage
 * turns Base64 text, with or without a data-URI prefix, back into a Bitmap.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;

namespace ALROREN.AM.Unity.Common
{
    public class ImageConvertUtil
    {
        /// <summary>
        /// 转换图片
        /// </summary>
        /// <param name="srcImage">原始图片</param>
        /// <param name="destSize">目的图片尺寸</param>
        /// <returns></returns>
        public static byte[] ConvertImage(Image srcImage, Size destSize, InterpolationMode mode = InterpolationMode.HighQualityBicubic, ImageFormat format = null, int rate = 50)
        {
            //计算原始图像宽高
            var orignalWidth = srcImage.Width;
            var orignalHeight = srcImage.Height;

            //计算缩放比例
            var widthRatio = (float)destSize.Width / orignalWidth;
            var heightRatio = (float)destSize.Height / orignalHeight;
            // The smaller ratio makes the whole image fit inside destSize; e.g. 800x600 into
            // 200x200 gives ratios 0.25 and 0.333, so 0.25 is used and the result is 200x150. The
            // int casts below truncate, and ratios above 1 enlarge the image.
            var ratio = heightRatio < widthRatio ? heightRatio : widthRatio;

            //计算目的图像宽高
            var destWidth = (int)((float)orignalWidth * ratio);
            var destHeight = (int)((float)orignalHeight * ratio);
            //生成目的图像
            var destBitmap = new Bitmap(destWidth, destHeight);
            //从原始图像复制到目的图像
            var graph = Graphics.FromImage(destBitmap);
            graph.InterpolationMode = mode;
            graph.CompositingQuality = CompositingQuality.HighQuality;  //设置高像素绘图
            graph.SmoothingMode = SmoothingMode.HighQuality;
            graph.DrawImage(srcImage, 0, 0, destWidth, destHeight);
            graph.Dispose();
          
            //转换为byte
            byte[] arrayBytes = new byte[0];
            using (var ms = new MemoryStream())
            {
                    ImageCodecInfo codecInfo = null;
                    //动态调整 质量 
                    if (format == ImageFormat.Jpeg)
                    {
                        // rate is applied as encoder quality only when the caller passes
                        // ImageFormat.Jpeg. The JPEG codec is picked from the installed encoders
                        // by its FormatDescription.
                        EncoderParameters eps = new EncoderParameters();
                        long[] qualityArr = new long[1];
                        qualityArr[0] = rate;
                        EncoderParameter quality = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, qualityArr);
                        eps.Param[0] = quality;
                        ImageCodecInfo[] codecInfoArr = ImageCodecInfo.GetImageEncoders();
                        codecInfo = codecInfoArr.FirstOrDefault(c => c.FormatDescription.Equals("JPEG"));
                        destBitmap.Save(ms, codecInfo, eps);
                        // ToArray copies only the encoded data, without the unused tail of the
                        // internal buffer.
                        arrayBytes = ms.ToArray();
                    }
                    else
                    {
                        // The default null format also encodes JPEG, but passes no parameters, so
                        // the encoder's own default quality applies.
                        destBitmap.Save(ms, format ?? ImageFormat.Jpeg);
                        arrayBytes = ms.ToArray();

                    }
           
            }
            return arrayBytes;
        }

        public static byte[] ConvertImage(string fileName, Size destSize, InterpolationMode mode = InterpolationMode.HighQualityBicubic, ImageFormat format = null)
        {
            // This overload passes no rate, so a Jpeg format is encoded at the default quality of
            // 50.
            return ConvertImage(new Bitmap(fileName), destSize, mode, format);
        }


       
        /// <summary>
        /// Re-encodes the file as JPEG whatever its source format and returns those bytes as
        /// Base64.
        /// </summary>
        public static string ImageToBase64String(string fileName)
        {
            MemoryStream ms = null;
            string strbaser64 = null;
            try
            {
                // The Bitmap is disposed once saved, so the source file is released.
                // Exceptions propagate to the caller.
                using (Bitmap bmp = new Bitmap(fileName))
                {
                    ms = new MemoryStream();

                    // Bitmap 转换成Base64String
                    bmp.Save(ms, ImageFormat.Jpeg);
                }
                byte[] arr = new byte[ms.Length];
                ms.Position = 0;
                ms.Read(arr, 0, (int)ms.Length);

                strbaser64 = Convert.ToBase64String(arr);


            }
            finally
            {
                if (ms != null)
                    ms.Close();
            }
            return strbaser64;


        }



        /// <summary>
        /// base64 to  Bitmap
        /// </summary>
        /// <param name="base64Str"></param>
        /// <returns></returns>
        public static Bitmap Base64StringToImage(string base64Str)
        {
            if (string.IsNullOrEmpty(base64Str))
                return null;
            // Everything up to the first comma is dropped, so "data:image/png;base64,AAAA" decodes
            // only "AAAA". Text without a comma is decoded as it is.
            var index = base64Str.IndexOf(",");
            if (index >= 0)
            {
                base64Str = base64Str.Substring(index + 1);
            }
            // Text that is not valid Base64 makes Convert.FromBase64String throw FormatException,
            // which reaches the caller.
            byte[] byteData = Convert.FromBase64String(base64Str);

            // The stream is not closed here, because GDI+ needs a Bitmap's source stream to stay
            // open for as long as the Bitmap is used.
            MemoryStream stm = new MemoryStream(byteData);

            Bitmap imgresult = new Bitmap(stm);


            return imgresult;
        }
    }
}
