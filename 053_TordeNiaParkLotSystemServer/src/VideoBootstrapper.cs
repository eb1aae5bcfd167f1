/*
 * Runs the server in its video-detection mode on top of Bootstrapper. The constructor builds a
 * heartbeat handler list and one VideoQueryProcess wired to the accept callback. Run then starts
 * one thread that repeatedly executes the query processes, one that receives packets and passes
 * 0x1104 commands to the handlers, and optionally the inherited park-out thread. Both worker
 * threads take the same _lock, so a query pass and a packet handler never run at the same time.
 * Stop sets Closing so the loops wind down, then aborts the threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using TordeNia.CardSystem.Server.Communicate;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Packages.ParkLot;
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.Server.Handlers;
using TordeNia.ParkLotSystem.Server.Models;
using TordeNia.ParkLotSystem.Server.Packages;
using TordeNia.ParkLotSystem.Server.Services;

namespace TordeNia.ParkLotSystem.Server
{
    public class VideoBootstrapper : Bootstrapper
    {
        private IAcceptChange _accept;

        public override IAcceptChange Accept
        {
            get { return _accept; }
        }

        /// <summary>
        /// Built once by BuildProcesses and holds only a HeartbeatProcess.
        /// </summary>
        private List<IProcess> _ps;    //主动上传包的处理程序

        /// <summary>
        /// _thread2282 runs VideoQueryProcess and _thread1104 runs Work2282; the names set in Run
        /// match the method each thread runs.
        /// </summary>
        private Thread _thread2282; //车位检测查询线程
        private Thread _thread1104; //处理上传包的线程
        private Thread processParkOutThread;    //处理车辆离场线程
        /// <summary>
        /// A separate data service instance from the one Bootstrapper keeps privately.
        /// </summary>
        private IDataService _service;

        private object _lock = new object();

        public List<VideoQueryProcess> _psfv;    //车位检测仪处理程序

        public VideoBootstrapper(IAcceptChange accept)
        {
            // _accept must be set before BuildVideoProcess, because that method reads Accept to
            // subscribe to Changed; assigned later, no changes would be forwarded.
            _accept = accept;
            ServiceFactory serviceFactory = new ServiceFactory();
            _service = serviceFactory.CreateDataService();
            _ps = BuildProcesses();
            _psfv = new List<VideoQueryProcess>();
            _psfv.Add(BuildVideoProcess());
        }

        /// <summary>
        /// 根据配置文件的程序生成主动上传包的处理程序
        /// </summary>
        /// <returns></returns>
        private List<IProcess> BuildProcesses()
        {
            List<IProcess> ps = new List<IProcess>();
            HeartbeatProcess p3 = new HeartbeatProcess();
            ps.Add(p3);
            return ps;
        }

        /// <summary>
        /// 根据配置文件的程序生成车位检测仪查询的处理程序
        /// </summary>
        /// <returns></returns>
        private VideoQueryProcess BuildVideoProcess()
        {
            var y = new VideoQueryProcess(null);
            // A ChangeInterval of zero or less leaves the processor's own MinInterval unchanged.
            if (Settings.ChangeInterval > 0)
            {
                y.MinInterval = Settings.ChangeInterval;
            }
            if (Accept != null)
            {
                y.Changed += (sender, e) => { Accept.AcceptChanges(e.Lots, e.Leds, e.ParkingLights); };
            }
            // 获取车位检测设备
            y.ParkLotDetectionDevEx = _service.CreateParkLotDetectionDev().ToList();
            return y;
        }
        public override void Run()
        {

            // Status must leave Close before the threads start, since both loops run only while
            // IsClose is false.
            Status = SystemStatus.Loading;
            if (_ps != null)
            {
                foreach (var p in _ps)
                {
                    p.Status = SystemStatus.Loading;
                }
            }
            //开线程获取所有监测点状态进行比对写库
            _thread2282 = new Thread(VideoQueryProcess);
            _thread2282.Name = "VideoQueryProcess";
            _thread2282.Start();
            Log.Info("VideoQuery线程启动");
            _thread1104 = new Thread(Work2282);
            _thread1104.Name = "HeartbeatProcess";
            _thread1104.Start();
            Log.Info("Heartbeat线程启动");
            if (Settings.EnableProcessParkOut)
            {
                // Only this thread is a background thread, so it alone does not keep the process
                // alive; the other two end through Stop.
                processParkOutThread = new Thread(ProcessParkOut);
                processParkOutThread.IsBackground = true;
                processParkOutThread.Start();
            }

            Status = SystemStatus.Runing;
        }

        public void Stop()
        {
            try
            {
                // Closing makes IsClose true so the loops stop at their next check; the aborts
                // below then end threads still inside a sleep or a call.
                Status = SystemStatus.Closing;
                if (_ps != null)
                {
                    foreach (var p in _ps)
                    {
                        p.Status = SystemStatus.Closing;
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
                if (_thread1104 != null && _thread1104.ThreadState != ThreadState.Aborted)
                {
                    _thread1104.Abort();
                }
                Status = SystemStatus.Close;
            }
            catch { }
        }

        private void Work2282()
        {
            // The communicator is created on this thread and used only here.
            var io = CommunicateFactory.Create();
            while (!IsClose)
            {
                TordeNia.CardSystem.Server.Packages.Package p;
                try
                {
                    p = io.Receive();
                    if (p == null)
                    {
                        // A null receive restarts the loop, which rechecks IsClose.
                        continue;
                    }
                    TordeNia.CardSystem.Server.Packages.Package bizpk = null;
                    // Only command 0x1104 is handled, as a SimpleResPackage; any other command
                    // leaves bizpk null and is dropped.
                    if (p.Command == 0x1104)
                    {
                        bizpk = p.Create<SimpleResPackage>();
                    }
                    if (bizpk != null)
                    {
                        foreach (var p2 in _ps)
                        {
                            // Each handler has its own try, so one failure is logged and the
                            // remaining handlers still get the package.
                            try
                            {
                                lock (_lock)
                                {
                                    p2.Process(bizpk);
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

        /// <summary>
        /// 主动查询车位检测
        /// </summary>
        private void VideoQueryProcess()
        {
            int i;
            while (!IsClose)
            {
                i = 0;
                while (i < _psfv.Count)
                {
                    try
                    {
                        lock (_lock)
                        {
                            _psfv[i].Exec();
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Error("主动查询时出现错误", ex);
                    }
                    // A close ends the pass early, but the sleep below still runs once before the
                    // outer check.
                    if (IsClose) { break; }
                    i++;
                }
                // QueryInterval is in seconds; for example, 5 gives a 5000 ms pause after each
                // pass over the processors.
                Thread.Sleep(Settings.QueryInterval * 1000);
            }
        }
    }
}
