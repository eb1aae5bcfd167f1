/*
 * Drives the client side of the parking system from background threads. The constructor stores the
 * change receiver, builds a CustomProcess whose Changed event forwards lots, LEDs and parking
 * lights to that receiver, and creates the data service through ServiceFactory. Run starts a loop
 * that reads dynamic lot status and feeds it to that process, optional threads for timed LED
 * refresh and park-out processing, and a notice thread. Each loop shown repeats until IsClose
 * turns true; Stop sets the statuses to Closing, aborts the started threads and ends with Closed.
 */
using TordeNia.CardSystem.Server;
using TordeNia.CardSystem.Server.Packages.ParkLot;
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.Server.Handlers;
using TordeNia.ParkLotSystem.Server.Models;
using TordeNia.ParkLotSystem.Server.Services;
using Newtonsoft.Json.Linq;
using System;
using System.Threading;
using System.Collections.Generic;
using System.Linq;
using TordeNia.CardSystem.Function;
using System.Drawing.Imaging;

namespace TordeNia.ParkLotSystem.Server
{
    /// <summary>
    ///  仅用于客户端的启动器
    /// </summary>
    public class ClientBootstrapper : Bootstrapper
    {
        /// <summary>
        /// Receiver of lot, LED and parking-light changes; BuildProcess reads it through the Accept
        /// property, so it has to be assigned before BuildProcess runs.
        /// </summary>
        IAcceptChange _accept;
        IAcceptNotice _acceptNotice;

        Thread _threadNotice;
        Thread _threadRefresh;
        Thread _updateLEDThread = null;
        Thread processParkOutThread;
        IDataService _service;
        public override IAcceptChange Accept { get { return _accept; } }
        public override IAcceptNotice AcceptNotice { get { return _acceptNotice; } }
        /// <summary>
        /// Shared state: the refresh loop pushes lot status into it, while Run and Stop set its
        /// Status.
        /// </summary>
        IProcess _customProcess;



        public ClientBootstrapper(IAcceptChange accept)
        {
            _accept = accept;
            // Must come after _accept is assigned, because BuildProcess subscribes to Changed only
            // when Accept is non-null; calling it earlier would leave changes undelivered.
            _customProcess = BuildProcess();
            ServiceFactory factory = new ServiceFactory();
            _service = factory.CreateDataService();
            // Same object as accept, cast with as, so this is null when the receiver does not
            // implement IAcceptNotice.
            _acceptNotice = accept as IAcceptNotice;


        }



