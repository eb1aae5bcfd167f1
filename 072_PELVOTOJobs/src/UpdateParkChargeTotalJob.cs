/*
 * Runs the Park_Total_Charge_Update stored procedure once a day at a configured clock minute, on a
 * background thread. Run starts a loop that calls DoWork every _interval milliseconds. DoWork acts
 * only when the date gate in _lastRunDate and the minute check both pass. Stop aborts the loop
 * thread.
 */
using PELVOTO.Common.Job;
using System;
using System.Threading;

namespace PELVOTO.Jobs
{
    public class UpdateParkChargeTotalJob : JobBase
    {
        Thread _thread;
        string _status;

        string _conn;
        /// <summary>
        /// This is a delay in milliseconds. It must stay under 60000 so the loop lands inside the
        /// one-minute window that _time matches.
        /// </summary>
        int _interval = 10 * 1000;
        string _time = "00:30";

        DateTime _lastRunDate = new DateTime(1970,1,1);

        public UpdateParkChargeTotalJob(string args)
            : base(args)
        {
            _conn = System.Configuration.ConfigurationManager.AppSettings["DBConnection"];

            if (Args.interval != null)
            {
                _interval = Args.interval;
            }

            if (Args.time != null)
            {
                _time = Args.time;
            }

            // Starting at tomorrow means the job never runs on the day it is built, even if _time
            // is still ahead.
            _lastRunDate = DateTime.Now.Date.AddDays(1.0);
        }

        public override void Run()
        {
            _thread = new Thread(delegate()
            {
                while (true)
                {
                    try
                    {
                        DoWork();
                    }
                    catch (Exception e)
                    {
                        PELVOTO.Common.Log.Error("更新缴费记录统计表时出现错误：", e);
                    }
                    Thread.Sleep(_interval);
                }
            });
            _thread.Start();

            PELVOTO.Common.Log.Info("更新缴费记录统计表的工作启动了。");
        }

        void DoWork()
        {
            // Runs only when today is on or after _lastRunDate and the clock shows exactly _time.
            if (_lastRunDate.Date > DateTime.Now.Date)
                return;

            // The time is compared as 24-hour text, so "00:30" matches any second from 00:30:00 to
            // 00:30:59. With a 10 s interval, DoWork sees that minute about six times.
            if (DateTime.Now.ToString("HH:mm") != _time)
                return;

            using (var dc = new TordeNia.Common.Data.DbContext(_conn))
            {
                PELVOTO.Common.Log.Info("正在更新缴费记录统计表...");
                dc.Excute("exec Park_Total_Charge_Update", 0);
                PELVOTO.Common.Log.Info("更新缴费记录统计表完成。");
            }

            // This is reached only after the procedure succeeds, so later passes in the same
            // minute return at the date check. If the procedure throws, the date stays and the
            // next pass retries.
            _lastRunDate = DateTime.Now.Date.AddDays(1.0);
        }

        public override void Stop()
        {
            if (_thread == null) return;
            if (_thread.ThreadState == ThreadState.Aborted) return;
            _thread.Abort();
        }

        public override string GetStatus()
        {
            return _status;
        }

        protected override string Name
        {
            get { return "UpdateParkChargeTotalJob"; }
        }
    }
}
