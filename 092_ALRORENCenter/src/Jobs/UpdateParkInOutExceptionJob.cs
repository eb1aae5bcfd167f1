/*
 * Runs a background loop that repeatedly executes the stored procedure
 * Park_Total_InOutException_Update on the connection named by the DBConnection app setting, then
 * logs the outcome. Run starts one thread that calls DoWork, logs any exception so the loop keeps
 * going, and sleeps for the interval. Stop aborts that thread. The TotalStatus value in the first
 * result row decides which completion message is logged.
 */
using System;
using System.Linq;
using ALROREN.Center.Comm;
using System.Threading;
using System.Configuration;
using TordeNia.Common.Data;
using TordeNia.Common.Job;

namespace ALROREN.Center.Jobs
{
    public class UpdateParkInOutExceptionJob : JobBase
    {
        Thread _thread = null;
        string _status;
        /// <summary>
        /// 刷新周期间隔，单位毫秒
        /// </summary>
        int _interval = 60 * 1000;
        string _conn;

        public UpdateParkInOutExceptionJob(string args)
            : base(args)
        {
            _conn = ConfigurationManager.AppSettings["DBConnection"];//查询库
            if (Args.interval != null)
            {
                // Args.interval is in seconds, so a value of 30 gives a 30000 ms interval.
                _interval = Args.interval * 1000;
            }
        }

        /// <summary>
        /// 运行
        /// </summary>
        public override void Run()
        {
            _thread = new Thread(new ThreadStart(() =>
            {
                while (true)
                {
                    try
                    {
                        DoWork();
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error("统计异常进出场时出现错误：", ex);
                    }
                    // The sleep follows every attempt, whether it failed or not, so a failing
                    // procedure is retried once per interval rather than in a tight loop.
                    Thread.Sleep(_interval);
                }
            }));
            _thread.Start();
            Logger.GetRoot().Info("已启动统计异常进出场的定时任务。");
        }
        /// <summary>
        /// 统计异常进出场
        /// </summary>
        private void DoWork()
        {
            using (DbContext db = new DbContext(_conn))
            {
                Logger.GetRoot().Info("正在统计异常进出场...");

                var re = db.Query("exec Park_Total_InOutException_Update", 0);

                dynamic item = re.FirstOrDefault();
                // A null TotalStatus counts as 0. A value of 0 logs the counted time range; any
                // other value logs only the start time and, per the message, means another thread
                // is counting.
                int totalStatus = item.TotalStatus == null ? 0 : item.TotalStatus;
                if (totalStatus == 0)
                {
                    Logger.GetRoot().Info(string.Format("统计异常进出场完成。[{0}~{1}]", item.TotalTime.ToString("yyyy-MM-dd HH:mm:ss.fff"), item.FinishTime.ToString("yyyy-MM-dd HH:mm:ss.fff")));
                }
                else
                {
                    Logger.GetRoot().Info(string.Format("统计异常进出场完成，其它线程正在统计[{0}]。", item.TotalTime.ToString("yyyy-MM-dd HH:mm:ss.fff")));
                }
            }
        }
        /// <summary>
        /// 停止
        /// </summary>
        public override void Stop()
        {
            // Abort is skipped when Run never created the thread or the thread is already aborted.
            if (_thread != null && _thread.ThreadState != ThreadState.Aborted) _thread.Abort();
        }
        /// <summary>
        /// 状态
        /// </summary>
        /// <returns></returns>
        public override string GetStatus()
        {
            return _status;
        }
        protected override string Name
        {
            get { return "UpdateParkInOutExceptionJob"; }
        }
    }
}
