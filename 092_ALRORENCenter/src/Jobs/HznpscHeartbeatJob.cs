/*
 * Pushes a heartbeat carrying the configured system.appKey to HznpscService on a background
 * thread, by default once a minute. Run starts the thread only when ReadDbSet.CustomerCode matches
 * its literal. For any other customer no thread exists, so Stop does nothing and GetStatus returns
 * null.
 */
using System;
using System.Threading;
using TordeNia.Common.Extensions;
using tordenia.os.Util;
using tordenia.os.Custom.Hznpsc;
using TordeNia.Common.Job;
using ALROREN.Center.Comm;
using TordeNia.Common.Configuration;

namespace ALROREN.Center.Jobs
{
    /// <summary>
    /// 杭州停车场心跳定时任务
    /// </summary>
    public class HznpscHeartbeatJob : JobBase
    {
        private Thread _thread;
        private string _status = null;
        private int _interval = 60000;

        public HznpscHeartbeatJob(string args)
            : base(args)
        {
            if (Dic.ContainsKey("interval"))
            {
                // The interval is in milliseconds because it is passed straight to Thread.Sleep.
                _interval = Args.interval;
            }
        }

        public override void Run()
        {
            if (!"huizhan".Equals(ReadDbSet.CustomerCode))
                return;
            _thread = new Thread(() =>
            {
                while (true)
                {
                    try
                    {
                        DoWork();
                    }
                    catch (Exception e)
                    {
                        // Only exceptions reach _status. A pass that returns normally leaves the
                        // previous value in place.
                        string message = e.GetAllMessage();
                        _status = message + ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        Log(String.Format("HznpscHeartbeatJob:{0}\t\t{1}", message, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine));
                    }

                    // The loop also sleeps after a failure, so an error is retried only after a
                    // full interval.
                    Thread.Sleep(_interval);
                }
            });

            _thread.Name = "HznpscHeartbeatJob";
            _thread.IsBackground = true;
            _thread.Start();
        }

        private void DoWork()
        {
            var service = ObjectFactory.GetService<HznpscService>();
            tordenia.os.Util.ResResult result =  service.PushHeartbeat(tordenia.os.Util.Config.Get("system.appKey"));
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


        protected override string Name
        {
            get { return "HznpscHeartbeatJob"; }
        }
    }
}
