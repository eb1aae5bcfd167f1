/*
 * Polls every AcssController with command 0x2082 and an empty body, without end, and hands each
 * reply to ControllerManager.Accept. Request packages are built once and grouped by
 * ControllerManager.CreateGroupPackages. Each group is sent with MultiSendReply, followed by a
 * one-second pause. After each full pass the loop waits for the configured QueryStateInterval. An
 * exception in one group is logged and the loop continues with the next group.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading;
using TordeNia.CardSystem.Server.Packages;
using ALROREN.AM.Unity;
using ALROREN.AM.Unity.Configurations;

namespace ALROREN.Monitor.Models.Acss
{
    /// <summary>
    /// 获取一体板D1握手状态报文的工作
    /// </summary>
    public class Acss2082Work : WorkBase
    {
        public Acss2082Work()
        {
            MonitorSection section = ConfigurationManager.GetSection("monitor") as MonitorSection;
            _interval = section.QueryStateInterval;
        }

        private readonly int _interval;
        public override void Work()
        {
            var reqGroups = ControllerManager.CreateGroupPackages(ControllerManager.Controllers.OfType<AcssController>(), 0x2082, new byte[0]);
            while (true)
            {
                foreach (var reqs in reqGroups)
                {
                    try
                    {
                        // A null reply list is treated as empty, so Process2082 accepts nothing
                        // for that group.
                        var reses = ControllerManager.Comm.MultiSendReply(reqs) ?? new List<Package>();
                        Process2082(reqs, reses);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error("Acss2082Work:", ex);
                    }
                    Thread.Sleep(1000);
                }
                Thread.Sleep(_interval);
            }
        }

        private void Process2082(IEnumerable<ReqPackage> reqs, IEnumerable<Package> reses)
        {
            int count = reqs.Count();
            var reqor = reqs.GetEnumerator();
            var resor = reses.GetEnumerator();
            // Requests and replies are paired by position, and pairing stops at the shorter list.
            // Requests without a matching reply are skipped, and null reply slots are ignored.
            while (reqor.MoveNext() && resor.MoveNext())
            {
                ReqPackage req = reqor.Current;
                Package res = resor.Current;
                if (res != null)
                {
                    ControllerManager.Accept(res);
                }
            }
        }
    }
}
