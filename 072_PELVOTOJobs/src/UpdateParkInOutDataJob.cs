using PELVOTO.Common;
using PELVOTO.Common.Job;
using TordeNia.Common.Data;
using System;
using System.Configuration;
using System.Threading;

namespace PELVOTO.Jobs
{
    public class UpdateParkInOutDataJob : JobBase
    {
        private Thread _thread;
        private string _status;
        private string _conn;
        private int _interval = 10000;

        private string _time = "00:30";
        private DateTime _lastRunDate = new DateTime(1970, 1, 1);

        public UpdateParkInOutDataJob(string args)
            : base(args)
        {
            _conn = ConfigurationManager.AppSettings["DBConnection"];

            if (base.Args.interval != null)
            {
                _interval = base.Args.interval;
            }


            if (base.Args.time != null)
            {
                _time = base.Args.time;
            }

            // Starting the day counter at tomorrow means the job never runs on its start day; the
            // first run is tomorrow at _time.
            _lastRunDate = DateTime.Now.Date.AddDays(1);
        }

        public override void Run()
        {
            _thread = new Thread(() =>
            {
                while (true)
                {
                    try
                    {
                        DoWork();
                    }
                    catch (Exception ex)
                    {
                        Log.Error("更新进出场明细统计表时出现错误：", ex);
                    }

                    // _interval is in milliseconds here.
                    Thread.Sleep(_interval);
                }
            });
            _thread.Start();
            PELVOTO.Common.Log.Info("更新进出场明细统计表的工作启动了。");
        }

        //更新进出场明细统计表
        private void DoWork()
        {
            // Both checks must hold: today is on or after the counter's date and the clock shows
            // exactly _time. With a 10000 ms interval, a check falls inside each minute, so the run
            // is not skipped.
            if (_lastRunDate.Date <= DateTime.Now.Date && DateTime.Now.ToString("HH:mm") == _time)
            {
                using (var db = new DbContext(_conn))
                {
                    PELVOTO.Common.Log.Info("正在更新进出场明细统计表...");
                    db.Excute("exec Park_Total_InOutData_Update", 0);
                    PELVOTO.Common.Log.Info("更新进出场明细统计表完成。");
                }
                // Moving the counter to tomorrow stops a second run in the same minute. A missed
                // day leaves the counter behind today, which still lets the next run happen.
                _lastRunDate = DateTime.Now.Date.AddDays(1);
            }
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

        protected override string Name
        {
            get { return "UpdateParkInOutDataJob"; }
        }
    }
}