        private IProcess BuildProcess()
        {
            CustomProcess process = new CustomProcess();
            if (Accept != null)
            {

                process.Changed += (sender, e) =>
                {
                    Accept.AcceptChanges(e.Lots, e.Leds, e.ParkingLights);
                };
            }

            return process;
        }
        public override void Run()
        {
            this.Status = SystemStatus.Initializing;
            Log.Info("启动实时刷新设备状态线程");
            // Started on every Run, unlike the LED and park-out threads, which depend on settings.
            _threadRefresh = new Thread(WorkRefreshStates);
            _threadRefresh.IsBackground = true;
            _threadRefresh.Start();

            // An interval of zero or less keeps the LED thread off even when the feature flag is
            // on, since its loop sleeps for that many seconds between passes.
            if (Settings.EnableClientDriveLED && Settings.EnableClientDriveLEDInterval > 0)
            {
                Log.Info("启动定时刷新LED线程");
                _updateLEDThread = new Thread(UpdateLED);
                _updateLEDThread.IsBackground = true;
                _updateLEDThread.Start();
            }
            if (Settings.EnableProcessParkOut)
            {
                //启动后台处理线程
                _customProcess.Status = SystemStatus.Running;
                processParkOutThread = new Thread(ProcessParkOut);
                processParkOutThread.IsBackground = true;
                processParkOutThread.Start();
            }
            // Unlike the other threads this one keeps the default foreground setting, so it keeps
            // the process alive until it ends or Stop aborts it.
            _threadNotice = new Thread(WorkNotice);
            _threadNotice.Name = "threadNotice";
            _threadNotice.Start();
            Log.Info("消息通知线程启动");

            // Status stays Initializing while the threads are being started and becomes Running
            // only after all of them have been launched.
            this.Status = SystemStatus.Running;
        }
        /// <summary>
        /// <para>[兼容旧版本]定时刷新led显示停泊坐</para>
        /// </summary>
        private void UpdateLED()
        {
            while (!IsClose)
            {
                try
                {
                    // The lot list is read again on every pass, because each LED's Remain is
                    // counted from it below.
                    var orderlyLots = _service
                        .GetDynamicLotStatusForParkLotLed()
                        .ToList();
                    // LED objects are rebuilt on every pass, and two-line displays are left out of
                    // this refresh.
                    List<LedBase> leds = _service.CreateLeds().Where(x => x.LedType != Models.Enumerates.LedType.双行显示).ToList();
                    Log.Info(string.Format("定时刷新LED数量:{0}", leds.Count));
                    int i = 0;
                    foreach (var led in leds)
                    {
                        // The inner try keeps one failing LED from stopping the rest of the pass.
                        try
                        {
                            i++;
                            // When IsShowSpace is 1 the LED keeps the Remain it was created with;
                            // otherwise Remain is the number of rows whose No equals the LED's No,
                            // so three matching rows give 3.
                            if (led.IsShowSpace != 1)
                            {
                                led.Remain = orderlyLots
                                .Where(a => a.No == led.No)
                                .ToList()
                                .Count;
                            }

                            Log.Info(string.Format("定时刷新LED[{0}],剩余车位:{1}......[{2}]", led.Name, led.Remain, i));
                            led.SetDisplay();
                        }
                        catch (Exception ex)
                        {
                            Log.Error(string.Format("定时刷新LED[{0}]失败,剩余车位:{1}", led.Name, led.Remain), ex);
                        }
                        // Checked after each LED so that a close request ends the pass without
                        // waiting for the remaining displays.
                        if (IsClose)
                        {
                            break;
                        }
                    }
                    // The interval is in seconds. If anything above throws, this sleep is skipped
                    // and the next pass starts at once.
                    Thread.Sleep(Settings.EnableClientDriveLEDInterval * 1000);
                }
                catch (ThreadAbortException)
                { }
                catch (Exception exp)
                {
                    // A ThreadAbortException caught above is rethrown by the runtime at the end of
                    // its catch block, so an Abort from Stop still ends the loop; other errors are
                    // only logged and the loop continues.
                    Log.Error("定时刷新LED时出现错误:", exp);
                }
            }
        }





        /// <summary>
        /// Every exception is swallowed by the outer catch, so if an Abort call throws, the threads
        /// after it are not aborted and Status stays Closing.
        /// </summary>
        public void Stop()
        {
            try
            {
                this.Status = SystemStatus.Closing;
                _customProcess.Status = SystemStatus.Closing;
                // The park-out thread is tested with IsAlive, the others only against the Aborted
                // state; each field is nulled after Abort, so a second Stop skips that thread.
                if (processParkOutThread != null && processParkOutThread.IsAlive)
                {
                    this.processParkOutThread.Abort();
                    this.processParkOutThread = null;
                }
                if (_threadRefresh != null && _threadRefresh.ThreadState != ThreadState.Aborted)
                {
                    _threadRefresh.Abort();
                    _threadRefresh = null;
                }

                if (_updateLEDThread != null && _updateLEDThread.ThreadState != ThreadState.Aborted)
                {
                    _updateLEDThread.Abort();
                    _updateLEDThread = null;
                }

                if (_threadNotice != null && _threadNotice.ThreadState != ThreadState.Aborted)
                {
                    _threadNotice.Abort();
                    _threadNotice = null;
                }
                this.Status = SystemStatus.Closed;
            }
            catch { }
        }


        private void WorkRefreshStates()
        {
            while (!IsClose)
            {
                try
                {
                    var lots = _service.GetDynamicLotStatus();

                    // The lot list is wrapped in a CustomResPackage and handed to the process
                    // built in BuildProcess, whose Changed handler forwards lots, LEDs and parking
                    // lights to Accept.
                    _customProcess.Process(new CustomResPackage() { Custom = lots });
                    // QueryDBInterval is in seconds; when the read throws, the sleep is skipped
                    // and the read is retried straight away.
                    Thread.Sleep(Settings.QueryDBInterval * 1000);
                }
                catch (ThreadAbortException)
                { }
                catch (Exception exp)
                {
                    Log.Error($"实时刷新设备状态时发生错误:", exp);
                }
            }
        }
    }
}
