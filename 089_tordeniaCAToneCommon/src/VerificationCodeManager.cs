/*
 * Issues and checks image verification codes for web sessions. GenerateVerificationCode draws a
 * four-character code into an image file under the verification-code directory, stores the code,
 * path and time in the session, and returns the image URL. ValidateCode compares an answer once
 * against that stored entry. A background thread started by StartClearVerificationCodeImagePath
 * deletes image files older than a configured number of minutes. The manager is a lazily created
 * single instance whose constructor tries to create the directory.
 */
using System;
using System.Web;
using System.Threading;
using System.IO;
using System.Drawing;
using System.Security.Cryptography;
using tordenia.Util;

namespace tordenia.CATone.Common
{
    public class VerificationCodeManager
    {
        private static VerificationCodeManager _manager = null;

        /// <summary>
        /// Set when the cleaner thread starts so later calls do not start another; it is never
        /// reset.
        /// </summary>
        private bool _clearingVerificationCodeImage = false;
        /// <summary>
        /// Number of characters per code, used both when generating the characters and when drawing
        /// them.
        /// </summary>
        private const int mRandomCharCount = 4;

        public int VerificationCodeSavedTime
        {
            get
            {
                int mins = 0;
                try
                {
                    // A missing or non-numeric setting throws inside Parse and is ignored, and any
                    // value not above zero falls back to 3 minutes. The property reads
                    // configuration on every access instead of caching it.
                    mins = int.Parse(Config.Get("VerificationCodeSavedTime"));
                }
                catch (Exception) { }
                if (!(mins > 0))
                {
                    mins = 3;
                }
                return mins;
            }
        }

        private VerificationCodeManager()
        {
            try
            {
                // Failures while creating the directory are swallowed; the cleaner simply skips a
                // missing directory.
                string verificationPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, PicUtils.VerificationCodePath);
                if (!Directory.Exists(verificationPath))
                {
                    Directory.CreateDirectory(verificationPath);
                }
            }
            catch { }
        }

        public static VerificationCodeManager GetManager()
        {
            if (_manager == null)
            {
                _manager = new VerificationCodeManager();
            }
            return _manager;
        }

        public string GenerateVerificationCode()
        {
            // Codes are kept in session state, so a request without a session is rejected.
            if (HttpContext.Current == null || HttpContext.Current.Session == null)
            {
                throw new Exception("请求来源非网页，请联系系统管理员");
            }

            VerificationCodeModel model = HttpContext.Current.Session["User_VerificationCode"] as VerificationCodeModel;
            if (model != null)
            {
                // A new code is refused within one second of the previous one. Otherwise the
                // previous image file is deleted before the new one is made.
                if (model.CreateTime.AddSeconds(1) > DateTime.Now)
                {
                    throw new Exception("操作太频繁");
                }
                string oldImagePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, model.ImagePath);
                if (File.Exists(oldImagePath))
                {
                    File.Delete(oldImagePath);
                }
            }


            // The stored path stays relative. It is combined with the application base directory
            // only for file access, and FixUrl turns the relative form into the returned URL.
            string path = Path.Combine(PicUtils.VerificationCodePath, HttpContext.Current.Session.SessionID + DateTime.Now.ToString("HHmmss") + ".jpg");

