/*
 * Turns device reports into park-lot status changes. X2282Process matches each X2282ResPackage to
 * a lot by detector address and probe, and hands lots whose state changed to the base class.
 * CustomProcess applies batches of LotStatus carried by a CustomResPackage. For the lots that
 * changed, it refreshes their LEDs and parking lights, then raises OnChanged with all three lists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using TordeNia.CardSystem.Server.Packages.ParkLot;
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.Server.Models;
using TordeNia.ParkLotSystem.Server.Services;

namespace TordeNia.ParkLotSystem.Server.Handlers
{
    public class X2282Process : LotProcessBase
    {
        private readonly IEnumerable<ParkLot> _lots;

        private int _minInterval;
        public int MinInterval
        {
            get { return _minInterval; }
            set { _minInterval = value; }
        }

        public X2282Process()
        {
            ServiceFactory service = new ServiceFactory();
            // The partner setting picks which data service supplies the lots; the lot list is read
            // once here and reused for every package.
            if (Settings.ControlDeviceByPartner)
            {
                DataService = service.CreateDataService2();
            }
            else
            {
                DataService = service.CreateDataService();
            }
            
            
            _lots = DataService.CreateParkLots();
        }

        public override void Process(CardSystem.Server.Packages.Package package)
        {
            if (package is X2282ResPackage)
            {
                var p = package as X2282ResPackage;

                // A lot matches only when both the controller address and the probe number agree;
                // other package types fall through untouched.
                var parkLot = _lots.FirstOrDefault(i => i.Address == p.SrcAddr &&
                                                   i.SubAddress == p.NodePlace);

                if (parkLot == null)
                {
                    Log.Warn(string.Format("接收到车位检测器通知的车位不存在：地址{0}，探头{1}】，状态{2}。",
                        p.SrcAddr, p.NodePlace, p.State));
                    return;
                }

                // With X2081Process.CheckErrorAsUsed on, an Error, Lock or Unknow report is stored
                // as Occupy, while the log line below still shows the raw reported state.
                if (X2081Process.CheckErrorAsUsed && (p.State == (int)LotState.Error || 
                    p.State == (int)LotState.Lock ||p.State == (int)LotState.Unknow))
                {
                    parkLot.Status = (int)LotState.Occupy;
                }
                else
                {
                    parkLot.Status = p.State;
                }
                Log.Debug(string.Format("接收到车位检测器通知的车位【{0}，地址{2}，探头{3}】状态为：{1}。",
                    parkLot.Name, p.State, parkLot.Address,parkLot.SubAddress));
                // Only lots whose StateChanged flag is set after the assignment are passed to
                // AddChangedParklot.
                if (parkLot.StateChanged)
                {
                    AddChangedParklot(parkLot);
                }
            }
        }
    }

    public class CustomProcess : LotProcessBase
    {
        private readonly IEnumerable<ParkLot> _ls;

        public CustomProcess()
        {
            var service = new ServiceFactory();
            IDataService dService = service.CreateDataService();
            _ls = dService.CreateParkLots();
            // Every lot starts at Unknow, so the first status reported for a lot is set over that
            // value rather than over whatever the data service returned.
            foreach (var l in _ls)
            {
                l.Status = (int) LotState.Unknow;
            }
        }
        public override void Process(TordeNia.CardSystem.Server.Packages.Package package)
        {
            if (package is CustomResPackage)
            {
                var p = package as CustomResPackage;
                if (p.Custom is IEnumerable<LotStatus>)
                {
                    var changed = new List<ParkLot>();
                    var lotStatus = p.Custom as IEnumerable<LotStatus>;

                    Log.Debug(string.Format("正在获取状态发生改变的车位信息列表[{0}]...", lotStatus.Count()));

                    foreach (var state in lotStatus)
                    {
                        // Statuses whose No matches no loaded lot are dropped without logging.
                        var parkLot = _ls.FirstOrDefault(i => i.No == state.No);
                        if (parkLot != null)
                        {
                            parkLot.Status = state.Status;
                            if (parkLot.StateChanged)
                            {
                                changed.Add(parkLot);
                            }
                        }
                    }

                    Log.Debug(string.Format("获取了状态发生改变的车位信息列表:{0}", changed.Count));
               
                    // LEDs, lights and OnChanged are touched only when at least one lot changed;
                    // the LED step runs first, and the light step then sleeps before its own work.
                    if (changed.Count > 0)
                    {
                        var leds=ProcessLed(changed);
                        var lights = ProcessParkingLight(changed);

                        OnChanged(changed, leds, lights);
                    }
                }
            }
        }

        /// <summary>
        /// 处理LED
        /// </summary>
        /// <param name="changed"></param>
        /// <returns></returns>
        private IEnumerable<LedBase> ProcessLed(List<ParkLot> changed)
        {
            IEnumerable<LedBase> leds = null;

            // With a direct LED connection, duplicates are kept, so an LED shared by two changed
            // lots is handled twice; otherwise Distinct lists it once. The query is lazy, so the
            // count, the loop and the caller each re-run it over changed.
            if (Settings.IsLedConnect())
            {
                leds = changed.SelectMany(i => i.Leds);
            }
            else
            {
                leds = changed.SelectMany(i => i.Leds).Distinct();
            }

            Log.Debug(string.Format("正在对车位状态发生改变的Led列表[{0}]进行计算或显示...", leds.Count()));
            //计算需要显示的信息
            foreach (var led in leds)
            {
                if (Settings.EnableClientDriveLED)
                {
                    // Type 10 LEDs are treated as BookingLed and cleared only when some changed
                    // lot on them went from Occupy to Free; other client-driven LEDs always get
                    // SetDisplay(false, null).
                    if (led.LedType == 10)
                    {
                        var pl = changed.FirstOrDefault(i => i.OldStatus == (int) LotState.Occupy
                                                             && i.Status == (int) LotState.Free
                                                             && i.Leds.Contains(led));
                        if (pl != null)
                        {
                            ((BookingLed) led).FirstRowText = null;
                            ((BookingLed) led).SecondRowText = null;
                            led.SetDisplay(false, null);
                        }
                    }
                    else
                    {
                        led.SetDisplay(false, null);
                    }
                }
                else
                {
                    // Without client-driven LEDs, each LED works out its own content through
                    // Compute.
                    led.Compute();
                    
                }
            }

            return leds;
        }

        /// <summary>
        /// 处理车位指示灯
        /// </summary>
        /// <param name="changed"></param>
        /// <returns></returns>
        private IEnumerable<ParkingLight> ProcessParkingLight(List<ParkLot> changed)
        {
            var lst = new List<ParkingLight>();


            // Lots sharing one parking light yield it once; a lot with no light adds a null, which
            // the loop skips.
            var parkingLights = changed.Select(i => i.ParkingLight).Distinct();

            // Blocks the calling thread for WaitTimeBeforeControlDevice milliseconds before any
            // light is touched, even when no light qualifies.
            Thread.Sleep(Settings.WaitTimeBeforeControlDevice);

            Log.Debug(string.Format("正在对车位状态发生改变的车位指示灯列表[{0}]进行更新...", parkingLights.Count()));
            
            //根据每个车位指示灯的状态，修改相应的灯
            foreach (var pl in parkingLights)
            {
                // Only lights under system control are updated; EnableParkingLight chooses
                // SetDisplay over Compute, and only lights whose LightStatusChanged is then true
                // are returned.
                if (pl != null && pl.ControlBySystem)
                {
                    if (Settings.EnableParkingLight)
                    {
                        pl.SetDisplay();
                    }
                    else
                    {
                        pl.Compute();
                    }

                    if (pl.LightStatusChanged)
                    {
                        lst.Add(pl);
                    }
                    Log.Debug(string.Format("车位指示灯[{0}]状态变化：{1}。", pl.Name, pl.LightStatusChanged));
                }
            }
            // Unlike the LED sequence, this list is built once and is not re-evaluated by the
            // caller.
            return lst;
        }
    }
}
