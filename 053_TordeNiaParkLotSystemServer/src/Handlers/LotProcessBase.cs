/*
 * Handles parking-lot status changes: a changed lot is either processed at once or queued with a
 * deadline, and one background thread drains that queue. Processing a lot updates its group and
 * dynamic counts through DataService, drives its LEDs and parking light unless a partner controls
 * the devices, raises Changed with the affected items, and can upload the status to the central
 * platform. Each lot's Updating flag is checked and set under a static lock, so the same lot is
 * never processed by two threads at once. Subclasses implement Process and must set DataService
 * before any lot is processed; IsClose ends the worker loop.
 */
using TordeNia.CardSystem.Server.Packages;
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.Server.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace TordeNia.ParkLotSystem.Server.Handlers
{
    public abstract class LotProcessBase : IProcess
    {
        #region IProcess 成员
        public event EventHandler<ProcessEventArgs> Changed;
        protected static readonly object Sync = new object();

        /// <summary>
        /// 数据接口服务
        /// </summary>
        protected Services.IDataService DataService;
        #region 批量更新部分

        /// <summary>
        /// Created on the first delayed lot; the null check in UploadParklotStatus() keeps it to a
        /// single worker per instance.
        /// </summary>
        private Thread _uploadParklotStatusThread = null;
        /// <summary>
        /// Static, so every instance shares it; it guards only the check-and-set of lot.Updating.
        /// </summary>
        private static object _lockUpdating = new object();
        /// <summary>
        /// Lots waiting out their delay, in arrival order; all enqueues and dequeues lock on the
        /// queue itself.
        /// </summary>
        private Queue<ParkLot> _changedParkLots = new Queue<ParkLot>();
        #endregion

        public abstract void Process(Package package);

        private SystemStatus _status;

        public virtual SystemStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public virtual bool IsClose
        {
            // Closing counts as closed, so the worker loop stops as soon as shutdown begins rather
            // than after it ends.
            get { return Status == SystemStatus.Closed || Status == SystemStatus.Closing; }
        }

        #endregion

        protected virtual void OnChanged(IEnumerable<ParkLot> lots, IEnumerable<LedBase> leds, IEnumerable<ParkingLight> parkingLights)
        {
            if (Changed != null)
            {
                Changed(this, new ProcessEventArgs(lots, leds, parkingLights));
            }
        }

        
        /// <summary>
        /// 放入更新队列中，等待有空档时写入SQL并上传
        /// </summary>
        /// <param name="lot"></param>
        protected virtual void AddChangedParklot(ParkLot lot)
        {
            // Delaying is off when DelaySaveTime is zero or negative or no delayed statuses are
            // listed; the lot is then processed synchronously on the caller's thread.
            if (Settings.DelaySaveTime <= 0 || string.IsNullOrEmpty(Settings.DelaySaveStatus))
            {
                UploadParklotStatus(lot);
            }
            else if (("," + Settings.DelaySaveStatus).IndexOf("," + lot.Status) < 0)
            {
                // DelaySaveStatus is a comma-separated list: with "1,3", status 1 finds ",1" in
                // ",1,3" and is delayed, while status 2 is not found and is processed here at
                // once.
                UploadParklotStatus(lot);
            }
            else
            {
                // A lot whose No is already queued is ignored, so its first deadline stands and it
                // never sits in the queue twice.
                try
                {
                    //已经加入队列中更新的车位需要放在最后更新
                    lock (_changedParkLots)
                    if (_changedParkLots.FirstOrDefault(a => a.No == lot.No) == null)
                    {
                        // With DelaySaveTime 5 the lot is processed no earlier than 5 seconds from
                        // now.
                        lot.DelaySaveTime = DateTime.Now.AddSeconds(Settings.DelaySaveTime);
                        _changedParkLots.Enqueue(lot);

                        // Starts the worker on the first delayed lot; later calls return
                        // immediately.
                        UploadParklotStatus();
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("异步保存车位状态、刷新车位引导屏、更新车位指示灯状态时出现错误：", ex);
                }
            }
        }

        protected virtual void UploadParklotStatus()
        {
            if (_uploadParklotStatusThread != null)
                return;

            // Polls every 20 ms while lots are waiting and every 1000 ms once the queue is empty.
            var _interval = 20;
            _uploadParklotStatusThread = new Thread(() =>
            {
                while (!IsClose)
                {
                    try
                    {
                        Thread.Sleep(_interval);

                        if (_changedParkLots ==null || _changedParkLots.Count == 0)
                        {
                            _interval = 1000;
                            continue;
                        }
                        _interval = 20;

                        ParkLot lot;
                        lock (_changedParkLots)
                            lot = _changedParkLots.Dequeue();

                        // Status is checked again at dequeue: a lot no longer in a delayed status
                        // is processed at once, a due lot is processed, and any other lot goes
                        // back to the tail, so waiting lots cycle about every 20 ms until due.
                        if (("," + Settings.DelaySaveStatus).IndexOf("," + lot.Status) < 0)
                        {
                            UploadParklotStatus(lot);
                        }
                        else
                        {
                            if (DateTime.Now > lot.DelaySaveTime)
                            {
                                UploadParklotStatus(lot);
                            }
                            else
                            {
                                lock (_changedParkLots)
                                    _changedParkLots.Enqueue(lot);
                            }
                        }
                    }
                    catch (ThreadAbortException)
                    {
                    }
                    catch (Exception ex)
                    {
                        Log.Error("异步保存队列中的车位状态、刷新车位引导屏、更新车位指示灯状态时出现错误：", ex);
                    }
                }

            });

            _uploadParklotStatusThread.Name = "uploadParklotStatusThread";
            // A background thread does not keep the process alive at exit.
            _uploadParklotStatusThread.IsBackground = true;
            _uploadParklotStatusThread.Start();
        }

        /// <summary>
        /// 同步车位状态到中心平台
        /// </summary>
        protected virtual void UploadParklotStatus(ParkLot lot)
        {
            try
            {
                // A concurrent call for a lot already being processed returns here without doing
                // anything.
                lock (_lockUpdating)
                {
                    if (lot.Updating)
                        return;

                    lot.Updating = true;
                }
                
                #region 更新数据到本地中

                // Built before the loop because type 6 LEDs need the full arrow-LED set as well as
                // this lot's de-duplicated LEDs.
                var leds = DataService.CreateLeds().OfType<ArrowLed>();//生成当前所有车位指示灯的数据
                var changeLeds = lot.Leds.Distinct();//车位灯去重
                DataService.UpdateGroupStatusByParkLot(lot);//更新车位所在组的车位数总数及空闲数
                // When a partner controls the devices, only the group counts are updated: no
                // dynamic counts, LEDs, parking light or Changed event.
                if (!Settings.ControlDeviceByPartner)
                {
                    DataService.UpdateDynamicStatus(new List<ParkLot> { lot });//更新车位所在的车位数、空闲数及利用率
                    foreach (var led in lot.Leds)
                    {
                        // For a type 10 LED under client drive, only a change from status 1 to 0
                        // clears both text rows; any other change leaves the LED untouched.
                        if (Settings.EnableClientDriveLED && led.LedType == 10)//如果对接公司的软件驱动LED屏
                        {
                            if (lot.OldStatus == 1 && lot.Status == 0)//如果是从预约状态变为空闲状态则发送清除显示
                            {
                                (led as Models.BookingLed).FirstRowText = null;
                                (led as Models.BookingLed).SecondRowText = null;
                                led.SetDisplay(false);
                            }
                        }
                        else
                        {
                            if (led.LedType == 6)
                            {
                                //设置中间三角方向指示灯的参数
                                led.AllLedBase = leds;//当前车位指示灯的数据
                                led.ChangeLedBase = changeLeds;//需要被车位改变的车位指示灯集合
                            }
                            // With client drive the LED is sent its display directly; otherwise
                            // Compute derives its state.
                            if (Settings.EnableClientDriveLED)//如果选择了设备驱动
                            {
                                led.SetDisplay(false);
                            }
                            else
                            {
                                led.Compute();
                            }
                        }
                    }
                    var parkingLights = new List<ParkingLight>();
                    if (lot.ParkingLight != null && lot.ParkingLight.ControlBySystem)
                    {
                        // The wait blocks the calling thread, which is the queue worker for
                        // delayed lots, so every queued lot waits behind it.
                        Thread.Sleep(Settings.WaitTimeBeforeControlDevice);
                        if (Settings.EnableParkingLight)
                        {
                            lot.ParkingLight.SetDisplay();
                        }
                        else
                        {
                            lot.ParkingLight.Compute();
                        }
                        parkingLights.Add(lot.ParkingLight);
                    }
                    // The parking-light list is empty unless the lot's light is system-controlled.
                    OnChanged(new[] { lot }, lot.Leds, parkingLights);
                }
                #endregion
            }
            catch (Exception ex)
            {
                Log.Error("保存车位状态、刷新车位引导屏、更新车位指示灯状态时出现错误：", ex);
            }

            // Runs even if the local update above threw, because that exception is caught and
            // logged; upload failures are logged, not rethrown.
            if (Settings.UploadParklotStatus)
            {
                #region 上传车位状态
                try
                {
                    var res = SDK.CaCenter.CaCenterUtil.UploadParkLotStatus("sensor", lot.No, lot.Name, lot.Status, lot.TempPlateNo, lot.ImgDataPath, lot.UpdateTime);
                    if (!res.Status)
                    {
                        Log.Error(string.Format("上传车位状态【{0},{1}】到中心平台时出现错误：{2}", lot.Name, lot.Status, res.Message));
                    }
                    else
                    {
                        Log.Debug(string.Format("上传车位状态【{0},{1}】到中心平台成功。", lot.Name, lot.Status));
                    }
                }
                catch (Exception e)
                {
                    Log.Error(string.Format("上传车位状态【{0},{1}】到中心平台时出现错误：", lot.Name, lot.Status), e);
                }
                #endregion
            }
            // The flag is cleared only after the upload, so a call for this lot during the upload
            // also returns at once.
            lot.Updating = false;
        }
    }
}
