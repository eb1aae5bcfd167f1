/*
 * Runs the Park_Total_Charge_Update stored procedure on a background thread in an endless loop,
 * sleeping a fixed interval between passes. The constructor reads the connection string and
 * interval, Run starts the loop, and Stop aborts it. Each pass opens its own DbContext, reads the
 * first result row and logs either the finished time span or, on a non-zero status, that another
 * thread is totalling.
 */
using ALROREN.Center.Comm;
using TordeNia.Common.Data;
using TordeNia.Common.Job;
using log4net;
using System;
using System.Configuration;
using System.Linq;
using System.Threading;

namespace ALROREN.Center.Jobs
{
    public class UpdateParkChargeTotalJob : JobBase
    {
        private Thread _thread;
        private string _status;
        private string _conn;
        /// <summary>
        /// Milliseconds between passes: one minute unless the args supply an interval.
        /// </summary>
        private int _interval = 60000;

        public UpdateParkChargeTotalJob(string args)
            : base(args)
        {
            _conn = ConfigurationManager.AppSettings["DBConnection"];
            // The interval arg is in seconds, so 30 gives 30000 ms.
            if (Args.interval != null)
                _interval = Args.interval * 1000;
        }

        public override void Run()
        {
            _thread = new Thread(() =>
            {
                while (true)
                {
                    try
                    {
                        // Exceptions are caught per pass, so a failed run is logged and the loop
                        // still sleeps and retries.
                        DoWork();
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error("统计缴费记录时出现错误：", ex);
                    }
                    Thread.Sleep(_interval);
                }
            });
            _thread.Start();
            Logger.GetRoot().Info("已启动统计缴费记录的定时任务。");
        }

        private void DoWork()
        {
            using (var db = new DbContext(_conn))
            {
                Logger.GetRoot().Info("正在统计缴费记录...");
                var list = db.Query("exec Park_Total_Charge_Update", 0);
                var row = list.FirstOrDefault();
                // A null TotalStatus counts as 0, the finished case.
                int status = row.TotalStatus == null ? 0 : row.TotalStatus;
                if (status == 0)
                {
                    Logger.GetRoot().Info(string.Format("统计缴费记录完成。[{0}~{1}]", row.TotalTime.ToString("yyyy-MM-dd HH:mm:ss.fff"), row.FinishTime.ToString("yyyy-MM-dd HH:mm:ss.fff")));
                }
                else
                {
                    Logger.GetRoot().Info(string.Format("统计缴费记录完成，其它线程正在统计[{0}]。", row.TotalTime.ToString("yyyy-MM-dd HH:mm:ss.fff")));
                }
            }
        }

        public override void Stop()
        {
            // Skips the abort when Run was never called or the thread is already aborted.
            if (_thread != null && _thread.ThreadState != ThreadState.Aborted)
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
