/*
 * Uploads monthly card charge records on a background thread, every five seconds by default. Run
 * reads the CenterSection named "c" once and passes its branch number and name to DoWork on each
 * pass. DoWork fetches unuploaded records through IMonthlyPaymentService, converts and uploads
 * each one, and marks a record only after its upload reports success. When a pass throws, the
 * exception is logged and stored in _status with a millisecond timestamp, and the loop sleeps
 * before trying again.
 */
using System;
using System.Threading;
using TordeNia.Common.Extensions;
using tordenia.os.Util;
using tordenia.os.Custom.Jalvora;
using System.Configuration;
using ALROREN.Center.Configurations;
using ALROREN.Center.Comm;
using ALROREN.Park.MCardCharge;
using ALROREN.Park;
using TordeNia.Common.Job;

namespace ALROREN.Center.Jobs
{
    public class CatMCardChargeUploadJob : JobBase
    {
        private Thread _thread;
        private string _status = null;

        protected override string Name
        {
            get { return "CatMCardChargeUploadJob"; }
        }


        private int _interval = 5000;

        public CatMCardChargeUploadJob(string args)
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
                // The section is read once, before the loop. If it is missing, section is null and
                // every pass throws inside the try, so the failure is logged and shown in the
                // status on each loop while the thread keeps running.
                var section = ConfigurationManager.GetSection("c") as CenterSection;
            
                while (true)
                {
                    try
                    {
                        DoWork(section.Branch.No, section.Branch.Name);

                    }
                    catch (Exception e)
                    {
                        string message = e.GetAllMessage();
                        // _status is set only on failure, so it stays null, or keeps the last
                        // error text, while passes succeed.
                        _status = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + ":" + message;
                        Log(string.Format("{0} CatMCardChargeUploadJob:{1}\r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), message));
                    }

                    Thread.Sleep(_interval);
                }
            });
            _thread.Name = Name;
            _thread.IsBackground = true;
            _thread.Start();
        }


        public override void Stop()
        {
            if (_thread != null && _thread.ThreadState != System.Threading.ThreadState.Aborted)
                _thread.Abort();
        }

        public override string GetStatus()
        {
            return _status;
        }

        private void DoWork(string parkId, string parkName)
        {
                var factory = new ParkFactory();
                using (factory)
                {
                var service = factory.GetService<IMonthlyPaymentService>();
                // The service is called with 50. Records that never get marked stay unuploaded for
                // the service to return again on a later pass.
                var list = service.GetUnuploadMonthlyChargeList(50);
                if (list == null || list.Count == 0)
                    return;

                foreach (var model in list)
                {
                    // Only customer code "jalvora" uploads; for others records are fetched each
                    // pass but never marked uploaded.
                    switch (ReadDbSet.CustomerCode)
                    {
                        case "jalvora":
                            var cModel = model.ToJalvoraMCardCharge(parkId, parkName);
                            var jalvoraService = ObjectFactory.GetService<JalvoraService>();
                            var result = jalvoraService.UploadMCardCharge(cModel);
                            if (result.Success)
                            {
                                // SeqNo is cast to int for the status update. An exception partway
                                // through the loop skips the remaining records of this batch, and
                                // those records stay unmarked.
                                service.UpdateMonthlyChargeUploadStatus((int)model.SeqNo);
                            }

                            break;
                        default:
                            break;
                    }
                }                
 
                }
        }
    }
}
