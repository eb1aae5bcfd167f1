/*
 * Holds a device list, connects each device through abstract SDK-specific methods, and retries
 * failed connections on a background thread. ConnectAll tries every listed device once, queues
 * those still unconnected in UnOpenedDevices and starts AutoConnect's loop. That loop dequeues a
 * device, retries it, re-queues it on failure and calls SetAlarm on success. InitSdk marks the
 * handler open and stores the temperature callback. CloseSdk marks it closing, which stops the
 * retry loop, then disconnects everything and clears the lists.
 */
namespace MELTERIA.Monitor.SDK
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Linq;
    using System.Threading;

    using Entity;

    using Unity.Common;

    public abstract class SdkHanddlerBase : ISdkHanddler, IDisposable
    {
        
        protected bool _isInit = false;

        /// <summary>
        /// 0 means open, 1 means closing (set while CloseSdk disconnects) and 2 means closed;
        /// IsClosed treats both 1 and 2 as closed.
        /// </summary>
        private int _systemStatus = 0;


        private SDKFactory.DeviceTemperatureRecordCallBack _temperatureRecordCallBack = null;

        /// <summary>
        /// Devices waiting for a connection retry; inside this class it is only touched under
        /// _unOpenedLock, because ConnectAll and the retry thread both use it. A device can be
        /// queued twice if ConnectAll runs again before the device is retried.
        /// </summary>
        public Queue<DeviceInfo> UnOpenedDevices = new Queue<DeviceInfo>();

        protected SdkHanddlerBase()
        {


        }
        private string _deviceConnectUserName;

        public abstract void Connect(DeviceInfo devEx);


        public abstract bool IsConnected(DeviceInfo parkLotDetectionDevEx485);

        /// <summary>
        /// 报警 主机
        /// </summary>
        public abstract void SetAlarm();
        /// <summary>
        /// 报警 发送信息
        /// </summary>
        public abstract void SetAlarm(DeviceInfo devEx);

        public abstract void SendBy485(string ip, byte[] data);

        public abstract string ManualSnap(string parkLotNo);


        public abstract void Disconnect(DeviceInfo parkLotDetectionDevEx485);



        private Thread _autoConnectThread = null;

        private readonly object _unOpenedLock = new object();

        /// <summary>
        /// Milliseconds the retry loop sleeps before each pass: 1000 after it finds the queue
        /// empty, 100 after it takes a device. Being static, the value is shared by all handler
        /// instances.
        /// </summary>
        private static int _interval = 100;

        #region 属性成员的定义

        public virtual IList<DeviceInfo> ParkLotDetectionDevExLst { get; set; }

        public IList<DeviceDetectionItem> ParkLotDetectionDevItems { get; set; }

        public string DeviceConnectUserName
        {
            get
            {
                // Read from appSettings on first use and cached; a blank cached value is read
                // again on the next access.
                if (string.IsNullOrWhiteSpace(_deviceConnectUserName))
                {
                    _deviceConnectUserName = ConfigurationManager.AppSettings["DeviceConnectUserName"].ToString();
                }
                return _deviceConnectUserName;
            }
        }
        private string _deviceConnectPW;
        public string DeviceConnectPW
        {
            get
            {
                // Uses the same lazy read and caching as DeviceConnectUserName.
                if (string.IsNullOrWhiteSpace(_deviceConnectPW))
                {
                    _deviceConnectPW = ConfigurationManager.AppSettings["DeviceConnectPW"].ToString();
                }
                return _deviceConnectPW;
            }
        }


        /// <summary>
        /// 发送间隔
        /// </summary>
        public int TransComInterval
        {
            get
            {
                // Read afresh on every access. A missing, empty or non-integer setting (for
                // example "abc", or a number beyond Int32 range) gives 0, because the conversion
                // error is swallowed.
                int _TransComInterval = 0;

                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["TransComInterval"]))
                {
                    try
                    {

                        _TransComInterval = Convert.ToInt32(ConfigurationManager.AppSettings["TransComInterval"]);
                    }
                    catch
                    {
                    }
                }

                return _TransComInterval;
            }
        }




        #endregion


        #region 方法的默认实现


        protected bool IsClosed
        {
            get
            {
                // Status 1 also counts as closed, so the retry loop stops reconnecting as soon as
                // CloseSdk begins, not only after it finishes.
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

        /// <summary>
        /// Null when InitSdk was called through the parameterless or one-argument overload, since
        /// both pass null.
        /// </summary>
        protected SDKFactory.DeviceTemperatureRecordCallBack TemperatureRecordCallBack
        {
            get { return _temperatureRecordCallBack; }
        }




        public virtual void AddDevice(DeviceInfo devEx)
        {


            // The list is null before the first add and again after CloseSdk, so it is recreated
            // here; duplicate devices are not checked.
            if (ParkLotDetectionDevExLst == null)
            {

                ParkLotDetectionDevExLst = new List<DeviceInfo>();
            }

            ParkLotDetectionDevExLst.Add(devEx);
        }




        public virtual void InitSdk()
        {
            InitSdk(false);
        }





        public virtual void InitSdk(bool needLoginDevs)
        {
            InitSdk(needLoginDevs, null);
        }

        public virtual void InitSdk(bool needLoginDevs, SDKFactory.DeviceTemperatureRecordCallBack msgCallback)
        {
            // Returns the status to 0 even after CloseSdk, so a later ConnectAll can start a fresh
            // retry thread once the old loop has ended.
            IsClosed = false;



            _temperatureRecordCallBack = msgCallback;
        }

        public virtual void CloseSdk()
        {
            if (!IsClosed)
            {
                // Setting status 1 before disconnecting makes IsClosed true, so the retry thread
                // does not reconnect or re-queue devices while they are being disconnected. A
                // second call finds IsClosed true and does nothing.
                _systemStatus = 1;

                try
                {
                    DisconnectAll();

                }
                catch (Exception ex)
                {
                    Logger.Error("断开与所有设备的连接时出现错误。", ex);
                }

                // After this, lookups return null and ConnectAll does nothing until devices are
                // added again.
                ParkLotDetectionDevExLst = null;
                ParkLotDetectionDevItems = null;
                _systemStatus = 2;
            }
        }




        protected virtual void ConnectAll()
        {
            if (ParkLotDetectionDevExLst == null || ParkLotDetectionDevExLst.Count == 0)
            {
                Logger.Debug("设备列表为空,停止连接设备。。。");
                return;
            }

            Logger.Debug("正在连接所有的设备。。。");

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
                        Logger.Error($"连接设备[{ParkLotDetectionDevExLst[i].Address}]时出现错误。", ex);
                    }
                }

                // Checked again after the attempt because Connect may fail without throwing. A
                // device still down is queued, and AutoConnect returns at once if the retry thread
                // is already alive.
                if (!IsConnected(ParkLotDetectionDevExLst[i]))
                {
                    lock (_unOpenedLock)
                    {
                        UnOpenedDevices.Enqueue(ParkLotDetectionDevExLst[i]);
                    }
                    AutoConnect();
                }






            }

        }



          


        protected virtual void AutoConnect()
        {
            // Each handler instance has its own retry thread. A new one is started when the
            // previous loop has ended, for example after CloseSdk and a later InitSdk.
            if (_autoConnectThread != null && _autoConnectThread.IsAlive)
            {
                return;
            }

            _autoConnectThread = new Thread(() =>
            {
                // The loop checks IsClosed on the instance that started the thread and drains
                // that instance's UnOpenedDevices.
                while (!IsClosed)
                {
                    try
                    {

                        // The sleep comes first on every pass, so even the first retry waits. A
                        // continue inside the lock still returns to the IsClosed check.
                        Thread.Sleep(_interval);

                        DeviceInfo dev;
                        lock (_unOpenedLock)
                        {
                            if (UnOpenedDevices == null || UnOpenedDevices.Count == 0)
                            {
                                _interval = 1000;
                                continue;
                            }
                            _interval = 100;

                            dev = UnOpenedDevices.Dequeue();
                        }

                        // Entries that connected in the meantime, such as a device queued twice,
                        // are dropped here.
                        if (IsConnected(dev))
                        {
                            continue;
                        }
                        try
                        {
                            Connect(dev);
                        }
                        catch (Exception ex)
                        {
                            Logger.Error($"连接设备[{dev.Address}]时出现错误。", ex);
                        }

                        // If closing began during Connect, the device is dropped rather than
                        // re-queued, and the loop ends at its next check.
                        if (IsClosed)
                        {
                            continue;
                        }

                        if (!IsConnected(dev))
                        {
                            lock (_unOpenedLock)
                            {
                                // A failed device goes to the back of the queue. With devices A
                                // and B both down, attempts alternate A, B, A, B, roughly 100 ms
                                // apart plus the time Connect takes.
                                UnOpenedDevices.Enqueue(dev);
                            }

                        }
                        else
                        {
                            //设置报警
                            SetAlarm(dev);
                        }
                    }
                    catch (ThreadAbortException)
                    {

                    }
                    catch (Exception ex)
                    {

                        Logger.Error("自动连接所有连接失败的设备时出现错误：{0}", ex);
                    }

                }
            });
            _autoConnectThread.Name = "uploadInOutGateIoRecordThread";
            _autoConnectThread.IsBackground = true;
            _autoConnectThread.Start();
        }



        protected virtual void DisconnectAll()
        {
            if (ParkLotDetectionDevExLst == null || ParkLotDetectionDevExLst.Count == 0)
            {
                return;
            }

            for (int i = 0; i < ParkLotDetectionDevExLst.Count; i++)
            {
                // Only devices that report connected are disconnected; an error on one is logged
                // and the remaining devices are still processed.
                if (IsConnected(ParkLotDetectionDevExLst[i]))
                {
                    try
                    {
                        Disconnect(ParkLotDetectionDevExLst[i]);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error($"断开与设备[{ParkLotDetectionDevExLst[i].Address}]的连接时出现错误。", ex);
                    }
                }
            }
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="parklotNo"></param>
        /// <returns></returns>
        protected virtual DeviceDetectionItem GetParkLotDetectionDevItem(string parklotNo)
        {
            if (ParkLotDetectionDevItems == null || ParkLotDetectionDevItems.Count == 0)
            {
                return null;
            }

            // SingleOrDefault returns null when nothing matches and throws
            // InvalidOperationException if two items share the same ParkLotNo.
            return ParkLotDetectionDevItems.SingleOrDefault(a => a.ParkLotNo == parklotNo);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="devNo"></param>
        /// <returns></returns>
        protected virtual DeviceInfo GetParkLotDetectionDev(string devNo)
        {
            if (ParkLotDetectionDevExLst == null || ParkLotDetectionDevExLst.Count == 0)
            {
                return null;
            }

            // Matches on ControllerNo: no match gives null, and duplicate ControllerNo values make
            // SingleOrDefault throw.
            return ParkLotDetectionDevExLst.SingleOrDefault(a => a.ControllerNo  == devNo);
        }

        ///<summary>
        /// 释放对象
        ///</summary>
        public virtual void Dispose()
        {
            // Exceptions from CloseSdk are swallowed here. Calling Dispose twice does no further
            // closing, because CloseSdk does nothing once IsClosed is true.
            try
            {
                CloseSdk();
                Logger.Debug("释放资源完成。");
            }
            catch
            {

                // ignored
            }
            GC.Collect();
        }
        #endregion



    }




}
