/*
 * Calls the stored procedure sync.iorecords.job on a background thread, pausing Args.interval
 * seconds between calls. Each pass opens its own connection, and errors are logged without ending
 * the loop.
 */
using PELVOTO.Common;
using PELVOTO.Common.Job;
using TordeNia.Common.Data;
using System;
using System.Configuration;
using System.Threading;

namespace PELVOTO.Jobs.V2
{
    public class SyncIORecordsJob : JobBase
    {
        private Thread _thread;
        private string _status;
        private string _conn;
        /// <summary>
        /// The constructor always replaces this default with Args.interval, and Run reads the value
        /// as seconds, so a value of 60000 would mean a pause of over 16 hours.
        /// </summary>
        private int _interval = 60000;
        private DateTime _lastRunDate = new DateTime(1970, 1, 1);

        public SyncIORecordsJob(string args)
            : base(args)
        {
            _conn = ConfigurationManager.AppSettings["DBConnection"];
            _interval = base.Args.interval;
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
                        Log.Error("SyncIORecordsJob：", ex);
                    }

                    // The pause follows both success and failure, so a failing call is retried
                    // only after a full interval.
                    Thread.Sleep(TimeSpan.FromSeconds(_interval));
                }
            });
            _thread.Start();
        }

        private void DoWork()
        {
            using (var db = new DbContext(_conn))
            {
                db.Query("exec [sync.iorecords.job]");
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
            get { return "SyncIORecordsJob"; }
        }
    }
}
