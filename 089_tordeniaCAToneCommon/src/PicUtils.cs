/*
 * Keeps image directories relative to the application base directory. It writes base64 images to
 * disk under generated names, reads images back as JPEG base64, and runs background threads that
 * purge old files. CreatePic creates its directory on demand and returns the path relative to the
 * base directory. The two Start methods each launch one endless background loop that deletes files
 * older than a fixed age, from the face temp directory and the verification code directory.
 */
using tordenia.Util;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;

namespace tordenia.CATone.Common
{
    public class PicUtils
    {
        /// <summary>
        /// These public static fields are relative directory names; every file operation joins them
        /// to AppDomain.CurrentDomain.BaseDirectory.
        /// </summary>
        public static string tollInfoPicUrl = "images/tollInfo/";

        public static string parkPayPicUrl = "images/parkPay/";
        public static string CommentPicUrl = "images/comment/";
        /// <summary>
        /// 保存图片路径
        /// </summary>
        public static string ImagePath = "images";

        /// <summary>
        /// 临时图片目录
        /// </summary>
        public static string ImageTempPath = "images/temp";
        /// <summary>
        /// 人脸图片目录
        /// </summary>
        public static string FaceImagePath = "images/face";
        /// <summary>
        /// 人脸图片临时目录
        /// </summary>
        public static string FaceImageTempPath = "images/faceTemp";

        /// <summary>
        /// 停车证照片目录
        /// </summary>
        public static string ParkBookImagePath = "images/parkbook";

        public static string VerificationCodePath = "images/verificationCode";
        /// <summary>
        /// 生成图片
        /// </summary>
        /// <param name="imgSrcByte"></param>
        /// <param name="saveDic"></param>
        /// <returns></returns>
        public static string CreatePic(string imgSrcByte, string saveDic)
        {
            // Every generated name gets a ".jpg" extension, whatever the content of the base64
            // string.
            string imgFileName = CreateFileName() + ".jpg";

            return CreatePic(imgFileName, imgSrcByte, saveDic);
        }

        /// <summary>
        /// 创建图片
        /// </summary>
        /// <param name="picName"></param>
        /// <param name="imgSrcByte"></param>
        /// <param name="saveDic"></param>
        /// <returns>图片保存路径</returns>
        public static string CreatePic(string picName, string imgSrcByte, string saveDic)
        {
            // The directory is created when missing, and an existing file with the same name is
            // deleted first, so the new image always replaces it.
            string rootPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, saveDic);
            //如果目录不存在则创建
            if (!Directory.Exists(rootPath))
            {
                Directory.CreateDirectory(rootPath);
            }

            //获取图片保存路径
            string savePath = Path.Combine(rootPath, picName);

            //如果文件存在，删除文件
            if (File.Exists(savePath))
            {
                File.Delete(savePath);
            }

            //生成图片
            Bitmap bitmap = FileUtil.Base64StringToImage(imgSrcByte);
            //保存图片到文件夹中
            bitmap.Save(savePath);

            // The returned path is relative to the base directory. For example, saveDic
            // "images/temp" and name "a.jpg" give "images/temp\a.jpg" on Windows, because
            // Path.Combine uses the platform separator.
            return Path.Combine(saveDic, picName);
        }

        /// <summary>
        /// Random is not thread-safe, so every draw from this shared instance is taken under its
        /// lock.
        /// </summary>
        private static readonly Random _random = new Random();

        /// <summary>
        /// 生成文件名
        /// </summary>
        public static string CreateFileName()
        {
            //生成文件名（时间格式）为当前时间
            string fileName = DateTime.Now.ToString("yyyyMMddHHmmssms");
            // The format ends in "ms", which repeats the minute and second without padding, so at
            // 09:05:07 the time part reads 09050757.
            int n;
            lock (_random)
            {
                // Next excludes its upper bound, so the suffix is always five digits from 10000 to
                // 99998.
                n = _random.Next(10000, 99999);
            }
            fileName += n.ToString();
            return fileName;
        }

        /// <summary>
        /// Set before the thread starts, so later calls in the same process return without starting
        /// another loop.
        /// </summary>
        private static bool _clearingFaceImageTempPath = false;

