/*
 * Handles departure events from a status package: each entry is matched to a cached parking lot by
 * the plate number the lot currently holds, and lots whose status really changed are cleared,
 * removed from group status and optionally reported to the cloud platform. The lots collected this
 * way are written back through the data service in one batch. Their guidance LEDs and parking
 * lights are then recomputed or driven, and the LED and light sets are passed to OnChanged. The
 * lot list is loaded once in the constructor and mutated in place, so status and plate assignments
 * carry over between Process calls.
 */
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.Server.Models;
using TordeNia.ParkLotSystem.Server.SDK.CaCenter;
using TordeNia.ParkLotSystem.Server.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.BLL;
using TordeNia.ParkLotSystem.Server.SDK.ZhenShi;
using System.Threading;
using TordeNia.CardSystem.Server.Packages.ParkLot;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using System.Diagnostics;
using System.Xml.Serialization;

namespace TordeNia.ParkLotSystem.Server.Handlers
{
    public class ParkOutProcess : LotProcessBase
    {
        /// <summary>
        /// 车位列表
        /// </summary>
        IEnumerable<ParkLot> _ls;

        /// <summary>
        /// 获取服务
        /// </summary>
        IDataService _service;

        public ParkOutProcess()
        {
            // The lot list is read once here and never reloaded, so lots added to storage later
            // are not matched until a new instance is built.
            ServiceFactory factory = new ServiceFactory();

            _service = factory.CreateDataService();

            _ls = _service.CreateParkLots();
        }

        public override void Process(TordeNia.CardSystem.Server.Packages.Package package) 
        {
            // Any other package type is ignored, as is a Custom payload that is not a sequence of
            // LotStatus.
            if (!(package is TordeNia.CardSystem.Server.Packages.ParkLot.CustomResPackage)) return;

            TordeNia.CardSystem.Server.Packages.ParkLot.CustomResPackage pk =
                package as TordeNia.CardSystem.Server.Packages.ParkLot.CustomResPackage;

            //取状态发生改变的状态记录
            IEnumerable<LotStatus> events = pk.Custom as IEnumerable<LotStatus>;

            if (events == null) return;

            //进行相应的防闪烁判断
            List<ParkLot> changed = new List<ParkLot>();

            Log.Debug(string.Format("车辆离场处理，正在获取状态发生改变的车位信息列表[{0}]...", events.Count()));

            foreach (var state in events)
            {
                // Stopping early still flushes the lots already collected, because the batch
                // update and device handling run after the loop.
                if (this.IsClose)
                {
                    break;
                }

                // Lots are found by the plate currently parked in them, so state.No carries a
                // plate number; only the first lot holding that plate is updated.
                var pl = _ls.FirstOrDefault(i => i.TempPlateNo == state.No);

                if (pl != null)
                {
                    /*
                     * 每一次同步车位状态的时候都会触发对指示灯和LED的处理
                     * 但此时未必有车位的状态发生了改变
                    */
                    pl.Status = state.Status;

                    // The flag is read only after Status is assigned, so repeated reports of an
                    // unchanged status add nothing to the batch.
                    if (pl.StateChanged)//若发生了车辆离场
                    {
                        changed.Add(pl);
                        // The plate is cleared before the upload below, so the cloud receives an
                        // empty plate, and the group-status delete has to use state.No instead.
                        pl.TempPlateNo = string.Empty;
                        pl.ImgDataPath = state.ImgDataPath;
                        BLL.PLS_ParkLotGroupStatus.Instance().DeleteByPlateNo(state.No, state.ImgDataPath);
                        if (Settings.UploadParklotStatus)
                        {
                            try
                            {
                                ResJsonPacket packet = CaCenterUtil.UploadParkLotStatus("sensor", pl.No, null, pl.Status, pl.TempPlateNo, pl.ImgDataPath, DateTime.Now, 10000);
                                if (!packet.Status)
                                {
                                    Log.Error("上传车位状态【" + pl.Name + "," + pl.Status + "】到云平台时出现错误：" + packet.Message);
                                }
                                else
                                {
                                    Log.Debug("上传车位状态【" + pl.Name + "," + pl.Status + "】到云平台成功。");
                                }
                            }
                            catch (Exception exp)
                            {
                                Log.Error("上传车位状态到云平台时出现错误：", exp);
                            }
                        }
                    }
                }
            }

            Log.Debug(string.Format("车辆离场处理，获取了状态发生改变的车位信息列表:{0}", changed.Count));

            if (changed.Count > 0)
            {
                // Statuses are persisted before any display is computed, and the LED step runs
                // before the light step, whose delay only starts afterwards.
                _service.UpdateDynamicStatus(changed);

                //处理相应的Led
                IEnumerable<LedBase> ledSet = ProcessLed(changed);

                //处理相应的指示灯
                IEnumerable<ParkingLight> myLightSet = ProcessParkingLight(changed);

                //处理指示灯、车位引导LED等固件
                OnChanged(changed, ledSet, myLightSet);
            }
        }

        /// <summary>
        /// 处理LED:LED计算在先，显示在后
        /// </summary>
        /// <param name="changed"></param>
        private IEnumerable<LedBase> ProcessLed(List<ParkLot> changed)
        {
            // The returned sequence is lazy LINQ, so the Count below, the loop and OnChanged each
            // enumerate it again.
            IEnumerable<LedBase> leds = null;

            if (Settings.IsLedConnect())
            {
                // Without Distinct, an LED shared by two departed lots appears twice and is
                // computed or displayed twice.
                leds = changed.SelectMany(i => i.Leds);
            }
            else
            {
                leds = changed.SelectMany(i => i.Leds).Distinct();
            }

            //需要处理的LED集合
            Log.Debug(string.Format("车辆离场处理，正在对车位状态发生改变的Led列表[{0}]进行计算或显示...", leds.Count()));

            foreach (var led in leds)
            {
                // With client-driven LEDs, the server only calls SetDisplay(false, null);
                // otherwise it just computes the content.
                if (Settings.EnableClientDriveLED)
                {
                    led.SetDisplay(false, null);
                }
                else
                {
                    led.Compute();
                }
            }

            return leds;
        }

        /// <summary>
        /// 处理指示灯
        /// </summary>
        /// <param name="changed"></param>
        private IEnumerable<ParkingLight> ProcessParkingLight(List<ParkLot> changed)
        {
            List<ParkingLight> myLightSet = new List<ParkingLight>();

            // Distinct makes a light shared by several lots update once; lots without a light give
            // null, which the loop skips.
            var mylights = changed.Select(i => i.ParkingLight).Distinct();

            Thread.Sleep(Settings.WaitTimeBeforeControlDevice);

            Log.Debug(string.Format("车辆离场处理，正在对车位状态发生改变的车位指示灯列表[{0}]进行更新...", mylights.Count()));

            foreach (var myLight in mylights)
            {
                //若指示灯不存在，或者已被禁用
                //ControlBySystem这个控制字负责在服务端和客户端两种控制模式下进行切换
                if (myLight != null && myLight.ControlBySystem)
                {
                    //默认情况下应该是客户端来控制硬件的
                    if (Settings.EnableParkingLight)
                    {
                        myLight.SetDisplay();
                    }
                    else
                    {
                        myLight.Compute();
                    }
                    // Only lights whose status flag reports a change after this update are
                    // returned for OnChanged.
                    if (myLight.LightStatusChanged)
                    {
                        myLightSet.Add(myLight);
                    }
                }
            }

            return myLightSet;
        }
    }
}
