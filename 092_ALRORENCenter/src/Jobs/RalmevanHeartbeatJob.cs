/*
 * Periodically reports this branch's number, name, local IP, port and key as a form-encoded POST
 * to the URL in the RalmevanHeartbeatUrl app setting, and logs the reply. The constructor reads
 * the optional interval and the config section that DoWork needs. Run starts a loop that calls
 * DoWork and then sleeps. Any exception that escapes DoWork is stored for GetStatus.
 */
using ALROREN.Center.Configurations;
using TordeNia.Common.Extensions;
using System;
using System.Collections.Generic;
using System.Threading;

namespace ALROREN.Center.Jobs
{
    using ALROREN.Center.Comm;
    using ALROREN.Center.Comm.Packets;
    using System.Configuration;
    using System.Net;

    /// <summary>
    /// 心跳上报服务任务
    /// </summary>
    public class RalmevanHeartbeatJob : TordeNia.Common.Job.JobBase
    {
        Thread _thread;
        /// <summary>
        /// 记录任务状态
        /// </summary>
        string _status;
        /// <summary>
        /// 睡眠时间
        /// </summary>
        private int _interval = 10000;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="args"></param>
        public RalmevanHeartbeatJob(string args) : base(args)
        {
            // The 10000 ms default is replaced only when the job args carry an "interval" key. The
            // value is in milliseconds because it goes straight to Thread.Sleep.
            if (((IDictionary<string, object>)Dic).ContainsKey("interval"))
            {
                _interval = Args.interval;
            }
            _section = ConfigurationManager.GetSection("c") as CenterSection;
        }

        /// <summary>
        /// 启动任务
        /// </summary>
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
                        string exMsg = ex.GetAllMessage();
                        // _status is set only here, so it stays null until the first escaping
                        // exception and keeps the last error message even after later rounds
                        // succeed.
                        _status = exMsg + ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        Log(string.Format("HeartbeatJob:{0}\t\t{1}", exMsg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine));
                    }
                    // The sleep runs after both success and failure, so a failing round is retried
                    // once per interval instead of looping without pause.
                    Thread.Sleep(_interval);
                }
            });

            _thread.Name = "HeartbeatJob";
            // As a background thread it does not keep the process alive at shutdown.
            _thread.IsBackground = true;
            _thread.Start();
        }

        private String _cnstr;
        private CenterSection _section;

        private void DoWork()
        {
            HttpWebResponse res = null;
            ReqJsonPacket req = new ReqJsonPacket();
            req.BranchNo = _section.Branch.No;
            req.From = req.BranchNo;
            var ip = HttpHelper.GetIp();
            var strJson = string.Format("no={0}&name={1}&localip={2}&port={3}&pk={4}&Cmd=2002&AppID=YOUR_APP_ID",
                _section.Branch.No, _section.Branch.Name, ip, _section.Branch.Port, _section.Branch.PrivateKey);
            var baseUrl = System.Configuration.ConfigurationManager.AppSettings["RalmevanHeartbeatUrl"];

            try
            {
                // Request errors are logged here and leave res null. Only failures before this
                // point, such as a missing config section, reach Run's catch and update _status.
                res = HttpHelper.CreatePostHttpResponse(baseUrl, strJson, 100000, "application/x-www-form-urlencoded", null, null, null, null);
            }
            catch (WebException e)
            {
                Logger.GetRoot().Error("推送进出记录时出现错误", e);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("推送进出记录时出现错误", ex);
            }

            if (res != null)
            {
                var responseValue = HttpHelper.GetResponseString(res);
                Logger.GetRoot().Debug("返回数据：\r\n" + responseValue);
            }
        }

        /// <summary>
        /// 停止任务
        /// </summary>
        public override void Stop()
        {
            // Abort is called only when a thread was started and has not already been aborted.
            if (_thread != null && _thread.ThreadState != ThreadState.Aborted)
                _thread.Abort();
        }

        /// <summary>
        /// 获取任务当前状态
        /// </summary>
        /// <returns></returns>
        public override string GetStatus()
        {
            return _status;
        }

        /// <summary>
        /// Job名称
        /// </summary>
        protected override string Name => "RalmevanHeartbeatJob";
    }
}
