/*
 * Periodically marks self-service workstations offline when they have not responded within a time
 * window, then asks the service to correct workstation statuses. A background thread calls DoWork,
 * logs any exception and sleeps before the next pass. The "interval" argument is in milliseconds,
 * and "validTime" is in minutes.
 */
using TordeNia.Common.Configuration;
using TordeNia.Common.Job;
using TordeNia.Common.Extensions;
using ALROREN.Center.Comm;
using ALROREN.Park;
using ALROREN.Park.SelfWorkStation;
using System;
using System.Threading;

namespace ALROREN.Center.Jobs
{
    public class SelfStateCheckJob : JobBase
    {
        private Thread _thread;
        /// <summary>
        /// Used directly as the sleep in milliseconds, so the default is one minute.
        /// </summary>
        private int _interval = 60 * 1000;   //间隔时间
        /// <summary>
        /// Minutes subtracted from the current time to form the timeout cutoff.
        /// </summary>
        private int _validTime = 10;         //响应超时时间
        private string _status;              //工作状态

        protected override string Name { get { return "SelfStateCheckJob"; } }

        public SelfStateCheckJob(string args) : base(args)
        {
            if (this.Dic.ContainsKey("interval")) _interval = this.Args.interval;
            if (this.Dic.ContainsKey("validTime")) _validTime = this.Args.validTime;
        }

        public override void Run()
        {
            _thread = new Thread(() =>
            {
                while (true)
                {
                    try
                    {
                        this.DoWork();
                    }
                    catch (Exception ex)
                    {
                        string msg = ex.GetAllMessage();
                        // _status is set only on failure and keeps the last error text with its
                        // time.
                        _status = msg + ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");                        
                        Log(string.Format("SelfStateCheckJob:{0}\t\t{1}", msg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine));
                        Logger.GetRoot().Error(string.Format("SelfStateCheckJob: {0}", msg));
                    }
                    Thread.Sleep(_interval);
                }
            });
            _thread.Name = this.Name;
            _thread.IsBackground = true;
            _thread.Start();
        }

        public override void Stop()
        {
            if (_thread != null && _thread.ThreadState != ThreadState.Aborted) _thread.Abort();
        }

        public override string GetStatus()
        {
            return _status;
        }

        private void DoWork()
        {
            using (var f = new ParkFactory())
            {
                ISelfWorkStationService selfService = f.GetService<ISelfWorkStationService>();
                // With validTime 10 at 12:00, the cutoff is 11:50, and stations whose check falls
                // outside it are returned.
                DateTime validTime = DateTime.Now.AddMinutes(-_validTime);
                var list = selfService.GetCheckTimeoutWorkStations(validTime);
                if (list != null && list.Count > 0)
                {
                    foreach (var item in list)
                    {
                        Logger.GetRoot().Info(string.Format("自助机【{0}】响应超时被认定为自助机软件未开启...", item.WorkStationNo));
                        // Each timed-out station is logged and set to offline one at a time.
                        selfService.UpdateWorkStationStatus(item, SelfStatus.离线);
                    }
                    Logger.GetRoot().Info("自助机状态检查工作处理完成。");
                }
                //修正自助机状态
                int fixedCount = selfService.FixWorkStationStatus(_validTime);
                if (fixedCount > 0)
                {
                    Logger.GetRoot().Info(string.Format("修正自助机状态数量为【{0}】",fixedCount));
                }
            }
        }
    }
}
