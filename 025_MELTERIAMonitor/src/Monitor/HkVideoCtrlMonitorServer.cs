/*
 * Runs a background face-comparison service. Start calls InitData, which loads the devices,
 * registers each "HK" device with one shared SDK handler and installs a callback that pushes
 * records into a static queue under a lock. A background worker then takes records off that queue.
 * For each record it finds the camera by IP and the room by the record's Hx and the camera's
 * Struct, then asks the data service to call the elevator. Close clears Opened, which ends the
 * worker loop, aborts the threads and closes the SDK.
 */
namespace MELTERIA.Monitor.Monitor
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using MELTERIA.BLL;
    using MELTERIA.BLL.SDK;
    using MELTERIA.Entity;
    using MELTERIA.Unity.Common;
    using PELVOTO.Business;
    using ALROREN.AC.Monitor.Interface;
    using ALROREN.AC.Monitor.Services;
    using TordeNia.CardSystem.Function;
    using System.Collections.Concurrent;
    public class HkVideoCtrlMonitorServer
    {
        /// <summary>
        /// Lazily created shared instance returned by Instance.
        /// </summary>
        private static HkVideoCtrlMonitorServer _monitorServer = null;          //监控服务对象
        private Thread _updateHkHumanAttributeThread = null;                   //保存海康识别记录线程
        private Thread _deleteExpireHkHumanAttributeThread = null;                   //删除海康识别记录线程
        private ISdkHanddler _hkSdkHanddler = null;                     //海康设备处理程序
        private List<MELTERIA.Entity.Pub_VideoCtrl> _deviceList = null;                     //设备列表
        /// <summary>
        /// Held in a field so the delegate passed to the SDK stays reachable for as long as the
        /// server object does.
        /// </summary>
        private SDKFactory.FaceComparisonRecordCallBack _msgCallback = null;    //用于人脸比对记录的委托实例

        /// <summary>
        /// 海康人脸识别梯控设备有效期
        /// </summary>
        public int HkHumanAttributeExpireDay { get; set; }

        /// <summary>
        /// 服务是否已开启
        /// </summary>
        public bool Opened { get; private set; }

        /// <summary>
        /// 最小温度阀值
        /// </summary>
        public float MinAlarmTemperature { get; set; }

        /// <summary>
        /// 最大温度阀值
        /// </summary>
        public float MaxAlarmTemperature { get; set; }

        /// <summary>
        /// 系统存储高温记录的路径
        /// </summary>
        public string TemperaturePhotoPath { get; set; }
        /// <summary>
        /// 模块类型
        /// </summary>
        public string ModuleType { get; set; }

        /// <summary>
        /// 海康人脸比对队列
        /// </summary>
        public static  Queue<MELTERIA.Entity.HkHumanAttribute> _HkHumanAttributeUpdateQueue=new  Queue<MELTERIA.Entity.HkHumanAttribute>();

        /// <summary>
        /// 无参构造方法
        /// </summary>
        public HkVideoCtrlMonitorServer()
        {
        }

        /// <summary>
        /// 获取服务监控对象的实例
        /// </summary>
        /// <returns></returns>
        public static HkVideoCtrlMonitorServer Instance()
        {
            if (_monitorServer == null)
            {
                _monitorServer = new HkVideoCtrlMonitorServer();
            }
            return _monitorServer;
        }

        /// <summary>
        /// 启动服务函数
        /// 完成设备和卡类型的初始配置
        /// 启动负责上传数据的后台线程
        /// </summary>
        public void Start()
        {
            Logger.Info("正在启动海康摄像机人脸比对监控服务...");
            // Set before InitData because InitData clears it on failure. A worker started after
            // such a failure sees false and leaves its loop at once.
            Opened = true;

            //初始化设备等数据
            InitData();

            // With no devices, no worker thread is started and the service stays closed.
            if (_deviceList == null || _deviceList.Count == 0)
            {
                Opened = false;
                Logger.Info("不存在人脸识别梯控设备，不启动人脸识别梯控设备监控服务。");
                return;
            }

            // The handler exists only if at least one loaded device had Vendor "HK".
            if (_hkSdkHanddler != null)
            {
                //开启异常重连等功能接口
                _hkSdkHanddler.SetAlarm();
            }

            //启动保存海康人脸比对记录现成
            _updateHkHumanAttributeThread = new Thread(new ThreadStart(UpdateHkHumanAttribute));
            // As a background thread, the worker does not keep the process alive on exit.
            _updateHkHumanAttributeThread.IsBackground = true;
            _updateHkHumanAttributeThread.Start();

            Logger.Info("启动人脸识别梯控设备监控服务。");
        }

        /// <summary>
        /// 关闭服务函数
        /// 此方法终止上传线程，设置开关等
        /// </summary>
        public void Close()
        {
            // Makes a second Close, or a Close without a successful Start, do nothing.
            if (!Opened) return;
            Opened = false;

            _deviceList = null;             //清空设备列表

            if (_updateHkHumanAttributeThread != null && _updateHkHumanAttributeThread.ThreadState != ThreadState.Aborted)
            {
                // Abort raises ThreadAbortException in the worker, which the worker catches to end
                // quietly.
                try { _updateHkHumanAttributeThread.Abort(); }
                catch { }
            }

            if (_deleteExpireHkHumanAttributeThread != null && _deleteExpireHkHumanAttributeThread.ThreadState != ThreadState.Aborted)
            {
                try { _deleteExpireHkHumanAttributeThread.Abort(); }
                catch { }
            }

            if (_hkSdkHanddler != null)
            {
                // The handler object itself is kept, so a later Start adds the devices to this
                // same handler again.
                _hkSdkHanddler.CloseSdk();
            }

            Logger.Info("关闭人脸识别梯控设备监控服务。");
        }

        #region 人脸比对记录处理

        /// <summary>
        /// 当收到海康人脸识别信息
        /// 并判定比对成功后则进行呼梯操作
        /// </summary>
        void UpdateHkHumanAttribute()
        {
            try
            {
                // Polls the queue until Opened turns false. The 10 ms sleep caps throughput at
                // roughly 100 records a second.
                while (Opened)
                {
                    HkHumanAttribute humanAttribute = null;
                    // Only the dequeue runs under the lock, so the database lookups below never
                    // block the SDK callback.
                    lock (_HkHumanAttributeUpdateQueue)
                    {
                        if (_HkHumanAttributeUpdateQueue.Count > 0)
                        {
                            humanAttribute = _HkHumanAttributeUpdateQueue.Dequeue();
                        }
                    }
                    if (humanAttribute != null)
                    {
                        MELTERIA.Entity.Elev_HKCameraToElvManage elev_HKCameraToElvManage = MELTERIA.BLL.Elev_HKCameraToElvManage.Instance().GetModel(humanAttribute.Ip);
                        if (elev_HKCameraToElvManage == null)
                        {
                            Logger.Error("海康摄像机不存在，IP：" + humanAttribute.Ip);
                            // Records that fail a lookup are dropped, and continue skips the
                            // sleep, so the next record is tried at once.
                            continue;
                        }

                        if (string.IsNullOrWhiteSpace(humanAttribute.Hx))
                        {
                            Logger.Error(string.Format("人员标签中户型不存在，IP：{0},摄像机名称：{1}", humanAttribute.Ip, elev_HKCameraToElvManage.CameraName));
                            continue;
                        }
                        var str = humanAttribute.Hx;
                        // The room is resolved from the record's Hx together with the camera's
                        // Struct, and the room's Elev is then used as the controller.
                        MELTERIA.Entity.Elev_RoomManage roomMode = MELTERIA.BLL.Elev_RoomManage.Instance().GetModel(str, elev_HKCameraToElvManage.Struct); //通过户型号获取梯控器id
                        if (roomMode == null)
                        {

                            Logger.Error("户型对应的梯控不存在！户型：" + humanAttribute.Hx);
                            continue;
                        }

                        // A new data service is created for each record, using the shared
                        // connection string.
                        IDataService dataService = new DefaultDataService(DbHelperMSSQL.connectionString);
                        Logger.Info($"海康相机呼梯：楼层：{elev_HKCameraToElvManage.FloorNumber.ToString()},控制器：{roomMode.Elev}，开门方式：{(elev_HKCameraToElvManage.OpenType == 1 ? 2 : 1)}");
                        // OpenType 1 is sent as 2, and any other value as 1; for example, OpenType
                        // 0 sends 1.
                        if (dataService.HkShowLightAndEnable(elev_HKCameraToElvManage.FloorNumber.ToString(), roomMode.Elev, (elev_HKCameraToElvManage.OpenType == 1 ? 2 : 1)))
                        {
                            Logger.Error("远程呼梯成功！");
                        }
                        else
                        {
                            Logger.Error("远程呼梯失败！");
                        }
                    }
                    Thread.Sleep(10);
                }
            }
            catch (ThreadAbortException) { }
            catch (Exception ex)
            {
                // Any other error ends the worker for good and marks the service as not opened.
                Opened = false;
                Logger.Error(string.Format("保存队列中的测温记录时出现错误：Opened={0}", Opened), ex);
            }
        }
        #endregion

        /// <summary>
        /// 初始化相关数据
        /// 设备和标签类型
        /// </summary>
        void InitData()
        {
            try
            {
                Logger.Info("正在初始化设备数据..............................................................................");
                MELTERIA.BLL.Pub_VideoCtrl bll = new MELTERIA.BLL.Pub_VideoCtrl();
                // Replaces any earlier list; Close sets it to null.
                _deviceList = bll.GetAll("177");
                Logger.Info("正在初始化设备处理器ModuleType.............................................................................." + ModuleType);
                // Returning here leaves the handler null, so Start then sees the empty list and
                // stops.
                if (_deviceList == null || _deviceList.Count == 0) { return; }

                //初始化设备
                foreach (MELTERIA.Entity.Pub_VideoCtrl device in _deviceList)
                {
                    switch (device.Vendor)
                    {

                        case "HK":
                            // One handler is shared by every HK device and is created at the first
                            // one.
                            if (_hkSdkHanddler == null) { _hkSdkHanddler = new BLL.SDK.HK.HkSdkHanddler(); }
                            DeviceInfo hkDeviceInfo = new DeviceInfo()
                            {
                                Address = device.Address,
                                PortNo = device.PortNo,
                                ControllerNo = device.ControllerNo
                            };
                            Logger.Info($"Address：{hkDeviceInfo.Address}------PortNo{hkDeviceInfo.PortNo}-----------ControllerNo{hkDeviceInfo.ControllerNo}");
                            _hkSdkHanddler.AddDevice(hkDeviceInfo);
                            break;
                        default:
                            // Devices from any other vendor are skipped.
                            continue;
                    }
                }

                Logger.Info("实例化人脸比对回调函数..............................................................................");

                //初始化人脸比对记录回调函数
                if (_msgCallback == null && _hkSdkHanddler != null)
                {
                    _msgCallback = (command, info) =>
                    {
                        // Runs on the SDK's calling thread, so it takes the same lock as the
                        // worker before enqueueing.
                        lock (_HkHumanAttributeUpdateQueue)
                        {
                            Logger.Info($"人脸比对记录进入更新队列(已有{_HkHumanAttributeUpdateQueue.Count})：通道={info.DeviceInfo.PControllerNo}，人脸识别梯控设备={info.DeviceInfo.ControllerNo}，IP={info.DeviceInfo.Address}，相似度={info.FSimilarity},设备IP：{info.Ip},户型：{info.Hx}。Uid:{info.Uid}");
                            Logger.Info("_HkHumanAttributeUpdateQueue.Count：" + _HkHumanAttributeUpdateQueue.Count);
                            _HkHumanAttributeUpdateQueue.Enqueue(info);
                        }
                    };
                }
                if (_hkSdkHanddler != null)
                {
                    Logger.Info("初始化海康设备处理器..............................................................................");
                    _hkSdkHanddler.InitFaceSdk(true, _msgCallback);
                }
            }
            catch (Exception ex)
            {
                // Errors here are logged and close the service. Start then decides whether to
                // continue from whatever device list was loaded.
                Opened = false;
                Logger.Error("初始化设备数据时出现错误：", ex);
            }
        }

    }
}
