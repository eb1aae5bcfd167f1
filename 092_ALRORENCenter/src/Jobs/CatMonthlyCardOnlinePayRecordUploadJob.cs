/*
 * Periodically uploads monthly-card online payment records from the park service to the park web
 * service for the CatAreaID area. Run starts one background thread that calls DoWork every
 * _interval milliseconds, 30 minutes by default. Any exception text is stored with its time in
 * _status and written to the log. DoWork sends all records from GetMonthlyCardOnlinePays in one
 * call. Only when the reply's ErrCode is 0 does it set each record's upload status to 1 by AutoId.
 */
using TordeNia.Common.Job;
using System;
using System.Configuration;
using System.Threading;
using ALROREN.Park.Car;
using ALROREN.Center.WSProxy;
using ALROREN.Center.WSModel;
using ALROREN.Park;
using TordeNia.Common.Extensions;

namespace ALROREN.Center.Jobs
{
    public class CatMonthlyCardOnlinePayRecordUploadJob : JobBase
    {
        private Thread _thread;

        protected override string Name
        {
            get
            {
                return "CatMonthlyCardOnlinePayRecordUploadJob";
            }
        }

        private string _status;

        private int _interval = 1800000;

        public CatMonthlyCardOnlinePayRecordUploadJob(string args)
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
                        DoWork();
                    }
                    catch (Exception ex)
                    {
                        string msg = ex.GetAllMessage();
                        _status = msg + ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        Log(string.Format("CatMonthlyCardOnlinePayRecordUploadJob:{0}\t\t{1}", msg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine));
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
            if (_thread != null && _thread.ThreadState != ThreadState.Aborted)
                _thread.Abort();
        }

        public override string GetStatus()
        {
            return _status;
        }

        private void DoWork()
        {
            // A missing or non-numeric CatAreaID throws before anything is uploaded, and Run's
            // loop records it.
            int areaId = int.Parse(ConfigurationManager.AppSettings["CatAreaID"]);

            var wsProxy = WSProxyFactory.GetCAToneParkWebService();

            ResResult res = null;

            var factory = new ParkFactory();
            // The factory and its service live for one pass only and are disposed at its end.
            using (factory)
            {
            var service = factory.GetService<ICarService>();

            var list = service.GetMonthlyCardOnlinePays();
            if (list != null && list.Count > 0)
            {
                res = wsProxy.UploadMonthlyCardOnlinePay(areaId, list);
                // On a non-zero ErrCode nothing is marked or logged, so the same records are sent
                // again on the next pass.
                if (res.ErrCode == 0)
                {
                    foreach (var item in list)
                    {
                        service.UpdateMonthlyCardOnlinePayUploadStatus(item.AutoId,1);
                    }
                }
            }
            }
        }
    }
}
