/*
 * Runs a background job that periodically calls a stored procedure to update park entry and exit
 * totals, then logs the outcome. Run starts one thread that loops forever, calling DoWork and then
 * sleeping for the interval. Stop ends that thread by aborting it.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Threading;
using ALROREN.Center.Comm;
using TordeNia.Common.Data;
using TordeNia.Common.Job;

namespace ALROREN.Center.Jobs
{
    public class UpdateParkInOutDataJob : JobBase
    {
        private Thread _thread;
        private string _status;
        private string _conn;
        /// <summary>
        /// The default is 60 seconds, in milliseconds. The constructor replaces it when an interval
        /// argument is given, for example 30 becomes 30000.
        /// </summary>
        private int _interval = 60 * 1000;

        public UpdateParkInOutDataJob(string args)
            : base(args)
        {
            _conn = ConfigurationManager.AppSettings["DBConnection"];
            if (Args.interval != null)
            {
                _interval = Args.interval * 1000;
            }
        }

        /// <summary>
        /// 执行任务
        /// </summary>
        public override void Run()
        {
            _thread = new Thread(() =>
            {
                while (true)
                {
                    // Errors are caught inside the loop so that one failed run does not end the
                    // thread. The next attempt follows after the usual sleep.
                    try
                    {
                        DoWork();
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error("统计进出场明细时出现错误：", ex);
                    }
                    // The sleep comes after every run, so runs start the interval plus the run's
                    // duration apart.
                    Thread.Sleep(_interval);
                }
            });
            _thread.Start();
            Logger.GetRoot().Info("已启动统计进出场明细的定时任务。");
        }

        private void DoWork()
        {
            using (var db = new DbContext(_conn))
            {
                Logger.GetRoot().Info("正在统计进出场明细...");
                var datas = db.Query("exec Park_Total_InOutData_Update", 0);
                var total=datas.FirstOrDefault();//统计结果
                // A null status counts as 0, meaning this call did the totalling. Any other value
                // means another thread was already totalling.
                int totalStatus = total.TotalStatus == null ? 0 : total.TotalStatus;
                if (totalStatus == 0)
                {
                    Logger.GetRoot().Info(string.Format("统计进出场明细完成。[{0}~{1}]",
                        total.TotalTime.ToString("yyyy-MM-dd HH:mm:ss.fff"), total.FinishTime.ToString("yyyy-MM-dd HH:mm:ss.fff")));
                }
                else
                {
                    Logger.GetRoot().Info(string.Format("统计进出场明细完成，其它线程正在统计[{0}]。",
                        total.TotalTime.ToString("yyyy-MM-dd HH:mm:ss.fff")));
                }
            }
        }

        /// <summary>
        /// 停止任务
        /// </summary>
        public override void Stop()
        {
            // The abort is skipped when Run was never called or the thread was already aborted.
            if (_thread != null && _thread.ThreadState != ThreadState.Aborted) _thread.Abort();
        }

        /// <summary>
        /// 返回当前任务状态
        /// </summary>
        public override string GetStatus()
        {
            return _status;
        }

        protected override string Name
        {
            get { return "UpdateParkInOutDataJob"; }
        }
    }
}
