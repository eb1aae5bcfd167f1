/*
 * Sends an HTTP GET to a configured URL on a background thread at a fixed interval to keep a
 * connection active, writing a log line after each attempt. The constructor reads the interval in
 * minutes and the URL from the job arguments, Run starts the loop only when both are usable, and
 * Stop aborts the thread.
 */
using ALROREN.Center.Comm;
using TordeNia.Common.Extensions;
using TordeNia.Common.Job;
using System;
using System.Threading;

namespace ALROREN.Center.Jobs
{
    public class CatKeepLifeJob : JobBase
    {
        private Thread _thread;
        /// <summary>
        /// Milliseconds; stays at one minute when the arguments have no "interval" key.
        /// </summary>
        private int _interval = 60000; // 多少分钟发
        private string _url = null;
        private string _status;
        protected override string Name
        {
            get { return "CatKeepLifeJob"; }
        }

        public CatKeepLifeJob(string args)
            : base(args)
        {
            //需要每多少分钟上传一次
            if (Dic.ContainsKey("interval"))
            {
                _interval = Args.interval;
                // Converts minutes to milliseconds: an interval of 5 becomes 5 * 60 * 1000 =
                // 300000.
                _interval = _interval * 60 * 1000;
            }
            if (Dic.ContainsKey("url"))
            {
                _url = Args.url;
            }
        }

        public override void Run()
        {
            // An interval of 0 or a missing URL leaves the job idle with no thread, so Stop has
            // nothing to abort.
            if (_interval == 0 || string.IsNullOrEmpty(_url))
                return;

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
                        // Because DoWork swallows request errors, this catch only sees exceptions
                        // from the logging step, and _status stays null until one happens.
                        string msg = ex.GetAllMessage();
                        _status = msg + ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        Log(string.Format("CatKeepLifeJob:{0}\t\t{1}", msg,
                                          DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") +
                                          Environment.NewLine));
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
            if (_thread != null)
                if (_thread.ThreadState != ThreadState.Aborted)
                    _thread.Abort();
        }

        public override string GetStatus()
        {
            return _status;
        }

        private void DoWork()
        {
            try
            {
                HttpHelper.CreateGetHttpResponse1(_url, 0, null, null, null);
            }
            catch (System.Exception)
            {
                //无论什么结果都不需要关系，访问网站是为了保持连接活跃，不用担心。
            }//由于TCP长连接不会马上关闭所以不用在乎结果

            Log(string.Format("保持车安通活性 成功: {0}",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+Environment.NewLine));

        }
    }



}
