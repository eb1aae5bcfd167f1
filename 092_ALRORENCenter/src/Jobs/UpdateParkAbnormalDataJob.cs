/*
 * Runs a background thread that calls the stored procedure Park_Total_AbnormalData_Update, logs
 * whether the update finished or another runner was already busy with it, then sleeps before the
 * next call. The constructor reads the connection string and interval once, Run starts the endless
 * loop, and Stop aborts that thread.
 */
using TordeNia.Common.Data;
using TordeNia.Common.Job;
using ALROREN.Center.Comm;
using System;
using System.Configuration;
using System.Linq;
using System.Threading;

namespace ALROREN.Center.Jobs
{
    /// <summary>
    /// 从 2.10 的工作站上传数据中更新告警数据缓存表
    /// </summary>
    public class UpdateParkAbnormalDataJob : JobBase
    {
        private Thread _thread;
        private string _status;
        private string _conn;

        private int _interval = 60 * 1000;

        public UpdateParkAbnormalDataJob(string args)
            : base(args)
        {
            _conn = ConfigurationManager.AppSettings["DBConnection"];
            if (Args.interval != null)
            {
                // Args.interval is taken as seconds, so 30 becomes 30000 ms; without it the
                // default of one minute applies.
                _interval = (int)(Args.interval * 1000);
            }
        }

        public override void Run()
        {
            _thread = new Thread(() =>
            {
                while (true)
                {
                    // Catching here keeps one failed run from ending the loop.
                    try
                    {
                        DoWork();
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error("统计工作站异常操作时出现错误：", ex);
                    }

                    // The sleep follows every attempt, failed or not, so the interval runs from
                    // the end of one call to the start of the next.
                    Thread.Sleep(_interval);
                }
            });
            _thread.Start();

            Logger.GetRoot().Info("已启动统计工作站异常操作的定时任务。");
        }

        private void DoWork()
        {
            using (var context = new DbContext(_conn))
            {
                Logger.GetRoot().Info("正在统计工作站异常操作...");

                var result = context.Query("exec Park_Total_AbnormalData_Update", 0);
                var item = result.FirstOrDefault();
                // The first result row carries TotalStatus, TotalTime and FinishTime; a null
                // status counts as 0, meaning the update completed, and any other value means
                // another runner holds it.
                if ((int)(item.TotalStatus == null ? 0 : item.TotalStatus) == 0)
                {
                    //成功完成
                    Logger.GetRoot().Info(string.Format("统计工作站异常操作完成。[{0}~{1}]", item.TotalTime.ToString("yyyy-MM-dd HH:mm:ss.fff"), item.FinishTime.ToString("yyyy-MM-dd HH:mm:ss.fff")));
                }
                else
                {
                    //未完成，其它线程正在统计
                    Logger.GetRoot().Info(string.Format("统计工作站异常操作完成，其它线程正在统计[{0}]。", item.TotalTime.ToString("yyyy-MM-dd HH:mm:ss.fff")));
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
            get
            {
                return "UpdateParkAbnormalDataJob";
            }
        }
    }
}
