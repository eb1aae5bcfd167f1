/*
 * Background job that periodically pushes registered user face data to each video controller
 * returned by the face service. Run starts one background thread. On each pass it takes
 * FaceUtil.RegisterFaceLock, downloads users to the controllers, then sleeps. A failure outside
 * the per-controller handling is logged and saved as the GetStatus text.
 */
using ALROREN.Center.Comm;
using ALROREN.Pub;
using System;
using System.Collections.Generic;
using System.Threading;
using TordeNia.Common.Extensions;
using ALROREN.Pub.Face;
using TordeNia.Common.Job;

namespace ALROREN.Center.Jobs
{
    /// <summary>
    /// 同步设备下载对方登记人脸
    /// </summary>
    public class OtherUserFaceSyncJob : JobBase
    {
        private Thread _thread;
        private string _status;

        protected override string Name
        {
            get
            {
                return "OtherUserFaceSyncJob";
            }
        }

        /// <summary>
        /// 多长时间处理一次，单位：毫秒
        /// </summary>
        private int _interval = 60000;

        public OtherUserFaceSyncJob(string args) : base(args)
        {
            // The interval argument is given in seconds and converted to milliseconds; without it
            // the default stays 60000 ms.
            if (Dic.ContainsKey("interval")) _interval = Args.interval * 1000;
        }

        public override void Run()
        {
            _thread = new Thread(
                 () =>
                 {
                     while (true)
                     {
                         try
                         {
                             // The shared lock keeps a sync pass from overlapping other code that
                             // holds FaceUtil.RegisterFaceLock.
                             lock (FaceUtil.RegisterFaceLock)
                             {
                                 DoWork(); 
                             } 
                         }
                         catch (Exception exp)
                         {
                             string msg = exp.GetAllMessage();
                             _status = msg + ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                             Log(string.Format("OtherUserFaceSyncJob:{0}\t\t{1}\r\n", msg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
                         }
                         // Sleeping outside the lock lets other holders of the lock run between
                         // passes.
                         Thread.Sleep(_interval);
                     }
                 });


            _thread.Name = this.Name;
            _thread.IsBackground = true;
            _thread.Start();
        }

        public override void Stop()
        {
            if (_thread != null && _thread.ThreadState != ThreadState.Aborted)
                _thread.Abort();
        }

        public override string GetStatus()
        {
            return _status;
        }

        /// <summary>
        /// 把对方登记的人脸数据同步到摄像机
        /// </summary>
        private void DoWork()
        {
            PubFactory pf = new PubFactory();
            using (pf)
            {
            IFaceService faceService = pf.GetService<IFaceService>();
            List<VideoCtrlModel> dataList = faceService.GetVideoCtrls();
            if (dataList != null && dataList.Count > 0)
            {
                foreach (VideoCtrlModel data in dataList)
                {
                    // Each controller has its own try, so one failing download is logged with its
                    // ControllerNo and the rest still run.
                    try
                    {
                        FaceUtil.DownloadUser(data);
                    }
                    catch (Exception exp)
                    {
                        Logger.GetRoot().Error(string.Format("下载人员人脸数据时出现错误[ControllerNo={0}]：", data.ControllerNo), exp);
                    }
                }
                // Logged after the loop even when some controllers failed.
                Logger.GetRoot().Info("为所有人脸设备下载人员人脸数据完成"); 
            }
            }
        }

    }
}
