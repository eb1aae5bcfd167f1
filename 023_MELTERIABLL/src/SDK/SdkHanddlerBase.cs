/*
 * Manages a list of devices for a device SDK and keeps those devices connected. The
 * device-specific connect, disconnect, status and alarm calls are left to subclasses. InitSdk or
 * InitFaceSdk clears the closed state and stores a record callback, which subclasses read through
 * protected properties. ConnectAll makes one pass over the device list, while AutoConnect runs a
 * background loop that drains UnOpenedDevices, retries devices that fail and sets alarms on
 * devices that come up. CloseSdk and Dispose move the shared status from closing to closed, which
 * ends that loop, then disconnect every device and drop the device and item lists.
 */
using System;
using System.Configuration;
using System.Threading;
using System.Collections.Generic;
using System.Linq;
using MELTERIA.Entity;
using MELTERIA.Unity.Common;

namespace MELTERIA.BLL.SDK
{
    /// <summary>
    /// 功能描述：SDK处理程序的基础实现
    /// </summary>
    public abstract class SdkHanddlerBase : ISdkHanddler, IDisposable
    {
        protected SdkHanddlerBase()
        {
        }

        #region contants and variables
        /// <summary>
        /// Per instance, so every handler runs its own reconnect thread over its own queue.
        /// </summary>
        private Thread _autoConnectThread = null;
        /// <summary>
        /// Sleep time of the reconnect loop, in milliseconds. It is static, so one value is shared
        /// by the loops of all handler instances. The loop sets it to 1000 while its queue is empty
        /// and back to 100 when there is work.
        /// </summary>
        private static int _interval = 100;

        protected bool _isInit = false;

        private string _deviceConnectUserName = null;
        private string _deviceConnectPW = null;
        /// <summary>
        /// 0 means open, 1 closing and 2 closed. It is read through IsClosed and written by
        /// InitSdk, InitFaceSdk and CloseSdk.
        /// </summary>
        private int _systemStatus = 0;

        private SDKFactory.DeviceTemperatureRecordCallBack _temperatureRecordCallBack = null;
        private SDKFactory.FaceComparisonRecordCallBack _faceComparisonRecordCallBack = null;

        IList<DeviceInfo> _parkLotDetectionDevExLst = null;
        IList<DeviceDetectionItem> _parkLotDetectionDevItems = null;
        /// <summary>
        /// Work queue of the reconnect loop, which takes devices from the front. A device that
        /// still fails after Connect goes back to the end, so failing devices are retried in turn.
        /// </summary>
        public Queue<DeviceInfo> UnOpenedDevices = new Queue<DeviceInfo>();

        #endregion


        #region properties
        public virtual IList<DeviceInfo> ParkLotDetectionDevExLst
        {
            get { return _parkLotDetectionDevExLst; }
            set { _parkLotDetectionDevExLst = value; }
        }

        public IList<DeviceDetectionItem> ParkLotDetectionDevItems
        {
            get { return _parkLotDetectionDevItems; }
            set { _parkLotDetectionDevItems = value; }
        }
        public string DeviceConnectUserName
        {
            get
            {
                // Read from app settings on first use and cached; if the cached value is blank,
                // the next read goes back to the configuration.
                if (string.IsNullOrWhiteSpace(_deviceConnectUserName))
                {
                    _deviceConnectUserName = ConfigurationManager.AppSettings["DeviceConnectUserName"].ToString();
                }
                return _deviceConnectUserName;
            }
        }
        public string DeviceConnectPW
        {
            get
            {
                // Cached the same way as DeviceConnectUserName, from the DeviceConnectPW app
                // setting.
                if (string.IsNullOrWhiteSpace(_deviceConnectPW))
                {
                    _deviceConnectPW = ConfigurationManager.AppSettings["DeviceConnectPW"].ToString();
                }
                return _deviceConnectPW;
            }
        }

