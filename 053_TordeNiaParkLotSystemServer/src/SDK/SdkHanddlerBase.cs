/*
 * Base handler for parking-space detection cameras. Construction loads the camera list, their
 * lane-to-space items and the space statuses from the business layer, filtered by group mode and
 * optional IP ranges. Public snap and whitelist calls resolve a space number to its lane item and
 * camera, connect on demand, then hand off to per-device overloads that subclasses implement.
 * Camera results become cached status objects through GetPLS and are persisted by UpdatePLS
 * through a host callback. A background loop retries cameras queued in UnOpenedDevices, and it
 * shares a static lock with Dispose.
 */
using TordeNia.CardSystem.Function.Utils;
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Server.Handlers;
using TordeNia.ParkLotSystem.Server.Models;
using TordeNia.ParkLotSystem.Server.SDK.CaCenter;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading;

namespace TordeNia.ParkLotSystem.Server.SDK
{
    /// <summary>
    /// SDK处理器基类(实现操作需要的共通方法)
    /// </summary>
    public abstract class SdkHanddlerBase : ISdkHanddler, IDisposable
    {
        /// <summary>
        /// 抓拍图片委托
        /// </summary>
        public delegate string SaveImgCallback(byte[] imgBuf);
        /// <summary>
        /// Called by GetPLS and GetParkLotGroupStatus with the JPEG bytes; the returned string
        /// becomes ImgDataPath. GetPLS treats null, empty or the literal "error" as a failed save.
        /// When no callback is set, no image is saved.
        /// </summary>
        public SaveImgCallback OnSaveImgCallback = null;

        /// <summary>
        /// 更新车位状态委托
        /// </summary>
        public delegate bool SaveParkLotStatusCallback(PLS_ParkLotStatus parkLotStatus);
        /// <summary>
        /// Used only by UpdatePLS, which returns without doing anything while this is null. A false
        /// return is reported through ChangeLog as a failed update.
        /// </summary>
        public SaveParkLotStatusCallback OnSaveParkLotStatusCallback = null;

        /// <summary>
        /// 自动连接该系统在运行的相机，防止断网等原因，相机连接中断引起数据更新不及时的情况
        /// </summary>
        private Thread _autoConnectThread = null;
        /// <summary>
        /// Static, so the first instance to read it fixes the value for every handler in the
        /// process; 0 means it has not been resolved yet.
        /// </summary>
        private static int _interval = 0;//自动连接间隔时间
        /// <summary>
        /// SDK实例初始化标识
        /// </summary>
        protected bool _isInit = false;
        /// <summary>
        /// Replaced by a new list on every load, then filled by the filtered loader; DisconnectAll
        /// locks on this list instance.
        /// </summary>
        protected IList<ParkLotDetectionDevEx> _parkLotDetectionDevExLst = new List<ParkLotDetectionDevEx>();
        /// <summary>
        /// Holds every lane item in the database, not filtered by group or IP range. If the load
        /// throws, this keeps its previous value, which starts as an empty list.
        /// </summary>
        private IList<PLS_ParkLotDetectionDevItem> _parkLotDetectionDevItems = new List<PLS_ParkLotDetectionDevItem>();
        /// <summary>
        /// Null or empty means no IP filter: every camera that matches the group-mode clause is
        /// loaded.
        /// </summary>
        private IList<IPEntity> _ipLst = null;//启动网段
        /// <summary>
        /// 所有的车位状态
        /// </summary>
        public IList<PLS_ParkLotStatus> ParkLotStatusList = new List<PLS_ParkLotStatus>();
        private string _deviceConnectUserName;
        private string _deviceConnectPW;
        /// <summary>
        /// -1 means the setting has not been read yet; it is static and cached like the reconnect
        /// interval.
        /// </summary>
        private static int _IsNoCarWirte = -1;
        /// <summary>
        /// 还未打开的设备
        /// </summary>
        public Queue<ParkLotDetectionDevEx> UnOpenedDevices = new Queue<ParkLotDetectionDevEx>();
        /// <summary>
        /// 业务事件通知委托
        /// </summary>
        private EventHandler<ProcessEventArgs> _changed;

        /// <summary>
        /// Loads with no IP ranges and NeedInitParkLotStatus false, so statuses are read from the
        /// database, not reset.
        /// </summary>
        public SdkHanddlerBase()
        {
            // IsGroupDev is virtual, so an override in a derived class is already used here,
            // before that class's constructor body runs.
            InitParkLotDetectionDevExLst();
        }

        public SdkHanddlerBase(IList<IPEntity> list, bool needInitParkLotStatus)
            : this(list, needInitParkLotStatus, false)
        {

        }

        public SdkHanddlerBase(IList<IPEntity> list, bool needInitParkLotStatus, bool isGroupDev)
        {
            // These three assignments must come before the load, because the loader reads the
            // ranges, the reset flag and the group flag.
            _ipLst = list;
            NeedInitParkLotStatus = needInitParkLotStatus;
            IsGroupDev = isGroupDev;
            InitParkLotDetectionDevExLst();
        }

        #region 抽象方法
        /// <summary>
        /// 连接相机
        /// </summary>
        /// <param name="devEx"></param>
        public abstract void Connect(ParkLotDetectionDevEx devEx);

        /// <summary>
        /// 相机是否已连接
        /// </summary>
        /// <param name="parkLotDetectionDevEx485"></param>
        /// <returns></returns>
        public abstract bool IsConnected(ParkLotDetectionDevEx parkLotDetectionDevEx485);

        /// <summary>
        /// 通过485发送数据
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public abstract bool SendBy485(string ip, byte[] data);

