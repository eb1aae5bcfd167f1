/*
 * Periodically reports this branch to the center server. A background thread calls DoWork on every
 * interval. DoWork builds a signed JSON packet from the configured branch details and posts it to
 * the center's heartbeat endpoint. Any failure is caught in the loop, logged and kept as the
 * status text until a later failure overwrites it; this includes a reply whose status is false.
 */
using System;
using ALROREN.Center.Configurations;
using TordeNia.Common.Job;
using System.Threading;
using TordeNia.Common;
using ALROREN.Center.Comm;
using ALROREN.Center.Comm.Packets;
using TordeNia.Common.Extensions;

namespace ALROREN.Center.Jobs
{
    public class HeartbeatJob : JobBase
    {
        private Thread _thread;
        private string _status;

        protected override string Name { get { return "HeartbeatJob"; } }
        /// <summary>
        /// Milliseconds, passed straight to Thread.Sleep. The default gives a 5000 ms pause after
        /// each attempt, and an interval argument must also be in milliseconds.
        /// </summary>
        private int _interval = 5 * 1000;
        string _cnstr = null;
        CenterSection _section = null;

        public HeartbeatJob(string args)
            : base(args)
        {
            if (Dic.ContainsKey("interval"))
            {
                _interval = Args.interval;
            }
            // Read once here. If section "c" is missing or is not a CenterSection, _section stays
            // null and every DoWork pass throws, which the loop catches and records.
            _section = System.Configuration.ConfigurationManager.GetSection("c") as CenterSection;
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
                        // _status is only written on failure and never cleared, so GetStatus
                        // returns the latest error with its time, or null if no attempt has failed
                        // yet.
                        _status = msg + ":" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        Log(string.Format("HeartbeatJob:{0}\t\t{1}{2}", msg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine));
                    }
                    Thread.Sleep(_interval);
                }
            });
            _thread.Name = this.Name;
            // A background thread does not keep the process alive, so the endless loop ends only
            // through Stop or process exit.
            _thread.IsBackground = true;
            _thread.Start();
        }

        private void DoWork()
        {
            ReqJsonPacket p = new ReqJsonPacket();
            p.BranchNo = _section.Branch.No;
            p.From = p.BranchNo;
            var data = new Newtonsoft.Json.Linq.JObject();
            data["no"] = _section.Branch.No;
            data["name"] = _section.Branch.Name;
            data["localip"] = _section.Branch.LocalIp;
            data["port"] = _section.Branch.Port.ToString();
            data["pk"] = _section.Branch.PrivateKey;
            p.Data = data;
            // Signing happens after Data is filled, so the signature covers the branch fields. It
            // uses the center's key from the same section.
            p.Signs(_section.Center.PrivateKey);

            string addr = string.Format("http://{0}:{1}/api.aspx/hb", _section.Center.Ip, _section.Center.Port);
            var client = new DefaultHttpCommunicate(addr);
            var res = client.Send(p.ToJObject(), 5000);
            // A false status becomes an exception so the Run loop logs it the same way as a
            // connection error.
            if (!res["status"].ToObject<bool>())
                throw new Exception(res["message"].ToObject<string>());
        }

        public override void Stop()
        {
            // The ThreadState check avoids calling Abort on a thread that is already aborted.
            if (_thread != null && _thread.ThreadState != ThreadState.Aborted)
                _thread.Abort();
        }

        public override string GetStatus()
        {
            return _status;
        }
    }
}