            string validate = "";
            string validChars = "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
            // Random only picks fonts, colours and noise positions; the code characters come from
            // the cryptographic generator below.
            Random rd = new Random();
            string[] fonts = { "微软雅黑", "宋体", "黑体", "隶书", "仿宋" };
            Color[] array = { Color.Pink, Color.Blue, Color.Black, Color.Red, Color.Purple, Color.Green };
            int i = 0;
            // Each 4-byte draw is read as an unsigned integer and reduced modulo the 62 allowed
            // characters. For example, a draw of 100 gives index 38, which is 'C'.
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                byte[] buffer = new byte[4];
                for (; i < mRandomCharCount; i++)
                {
                    rng.GetBytes(buffer);
                    validate += validChars[(int)(BitConverter.ToUInt32(buffer, 0) % (uint)validChars.Length)].ToString();
                }
            }

            using (Bitmap image = new Bitmap(105, 36))
            using (Graphics g = Graphics.FromImage(image))
            {
            for (i = 0; i < mRandomCharCount; i++)
            {
                // Each character gets a 27-pixel slot from the left edge and is drawn in a
                // randomly chosen font at size 28 and a random colour.
                Point p = new Point(i * 27, 0);
                using (Font font = new Font(fonts[rd.Next(0, fonts.Length)], 28, System.Drawing.FontStyle.Bold))
                using (SolidBrush brush = new SolidBrush(array[rd.Next(0, array.Length)]))
                {
                    g.DrawString(validate[i].ToString(), font, brush, p);
                }
            }

            // Sixteen random green lines are drawn over the characters as noise.
            for (i = 0; i < 16; i++)
            {
                Point p = new Point(rd.Next(0, image.Width), rd.Next(0, image.Height));
                Point p1 = new Point(rd.Next(0, image.Width), rd.Next(0, image.Height));
                using (Pen pen = new Pen(Brushes.Green))
                {
                    g.DrawLine(pen, p, p1);
                }
            }
            // Then 300 random pixels are set to black.
            for (i = 0; i < 300; i++)
            {
                Point p = new Point(rd.Next(0, image.Width), rd.Next(0, image.Height));
                image.SetPixel(p.X, p.Y, Color.Black);
            }
            // The image is saved before the session entry is replaced, so the stored path refers
            // to a file already written.
            image.Save(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path));
            }

            // The new entry carries a fresh CreateTime, which starts the next one-second window.
            HttpContext.Current.Session["User_VerificationCode"] = new VerificationCodeModel(validate, path);

            return HttpHelper.FixUrl(path, null);
        }

        public bool ValidateCode(string code)
        {
            // A missing context, session or stored entry counts as a failed check.
            if (HttpContext.Current == null || HttpContext.Current.Session == null || HttpContext.Current.Session["User_VerificationCode"] == null)
            {
                return false;
            }

            VerificationCodeModel model = HttpContext.Current.Session["User_VerificationCode"] as VerificationCodeModel;
            if (model == null)
            {
                return false;
            }

            string imagePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, model.ImagePath);
            // Once the cleaner or a regeneration has removed the image, the code is rejected as
            // expired, and in this case the session entry is left in place.
            if (!File.Exists(imagePath))
            {
                return false;
            }

            // The comparison ignores case, and any check removes the session entry, so each code
            // is checked once.
            HttpContext.Current.Session.Remove("User_VerificationCode");
            bool valid = model.Code.Equals(code, StringComparison.OrdinalIgnoreCase);
            return valid;
        }

        public void StartClearVerificationCodeImagePath()
        {
            // Only the first call starts the cleaner thread; later calls return at once.
            if (_clearingVerificationCodeImage)
            {
                return;
            }
            _clearingVerificationCodeImage = true;
            System.Threading.Thread thread = new System.Threading.Thread(new ThreadStart(ClearVerificationCodeImagePath));
            // As a background thread, it does not keep the process alive when the application
            // shuts down.
            thread.IsBackground = true;
            thread.Name = "ClearVerificationCodeImagePath";
            thread.Start();
        }

        private void ClearVerificationCodeImagePath()
        {
            string directoryPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, PicUtils.VerificationCodePath);

            os.Util.Logger.GetRoot().Info(string.Format("开始定时清理验证码图片目录[{0}]。", directoryPath));

            while (true)
            {
                // The directory is scanned every 10 seconds, starting 10 seconds after the thread
                // begins.
                System.Threading.Thread.Sleep(1000 * 10);
                try
                {
                    if (!Directory.Exists(directoryPath))
                    {
                        continue;
                    }
                    string[] list = Directory.GetFiles(directoryPath);
                    foreach (var item in list)
                    {
                        // Files are aged by creation time. With the default of 3 minutes, an image
                        // created at minute 0 is deleted on the first pass after minute 3.
                        DateTime creationTime = File.GetCreationTime(item);
                        if (creationTime.AddMinutes(VerificationCodeSavedTime) < DateTime.Now)
                        {
                            try
                            {
                                File.Delete(item);
                            }
                            catch (Exception ex)
                            {
                                os.Util.Logger.GetRoot().Error("验证码图片无法清理[0]。", ex);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors while listing the directory are logged and the loop continues, so the
                    // cleaner keeps running.
                    os.Util.Logger.GetRoot().Error("定时清理验证码图片目录时出现错误。", ex);
                }

            }
        }

        /// <summary>
        /// Session record of a code, its relative image path and its creation time; CreateTime
        /// drives the one-second regeneration limit.
        /// </summary>
        private class VerificationCodeModel
        {
            public string Code { get; set; }

            public string ImagePath { get; set; }

            public DateTime CreateTime { get; set; }

            public VerificationCodeModel()
            {
                this.CreateTime = DateTime.Now;
            }

            public VerificationCodeModel(string code, string imagePath)
            {
                this.Code = code;
                this.ImagePath = imagePath;
                this.CreateTime = DateTime.Now;
            }
        }
    }
}
