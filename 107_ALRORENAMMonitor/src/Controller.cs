/*
 * Dispatches packages from the card-system communication layer to configurable handlers and tracks
 * whether devices are reachable. The constructor reads the "monitor" configuration section and
 * builds the handler list from the enabled handler entries. ProcessActive turns pushed 0x2282 and
 * 0x1101 packages into typed packages and offers each one to every handler. X2082Work polls
 * devices group by group forever and pairs each request with its reply. A missing reply marks that
 * address's doors disconnected through ChangeStatus, which updates both DoorManager devices and
 * DeviceManager. Dispose releases the handlers that are disposable.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Threading;

using TordeNia.CardSystem.Server.Communicate;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Packages.Acss;
using TordeNia.Common.Log;
using ALROREN.AM.Monitor.Acss;
using ALROREN.AM.Monitor.Configuration;
using ALROREN.AM.Monitor.Handlers;
using ALROREN.AM.Monitor.Handlers.AcssProcesses;
using ALROREN.AM.Monitor.Models;

using ILog = TordeNia.Common.Log.ILog;

namespace ALROREN.AM.Monitor
{
    public class Controller : IDisposable
    {
        /// <summary>
        /// The constructor needs a "monitor" section of type MonitorSection; without one the
        /// as-cast yields null and reading Heartbeat throws NullReferenceException.
        /// </summary>
        private MonitorSection _config;
        private ICommunicate _comm;
        private IEnumerable<IProcess> _ps;
        private LogAction _log;
        /// <summary>
        /// A single instance shared by Process2082 and Process2081, so polled replies and replies
        /// passed in directly go through the same handler.
        /// </summary>
        private X2082AcssLogProcess _2082ps;
        private bool _hearbeatEnabled = false;

        public Controller(ICommunicate comm, LogAction action)
        {
            _config = ConfigurationManager.GetSection("monitor") as MonitorSection;
            _comm = comm;
            _hearbeatEnabled = _config.Heartbeat.Enabled;
            _ps = BuildProcess();
            _2082ps = new X2082AcssLogProcess();
            // A null action is replaced with a no-op, so _log can be called everywhere without
            // null checks.
            if (action == null) _log = new LogAction(m => { });
            else _log = action;
        }

        public void ProcessActive(Package package)
        {
            if (package.Command != 0x2282 && package.Command != 0x1101) return;
            Package target = null;
            // 0x2282 packages are told apart by data length: 18 gives X2282ResPackage, 3 gives
            // X2282LiteResPackage, and any other length is dropped. 0x1101 packages are passed on
            // unchanged.
            if (package.Command == 0x2282 && package.DataLength == 18)
            {
                target = package.Create<X2282ResPackage>();
            }
            else if (package.Command == 0x2282 && package.DataLength == 3)
            {
                target = package.Create<X2282LiteResPackage>();
            }
            else if (package.Command == 0x1101)
            {
                target = package;
            }
            else
            {
                return;
            }
            foreach (var item in _ps)
            {
                // One handler's exception is logged by message only and does not stop the
                // remaining handlers from seeing the package.
                try
                {
                    item.Process(target);
                }
                catch (Exception ex)
                {
                    _log(ex.Message);
                }
            }
        }

        public void X2082Work()
        {
            // Request groups are built once before the loop, so devices added to DoorManager
            // afterwards are not polled.
            var groups = DoorManager.Instance.Create2082ReqPackages();
            SetHeartbeatRedirect();
            // This loop never returns, so X2082Work must run on its own thread.
            while (true)
            {
                foreach (var reqs in groups)
                {
                    IEnumerable<Package> reses = _comm.MultiSendReply(reqs);
                    // A null result becomes an empty list; Process2082 then pairs nothing, and no
                    // device in that group changes status.
                    if (reses == null) reses = new List<Package>();
                    Process2082(reqs, reses);
                    // There is a one-second pause after each group and _config.X2082.Interval
                    // milliseconds after a full round. With 3 groups and an Interval of 5000, each
                    // group is polled about every 8 s plus send time.
                    Thread.Sleep(1000);
                }
                Thread.Sleep(_config.X2082.Interval);
            }
        }

        public void Process2082(IEnumerable<ReqPackage> reqs, IEnumerable<Package> reses)
        {
            var reqEnumerator = reqs.GetEnumerator();
            var resEnumerator = reses.GetEnumerator();
            // Requests and replies are paired by position, and pairing stops at the shorter
            // sequence. A null reply marks that address disconnected; requests beyond the end of
            // the replies leave their devices unchanged.
            while (reqEnumerator.MoveNext() && resEnumerator.MoveNext())
            {
                var req = reqEnumerator.Current;
                var res = resEnumerator.Current;
                if (res == null)
                {
                    ChangeStatus(req.DestAddr, false);
                }
                else
                {
                    _2082ps.Process(res);
                }
            }
        }

        /// <summary>
        /// Uses the same positional pairing as Process2082, but every paired reply sets status:
        /// true when present, false when null.
        /// </summary>
        public void ProcessHeartbeat(IEnumerable<ReqPackage> reqs, IEnumerable<Package> reses)
        {
            var reqEnumerator = reqs.GetEnumerator();
            var resEnumerator = reses.GetEnumerator();
            while (reqEnumerator.MoveNext() && resEnumerator.MoveNext())
            {
                var req = reqEnumerator.Current;
                var res = resEnumerator.Current;
                bool connected = true;
                if (res == null)
                {
                    connected = false;
                }
                ChangeStatus(req.DestAddr, connected);
            }
        }

        /// <summary>
        /// Updates the Connected flag of every door at the address, then reports the same state to
        /// DeviceManager for that address.
        /// </summary>
        private void ChangeStatus(int addr, bool connected)
        {
            var devices = DoorManager.Instance.GetDevices(addr);
            foreach (var item in devices)
            {
                item.Connected = connected;
            }
            DeviceManager.Instance.Process(addr, connected);
        }

        private Dictionary<string, string> GetConfigs()
        {
            var configs = new Dictionary<string, string>();
            foreach (HandlerElement item in _config.Handlers)
            {
                // Only enabled entries are kept; a key that is enabled twice makes Dictionary.Add
                // throw ArgumentException.
                if (item.Enabled) configs.Add(item.Key, item.Args);
            }
            return configs;
        }

        /// <summary>
        /// Sub-handlers are registered into one DefaultX2282AcssProcess in a fixed order, and that
        /// composite is added even when nothing is registered in it. The remaining handlers are
        /// top-level entries.
        /// </summary>
        private IEnumerable<IProcess> BuildProcess()
        {
            var processes = new List<IProcess>();
            var x2282 = new DefaultX2282AcssProcess();
            // One file log under "Log\" is shared by the handlers that take a log.
            ILog log = new FileLog("Log\\");
            var configs = GetConfigs();
            if (configs.ContainsKey("AcssFireAlarmProcess")) x2282.RegistProcess(new AcssFireAlarmProcess(_comm));
            if (configs.ContainsKey("AcssNoticeProcess")) x2282.RegistProcess(new AcssNoticeProcess(configs["AcssNoticeProcess"]));
            if (configs.ContainsKey("X2282AcssLogProcess")) x2282.RegistProcess(new X2282AcssLogProcess(_comm));
            if (configs.ContainsKey("PZHX2282AcssDisplayProcess")) x2282.RegistProcess(new PZHX2282AcssDisplayProcess(_config.Connection.ConnectionString, log));
            if (configs.ContainsKey("X2282AcssInProcess")) x2282.RegistProcess(new X2282AcssInProcess(_config.Connection.ConnectionString));
            if (configs.ContainsKey("Relay2282AcssProcess")) x2282.RegistProcess(new Relay2282AcssProcess(int.Parse(configs["Relay2282AcssProcess"])));
            processes.Add(x2282);
            if (configs.ContainsKey("X2282MonitorProcess")) processes.Add(new X2282MonitorProcess());
            if (configs.ContainsKey("MagnetX2282AcssProcess")) processes.Add(new MagnetX2282AcssProcess());
            // X1101AcssProcess starts its detection thread in its constructor, so building the
            // list already starts that monitoring.
            if (configs.ContainsKey("X1101AcssProcess")) processes.Add(new X1101AcssProcess(int.Parse(configs["X1101AcssProcess"]), log));
            return processes;
        }

        public void Process2081(X2081ResPackage package)
        {
            _2082ps.Process(package);
        }

        public bool SetHeartbeatRedirect()
        {
            // Sends an X1103 request with Action 1 and reports true if any reply came back.
            var req = new X1103ReqPackage();
            req.Action = 1;
            var res = _comm.SendReply(req);
            if (res != null) return true; else return false;
        }

        /// <summary>
        /// Only handlers in _ps that implement IDisposable are disposed, for example
        /// X1101AcssProcess, which stops its thread.
        /// </summary>
        public void Dispose()
        {
            if (_ps != null)
            {
                foreach (var item in _ps)
                {
                    if (item is IDisposable)
                    {
                        ((IDisposable)item).Dispose();
                    }
                }
            }
        }
    }
}