        /// <summary>
        /// 断开相机连接
        /// </summary>
        /// <param name="parkLotDetectionDevEx485"></param>
        public abstract void Disconnect(ParkLotDetectionDevEx parkLotDetectionDevEx485);

        /// <summary>
        /// 手动抓拍图片
        /// </summary>
        /// <param name="parkLotNo"></param>
        /// <param name="devEx"></param>
        /// <returns></returns>
        public abstract string ManualSnap(string parkLotNo, ParkLotDetectionDevEx devEx);
        #endregion

        #region 通用属性
        /// <summary>
        /// Custom accessors let handlers be added or removed from several threads without a lock
        /// and without losing a concurrent change.
        /// </summary>
        public event EventHandler<ProcessEventArgs> Changed
        {
            add
            {
                // Each pass reads the current delegate, builds the combined one, and swaps it in
                // only if the field still holds what was read.
                EventHandler<ProcessEventArgs> eventHandler = this._changed;
                EventHandler<ProcessEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    // CompareExchange returns the value it found; if another thread changed the
                    // field in between, that value differs and the loop retries with it.
                    eventHandler = Interlocked.CompareExchange<EventHandler<ProcessEventArgs>>
                        (ref this._changed, eventHandler2 + value, eventHandler);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                // Same retry pattern as add, using Delegate.Remove. Removing a handler that is not
                // subscribed leaves the list as it was.
                EventHandler<ProcessEventArgs> eventHandler = this._changed;
                EventHandler<ProcessEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    // Swaps in the reduced list only when the field is unchanged since the read;
                    // otherwise it loops with the newer value.
                    eventHandler = Interlocked.CompareExchange<EventHandler<ProcessEventArgs>>
                        (ref this._changed, (EventHandler<ProcessEventArgs>)Delegate.Remove(eventHandler2, value), eventHandler);
                }
                while (eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// Read from AppSettings on first use and cached. A blank value is re-read on each call.
        /// The key must be present: a missing key yields null and the ToString call throws.
        /// </summary>
        public string DeviceConnectUserName
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_deviceConnectUserName))
                {
                    _deviceConnectUserName = ConfigurationManager.AppSettings["DeviceConnectUserName"].ToString();
                }
                return _deviceConnectUserName;
            }
        }

        /// <summary>
        /// Same lazy, cached read as the user name, and the same rule that the key must exist.
        /// </summary>
        public string DeviceConnectPW
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_deviceConnectPW))
                {
                    _deviceConnectPW = ConfigurationManager.AppSettings["DeviceConnectPW"].ToString();
                }
                return _deviceConnectPW;
            }
        }

        /// <summary>
        /// 相机列表
        /// </summary>
        public virtual IList<ParkLotDetectionDevEx> ParkLotDetectionDevExLst
        {
            get { return _parkLotDetectionDevExLst; }
            set { _parkLotDetectionDevExLst = value; }
        }
        /// <summary>
        /// 所有车位相机车道项目列表
        /// </summary>
        public IList<PLS_ParkLotDetectionDevItem> ParkLotDetectionDevItems
        {
            get { return _parkLotDetectionDevItems; }
        }

        /// <summary>
        /// Re-read from configuration on every access and never cached. A missing, empty or
        /// non-numeric value gives 0; for example, "abc" raises a FormatException that is
        /// swallowed.
        /// </summary>
        public int TransComInterval
        {
            get
            {
                int interval = 0;
                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["TransComInterval"]))
                {
                    try
                    {
                        interval = Convert.ToInt32(ConfigurationManager.AppSettings["TransComInterval"]);
                    }
                    catch { }
                }
                return interval;
            }
        }

        /// <summary>
        /// Seconds added to the current time by AddUnOpenedDevice. A missing or invalid value stays
        /// 0 and becomes 10; "-5" also becomes 10; "30" gives 30. After the first resolution the
        /// field is never 0 again, so configuration is not read again.
        /// </summary>
        protected int AutoConnectInterval
        {
            get
            {
                if (_interval == 0)
                {
                    if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["AutoConnectInterval"]))
                    {
                        try
                        {
                            _interval = Convert.ToInt32(ConfigurationManager.AppSettings["AutoConnectInterval"]);
                        }
                        catch { }
                    }
                }
                if (_interval <= 0)
                {
                    _interval = 10;
                }
                return _interval;
            }
        }

        /// <summary>
        /// 是否无车写图片
        /// </summary>
        public static int IsNoCarWirte
        {
            // Any failure, such as a missing key or a non-numeric value, becomes 0; the value is
            // cached after the first read. Only 1 lets an image be saved for an empty space.
            get
            {
                if (_IsNoCarWirte == -1)
                {
                    try
                    {
                        _IsNoCarWirte = Convert.ToInt32(ConfigurationManager.AppSettings["IsNoCarWirte"].ToString());
                    }
                    catch
                    {
                        _IsNoCarWirte = 0;
                    }
                }
                return _IsNoCarWirte;
            }
        }

        /// <summary>
        /// 是否需要初始化车位状态（true 初始化； false 不初始化 读取设备状态）
        /// </summary>
        public bool NeedInitParkLotStatus { get; set; }

        /// <summary>
        /// Static, so it is shared by every handler instance. One reconnect step in any instance's
        /// loop and Dispose in any instance never run at the same time.
        /// </summary>
        protected static object _lockDispose = new object();
        /// <summary>
        /// 管理器状态
        /// </summary>
        private SystemStatus _status;

        public virtual SystemStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// True while closing or closed; the reconnect loop exits and ConnectAll stops at the next
        /// check.
        /// </summary>
        public virtual bool IsClose
        {
            get
            {
                return Status == SystemStatus.Closing || Status == SystemStatus.Closed;
            }
        }

        /// <summary>
        /// 是否分组模式（true 是分组模式调试使用；fale 不是分组模式按照EnablePlaneParkingGuidance进行处理）
        /// </summary>
        protected virtual bool IsGroupDev { get; set; }

        #endregion

        #region 接口实现
        /// <summary>
        /// 初始化相机管理器
        /// </summary>
        public virtual void InitSdk()
        {
            InitSdk(false);
        }

        /// <summary>
        /// The base only empties the reconnect queue and marks the handler as starting; subclasses
        /// add the actual SDK start-up.
        /// </summary>
        public virtual void InitSdk(bool needLoginDevs)
        {
            this.UnOpenedDevices.Clear();
            this.Status = SystemStatus.Starting;
        }

        /// <summary>
        /// Chain: space number, then lane item, then camera, then a connection if needed, then the
        /// device-specific snap. Each missing link throws with a message naming the value that
        /// failed.
        /// </summary>
        public virtual string ManualSnap(string parkLotNo)
        {
            if (string.IsNullOrEmpty(parkLotNo))
            {
                throw new Exception("车位号为空。");
            }
            var snap = string.Empty;
            var item = GetParkLotDetectionDevItem(parkLotNo);
            if (item == null)
            {
                throw new Exception(string.Format("相机车位[{0}]不存在，无法手动抓拍图片。", parkLotNo));
            }
            var dev = GetParkLotDetectionDev(item.DevNo);
            if (dev == null || string.IsNullOrWhiteSpace(dev.DevNo))
            {
                throw new Exception(string.Format("相机[{0}]不存在，无法手动抓拍图片。", item.DevNo));
            }
            // Connect reports nothing, so the state is checked again afterwards. One attempt is
            // made, and the call then fails with the camera IP.
            if (!IsConnected(dev))
            {
                Connect(dev);
            }
            if (!IsConnected(dev))
            {
                throw new Exception(string.Format("相机[{0}]连接失败，无法手动抓拍图片。", dev.IP));
            }
            snap = ManualSnap(parkLotNo, dev);
            return snap;
        }

        /// <summary>
        /// 添加白名单
        /// </summary>
        /// <param name="whitelist"></param>
        /// <returns></returns>
        protected virtual bool AddWhitelist(ParkLotDetectionDevEx devEx, PLS_ParkLotDetectionDevItem devItem,
            PLS_ParkLotWhiteList whitelist)
        {
            throw new NotImplementedException("添加白名单的方法未实现");
        }

        /// <summary>
        /// 添加白名单
        /// </summary>
        /// <param name="whitelist"></param>
        /// <returns></returns>
        public virtual bool AddWhitelist(PLS_ParkLotWhiteList whitelist)
        {
            if (whitelist == null)
            {
                throw new Exception("白名单为空");
            }
            if (string.IsNullOrEmpty(whitelist.ParkLotNo))
            {
                throw new Exception("车位号为空");
            }
            if (string.IsNullOrEmpty(whitelist.LicensePlateNo))
            {
                throw new Exception("车牌号为空");
            }
            // The lookup uses SingleOrDefault, so two lane items with the same space number make
            // this throw InvalidOperationException, not return null.
            var item = GetParkLotDetectionDevItem(whitelist.ParkLotNo);
            if (item == null)
            {
                throw new Exception(string.Format("相机车位[{0}]不存在，无法添加白名单。", whitelist.ParkLotNo));
            }
            var dev = GetParkLotDetectionDev(item.DevNo);
            if (dev == null || string.IsNullOrWhiteSpace(dev.DevNo))
            {
                throw new Exception(string.Format("相机[{0}]不存在，无法添加白名单。", item.DevNo));
            }
            if (!IsConnected(dev))
            {
                Connect(dev);
            }
            if (!IsConnected(dev))
            {
                throw new Exception(string.Format("相机[{0}]连接失败，无法添加白名单。", dev.IP));
            }
            return AddWhitelist(dev, item, whitelist);
        }

        /// <summary>
        /// 删除白名单
        /// </summary>
        /// <param name="whitelist"></param>
        /// <returns></returns>
        protected virtual bool DeleteWhitelist(ParkLotDetectionDevEx devEx, PLS_ParkLotDetectionDevItem devItem)
        {
            throw new NotImplementedException("删除白名单的方法未实现");
        }

        /// <summary>
        /// 删除白名单
        /// </summary>
        /// <param name="parklotNo"></param>
        /// <returns></returns>
        public virtual bool DeleteWhitelist(string parkLotNo)
        {
            if (string.IsNullOrEmpty(parkLotNo))
            {
                throw new Exception("车位号为空");
            }
            var item = GetParkLotDetectionDevItem(parkLotNo);
            if (item == null)
            {
                throw new Exception(
                    string.Format("相机车位[{0}]不存在，无法删除白名单。", parkLotNo));
            }
            var dev = GetParkLotDetectionDev(item.DevNo);
            if (dev == null || string.IsNullOrWhiteSpace(dev.DevNo))
            {
                throw new Exception(string.Format("相机[{0}]不存在，无法删除白名单。", item.DevNo));
            }
            if (!IsConnected(dev))
            {
                Connect(dev);
            }
            if (!IsConnected(dev))
            {
                throw new Exception(string.Format("相机[{0}]连接失败，无法删除白名单。", dev.IP));
            }
            return DeleteWhitelist(dev, item);
        }

        /// <summary>
        /// 清空白名单
        /// </summary>
        /// <param name="devEx"></param>
        /// <returns></returns>
        protected virtual bool ClearWhitelist(ParkLotDetectionDevEx devEx)
        {
            throw new NotImplementedException("清空白名单的方法未实现");
        }

        /// <summary>
        /// 清空白名单
        /// </summary>
        /// <param name="devNo"></param>
        /// <returns></returns>
        public virtual bool ClearWhitelist(string devNo)
        {
            if (string.IsNullOrEmpty(devNo))
            {
                throw new Exception("相机编号为空。");
            }
            var dev = GetParkLotDetectionDev(devNo);
            if (dev == null || string.IsNullOrWhiteSpace(dev.DevNo))
            {
                throw new Exception(string.Format("相机[{0}]不存在，无法清空白名单。", devNo));
            }
            if (!IsConnected(dev))
            {
                Connect(dev);
            }
            if (!IsConnected(dev))
            {
                throw new Exception(string.Format("相机[{0}]连接失败，无法清空白名单。", dev.IP));
            }
            return ClearWhitelist(dev);
        }

        /// <summary>
        /// 关闭相机管理与连接的相机
        /// </summary>
        public virtual void CloseSdk()
        {
            try
            {
                this.DisconnectAll();
            }
            catch (Exception ex)
            {
                Log.Error("断开与所有相机的连接时出现错误。", ex);
            }
        }

        /// <summary>
        /// 自动连接设备
        /// </summary>
        protected virtual void AutoConnect()
        {
            // Each instance has its own thread, which runs on that instance's IsClose and queue;
            // a new one starts once the previous loop has ended, e.g. after a close and restart.
            if (_autoConnectThread != null && _autoConnectThread.IsAlive)
            {
                return;
            }
            // Each pass sleeps 500 ms, then handles at most one queued camera while holding the
            // static lock. Cameras whose retry time has not come are moved to the back of the
            // queue, so the queue is walked round-robin.
            _autoConnectThread = new Thread(new ThreadStart(delegate
            {
                // Records the object actually locked, so the finally block releases the same one.
                object lockObj = null;
                while (!this.IsClose)
                {
                    try
                    {
                        Thread.Sleep(500);
                        // The count is checked before the lock is taken; the close state is
                        // checked again inside the lock, because a Dispose may have run while
                        // waiting.
                        if (UnOpenedDevices != null && UnOpenedDevices.Count > 0)
                        {
                            var lockTaken = false;
                            try
                            {
                                Monitor.Enter(lockObj = _lockDispose, ref lockTaken);
                                if (this.IsClose)
                                {
                                    // continue inside the try still runs the finally block, so the
                                    // lock is released on every early exit.
                                    continue;
                                }
                                // The camera leaves the queue here. It goes back only when its
                                // retry time has not come; a camera found connected, or one whose
                                // Connect throws, is not requeued by this loop.
                                var dev = this.UnOpenedDevices.Dequeue();
                                // Example: queued at 12:00:00 with a 10 s interval, the retry time
                                // is 12:00:10; before that, each pass only rotates it to the tail.
                                if (DateTime.Now < dev.AutoConnectTime)
                                {
                                    this.UnOpenedDevices.Enqueue(dev);
                                    continue;
                                }
                                if (this.IsConnected(dev))
                                {
                                    continue;
                                }
                                this.Connect(dev);
                            }
                            finally
                            {
                                if (lockTaken)
                                {
                                    Monitor.Exit(lockObj);
                                }
                            }
                        }
                    }
                    catch (ThreadAbortException)
                    {
                    }
                    catch (Exception exception)
                    {
                        // Other exceptions are logged and the loop continues, so one failing
                        // camera does not stop reconnects for the rest.
                        Log.Error("自动连接所有连接失败的设备时出现错误：", exception);
                    }
                }
            }));
            _autoConnectThread.Name = "autoConnectThread";
            // A background thread does not keep the process alive when the main threads end.
            _autoConnectThread.IsBackground = true;
            _autoConnectThread.Start();
        }

        /// <summary>
        /// 添加未启动的相机
        /// </summary>
        /// <param name="devEx"></param>
        protected virtual void AddUnOpenedDevice(ParkLotDetectionDevEx devEx)
        {
            // Example: with AutoConnectInterval 10, a camera queued now is not retried for at
            // least 10 seconds. The loop is started if it is not already running.
            devEx.AutoConnectTime = DateTime.Now.AddSeconds(AutoConnectInterval);
            UnOpenedDevices.Enqueue(devEx);
            AutoConnect();
        }

        /// <summary>
        /// 连接所有的相机
        /// </summary>
        protected virtual void ConnectAll()
        {
            // A null or empty camera list only logs and returns.
            if (ParkLotDetectionDevExLst == null || ParkLotDetectionDevExLst.Count == 0)
            {
                Log.Debug("相机列表为空,停止连接相机。");
                return;
            }
            Log.Info("正在连接所有的相机...");
            for (int i = 0; i < ParkLotDetectionDevExLst.Count; i++)
            {
                // Checked before each camera, so a close that starts partway through stops the
                // remaining connects.
                if (this.IsClose)
                {
                    break;
                }
                if (this.IsConnected(ParkLotDetectionDevExLst[i]))
                {
                    continue;
                }
                // Each camera is wrapped on its own, so one failure is logged and the loop moves
                // on to the next.
                try
                {
                    this.Connect(ParkLotDetectionDevExLst[i]);
                }
                catch (Exception ex)
                {
                    Log.Error(string.Format("连接相机[{0}]时出现错误。", ParkLotDetectionDevExLst[i].IP), ex);
                }
            }
        }

        /// <summary>
        /// 断开所有通道与设备的连接
        /// </summary>
        protected virtual void DisconnectAll()
        {
            // Nothing to release when the list is null or empty.
            if (ParkLotDetectionDevExLst == null || ParkLotDetectionDevExLst.Count == 0)
            {
                return;
            }
            var lockTaken = false;
            try
            {
                // Locks the list instance, not _lockDispose, so other code that locks the same
                // list cannot run alongside the disconnect loop.
                Monitor.Enter(ParkLotDetectionDevExLst, ref lockTaken);
                Log.Info(string.Format("正在断开相机连接...[{0}]", ParkLotDetectionDevExLst.Count));
                for (int i = 0; i < ParkLotDetectionDevExLst.Count; i++)
                {
                    // A failing Disconnect is logged per camera, so the remaining cameras are
                    // still disconnected.
                    try
                    {
                        Log.Info(string.Format("正在断开相机连接...[No={0},IP={1}]", i, ParkLotDetectionDevExLst[i].IP));

                        Disconnect(ParkLotDetectionDevExLst[i]);
                    }
                    catch (Exception ex)
                    {
                        Log.Error(string.Format("断开与相机[{0}]的连接时出现错误。", ParkLotDetectionDevExLst[i].IP), ex);
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(ParkLotDetectionDevExLst);
                }
            }
        }

        /// <summary>
        /// 获取车位相机车道项目的实体
        /// </summary>
        /// <param name="parklotNo"></param>
        /// <returns></returns>
        protected virtual PLS_ParkLotDetectionDevItem GetParkLotDetectionDevItem(string parklotNo)
        {
            // Returns null when no items are loaded.
            if (ParkLotDetectionDevItems == null || ParkLotDetectionDevItems.Count == 0)
            {
                return null;
            }
            // SingleOrDefault throws InvalidOperationException when more than one item has this
            // space number.
            return ParkLotDetectionDevItems.SingleOrDefault(a => a.ParkLotNo == parklotNo);
        }

        /// <summary>
        /// 获取相机的实体
        /// </summary>
        /// <param name="devNo"></param>
        /// <returns></returns>
        protected virtual ParkLotDetectionDevEx GetParkLotDetectionDev(string devNo)
        {
            // Returns null when no cameras are loaded.
            if (ParkLotDetectionDevExLst == null || ParkLotDetectionDevExLst.Count == 0)
            {
                return null;
            }
            // Duplicate camera numbers make SingleOrDefault throw, not return the first match.
            return ParkLotDetectionDevExLst.SingleOrDefault(a => a.DevNo == devNo);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public virtual void Dispose()
        {
            // Every exception, including one from the log call, is swallowed, so Dispose never
            // throws.
            try
            {
                var lockTaken = false;
                try
                {
                    // Waits for any in-progress reconnect step in any instance, because the loop
                    // holds the same static lock.
                    Monitor.Enter(_lockDispose, ref lockTaken);
                    this.CloseSdk();
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(_lockDispose);
                    }
                }
                Log.Debug("释放资源完成。");
            }
            catch
            {
            }
        }

        /// <summary>
        /// 触发修改的事件
        /// </summary>
        /// <param name="lots"></param>
        /// <param name="leds"></param>
        /// <param name="parkingLights"></param>
        public virtual void OnChanged(IEnumerable<ParkLot> lots, IEnumerable<LedBase> leds, IEnumerable<ParkingLight> parkingLights)
        {
            // Handlers run synchronously on the calling thread; with no subscribers nothing
            // happens.
            if (_changed != null)
                _changed(this, new ProcessEventArgs(lots, leds, parkingLights));
        }

        /// <summary>
        /// 写错误日志
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="ip"></param>
        /// <param name="msgType"></param>
        protected virtual void ChangeLog(string msg, string ip, bool msgType)
        {
            // Sends a message to Changed subscribers as a one-element space list with an empty LED
            // list and null lights.
            try
            {
                // Id -1 marks the entry; Name carries the text, IsHidden carries msgType and MapNo
                // carries the ip argument.
                ParkLot gw = new ParkLot(-1, DateTime.Now, 0, DateTime.Now);
                gw.Name = msg;
                gw.IsHidden = msgType;
                gw.MapNo = ip;
                var gwList = new List<ParkLot>();
                var ledList = new List<LedBase>();
                gwList.Add(gw);
                OnChanged(gwList, ledList, null);
                // msgType true is written as Info, false as Error.
                if (msgType)
                {
                    Log.Info(msg);
                }
                else
                {
                    Log.Error(msg);
                }
            }
            catch (Exception ex)
            {
                Log.Error("写日志时出现错误：", ex);
            }
        }

        /// <summary>
        /// 获取PS信息
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="nLane"></param>
        /// <param name="parkStatus"></param>
        /// <param name="platenumber"></param>
        /// <param name="dataJpg"></param>
        /// <param name="isHand"></param>
        /// <returns></returns>
        protected virtual PLS_ParkLotStatus GetPLS(ParkLotDetectionDevEx entity, int nLane, int parkStatus, string platenumber, byte[] dataJpg, bool isHand, bool occupysplitline)
        {
            // The object returned when no cached status is found; its ParkLotNo is empty, so the
            // update block below is skipped and this empty object is returned.
            var pls = new PLS_ParkLotStatus();
            try
            {
                // The lane item is found by camera number and lane index. Both sides are bool, so
                // the single & gives the same result as &&.
                var item = ParkLotDetectionDevItems.FirstOrDefault(a => a.DevNo == entity.DevNo & a.Lane == nLane);
                if (item == null)
                {
                    return pls;
                }
                // Takes the cached status for this space, not a copy, so every change below
                // updates ParkLotStatusList directly.
                var list = ParkLotStatusList.Where(a => a.ParkLotNo == item.ParkLotNo).ToList();
                if (list != null && list.Count > 0)
                {
                    pls = list[0];
                }
                else
                {
                    // A lane item with no cached status is logged as an error, and the empty
                    // default object is returned.
                    ChangeLog(string.Format("不存在车位,DevNo:{0},Name:{1},ParkLotNo:{2},nLane:{3}",
                        entity.DevNo, entity.FullName, item.ParkLotNo, nLane), "", false);
                }
            }
            catch (Exception ex)
            {
                // A lookup failure, such as null entity fields or a null item list, is logged, and
                // the default object is returned.
                ChangeLog(string.Format("{0},DevNo:{1},Name:{2},nLane:{3}",
                        ex.Message, entity.DevNo, entity.FullName, nLane), "", false);
            }
            //状态未变化并且无车牌信息时不需要更新车牌识别数据
            if (pls != null && !string.IsNullOrWhiteSpace(pls.ParkLotNo))
            {
                pls.StatusChanged = false;
                // Skips the update when the call is automatic and the status and split-line flag
                // are unchanged, and either the plates match or the space is empty. Example:
                // cached status 1 with plate "A" and an incoming status 1 with "A" is skipped; an
                // incoming "B" updates. Cached status 0 and incoming 0 is skipped whatever plate
                // arrives.
                if (!isHand && pls.Status == parkStatus &&
                    pls.Occupysplitline == occupysplitline &&
                    ((string.IsNullOrEmpty(platenumber) && string.IsNullOrEmpty(pls.LicensePlateNo) ||
                    (!string.IsNullOrEmpty(platenumber) && !string.IsNullOrEmpty(pls.LicensePlateNo)
                    && platenumber == pls.LicensePlateNo)) || parkStatus == 0))
                {
                    return pls;
                }
                // From here the reading counts as a change: entry time, status, flag and plate are
                // overwritten, and the image path is reset before any new save.
                pls.InDate = DateTime.Now;
                pls.StatusChanged = true;
                pls.Status = parkStatus;
                pls.Occupysplitline = occupysplitline;
                //如果没车，直接返回车牌为空，即识别出来为其他车牌有牌识别无牌处理
                pls.LicensePlateNo = platenumber;
                pls.ImgDataPath = null;
                // Example: parkStatus 0 with a plate "X" stores the new status, logs a warning,
                // then clears the plate to "".
                if (parkStatus == 0 && !string.IsNullOrEmpty(pls.LicensePlateNo))
                {
                    Log.Warn(string.Format("相机[{0}]车位{4}无车时返回的车牌将被清除:No={1},Status={2},Plate={3}。", entity.IP, pls.ParkLotNo, pls.Status, pls.LicensePlateNo, nLane));
                    pls.LicensePlateNo = "";
                }
                // This reduces to: image bytes present, callback set, and the space is occupied,
                // the call is manual, or IsNoCarWirte is 1. For example, an empty space read
                // automatically with IsNoCarWirte 0 saves nothing.
                if (dataJpg != null && dataJpg.Length > 0 &&
                ((IsNoCarWirte == 1 && parkStatus == 0) ||
                    (parkStatus != 0 || isHand)
                    ) &&
                OnSaveImgCallback != null)
                {
                    pls.ImgDataPath = OnSaveImgCallback(dataJpg);
                }
                // When no image was saved, ImgDataPath is null, so a skipped save is also reported
                // as a failed capture through ChangeLog as an error.
                if (!string.IsNullOrEmpty(pls.ImgDataPath) && pls.ImgDataPath != "error")
                {
                    ChangeLog(string.Format("相机[{0}]车位{5}抓图成功:No={1},Status={2},Plate={3},Img={4}。",
                        entity.IP, pls.ParkLotNo, pls.Status, pls.LicensePlateNo, pls.ImgDataPath, nLane), "", true);
                }
                else
                {
                    ChangeLog(string.Format("相机[{0}]车位{5}抓图失败:No={1},Status={2},Plate={3},Img={4}。",
                        entity.IP, pls.ParkLotNo, pls.Status, pls.LicensePlateNo, pls.ImgDataPath, nLane), "", false);
                }
            }
            return pls;
        }
        /// <summary>
        /// 更新PLS
        /// </summary>
        /// <param name="pls"></param>
        protected virtual void UpdatePLS(PLS_ParkLotStatus pls)
        {
            // No status or no host callback means nothing is saved.
            if (pls == null || this.OnSaveParkLotStatusCallback == null)
            {
                return;
            }
            // A blank or null plate is normalized to "" before it is passed to the callback.
            if (string.IsNullOrWhiteSpace(pls.LicensePlateNo))
            {
                pls.LicensePlateNo = "";
            }
            try
            {
                // Both a false result and an exception are reported through ChangeLog with
                // "DataServer" as the ip value, and are not rethrown.
                var result = this.OnSaveParkLotStatusCallback(pls);
                if (!result)
                {
                    this.ChangeLog(string.Format("更新车位状态[no={0},status={1}]失败。", pls.ParkLotNo, pls.Status), "DataServer", false);
                }
            }
            catch (Exception ex)
            {
                this.ChangeLog(string.
                    Format("更新车位状态[no={0},status={1}]时出现错误:{2},VideoProcess.cs,417",
                    pls.ParkLotNo, pls.Status, ex.Message), "DataServer", false);
            }
        }

        /// <summary>
        /// 获取车位分组状态
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="nLane"></param>
        /// <param name="parkStatus"></param>
        /// <param name="platenumber"></param>
        /// <param name="dataJpg"></param>
        /// <param name="isHand"></param>
        /// <returns></returns>
        protected virtual PLS_ParkLotGroupStatus GetParkLotGroupStatus(ParkLotDetectionDevEx entity, int nLane, int parkStatus, string platenumber, byte[] dataJpg, bool isHand)
        {
            // Returns null unless the camera has a group number, plane guidance is off and
            // Settings.DevMode is 3.
            if (entity == null || string.IsNullOrEmpty(entity.GroupNo)
                || entity.EnablePlaneParkingGuidance
                || Settings.DevMode != 3)// 分组设备或者启用平面引导在相机车牌识别的时候不更改车位状态
            {
                return null;
            }
            // A new object is built on every call; group statuses are not cached the way space
            // statuses are.
            var pls = new PLS_ParkLotGroupStatus();
            pls.GroupNo = entity.GroupNo;
            pls.InDate = DateTime.Now;
            pls.LicensePlateNo = platenumber;
            pls.Status = parkStatus;
            // Same image rule as GetPLS: bytes present, callback set, and occupied, manual or
            // IsNoCarWirte equal to 1.
            if (dataJpg != null && dataJpg.Length > 0 &&
                    ((IsNoCarWirte == 1 && parkStatus == 0) ||
                        (parkStatus != 0 || isHand)
                        ) &&
                    OnSaveImgCallback != null)
            {
                pls.ImgDataPath = OnSaveImgCallback(dataJpg);
            }
            // Success or failure is decided only by whether image bytes arrived, not by whether
            // the save callback ran or returned a path.
            if (dataJpg != null && dataJpg.Length > 0)
            {
                ChangeLog("相机IP:" + entity.IP + "抓图成功:" + JSON.Encode(pls) + ",VideoProcess.cs,603", "", true);
            }
            else
            {
                ChangeLog("相机IP:" + entity.IP + "抓图失败:" + JSON.Encode(pls) + ",VideoProcess.cs,155", "", false);
            }
            return pls;
        }
        /// <summary>
        /// 更新车位分组状态
        /// </summary>
        /// <param name="groupStatus"></param>
        protected virtual void UpdateParkLotGroupStatus(PLS_ParkLotGroupStatus groupStatus)
        {
            // Only occupied readings (Status 1) that have both a group and a plate are processed;
            // anything else, except null, is logged at debug level and dropped.
            if (groupStatus == null
                || string.IsNullOrEmpty(groupStatus.GroupNo)
                || groupStatus.Status != 1
                || string.IsNullOrEmpty(groupStatus.LicensePlateNo)
                )
            {
                if (groupStatus != null)
                {
                    Log.Debug(string.Format("车位分组状态不处理：{0},{1},{2},{3}", groupStatus.GroupNo, groupStatus.LicensePlateNo, groupStatus.Status, groupStatus.ImgDataPath));
                }
            }
            else
            {
                try
                {
                    //检查是否是无牌车
                    int r = BLL.PLS_ParkLotGroupStatus.Instance().UpdateForVideo(groupStatus, Settings.ControlDeviceByPartner);
                    // Result codes 0 to 3 are each logged at their own level; any other value is
                    // not logged.
                    switch (r)
                    {
                        case 0:
                            Log.Debug(string.Format("无牌车不处理：{0},{1},{2},{3}", groupStatus.GroupNo, groupStatus.LicensePlateNo, groupStatus.Status, groupStatus.ImgDataPath));
                            break;
                        case 1:
                            Log.Info(string.Format("删除了车牌在别的分组和车位的绑定关系：{0},{1},{2}", groupStatus.GroupNo, groupStatus.LicensePlateNo, groupStatus.ImgDataPath));
                            break;
                        case 2:
                            Log.Info(string.Format("车牌绑定了车位：{0},{1}->{2},{3}", groupStatus.GroupNo, groupStatus.LicensePlateNo, groupStatus.ParkLotNo, groupStatus.ImgDataPath));
                            break;
                        case 3:
                            Log.Error(string.Format("车位分组不存在：{0},{1}->{2},{3}", groupStatus.GroupNo, groupStatus.LicensePlateNo, groupStatus.ParkLotNo, groupStatus.ImgDataPath));
                            break;
                    }

                    // The upload runs for every result code, including 0 and 3, and sends
                    // ParkLotNo as it stands after UpdateForVideo.
                    if (Settings.UploadParklotStatus)
                    {
                        var result = CaCenterUtil.UploadParkLotStatus("camera", groupStatus.ParkLotNo, null, groupStatus.Status, groupStatus.LicensePlateNo, groupStatus.ImgUrl, groupStatus.InDate, 10000);
                        // A failed upload is only logged; the group status update above is not
                        // undone.
                        if (!result.Status)
                        {
                            Log.Error(string.Format("上传车位状态【{0},{1}】到车安通时出现错误：{2}", groupStatus.ParkLotNo, groupStatus.Status, result.Message));
                        }
                        else
                        {
                            Log.Debug(string.Format("上传车位状态【{0},{1}】到车安通成功。", groupStatus.ParkLotNo, groupStatus.Status));
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("更新车位分组状态异常", ex);
                }
            }
        }


        /// <summary>
        /// 根据句柄获取相机配置信息
        /// </summary>
        /// <param name="handle"></param>
        /// <returns></returns>
        protected virtual ParkLotDetectionDevEx GetModelForHandle(int handle)
        {
            // Returns the first camera with this handle. A null list makes FirstOrDefault throw,
            // which is caught, logged through ChangeLog, and turned into null.
            try
            {
                return ParkLotDetectionDevExLst.FirstOrDefault(a => a.Handle == handle);
            }
            catch (Exception ex)
            {
                ChangeLog("根据句柄获取相机信息时出现错误：" + ex.Message, "DataServer", false);
            }
            return null;
        }

        #endregion

        #region 方法
        /// <summary>
        /// Appends to the camera list rather than replacing it, so several IP ranges add up to one
        /// combined list.
        /// </summary>
        private void InitParkLotDetectionDevExLst(string where)
        {
            var count = 0;
            // Fetches every matching row as one page sorted by IP; count receives the total.
            var list = BLL.PLS_ParkLotDetectionDev.Instance().GetList(int.MaxValue, 1, where, " order by IP ", ref count);
            if (count <= 0)
            {
                return;
            }

            // In reset mode, status rows matching the same filter are deleted before new initial
            // rows are written.
            if (NeedInitParkLotStatus)
            {
                BLL.PLS_ParkLotStatus.Instance().DeleteForWhere(where);
            }
            foreach (var dev in list)
            {
                Log.Info(string.Format("正在获取相机{0},NeedInitParkLotStatus={1}......", dev.FullName, NeedInitParkLotStatus));

                // Each camera is wrapped with LoginID -1, and is added even when it has no lane
                // items.
                var entity = new ParkLotDetectionDevEx(dev);
                entity.LoginID = -1;
                _parkLotDetectionDevExLst.Add(entity);
                var items = ParkLotDetectionDevItems.Where(d => d.DevNo == dev.DevNo).ToList();
                if (NeedInitParkLotStatus && items != null && items.Count > 0)
                {
                    foreach (var item in items)
                    {
                        //添加初始化的车位状态
                        PLS_ParkLotStatus pls;
                        pls = new PLS_ParkLotStatus();
                        pls.ParkLotNo = item.ParkLotNo;
                        pls.ImgData = null;
                        pls.ImgThumsData = null;
                        // -1 is the status stored for a space before any camera reading.
                        pls.Status = -1;
                        pls.InDate = DateTime.Now;
                        try
                        {
                            // The cache entry is added before the database insert, so a failed
                            // insert is only warned about and the space stays in memory.
                            ParkLotStatusList.Add(pls);
                            BLL.PLS_ParkLotStatus.Instance().Add(pls);

                            Log.Info(string.Format("初始化相机车位状态：相机={0},车位={1}。", dev.FullName, item.ParkLotNo));
                        }
                        catch (Exception ex)
                        {
                            Log.Warn(string.Format("初始化相机车位状态时出现错误：相机={0},车位={1}：", dev.FullName, item.ParkLotNo), ex);
                        }
                    }
                }
            }
        }

        private void InitParkLotDetectionDevExLst()
        {
            try
            {
                // A fresh list, so reloading never keeps cameras from an earlier load.
                _parkLotDetectionDevExLst = new List<ParkLotDetectionDevEx>();
                string where = null;
                var devwhere = "";
                // where is a complete WHERE clause for the unfiltered load; devwhere is the same
                // group test written as an AND fragment to append after an IP condition.
                if (IsGroupDev)
                {
                    where = " where isnull(IsGroupDev,'')='true'";
                    devwhere = "and isnull(IsGroupDev,'')='true'";
                }
                else
                {
                    where = " where isnull(IsGroupDev,'')<>'true'";
                    devwhere = "and isnull(IsGroupDev,'') <>'true'";
                }
                if (!NeedInitParkLotStatus)
                {
                    // When statuses are not reset, the cache is replaced from the database using
                    // the group filter. If this throws, the outer catch skips loading the items
                    // and cameras.
                    ParkLotStatusList = BLL.PLS_ParkLotStatus.Instance().GetListAll(where);
                }
                try
                {
                    // A failure here is logged and loading continues, leaving the previous item
                    // list in place.
                    _parkLotDetectionDevItems = BLL.PLS_ParkLotDetectionDevItem.Instance().GetListAll();
                }
                catch (Exception ex)
                {
                    Log.Error("获取车位相机车道列表时出现错误。", ex);
                }
                if (this._ipLst == null || this._ipLst.Count == 0)
                {
                    InitParkLotDetectionDevExLst(where);
                    Log.Info("获取所有的车位相机列表。");
                }
                else
                {
                    foreach (var ipEntry in _ipLst)
                    {
                        // Any IsValid result other than 17 throws; the outer catch logs it, and
                        // cameras from earlier ranges stay loaded.
                        if (!(ipEntry.IsValid() == 17))
                        {
                            throw new Exception("车位相机启动网段设置错误");
                        }
                        // The prefix keeps everything up to and including the last dot, so a start
                        // of "a.b.c.10" gives "a.b.c." for the LIKE match.
                        var idx = ipEntry.start.LastIndexOf('.');
                        // The query also removes the dots from the addresses and compares them as
                        // numbers against start and end; single quotes are doubled to escape them
                        // inside the SQL literals, and a null end is passed as an empty string.
                        var ipPrefix = ipEntry.start.Substring(0, idx + 1);
                        where = string.Format(" where IP like '{0}%' and CONVERT(numeric(20),replace(ip,'.',''))>= CONVERT(numeric(20),replace('{1}','.','')) and  CONVERT(numeric(20),replace(ip,'.',''))<=CONVERT(numeric(20),replace('{2}','.','')) {3} ",
                            ipPrefix.Replace("'", "''"), ipEntry.start.Replace("'", "''"), (ipEntry.end ?? "").Replace("'", "''"), devwhere);
                        InitParkLotDetectionDevExLst(where);
                        Log.Info(string.Format("获取IP在{0}和{1}之间的的车位相机列表。", ipEntry.start, ipEntry.end));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure during loading is logged and not rethrown, so construction always
                // completes with whatever was loaded before the error.
                Log.Error("获取车位相机列表时出现错误。", ex);
            }
        }

        #endregion
    }
}