        /// <summary>
        /// 启动定时清理人脸图片临时目录的线程
        /// </summary>
        public static void StartClearFaceImageTempPath()
        {
            if (_clearingFaceImageTempPath)
            {
                return;
            }
            _clearingFaceImageTempPath = true;
            // As a background thread, the loop does not keep the process alive on shutdown.
            new Thread(ClearFaceImageTempPath) { IsBackground = true, Name = "ClearFaceImageTempPath" }.Start();
        }

        /// <summary>
        /// 定时清理人脸图片临时目录的线程
        /// </summary>
        private static void ClearFaceImageTempPath()
        {
            string rootPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FaceImageTempPath);
            tordenia.os.Util.Logger.GetRoot().Info(string.Format("开始定时清理人脸图片临时目录[{0}]。", rootPath));
            while (true)
            {
                // Each pass waits one minute first and then deletes files created more than 20
                // minutes ago. A missing directory is skipped, a failed delete is logged per file,
                // and the outer catch keeps the loop running after any error.
                Thread.Sleep(60000);
                try
                {
                    if (!Directory.Exists(rootPath))
                    {

                    }
                    else
                    {
                        string[] files = Directory.GetFiles(rootPath);
                        foreach (string file in files)
                        {
                            DateTime dt = File.GetCreationTime(file);
                            if (dt.AddMinutes(20) < DateTime.Now)
                            {
                                try
                                {
                                    File.Delete(file);
                                }
                                catch (Exception ex)
                                {
                                    tordenia.os.Util.Logger.GetRoot().Error("人脸图片无法清理[0]。", ex);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    tordenia.os.Util.Logger.GetRoot().Error("定时清理人脸图片临时目录时出现错误。", ex);
                }
            }
        }

       /// <summary>
        /// 根据图片路径返回图片的BASE64编码的字符串
        /// </summary>
        /// <param name="fileName">
        /// 服务器上图片路径，可为相对路径和绝对路径
        /// </param>
        /// <returns></returns>
        public static string ImageToBase64String(string fileName)
        {
            // Any format the Bitmap can load is saved again as JPEG before encoding, so the string
            // always holds JPEG data.
            MemoryStream ms = null;
            string returnStr = null;

            try
            {
                using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(fileName))
                {
                    ms = new MemoryStream();
                    bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                }
                // The stream was written inside the using block, so it is rewound to position 0
                // before its bytes are copied out.
                byte[] arr = new byte[ms.Length];
                ms.Position = 0;
                ms.Read(arr, 0, (int)ms.Length);
                returnStr = Convert.ToBase64String(arr);
            }
            finally
            {
                // The stream is closed in finally, so it is released even when loading or encoding
                // throws.
                if (ms != null) ms.Close();
            }
            return returnStr;
        }

        public static string GetParkBookImageUrlPath()
        {
            return HttpHelper.FixUrl(PicUtils.ParkBookImagePath);
        }

        /// <summary>
        /// Same single-start rule as the face image cleaner, but for the verification code
        /// directory.
        /// </summary>
        private static bool _clearingVerificationCodeImage = false;

        /// <summary>
        /// 启动定时清理验证码图片目录的线程
        /// </summary>
        public static void StartClearVerificationCodeImagePath()
        {
            if (_clearingVerificationCodeImage)
            {
                return;
            }
            _clearingVerificationCodeImage = true;
            new Thread(ClearVerificationCodeImagePath) { IsBackground = true, Name = "ClearVerificationCodeImagePath" }.Start();
        }

        /// <summary>
        /// 定时清理验证码图片目录的线程
        /// </summary>
        private static void ClearVerificationCodeImagePath()
        {
            string rootPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, VerificationCodePath);
            Logger.GetRoot().Info(string.Format("开始定时清理验证码图片目录[{0}]。", rootPath));
            while (true)
            {
                // A faster cycle than the face cleaner: every 10 seconds, files created more than
                // 5 minutes ago are deleted.
                Thread.Sleep(10000);
                try
                {
                    if (!Directory.Exists(rootPath))
                    {

                    }
                    else
                    {
                        string[] files = Directory.GetFiles(rootPath);
                        foreach (string file in files)
                        {
                            DateTime dt = File.GetCreationTime(file);
                            if (dt.AddMinutes(5) < DateTime.Now)
                            {
                                try
                                {
                                    File.Delete(file);
                                }
                                catch (Exception ex)
                                {
                                    Logger.GetRoot().Error("验证码图片无法清理[0]。", ex);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("定时清理验证码图片目录时出现错误。", ex);
                }
            }
        }
    }
}
