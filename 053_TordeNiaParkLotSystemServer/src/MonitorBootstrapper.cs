/*
 * Runs the park-lot monitor as a set of threads that feed controller data into processes, whose
 * Changed events push lot, LED and parking-light state to the IAcceptChange given to the
 * constructor. One thread receives pushed packages and hands each one to every process in _ps.
 * Another polls every controller with QueryLot on a timer, and a third reloads lot states from the
 * data service when a CustomProcess exists; controller Recover events also trigger a query. Every
 * Process call runs under _lock, so only one package is handled at a time. Run starts the threads
 * and sends the initial state; Stop marks everything Stoping and aborts the threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TordeNia.CardSystem.Server.Communicate;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Packages.ParkLot;

using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.Server.Handlers;
using TordeNia.ParkLotSystem.Server.Models;
using TordeNia.ParkLotSystem.Server.Services;

using System.Threading;


namespace TordeNia.ParkLotSystem.Server
{
    public class MonitorBootstrapper : Bootstrapper
    {

        /// <summary>
        /// Created only when Settings.ControlDeviceByPartner is set; it is kept out of _ps and fed
        /// only by WorkRefreshStates.
        /// </summary>
        private CustomProcess _customProcess;
        private IAcceptChange _accept;
        public override IAcceptChange Accept { get { return _accept; } }
        private IAcceptNotice _acceptNotice;
        public override IAcceptNotice AcceptNotice { get { return _acceptNotice; } }
        /// <summary>
        /// Receives every package from Work2282; it holds the 2282 process and the heartbeat
        /// process.
        /// </summary>
        private List<IProcess> _ps;
        private Thread _thread2282;
        private Thread _thread2081;
        private Thread _threadNotice;
        private Thread _threadRefresh;
        private IDataService _service;
        private IEnumerable<Controller> _cs;
        /// <summary>
        /// Shared by Work2081 and the Recover handlers, and both reach it only while holding _lock.
        /// </summary>
        private IProcess _x2081Process;
        private Thread processParkOutThread;
        /// <summary>
        /// Serializes all Process calls across the receive, poll, refresh and Recover paths, so
        /// processes never handle two packages at once.
        /// </summary>
        protected object _lock = new object();

        /// <summary>
        /// _x2081Process is built before the controllers' Recover handlers are attached, so it is
        /// set whenever they fire. _acceptNotice is null when the passed object does not implement
        /// IAcceptNotice.
        /// </summary>
        public MonitorBootstrapper(IAcceptChange accept)
        {
            _accept = accept;
            _ps = BuildProcesses();
            _x2081Process = Build2081Process();

            ServiceFactory serverFactory = new ServiceFactory();
            _service = serverFactory.CreateDataService();
            _cs = _service.CreateControllers();
            BuildControllerEvent(_cs);

            _acceptNotice = accept as IAcceptNotice;
        }

        private void BuildControllerEvent(IEnumerable<Controller> cs)
        {
            // A null or empty controller list leaves no handlers attached.
            if (cs == null || cs.Count() == 0) return;
            foreach (var item in cs)
            {
                // Each handler captures its own controller, so a Recover queries the controller
                // that raised it.
                var controller = item;
                controller.Recover += (object sender, System.EventArgs e) =>
                {
                    // QueryLot runs outside the lock, so only the processing is serialized.
                    // Exceptions from Process are discarded and never reach the code that raised
                    // Recover.
                    var c = controller.QueryLot();
                    lock (_lock)
                    {
                        try
                        {
                            _x2081Process.Process(c);
                        }
                        catch
                        {
                        }
                    }
                };
            }
        }

        private IProcess Build2081Process()
        {
            X2081Process p2081 = new X2081Process();
            p2081.Changed += (sender, e) =>
            {
                Accept.AcceptChanges(e.Lots, e.Leds, e.ParkingLights);
            };
            return p2081;
        }
        private List<IProcess> BuildProcesses()
        {
            List<IProcess> ps = new List<IProcess>();

            X2282Process p2282 = new X2282Process();
            HeartbeatProcess p2284 = new HeartbeatProcess();

            // MinInterval keeps the X2282Process default unless ChangeInterval is positive.
            if (Settings.ChangeInterval > 0)
            {
                p2282.MinInterval = Settings.ChangeInterval;
            }
            ps.Add(p2282);
            ps.Add(p2284);

            p2282.Changed += (sender, e) =>
            {
                if (Accept != null) Accept.AcceptChanges(e.Lots, e.Leds, e.ParkingLights);
            };

            if (Settings.ControlDeviceByPartner)
            {
                // Not added to ps, so Work2282 never passes packages to it.
                this._customProcess = new CustomProcess();
                _customProcess.Changed += (sender, e) =>
                {
                    if (Accept != null) Accept.AcceptChanges(e.Lots, e.Leds, e.ParkingLights);
                };
            }
            return ps;
        }

        /// <summary>
        /// Processes in _ps are marked Starting before the threads start, while _customProcess is
        /// set straight to Run.
        /// </summary>
        public override void Run()
        {
            Status = SystemStatus.Starting;

            if (_ps != null)
            {
                foreach (var p in _ps)
                {
                    p.Status = SystemStatus.Starting;
                }
            }

            _thread2282 = new Thread(Work2282);
            _thread2282.Name = "2282process";
            _thread2282.Start();
            TordeNia.ParkLotSystem.Common.Log.Info("2282线程启动");

            _thread2081 = new Thread(Work2081);
            _thread2081.Name = "2081process";
            _thread2081.Start();
            TordeNia.ParkLotSystem.Common.Log.Info("2081线程启动");

            _threadNotice = new Thread(WorkNotice);
            _threadNotice.Name = "threadNotice";
            _threadNotice.Start();
            TordeNia.ParkLotSystem.Common.Log.Info("消息通知线程启动");

            if (_customProcess != null)
            {
                _customProcess.Status = SystemStatus.Run;
                _threadRefresh = new Thread(WorkRefreshStates);
                _threadRefresh.Name = "_threadRefresh";
                _threadRefresh.Start();
                TordeNia.ParkLotSystem.Common.Log.Info("启动实时刷新设备状态线程");
            }

            // After the threads are started, the full lot, LED and parking-light lists from the
            // data service are sent to Accept once.
            Accept.AcceptChanges(_service.CreateParkLots(), _service.CreateLeds(), _service.CreateParkingLights());

            if (Settings.EnableProcessParkOut)
            {
                processParkOutThread = new Thread(ProcessParkOut);
                // Only this thread is a background thread; the others are foreground and keep the
                // process alive until Stop aborts them.
                processParkOutThread.IsBackground = true;
                processParkOutThread.Start();
            }

            Status = SystemStatus.Run;
        }

        /// <summary>
        /// Statuses are set to Stoping before any thread is aborted. An exception ends the sequence
        /// and is discarded, which leaves later threads unaborted and Status short of Stop.
        /// </summary>
        public virtual void Stop()
        {
            try
            {
                Status = SystemStatus.Stoping;
                if (_customProcess != null)
                {
                    _customProcess.Status = SystemStatus.Stoping;
                }
                if (_ps != null)
                {
                    foreach (var p in _ps)
                    {
                        p.Status = SystemStatus.Stoping;
                    }

                }

                if (processParkOutThread != null && processParkOutThread.IsAlive)
                {
                    processParkOutThread.Abort();
                }

                if (_thread2282 != null && _thread2282.ThreadState != ThreadState.Aborted)
                {
                    _thread2282.Abort();
                }
                if (_thread2081 != null && _thread2081.ThreadState != ThreadState.Aborted)
                {
                    _thread2081.Abort();
                }
                if (_threadNotice != null && _threadNotice.ThreadState != ThreadState.Aborted)
                {
                    _threadNotice.Abort();
                }
                if (_threadRefresh != null && _threadRefresh.ThreadState != ThreadState.Aborted)
                {
                    _threadRefresh.Abort();
                }
                Status = SystemStatus.Stop;
            }
            catch { }
        }

        private void Work2282()
        {
            // One communicator is created when this thread starts and is reused for every Receive.
            ICommunicate communater = CommunicateFactory.Create();
            while (!IsClose)
            {
                try
                {
                    Package package = null;
                    try
                    {
                        package = communater.Receive();
                    }
                    catch
                    {
                        Log.Error("2282收包错误");
                    }
                    // A failed or empty receive skips to the next pass of the loop.
                    if (package == null)
                    {
                        continue;
                    }
                    Package resPackage = null;
                    // 0x2282 packages are accepted only with a data length of 3, and 0x1104
                    // packages become a SimpleResPackage. Any other command produces no response
                    // package and is ignored.
                    if (package.Command == 0x2282)
                    {
                        if (package.DataLength == 3)
                            resPackage = package.Create<X2282ResPackage>();
                        else
                            Log.Error("2282数据长度不对");
                    }
                    if (package.Command == 0x1104)
                    {
                        resPackage = package.Create<SimpleResPackage>();
                    }
                    if (resPackage != null)
                    {
                        // Each process gets the package in turn under the lock. A failure in one
                        // is logged and the rest still run, and IsClose is checked between them.
                        foreach (var p in _ps)
                        {
                            try
                            {
                                lock (_lock)
                                {
                                    p.Process(resPackage);
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.Error("处理2282报文时出现错误", ex);
                            }
                            if (IsClose) { break; }
                        }
                    }

                }
                catch (Exception ex)
                {
                    Log.Error("主动上传包处理（2282）时出现错误", ex);
                }
            }
        }

        private void Work2081()
        {
            while (!IsClose)
            {
                Log.Info("正在主动查询车位状态...");
                foreach (var c in _cs)
                {
                    Log.Debug(string.Format("正在主动查询控制器[No={0},Name={1},Address={2}]的车位状态...", c.No, c.Name, Convert.ToString(c.Address, 16)));
                    // QueryLot is called before the lock is taken, so only handling the result is
                    // serialized with the other threads.
                    var p = c.QueryLot();
                    try
                    {
                        lock (_lock)
                        {
                            // A null result is logged and skipped rather than passed to the
                            // process.
                            if (p != null)
                            {
                                Log.Debug(string.Format("正在处理主动查询控制器[No={0},Name={1},Address={2}]的车位状态的结果。", c.No, c.Name, Convert.ToString(c.Address, 16)));
                                _x2081Process.Process(p);
                            }
                            else
                            {
                                Log.Debug(string.Format("主动查询控制器[No={0},Name={1},Address={2}]的车位状态为空。", c.No, c.Name, Convert.ToString(c.Address, 16)));
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        Log.Error("处理2081报文时出现错误", ex);
                    }
                    if (IsClose) { break; }
                }
                Log.Info("主动查询车位状态完成。");
                // The interval is in seconds: a QueryInterval of 5 waits 5000 ms after each full
                // pass over all controllers.
                Thread.Sleep(Settings.QueryInterval * 1000);
            }
        }

        /// <summary>
        /// Started only when _customProcess exists, so _customProcess is non-null here.
        /// </summary>
        private void WorkRefreshStates()
        {
            while (!IsClose)
            {
                try
                {
                    // Both the database read and the processing happen under _lock, so the other
                    // threads also wait for the read.
                    lock (_lock)
                    {
                        var lotStates = _service.GetDynamicLotStatus();
                        _customProcess.Process(new CustomResPackage() { Custom = lotStates });
                    }

                }
                catch (Exception ex)
                {
                    Log.Error(string.Format("实时刷新设备状态时发生错误:"), ex);
                }
                // QueryDBInterval is in seconds and is applied after every refresh, whether it
                // succeeded or failed.
                Thread.Sleep(Settings.QueryDBInterval * 1000);
            }
        }

    }
}
