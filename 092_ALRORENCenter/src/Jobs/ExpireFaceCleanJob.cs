/*
 * Once a day, at a configured clock time, deletes the stored photos of face comparison records
 * older than a configured number of days. A background thread polls the clock every half second,
 * calls DoWork when the time matches, and records failures in _status and the logs. The day count
 * is reread from application settings on every access, and a value of 0 disables the job entirely.
 */
using ALROREN.Center.Comm;
using ALROREN.Pub;
using ALROREN.Pub.Face;
using TordeNia.Common.Extensions;
using TordeNia.Common.Job;
using System;
using System.Configuration;
using System.Threading;

namespace ALROREN.Center.Jobs
{
    public class ExpireFaceCleanJob : JobBase
    {
        private Thread _thread;
        /// <summary>
        /// Compared as text against the current time formatted "HH:mm:ss", so a value from the
        /// arguments must use that exact 24-hour, zero-padded form, such as "02:30:00", or it never
        /// matches.
        /// </summary>
        private string _time = "00:00:01";
        private string _status;
        protected override string Name
        {
            get { return "ExpireFaceCleanJob"; }
        }

        public static int FacePhotoExpireDaysInVIORecord
        {
            get
            {
                // A missing, empty or unparsable setting all give 0, which Run treats as disabled.
                string strFacePhotoExpireDaysInVIORecord =
                    ConfigurationManager.AppSettings["FacePhotoExpireDaysInVIORecord"];
                try
                {
                    if (!string.IsNullOrEmpty(strFacePhotoExpireDaysInVIORecord))
                    {
                        return int.Parse(strFacePhotoExpireDaysInVIORecord);
                    }
                }
                catch
                {
                }
                return 0;
            }
        }

        public ExpireFaceCleanJob(string args)
            : base(args)
        {
            if (Dic.ContainsKey("time"))
            {
                _time = Args.time;
            }
        }

        public override void Run()
        {
            // Returning here starts no thread, so GetStatus stays null and Stop does nothing.
            if (FacePhotoExpireDaysInVIORecord == 0)
            {
                return;
            }

            _thread = new Thread(() =>
                                     {
                                         while (true)
                                         {
                                             try
                                             {
                                                 if (_time == DateTime.Now.ToString("HH:mm:ss"))
                                                 {
                                                     DoWork();
                                                     // With the 500 ms sleep below, the loop waits at
                                                     // least 1600 ms after a run, past the end of the
                                                     // matching second, so DoWork runs once per day; if
                                                     // DoWork throws, this sleep is skipped and the check
                                                     // 500 ms later may fall in the same second and run
                                                     // it again.
                                                     Thread.Sleep(1100);
                                                 }
                                             }
                                             catch(Exception ex)
                                             {
                                                 string msg = ex.GetAllMessage();
                                                 _status = msg + ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                                 Log(string.Format("ExpireFaceCleanJob:{0}\t\t{1}", msg,
                                                                   DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") +
                                                                   Environment.NewLine));
                                                 Logger.GetRoot().Error("定期删除人脸图片时出现错误。", ex);
                                             }
                                             // Polling every half second means each one-second
                                             // window is normally checked at least once.
                                             Thread.Sleep(500);
                                         }

                                     });
            _thread.Name = Name;
            _thread.IsBackground = true;
            _thread.Start();
        }

        public override void Stop()
        {
            if (_thread != null)
                if (_thread.ThreadState != ThreadState.Aborted)
                    _thread.Abort();
        }

        public override string GetStatus()
        {
            return _status;
        }

        private void DoWork()
        {
            using (PubFactory fact = new PubFactory())
            {
                IFaceService service = fact.GetService<IFaceService>();
                string desc;

             var expireVIORecords = service.GetExpireVIORecords(FacePhotoExpireDaysInVIORecord);
             if (expireVIORecords != null && expireVIORecords.Count > 0)
             {
                 foreach (var viModel in expireVIORecords)
                 {
                     // A failure fetching the list escapes to the loop's catch, while a failure on
                     // a single record is logged here and the loop moves on to the next record.
                     try
                     {
                         service.DeleteExpireVIORecordPhoto(viModel);

                         desc = string.Format("删除过期的人脸比对记录中的比对图片和抓拍图片【{0}】成功。", viModel.AutoID);
                         Logger.GetRoot().Info(desc);
                     }
                     catch (Exception ex)
                     {
                         desc = string.Format("删除过期的人脸比对记录中的比对图片和抓拍图片【{0}】失败。", viModel.AutoID);
                         Logger.GetRoot().Error(desc, ex);
                     }
                 }

                 // Logged only when at least one expired record was found.
                 Logger.GetRoot().Info("定期删除人脸图片已完成。");
             }
            }
        }
    }
}
