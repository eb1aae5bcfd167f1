/*
 * Runs a background loop that, every interval seconds, reads per-area space counts from the park
 * car service, adds them into one model, logs that model as JSON and pushes it through the report
 * data service. A failure in any pass is caught, logged and kept as the status text, and the loop
 * then waits for the next pass.
 */
using System;
using System.Threading;
using System.Configuration;

using tordenia.os.Util;
using TordeNia.Common.Job;
using TordeNia.Common.Extensions;
using ALROREN.Center.Comm;
using Logger = ALROREN.Center.Comm.Logger;
using ALROREN.Park;

using ALROREN.Park.Car;

using ALROREN.Center.WSProxy;
using ALROREN.Center.ReportData;
using ALROREN.Center.WSModel;
using System.Collections.Generic;

namespace ALROREN.Center.Jobs.ParkReport
{
    public class PushParklotInfoJob : JobBase
    {
        private Thread _thread;
        private string _status;
        protected override string Name { get { return "PushParklotInfoJob"; } }
        private int _interval = 10;
        string _conn;

        public PushParklotInfoJob(string args)
            : base(args)
        {
            if (Dic.ContainsKey("interval"))
            {
                // The interval is in seconds; the loop multiplies it by 1000 before sleeping, so
                // the default 10 gives a 10-second pause.
                _interval = Args.interval;
            }
            _conn = ConfigurationManager.AppSettings["DBConnection"];
        }

        public override void Run()
        {
            _thread = new Thread(() =>
            {
                // The loop never exits on its own; it ends only when Stop aborts the thread or the
                // process ends, since the thread is a background thread.
                while (true)
                {
                    try
                    {
                        DoWork();
                    }
                    catch (Exception e)
                    {
                        _status = e.Message + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        string msg = string.Format("{0} PushParklotInfoJob:{1}" + Environment.NewLine, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), e.Message);
                        Log(msg);
                    }
                    // The sleep follows both success and failure, so a failing pass is retried
                    // after the same delay.
                    Thread.Sleep(_interval * 1000);
                }
            });
            _thread.Name = Name;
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
            // Holds the last error message with its timestamp, or null if no pass has failed yet.
            return _status;
        }

        private void DoWork()
        {
            ParkLotNumberModel data = new ParkLotNumberModel();
            data.Area = new System.Collections.Generic.List<AreaParkLotInfo>();
            using (ParkFactory factory = new ParkFactory())
            {
                var carService = factory.GetService<ICarService>();
                var surplusInfos = carService.GetParkLotSurplusInfos();
                // With no areas nothing is pushed at all, not even a zero total.
                if (surplusInfos == null || surplusInfos.Count == 0)
                    return;

                foreach (var info in surplusInfos)
                {
                    AreaParkLotInfo alotInfo = new AreaParkLotInfo();
                    alotInfo.AreaID = info.AreaId.ToString();
                    alotInfo.AreaName = info.AreaNo;
                    alotInfo.AreaTotal = info.Total;
                    alotInfo.AreaRemain = info.UseLotNow;

                    data.Area.Add(alotInfo);

                    // Each area adds its counts to the running totals, so areas with totals 100
                    // and 50 add 150 to Total, and remaining counts 30 and 20 add 50 to Remain.
                    data.Total += alotInfo.AreaTotal;
                    data.Remain += alotInfo.AreaRemain;
                }

                Logger.GetRoot().Info("PushParklotInfoJob-----------DATA:" + ObjectFactory.JsonSerialize<ParkLotNumberModel>(data));
                var reportService = CenterFactory.GetService<ReportDataService>();
                reportService.PushParklotInfo(data);
            }
        }
    }
}