        /// <summary>
        /// Read from configuration on every access. A missing, empty or non-numeric setting gives
        /// 0, because the conversion error is swallowed.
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
                    catch
                    {
                    }
                }
                return interval;
            }
        }

        /// <summary>
        /// Closing (1) also counts as closed, so the reconnect loop stops as soon as CloseSdk
        /// starts disconnecting. The setter only writes 0 or 2; only CloseSdk sets the closing
        /// state, and it does so directly.
        /// </summary>
        protected bool IsClosed
        {
            get
            {
                // 1: 正在关闭, 2: 已关闭
                return _systemStatus == 1 || _systemStatus == 2;
            }
            set
            {
                if (value)
                {
                    _systemStatus = 2;
                }
                else
                {
                    _systemStatus = 0;
                }
            }
        }

        protected SDKFactory.DeviceTemperatureRecordCallBack TemperatureRecordCallBack
        {
            get
            {
                return _temperatureRecordCallBack;
            }
        }

        protected SDKFactory.FaceComparisonRecordCallBack FaceComparisonRecordCallBack
        {
            get
            {
                return _faceComparisonRecordCallBack;
            }
        }
        #endregion   

        #region functions

        /// <summary>
        /// 添加设备
        /// </summary>
        /// <param name="devEx"></param>
        public virtual void AddDevice(DeviceInfo devEx)
        {
            // The list is created on first use, so devices can be added before any list has been
            // assigned.
            if (ParkLotDetectionDevExLst == null)
            {
                ParkLotDetectionDevExLst = new List<DeviceInfo>();
            }
            Logger.Info("AddDevice AddDevice..............................................................................");
            ParkLotDetectionDevExLst.Add(devEx);
        }



        public abstract void Connect(DeviceInfo devEx);
        public abstract bool IsConnected(DeviceInfo parkLotDetectionDevEx485);

        public virtual void InitSdk()
        {
            InitSdk(false);
        }

        public virtual void InitSdk(bool needLoginDevs)
        {
            InitSdk(needLoginDevs,null);
        }

        public virtual void InitSdk(bool needLoginDevs, SDKFactory.DeviceTemperatureRecordCallBack msgCallback)
        {
            // Clearing the closed flag here lets a later AutoConnect call start a loop that keeps
            // running.
            IsClosed = false;
            _temperatureRecordCallBack = msgCallback;
        }

        public virtual void InitFaceSdk(bool needLoginDevs, SDKFactory.FaceComparisonRecordCallBack msgCallback)
        {
            IsClosed = false;
            _faceComparisonRecordCallBack = msgCallback;
        }

        public virtual void CloseSdk()
        {
            if (IsClosed)
                return;
            // Marking the state as closing before disconnecting makes IsClosed true at once, so
            // the reconnect loop does not reconnect devices while they are being disconnected.
            _systemStatus = 1;
            try
            {
                DisconnectAll();
            }
            catch (Exception ex)
            {
                // A disconnect failure is only logged, so the lists are still cleared and the
                // state still reaches closed.
                Logger.Error(string.Format("断开与所有设备的连接时出现错误。"), ex);
            }
            ParkLotDetectionDevExLst = null;
            ParkLotDetectionDevItems = null;
            _systemStatus = 2;
        }

        protected virtual void ConnectAll()
        {
            if (ParkLotDetectionDevExLst == null || ParkLotDetectionDevExLst.Count == 0)
            {
                Logger.Error("设备列表为空,停止连接设备。。。");
                return;
            }
            Logger.Info("正在连接所有的设备。。。Count：" + ParkLotDetectionDevExLst.Count);

            // Only devices that report as not connected are tried. Each failure is logged and the
            // loop moves on to the next device.
            for (int i = 0; i < ParkLotDetectionDevExLst.Count; i++)
            {
                if (!IsConnected(ParkLotDetectionDevExLst[i]))
                {
                    try
                    {
                        Connect(ParkLotDetectionDevExLst[i]);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(string.Format("连接设备[{0}]时出现错误。", ParkLotDetectionDevExLst[i].Address), ex);
                    }
                }
            }
        }

        /// <summary>
        /// A call starts a thread unless one is still running. Once the thread exits after a
        /// close, a later call starts a new one.
        /// </summary>
        protected virtual void AutoConnect()
        {
            if (_autoConnectThread != null && _autoConnectThread.IsAlive)
            {
                return;
            }
            // The loop checks IsClosed on each turn, so it ends once CloseSdk runs or IsClosed is
            // set to true.
            _autoConnectThread = new Thread(() =>
            {
                while (!IsClosed)
                {
                    try
                    {
                        Thread.Sleep(_interval);
                        if (UnOpenedDevices == null || UnOpenedDevices.Count == 0)
                        {
                            // With nothing queued, the poll slows to once per 1000 ms; the next
                            // queued device sets it back to 100 ms.
                            _interval = 1000;
                            continue;
                        }

                        _interval = 100;
                        DeviceInfo dev = UnOpenedDevices.Dequeue();

                        // A device that is already connected leaves the queue without a SetAlarm
                        // call.
                        if (IsConnected(dev))
                        {
                            continue;
                        }
                        Connect(dev);

                        // If a close started during Connect, the device is neither requeued nor
                        // given an alarm.
                        if (IsClosed)
                        {
                            continue;
                        }

                        // A device that is still not connected goes to the back of the queue for
                        // another try after the others; a connected device gets its alarm set
                        // through SetAlarm.
                        if (!IsConnected(dev))
                        {
                            UnOpenedDevices.Enqueue(dev);
                        }
                        else
                        {
                            SetAlarm(dev);
                        }
                    }
                    catch (ThreadAbortException)
                    {

                    }
                    catch (Exception ex)
                    {
                        // Any other error is logged, and the loop goes on with its next turn.
                        Logger.Error("自动连接所有连接失败的设备时出现错误：{0}", ex);
                    }
                }
            });
            _autoConnectThread.Name = "uploadInOutGateIoRecordThread";
            // A background thread, so the loop does not keep the process alive at exit.
            _autoConnectThread.IsBackground = true;
            _autoConnectThread.Start();
        }

        protected virtual void DisconnectAll()
        {
            if (ParkLotDetectionDevExLst == null || ParkLotDetectionDevExLst.Count == 0)
            {
                return;
            }
            // Works like ConnectAll in reverse: only connected devices get Disconnect, and one
            // failure does not stop the rest.
            for (int i = 0; i < ParkLotDetectionDevExLst.Count; i++)
            {
                if (IsConnected(ParkLotDetectionDevExLst[i]))
                {
                    try
                    {
                        Disconnect(ParkLotDetectionDevExLst[i]);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(string.Format("断开与设备[{0}]的连接时出现错误。", ParkLotDetectionDevExLst[i].Address), ex);
                    }
                }
            }
        }

        public abstract void SetAlarm();
        public abstract void SetAlarm(DeviceInfo devEx);
        public abstract void SendBy485(string ip, byte[] data);

        protected virtual DeviceDetectionItem GetParkLotDetectionDevItem(string parklotNo)
        {
            if (ParkLotDetectionDevItems == null || ParkLotDetectionDevItems.Count == 0)
            {
                return null;
            }
            // SingleOrDefault returns null when no item matches. It throws
            // InvalidOperationException when more than one item has the same ParkLotNo.
            return ParkLotDetectionDevItems.SingleOrDefault(a => a.ParkLotNo == parklotNo);
        }

        protected virtual DeviceInfo GetParkLotDetectionDev(string devNo)
        {
            if (ParkLotDetectionDevExLst == null || ParkLotDetectionDevExLst.Count == 0)
            {
                return null;
            }
            // The same lookup by ControllerNo: null for no match, an exception for duplicates.
            return ParkLotDetectionDevExLst.SingleOrDefault(a => a.ControllerNo == devNo);
        }

        public abstract string ManualSnap(string parkLotNo);

        public abstract void Disconnect(DeviceInfo parkLotDetectionDevEx485);

        #endregion

        #region IDisposable Members

        public virtual void Dispose()
        {
            try
            {
                // Exceptions from CloseSdk are swallowed, so Dispose always reaches the forced
                // GC.Collect.
                CloseSdk();
                Logger.Debug("释放资源完成。");
            }
            catch { }
            GC.Collect();
        }

        #endregion
    }
}
