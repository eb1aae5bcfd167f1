/*
 * Uploads unreported toll-dodging records to a remote web service on a background loop that
 * repeats every _interval seconds. Each pass reads the records from the last _lastDayd days that
 * are not yet uploaded, sends them to the service in one call, and marks every record in the batch
 * as 1 if the service answers ErrCode 0, or as 2 otherwise. The park service is obtained from a
 * ParkFactory, which is disposed at the end of each pass.
 */
using ALROREN.Center.WSModel;
using ALROREN.Center.WSProxy;
using TordeNia.Common.Extensions;
using TordeNia.Common.Job;
using TordeNia.Common.Misc;
using System;
using System.Configuration;
using System.Linq;
using System.Threading;
using CA.Park;
using CA.Park.DodgingToll;

namespace ALROREN.Center.Jobs
{
    /// <summary>
    /// 躲避收费记录上传
    /// </summary>
    public class DodgingRecordUploadJob : JobBase
    {
        private Thread _thread;
        private string _status;

        protected override string Name { get { return "DodgingRecordUploadJob"; } }
        //默认间隔1分钟（单位：秒）
        private int _interval = 60;

        //最多上传天数
        public int _lastDayd = 10;


        /// <summary>
        /// A missing IsFixedRemoteIp setting makes Equals throw on null, which is caught and gives
        /// false. The match is case-sensitive, so "True" also gives false.
        /// </summary>
        protected virtual bool IsFixedRemoteIp
        {
            get
            {
                string isFixedStr = ConfigurationManager.AppSettings["IsFixedRemoteIp"];
                try
                {
                    return isFixedStr.Equals("true");
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public DodgingRecordUploadJob(string args)
            : base(args)
        {

            // The value is in seconds, because the loop multiplies it by 1000 before sleeping. For
            // example, 60 gives 60000 ms.
            if (Dic.ContainsKey("interval"))
            {
                this._interval = Args.interval;
            }

            // A "lastDays" argument sets how many days back, counted from now, records are
            // gathered.
            if (Dic.ContainsKey("lastDays"))
            {
                this._lastDayd = Args.lastDays;
            }
         
        }

        public override  void Run()
        {
         
            _thread = new Thread(() =>
            {
                while(true)
                {
                    try
                    {
                        DoWork();
                    }
                    catch (Exception ex)
                    {
                        var msg = ex.GetAllMessage();
                        _status = msg + ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        Log(string.Format("DodgingRecordUploadJob:{0}\t\t{1}", msg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + System.Environment.NewLine));
                    }
                    Thread.Sleep(_interval * 1000);
                }
            }); 
            _thread.Name = Name;
            _thread.IsBackground = true;
            _thread.Start();
       
        }


        public override  void Stop()
        {
            if (_thread != null && _thread.ThreadState != ThreadState.Aborted)
                _thread.Abort();
        }

        public override  string GetStatus()
        {
            return _status;
        }

        private void DoWork()
        {
            // The area id is parsed on every pass. A missing or non-numeric CatAreaID throws here,
            // and the loop logs that and retries.
            var areaId = int.Parse(ConfigurationManager.AppSettings["CatAreaID"]);
            var proxy = WSProxyFactory.GetCAToneParkWebService();
            ResResult result = null;
            ParkFactory parkFactory = new ParkFactory();
            using (parkFactory)
            {
            IDodgingTollService _dodgingTollService = parkFactory.GetService<IDodgingTollService>();

            // The window is now minus _lastDayd days up to now. With the default of 10, records
            // older than ten days are never sent.
            var dodgingList = _dodgingTollService.GetUnUploadDodgingList(DateTime.Now.AddDays(-_lastDayd), DateTime.Now);

            // An empty pass returns early, without calling the service or changing _status.
            if (!dodgingList.Any())
                return;

            // The whole list goes up in one call, so the single ErrCode decides the status of
            // every record in the batch.
            result = proxy.DodgingRecordUpload(areaId, dodgingList);
            if (result.ErrCode == 0)
            {                
                var msg = result.ErrMsg;
                _status = msg+ ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                Log(string.Format("DodgingRecordUploadJob:{0}\r\n{1}", msg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + System.Environment.NewLine));

                foreach (DodgingTollModel item in dodgingList)
                {
                    _dodgingTollService.UpdateDodgingTollUploadStatus(item.CardInOutId, 1);
                }
            }
            else {
                // A non-zero ErrCode marks each record with status 2.
                foreach (DodgingTollModel item in dodgingList)
                {
                    _dodgingTollService.UpdateDodgingTollUploadStatus(item.CardInOutId, 2);
                }
            }
            }
        }

    }




}
