/*
 * A background loop that, every 3 seconds, marks each AcssController as connected only if its last
 * heartbeat is newer than the monitor section's ConnectTimeout in milliseconds. An appSettings
 * value of exactly "1" disables it. The loop never returns, and errors are logged without stopping
 * it.
 */
using ALROREN.AM.Unity;
using ALROREN.AM.Unity.Configurations;
using System;
using System.Configuration;
using System.Linq;
using System.Threading;

namespace ALROREN.Monitor.Models.Acss {
    public class AcssDetectConnectStateWork : WorkBase {
        private int _timeout;
        private TimeSpan _ts;
        public AcssDetectConnectStateWork() {
            // The as cast gives null when the "monitor" section is missing, and reading
            // ConnectTimeout then throws in the constructor.
            MonitorSection section = ConfigurationManager.GetSection("monitor") as MonitorSection;
            _timeout = section.ConnectTimeout;
            _ts = TimeSpan.FromMilliseconds(_timeout);
        }
        public override void Work() {
            var disable = ConfigurationManager.AppSettings["DisableDetectConnectStateWork"];
            if ("1".Equals(disable)) {
                Logger.Warn("控制板掉线检测任务 禁用");
                return;
            }
            while (true) {
                Thread.Sleep(3000);
                var now = DateTime.Now;
                try {
                    var cts = ControllerManager.Controllers.OfType<AcssController>();
                    if (cts.Any()) {
                        foreach (var ct in cts) {
                            // With a 10000 ms timeout, a heartbeat 12 seconds old gives false, and
                            // one 8 seconds old gives true.
                            var isConnected = ct.LastHeartbeatTime + _ts > now;
                            ct.Connected = isConnected;
                        }
                    }
                } catch (Exception ex) {
                    Logger.Error("AcssDetectConnectStateWork:", ex);
                }
            }
        }
    }
}
