/*
 * Checks every few seconds whether the third-party reporting platform answers a heartbeat. It
 * publishes the result in the shared ReportDataConfig.IsAlive flag, which the upload jobs read
 * before sending anything. A background thread calls DoWork, which turns any exception from the
 * service into a failed result, so failures are counted instead of escaping the loop. The flag is
 * cleared only after more than three consecutive failures, and a single success sets it again.
 */
using System;
using ALROREN.Center.Configurations;
using TordeNia.Common.Job;
using System.Threading;
using TordeNia.Common;
using ALROREN.Center.Comm;
using TordeNia.Common.Extensions;
using ALROREN.Center.ReportData;
using ALROREN.Center.WSModel;

namespace ALROREN.Center.Jobs.ParkReport
{
    public class ReportParkHeartbeatJob : JobBase
    {
        private Thread _thread;
        private string _status;

        protected override string Name { get { return "ReportParkHeartbeatJob"; } }
        /// <summary>
        /// Seconds: the loop multiplies the value by 1000, so the default is a 10 000 ms pause. An
        /// interval argument is read in seconds too.
        /// </summary>
        private int _interval = 10;//10秒 
        private int _heartbeatCount = 0;//心跳超时次数

        public ReportParkHeartbeatJob(string args)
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
                    catch (Exception e)
                    {
                        string msg = e.GetAllMessage();
                        _status = msg + ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        Log(string.Format("{0} ReportParkHeartbeatJob:{0}\t\t{1}"+Environment.NewLine,
                            msg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
                    }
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
            return _status;
        }

        private void DoWork()
        {
            // Starts as a failed result (ErrCode 1), so anything other than an explicit ErrCode 0
            // from the service counts against the heartbeat.
            ResResult resResult = new ResResult(1, "");
            try
            {
                ReportDataService rdService = CenterFactory.GetService<ReportDataService>();
                resResult = rdService.Heartbeat();
            }
            catch (Exception e)
            {
                resResult =new ResResult(1, e.Message);
                _status = e.Message + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                string err = string.Format("{0} ReportParkHeartbeatJob:{1}" + Environment.NewLine, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), e.Message);
                Log(err);
            }
            
            if (resResult.ErrCode == 0)
            {//心跳正常
                _heartbeatCount = 0;
                // One good reply resets the counter and reopens uploads for the jobs that check
                // IsAlive.
                ReportDataConfig.IsAlive = true;
            }
            else
            {//心跳异常
                _heartbeatCount += 1;
                // Trace: failures one to three only raise the counter and leave IsAlive as it was.
                // The fourth failure makes the counter 4, clears IsAlive and sets the counter back
                // to 3. Each further failure then repeats the clear and the log until a success
                // resets the counter to 0.
                if (_heartbeatCount > 3)
                {
                    _heartbeatCount = 3;
                    ReportDataConfig.IsAlive = false;
                    Log("发送心跳信息检测，第三方平台服务异常." + resResult.ErrMsg);
                }
            }
        }
    }
}
