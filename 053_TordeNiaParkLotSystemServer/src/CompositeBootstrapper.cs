/*
 * Runs the server's main service and, when plane parking guidance is enabled in settings, a
 * background thread that polls the data service for plane parking lot status. Each result is fed
 * into a CustomProcess as if a detector had reported it. The process's Changed event then forwards
 * lots, LEDs and parking lights to the IAcceptChange given to the constructor. Run starts the
 * refresh thread before the base run. Stop marks the process as stopping, aborts the thread, and
 * only then stops the base.
 */
using TordeNia.CardSystem.Server.Packages.ParkLot;
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.Server.Handlers;
using TordeNia.ParkLotSystem.Server.Services;
using System;
using System.Collections.Generic;
using System.Threading;

namespace TordeNia.ParkLotSystem.Server
{
    /// <summary>
    /// 服务的全过程
    /// </summary>
    public class CompositeBootstrapper : MonitorBootstrapper
    {



        /// <summary>
        /// 地面车位引导的分流数据接收类(如：多态分流器1、多态分流器2等)
        /// </summary>
        private CustomProcess _customProcess;

        /// <summary>
        /// Created only by Run, and only when _customProcess exists; Stop aborts it and sets it
        /// back to null.
        /// </summary>
        private Thread _threadRefresh;

        private IDataService _service;

        /// <summary>
        /// 构造函数
        /// </summary>        
        public CompositeBootstrapper(IAcceptChange accept)
            : base(accept)
        {
            // Sets _customProcess as a side effect; _service is created afterwards, which is early
            // enough because only the refresh thread started in Run reads it.
            BuildProcesses();
            ServiceFactory serviceFactory = new ServiceFactory();
            _service = serviceFactory.CreateDataService();
        }

        /// <summary>
        /// 实时通知分流数据处理对象
        /// </summary>
        private List<IProcess> BuildProcesses()
        {
            List<IProcess> processes = new List<IProcess>();

            //如果启用了平面车位引导，则创建平面车位的分流数据接收类
            if (Settings.EnablePlaneParkingGuidance)
            {
                _customProcess = new CustomProcess();
                // Accept is read each time the event fires, so a null Accept at that moment simply
                // drops that change.
                _customProcess.Changed += delegate (object sender, ProcessEventArgs e)
                {
                    if (Accept != null)
                        Accept.AcceptChanges(e.Lots, e.Leds, e.ParkingLights);
                };
            }            

            return processes;
        }

        /// <summary>
        /// 开始服务
        /// </summary>
        public override void Run()
        {
            Status = Common.SystemStatus.BeginRun;

            // Null unless plane guidance was enabled at construction, so no refresh thread runs
            // otherwise.
            if (_customProcess != null)
            {
                _customProcess.Status = Common.SystemStatus.HasRun;

                _threadRefresh = new Thread(WorkRefreshStates);
                _threadRefresh.Name = "_threadRefresh";
                _threadRefresh.Start();

                TordeNia.ParkLotSystem.Common.Log.Info("启动实时刷新平面车位引导的设备状态线程");
            }

            base.Run();
        }

        /// <summary>
        /// 停止服务
        /// </summary>
        public override void Stop()
        {
            Status = Common.SystemStatus.BeginStop;

            if (_customProcess != null)
            {
                _customProcess.Status = Common.SystemStatus.BeginStop;
            }

            try
            {
                try
                {
                    // Abort is tried only on a thread not already aborted, any exception from it
                    // is swallowed, and the finally block clears the field either way so a later
                    // Run creates a new thread.
                    if (_threadRefresh != null && _threadRefresh.ThreadState != System.Threading.ThreadState.Aborted)
                    {
                        _threadRefresh.Abort();
                    }


                }
                catch { }
            }
            finally
            {
                _threadRefresh = null;
            }


            base.Stop();
            Status = Common.SystemStatus.HasStop;
        }

        /// <summary>
        /// 实时刷新平面车位引导的设备状态的线程
        /// </summary>
        private void WorkRefreshStates()
        {
            // IsClose comes from the base class; each pass logs its own errors and carries on, so
            // one failed query does not stop refreshing.
            while (!IsClose)
            {
                try
                {

                    IEnumerable<Models.LotStatus> lotStatus = _service.GetDynamicPlaneParkingLotStatus();
                    //模拟收到探测端消息并进行逻辑处理以此实现引导端的引导逻辑，已达到实时。
                    _customProcess.Process(new CustomResPackage() { Custom = lotStatus }); //触发逻辑处理事件
                }
                catch (Exception ex)
                {
                    Common.Log.Error(string.Format("实时刷新平面车位引导的设备状态时发生错误:"), ex);
                }
                // QueryDBInterval is in seconds, e.g. 5 gives a 5000 ms pause between polls.
                System.Threading.Thread.Sleep(Settings.QueryDBInterval * 1000);
            }
        }

    }
}
