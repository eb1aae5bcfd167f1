/*
 * Base for LED signs that show how many parking lots are free. Each LED holds its lots, and
 * Compute turns their states into Remain. SetDisplay either sends at once or puts the LED in a
 * static queue keyed by No, when the count changed or on the second check for that number. A
 * background thread, started by the static constructor only when client-driven LEDs are enabled,
 * empties that queue each pass and requeues LEDs whose send fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.Server.Services;
using System.Configuration;

namespace TordeNia.ParkLotSystem.Server.Models
{
    /// <summary>
    /// LED
    /// </summary>
    public abstract class LedBase
    {
        /// <summary>
        /// Sends the current text to the device; true means sent, false makes Work retry the LED on
        /// a later pass.
        /// </summary>
        protected abstract bool SetDisplayCore();

        /// <summary>
        /// Pending refreshes keyed by LED No, at most one per number; every access locks this
        /// dictionary, since SetDisplay callers and the Work thread share it.
        /// </summary>
        private static Dictionary<string, LedBase> _dic;
        private static Thread _thread;
        /// <summary>
        /// 更改的LED设备
        /// </summary>
        public IEnumerable<LedBase> ChangeLedBase;
        /// <summary>
        /// 更改的LED设备及其镜像
        /// </summary>
        public IEnumerable<LedBase> AllLedBase;

        private IDataService _service;

        static LedBase()
        {
            _dic = new Dictionary<string, LedBase>();
            // Decided once, when the type is first used; the thread is a background thread so it
            // does not keep the process alive.
            if (Settings.EnableClientDriveLED)
            {
                _thread = new Thread(Work);
                _thread.IsBackground = true;
                _thread.Start();
            }
        }

        /// <summary>
        /// 与引导设备之间的刷屏间隔时间(ms)
        /// 每次通讯睡眠时间（平台与引导设备之间数据发送间隔）
        /// </summary>
        public int TransComInterval
        {
            get
            {
                // Read from app settings on each access; a missing or non-numeric value yields 50.
                string appSetting = ConfigurationManager.AppSettings["TransComInterval"];
                if (!string.IsNullOrEmpty(appSetting))
                {
                    try
                    {
                        return Convert.ToInt32(appSetting);
                    }
                    catch (Exception)
                    {
                    }
                }
                return 50;
            }
        }


        private static void Work()
        {
            while (true)
            {
                try
                {
                    // Snapshot and clear under the lock, so devices are contacted outside it and
                    // SetDisplay callers are not blocked meanwhile.
                    List<LedBase> templet = new List<LedBase>();
                    lock (_dic)
                    {
                        foreach (var item in _dic)
                        {
                            templet.Add(item.Value);
                        }
                        _dic.Clear();
                    }
                    foreach (LedBase led in templet)
                    {
                        bool isSucess = false;
                        try
                        {
                            //如果是双头屏
                            if (led.LedType == 6)
                            {
                                // For LedType 6, the LED sent is the one with the most remaining
                                // lots among this LED and the ChangeLedBase entries with the same
                                // PID and a different No; ties go to the later list entry.
                                // ChangeLedBase must be set, otherwise Where throws and the LED is
                                // logged and requeued.
                                List<LedBase> ledList = led.ChangeLedBase.Where(a => a.PID == led.PID && a.No != led.No).ToList();
                                LedBase chooseLEDBase = led;
                                foreach (LedBase ledBase in ledList)
                                {
                                    if (chooseLEDBase.Remain <= ledBase.Remain)
                                    {
                                        chooseLEDBase = ledBase;
                                    }
                                }
                                isSucess = chooseLEDBase.SetDisplayCore();

                            }
                            else
                            {
                                isSucess = led.SetDisplayCore();
                            }
                            
                        }
                        catch (Exception ex)
                        {
                            Log.Error(string.Format("刷新LED时出现错误。[no={0},name={1},LedConnect={2}]", led.No, led.Name, led.ConnectDevType), ex);
                        }

                        // Success is stamped on the queued LED even when a sibling's display was
                        // the one sent.
                        if (isSucess)
                        {
                            led.UpdateTime = DateTime.Now;
                        }
                        else
                        {
                            // A failed or throwing LED is requeued unless an entry with the same
                            // No was queued meanwhile.
                            lock (_dic)
                            {
                                if (!_dic.ContainsKey(led.No))
                                    _dic.Add(led.No, led);
                            }
                        }
                    }
                    // LEDSendInterval is in seconds and is waited once per pass, not per LED.
                    Thread.Sleep(TimeSpan.FromSeconds(Settings.LEDSendInterval));
                }
                catch (ThreadAbortException) { }
                catch (Exception ex)
                {
                    Log.Error("刷新LED时出现错误:", ex);
                }
            }
        }


        /// <summary>
        /// 构造
        /// </summary>
        public LedBase()
        {
            // Each instance gets its own data service, used for alarm notices in OnRemainChanged.
            _lots = new List<ParkLot>();

            ServiceFactory serviceFactory = new ServiceFactory();
            _service = serviceFactory.CreateDataService();
        }

        /// <summary>
        /// 插入一条车位
        /// </summary>
        /// <param name="lot"></param>
        public void AddLot(ParkLot lot)
        {
            // Links both ways: the lot records this LED and the LED counts the lot; adding the
            // same lot twice counts it twice.
            lot.AddLed(this);
            _lots.Add(lot);
        }

        /// <summary>
        /// 停车场的车位集合
        /// </summary>
        public IEnumerable<ParkLot> ParkLots
        {
            get
            {
                return _lots;
            }
        }

        /// <summary>
        /// Compute rewrites this on every call and SetDisplay reads it right after.
        /// </summary>
        private bool _needUpdate = true;
        /// <summary>
        /// 更新时间
        /// </summary>
        public virtual DateTime? UpdateTime { get; internal set; }

        /// <summary>
        /// 重新计算剩余车位
        /// </summary>
        public void Compute()
        {
            int lastRemain = Remain;

            if (ParkLots == null)
            {
                Remain = 0;
            }
            else
            {
                // Counts lots with Status 0 that are not fixed, minus Reserve, floored at 0: 10
                // such lots with Reserve 3 gives 7, 2 lots with Reserve 3 gives 0.
                int count = ParkLots.Count(i => i.Status == 0 && i.IsFix == false);

                count -= Reserve;
                Remain = count > 0 ? count : 0;
            }
            // An update is needed when Remain changed, or always on the second Compute for this
            // No, so an LED whose count stays at its starting 0 is still sent once.
            if (ChekFstRun(this.No))
            {
                _needUpdate = true;
            }
            else
            {
                if (lastRemain != Remain)
                    _needUpdate = true;
                else
                    _needUpdate = false;
            }
        }

        //公用的LED第一次没状态变化集
        public static IList<NoExistsMode> _noExists;
        /// <summary>
        /// Never returns null: a null or empty list is replaced by a new empty one.
        /// </summary>
        public static IList<NoExistsMode> NoExists
        {
            get
            {
                if (_noExists == null || _noExists.Count < 1)
                {
                    _noExists = new List<NoExistsMode>();
                }
                return _noExists;
            }
        }

        /// <summary>
        /// 是否第一次刷屏 最外界两次未变化时再刷
        /// </summary>
        public static bool ChekFstRun(string no)
        {
            // Counts calls per LED No: the first call adds a counter at 1 and returns false, the
            // second raises it to 2 and returns true, later calls keep counting and return false.
            NoExistsMode existsModel = NoExists.SingleOrDefault(a => a.No == no);
            if (existsModel != null && !string.IsNullOrWhiteSpace(existsModel.No) )
            {
                existsModel.Num += 1;
                if (existsModel.Num == 2)
                {
                    return true;
                }
            }
            else
            {
                NoExists.Add(new NoExistsMode() { No = no, Num = 1 });
            }

            return false;
        }

        private int _remain = 0;
        /// <summary>
        /// 剩余数量
        /// </summary>
        public virtual int Remain
        {
            get
            {
                return _remain;
            }
            set
            {
                // Negative values and the current value are ignored, so OnRemainChanged fires only
                // on a real change.
                if (value >= 0 && value != _remain)
                {
                    int old = _remain;
                    _remain = value;
                    OnRemainChanged(old, value);
                }
            }
        }

        /// <summary>
        /// 当剩余车位发生改变
        /// </summary>
        protected virtual void OnRemainChanged(int old, int last)
        {
            // Writes a type 1 notice on every change that lands at or below Alarm, not only when
            // crossing it: with Alarm 5, both 6 to 5 and 5 to 4 write one.
            if(Settings.EnableFullAlarm && Alarm > 0 && last <= Alarm)//标记为车位已满  2014-01-14 add：添加开关Settings.EnableFullAlarm  2014-03-04 add： && Alarm > 0
            {
                _service.WriteNotice(1, No, string.Format("LED'{0}':车位低于{1}", Name, Alarm));
            }
        }

        /// <summary>
        /// 更新显示
        /// </summary>
        /// <param name="isSync">是否立即刷新</param>
        public virtual void SetDisplay(bool isSync = false, string detectionDevName=null)
        {
            DetectionDevName = detectionDevName;
            if (!isSync)
            {
                Compute();
                // If this No is already queued, that entry stays and this call adds nothing.
                if (_needUpdate)
                {
                    lock (_dic)
                    {
                        if (_dic.ContainsKey(No))
                            return;
                        _dic.Add(No, this);
                    }
                }
            }
            else
            {
                // Sends on the caller's thread without Compute and ignores the result, so a
                // failure here is not retried.
                SetDisplayCore();
            }
        }

        /// <summary>
        /// 更新显示
        /// </summary>
        public virtual bool SyncDisplay()
        {
            // Same send as the immediate path of SetDisplay, but the result is returned.
            return SetDisplayCore();
        }

        /// <summary>  
        /// 设备管理列表
        /// </summary>
        private List<ParkLot> _lots;

        /// <summary>
        /// LEDNo
        /// </summary>
        public string No { get; set; }

        /// <summary>
        /// LED名称
        /// </summary> 
        public string Name { get; set; }

        /// <summary>
        /// 连接设备类型
        /// </summary> 
        public int ConnectDevType { get; set; }

        /// <summary> 
        /// 探测设备名称
        /// 用于保存经/变前探测数据
        /// </summary> 
        public string DetectionDevName { get; set; }

        /// <summary>
        /// 预留车位
        /// </summary> 
        public int Reserve { get; set; }

        /// <summary>
        /// 告警值
        /// </summary> 
        public int Alarm { get; set; }

        /// <summary>
        /// LED类型
        /// </summary> 
        public int LedType { get; set; }

        /// <summary>
        /// PID
        /// </summary> 
        public int PID { get; set; }

        /// <summary>
        /// 是否显示空车位数
        /// </summary> 
        public int IsShowSpace { get; set; }

        /// <summary>
        /// 引导式LED的自动编号(ID)
        /// </summary>
        public int AutoID { get; set; }

        public string MapNo { get; set; }

    }
}
