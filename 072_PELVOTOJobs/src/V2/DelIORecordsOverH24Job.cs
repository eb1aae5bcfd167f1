/*
 * Calls the Del.IORecords.OverH24.Job stored procedure repeatedly on a background thread, with no
 * time-of-day schedule. Run loops DoWork with a pause between calls, and Stop aborts that thread.
 */
using System;
using System.Threading;
using PELVOTO.Common.Job;

namespace PELVOTO.Jobs.V2
{
    public class DelIORecordsOverH24Job : JobBase
    {
        Thread _thread;
        string _status;

        string _conn;
        int _interval = 6000;

        public DelIORecordsOverH24Job(string args)
            : base(args)
        {
            _conn = System.Configuration.ConfigurationManager.AppSettings["DBConnection"];
            // This is read with no null check and is used as seconds, not milliseconds.
            _interval = Args.interval;
        }



        public override void Run()
        {
            _thread = new Thread(delegate()
            {
                while (true)
                {
                    try
                    {
                        DoWork();
                    }
                    catch (Exception e)
                    {
                        // Errors are logged and the loop keeps going, so a failing procedure is
                        // retried after the next pause.
                        Common.Log.Error("DelIORecordsOverH24Job：", e);
                    }
                    Thread.Sleep(TimeSpan.FromSeconds(_interval));
                }
            });
            _thread.Start();
        }

        void DoWork()
        {
            using (var dc = new TordeNia.Common.Data.DbContext(_conn))
            {
                dc.Query("exec [Del.IORecords.OverH24.Job]");
            }
        }

        public override void Stop()
        {
            // There is nothing to stop if Run was never called or the thread was already aborted.
            if (_thread == null) return;
            if (_thread.ThreadState == ThreadState.Aborted) return;
            _thread.Abort();
        }

        public override string GetStatus()
        {
            return _status;
        }

        protected override string Name
        {
            get { return "DelIORecordsOverH24Job"; }
        }
    }
}
