/*
 * Periodically downloads face user data for video controllers flagged for automatic sync, on a
 * background thread that runs once a minute by default. Each pass holds FaceUtil.RegisterFaceLock
 * for its whole duration, so it never overlaps other code that locks the same object. DoWork lists
 * the flagged controllers and calls FaceUtil.DownloadUser for each. A controller's auto-sync flag
 * is cleared only after its download returns.
 */
using System;
using TordeNia.Common.Job;
using System.Threading;
using ALROREN.Center.Comm;
using TordeNia.Common.Extensions;
using ALROREN.Pub;
using ALROREN.Pub.Face;

namespace ALROREN.Center.Jobs
{
    public class StrangerFaceSyncJob : JobBase
    {
        private Thread _thread;
        private string _status;
        protected override string Name
        {
            get { return "StrangerFaceSyncJob"; }
        }

        private int _interval = 60000;
        public StrangerFaceSyncJob(string args)
            : base(args)
        {
            if (Dic.ContainsKey("interval"))
            {
                _interval = Args.interval;
            }
        }

        public override void Run()
        {
            _thread = new Thread(() =>
            {
                while (true)
                {
                    try
                    {
                        // The lock covers every controller in the pass, so other holders of
                        // RegisterFaceLock wait until the whole sync finishes.
                        lock (FaceUtil.RegisterFaceLock)
                        {
                            DoWork();
                        }
                    }
                    catch (Exception e)
                    {
                        string message = e.GetAllMessage();
                        _status = message + ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        Log(String.Format("StrangerFaceSyncJob:{0}\t\t{1}", message, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine));
                    }

                    Thread.Sleep(_interval);
                }
            });
            _thread.Name = Name;
            _thread.IsBackground = true;
            _thread.Start();
        }

        public override void Stop()
        {
            if (_thread != null && _thread.ThreadState != System.Threading.ThreadState.Aborted)
                _thread.Abort();
        }

        public override string GetStatus()
        {
            return _status;
        }

        private void DoWork()
        {
            var pubFactory = new PubFactory();
            using (pubFactory)
            {
            var service = pubFactory.GetService<IFaceService>();
            var cfgs = service.GetAutoSyncVideoCtrls();
            if (cfgs != null && cfgs.Count > 0)
            {
                foreach (VideoCtrlModel cfg in cfgs)
                {
                    // Each controller has its own catch: a failure is logged with its ControllerNo
                    // and the loop moves on. The flag stays set, so that controller is listed
                    // again on the next pass.
                    try
                    {
                        FaceUtil.DownloadUser(cfg);
                        service.UpdateAutoUserSync(cfg.ControllerNo, false);
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("陌生人人脸数据同步工作时出现错误[ControllerNo={0}]：", cfg.ControllerNo), ex);
                    }
                }
                // This is logged once the loop ends, even if some controllers failed. Nothing is
                // logged when no controller is flagged.
                Logger.GetRoot().Info("为陌生人下载人员信息完成");
            }
            }
        }
    }
}
