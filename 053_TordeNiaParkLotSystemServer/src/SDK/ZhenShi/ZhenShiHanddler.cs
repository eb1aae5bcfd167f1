/*
 * Connects to licence-plate cameras through the VzClientSDK native library, turns their
 * recognition callbacks into parking-group status records, and can pass raw 485 serial data
 * through a camera. One shared instance is built with a list of allowed IP ranges, and the camera
 * list is loaded lazily from group devices in the database whose IP falls in one of those ranges.
 * InitSdk runs the native setup and may connect every device, and Connect registers
 * PlateInfoCallBack on each opened camera. Final results are kept per plate in a static
 * dictionary, and a background thread started on the first callback drains it through SavePlate
 * into UpdateParkLotGroupStatus until the handler closes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using TordeNia.ParkLotSystem.BLL;
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.DAL;
using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Server.Models;
using Microsoft.Win32;
using VzClientSDKDemo;

namespace TordeNia.ParkLotSystem.Server.SDK.ZhenShi
{


    /// <summary>
    /// 欣网视讯车牌识别设备
    /// </summary>
    public class ZhenShiHanddler : SdkHanddlerBase
    {
        /// <summary>
        /// These delegate fields keep the callbacks referenced while native code holds them. Each
        /// is created once and reused for every camera.
        /// </summary>
        private VzClientSDK.VZLPRC_PLATE_INFO_CALLBACK _plateInfoCallBack = null;
        private VzClientSDK.VZDEV_SERIAL_RECV_DATA_CALLBACK _serial_recv = null;

        /// <summary>
        /// Static lock, so the native setup in InitSdk is serialised across all instances.
        /// </summary>
        private static object _lockInit = new object();
        /// <summary>
        /// 实时的车辆进出识别缓存
        /// </summary>
        private static Dictionary<string, PlateCallBackInfo> RealTimePassCar = new Dictionary<string, PlateCallBackInfo>();
        /// <summary>
        /// 保存结果线程
        /// </summary>
        private Thread savePlateThread;
        /// <summary>
        /// The list is rebuilt on every read while it is null or empty, so an empty database result
        /// is queried again on each access. A device is added only if it is a group device and its
        /// IP lies in one of the IPLst ranges.
        /// </summary>
        public override IList<TordeNia.ParkLotSystem.Server.Models.ParkLotDetectionDevEx> ParkLotDetectionDevExLst
        {
            get
            {
                //初始化相机列表                    
                if (_parkLotDetectionDevExLst == null || _parkLotDetectionDevExLst.Count == 0)
                {
                    try
                    {
                        int total = 0;
                        // The flag is stored as text, so both capitalisations are matched.
                        string where = " where (IsGroupDev in ('True','true') )";
                        IList<TordeNia.ParkLotSystem.Entity.PLS_ParkLotDetectionDev> groupDevLst = BLL.PLS_ParkLotDetectionDev.Instance().GetList(int.MaxValue, 1, where, "", ref total);

                        _parkLotDetectionDevExLst = new List<TordeNia.ParkLotSystem.Server.Models.ParkLotDetectionDevEx>();
                        foreach (var item in groupDevLst)
                        {
                            foreach (var ip in IPLst)
                            {
                                // This check runs inside the device loop, so a misconfigured range
                                // throws only when at least one group device exists. The exception
                                // is caught below and whatever was added so far is returned.
                                if (ip.IsValid() != (int)IPEntity.IPRangeState.Full)
                                {
                                    //配置错误，抛出异常
                                    throw new Exception("区域相机启动网段设置错误");
                                }

                                if (ip.Contains(item.IP))
                                {
                                    // The break keeps a device from being added twice when several
                                    // ranges contain its IP.
                                    _parkLotDetectionDevExLst.Add(new TordeNia.ParkLotSystem.Server.Models.ParkLotDetectionDevEx(item));
                                    Log.Debug(string.Format("设备加入到区域相机启动列表,ip:{0},From:{1},To:{2}", item.IP, item.From, item.To));
                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The error is only logged. A partial or empty list is returned, and an
                        // empty one is reloaded on the next read.
                        Log.Error("获取扩展的车位相机列表时出现错误。", ex);
                    }
                }
                return _parkLotDetectionDevExLst;
            }
            set
            {
                _parkLotDetectionDevExLst = value;
            }
        }

        /// <summary>
        /// 允许启动设备的范围
        /// </summary>
        private IList<IPEntity> IPLst = new List<IPEntity>();
        /// <summary>
        /// 初始化区域相机SDK
        /// </summary>
        private ZhenShiHanddler()
        {
            //默认全启动
            var entity = new IPEntity { start = "001.001.001.001", end = "255.255.255.255" };
            // The field initialiser has already created the list. The default range lets every
            // address through.
            IPLst = IPLst ?? new List<IPEntity>();
            IPLst.Add(entity);
            // The default instance initialises the SDK at once without logging in to devices.
            InitSdk(false);
        }

        /// <summary>
        /// 按指定的网段范围创建实例
        /// </summary>
        private ZhenShiHanddler(IList<IPEntity> list)
            : base(list, true, true)
        {
            // Replaces the initial empty list with the caller's ranges.
            IPLst = list;
        }

        /// <summary>
        /// Whichever Instance overload runs first decides which constructor builds the shared
        /// instance. Ranges passed to later calls are ignored.
        /// </summary>
        private static ZhenShiHanddler _instance = null;
        public static ZhenShiHanddler Instance(IList<IPEntity> ipLst)
        {
            _instance = _instance ?? new ZhenShiHanddler(ipLst);
            return _instance;
        }
        public static ZhenShiHanddler Instance()
        {
            _instance = _instance ?? new ZhenShiHanddler();
            return _instance;
        }

        /// <summary>
        /// 初始化区域相机SDK，需要时连接所有设备。
        /// </summary>
        public override void InitSdk(bool needLoginDevs)
        {
            // Does nothing once _isInit is set. CloseSdk clears the flag, so a later call runs
            // setup again.
            if (!_isInit)
            {
                lock (_lockInit)
                {
                    base.InitSdk(false);

                    // Retries the native setup once a second until it stops throwing or the
                    // handler is closing. In both cases _isInit is set to true afterwards.
                    while (!this.IsClose)
                    {
                        try
                        {
                            Log.Debug("正在对区域相机SDK进行初始化。。。");
                            VzClientSDK.VzLPRClient_Setup();
                            break;
                        }
                        catch (Exception ex)
                        {
                            Log.Error("对区域相机SDK进行初始化时出现错误：", ex);
                            Thread.Sleep(1000);
                        }
                    }

                    // A failure while connecting devices is logged, and initialisation still
                    // counts as done.
                    if (needLoginDevs)
                    {
                        try
                        {
                            ConnectAll();
                        }
                        catch (Exception ex)
                        {
                            Log.Error("连接所有的区域相机时出现错误。", ex);
                        }
                    }
                    _isInit = true;
                }
            }
        }

        /// <summary>
        /// Returns early for a null device or empty credentials. A non-zero return from Open is
        /// taken as the connection handle. Every failure path hands the device to
        /// AddUnOpenedDevice.
        /// </summary>
        public override void Connect(ParkLotDetectionDevEx devEx)
        {
            if (devEx == null)
            {
                Log.Error("区域相机为空。");
                return;
            }

            try
            {
                if (string.IsNullOrWhiteSpace(DeviceConnectUserName) || string.IsNullOrWhiteSpace(DeviceConnectPW))
                {
                    Log.Error("打开区域相机失败，连接名或连接密码为空。");
                    return;
                }

                // One delegate serves all cameras. Because the user data passed is IntPtr.Zero,
                // PlateInfoCallBack tells cameras apart only by handle.
                if (_plateInfoCallBack == null)
                {
                    _plateInfoCallBack = new VzClientSDK.VZLPRC_PLATE_INFO_CALLBACK(PlateInfoCallBack);
                }

                int ret = VzClientSDK.VzLPRClient_Open(devEx.IP, (ushort)devEx.Port, DeviceConnectUserName, DeviceConnectPW);
                if (ret != 0)
                {
                    devEx.Handle = ret;
                    ChangeLog(string.Format("区域相机连接成功，IP={0}，Handle={1}。", devEx.IP, devEx.Handle), devEx.IP, true);
                    // A non-zero result means the callback was not registered, so the camera is
                    // closed and treated like a failed open.
                    int res = VzClientSDK.VzLPRClient_SetPlateInfoCallBack(ret, _plateInfoCallBack, IntPtr.Zero, 1);
                    if (res != 0)
                    {
                        ChangeLog(string.Format("设置区域相机车牌识别回调函数失败，准备断开重新连接，IP={0}，Handle={1}。", devEx.IP, devEx.Handle), devEx.IP, false);
                        Disconnect(devEx);
                        AddUnOpenedDevice(devEx);
                    }
                }
                else
                {
                    ChangeLog(string.Format("区域相机连接失败，IP={0}。", devEx.IP), devEx.IP, false);
                    AddUnOpenedDevice(devEx);
                }
            }
            catch (Exception ex)
            {
                ChangeLog(string.Format("区域相机连接时出现错误，IP={0}：{1}", devEx.IP, ex.Message), devEx.IP, false);
                AddUnOpenedDevice(devEx);
            }
        }

        /// <summary>
        /// Only positive handles are closed. Resetting the handle to 0 makes IsConnected return
        /// false and makes a repeated Disconnect do nothing.
        /// </summary>
        public override void Disconnect(ParkLotDetectionDevEx dev)
        {
            try
            {
                if (dev.Handle > 0)
                {
                    VzClientSDK.VzLPRClient_Close(dev.Handle);
                    dev.Handle = 0;
                }
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("断开区域相机失败，IP={0},Handle={1}。", dev.IP, dev.Handle), ex);
            }
        }

        /// <summary>
        /// Returns at once if already closed. Status moves from Closing to Closed around
        /// base.CloseSdk and then the native cleanup, and clearing _isInit lets InitSdk run setup
        /// again.
        /// </summary>
        public override void CloseSdk()
        {
            if (IsClose) { return; };
            Status = Common.SystemStatus.Closing;
            base.CloseSdk();

            try
            {
                _isInit = false;
                VzClientSDK.VzLPRClient_Cleanup();
            }
            catch (Exception ex)
            {
                Log.Error("关闭相机SDK时出现错误。", ex);
            }
            Status = Common.SystemStatus.Closed;
        }

        /// <summary>
        /// A handle of 0 or less returns false without calling the SDK. Otherwise the camera counts
        /// as connected only when the call returns 0 and connstate is 1. Dropouts are logged only
        /// while not closing.
        /// </summary>
        public override bool IsConnected(TordeNia.ParkLotSystem.Server.Models.ParkLotDetectionDevEx dev)
        {
            if (dev.Handle > 0)
            {
                byte connstate = 0;
                int ret = VzClientSDK.VzLPRClient_IsConnected(dev.Handle, ref connstate);
                if (ret == 0 && connstate == 1)
                {
                    return true;
                }
                else
                {
                    if (!IsClose)
                    {
                        Log.Error(string.Format("检测到相机已掉线【IP={0},Handle={1}】", dev.IP, dev.Handle));
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false for a null IP or empty data. The device is looked up in the camera list
        /// and then, if absent, in a fresh database query. Data is written only on the branch where
        /// IsConnected is false: a temporary connection is opened, the serial port started, the
        /// bytes sent, and everything released. When IsConnected is true, nothing is sent and false
        /// is returned.
        /// </summary>
        public override bool SendBy485(string ip, byte[] data)
        {
            if (ip == null || data == null || data.Length == 0)
            {
                return false;
            }

            var result = false;
            // SingleOrDefault throws if two cameras in the list share this IP.
            var device = ParkLotDetectionDevExLst.SingleOrDefault(o => o.IP == ip);
            if (device == null)
            {
                Log.Debug("未找到设备，重新搜索设备加入到设备列表中,ip:" + ip);
                var total = 0;
                var where = " where (IsGroupDev in ('True','true') )";
                var groupDevLst = BLL.PLS_ParkLotDetectionDev.Instance().GetList(int.MaxValue, 1, where, "", ref total);
                // The fallback ignores the IP ranges, and the device it finds is not added to the
                // camera list.
                device = groupDevLst.SingleOrDefault(o => o.IP == ip) == null ? null : new ParkLotDetectionDevEx(groupDevLst.SingleOrDefault(o => o.IP == ip));
                Log.Debug(string.Format("{0}找到透传设备,ip:{1}", device == null ? "未" : "", ip));
            }

            // A device without DevNo is treated the same as a missing one.
            if (device == null || string.IsNullOrWhiteSpace(device.DevNo))
            {
                throw new Exception(string.Format("区域相机[{0}]不存在，无法发送485数据。", ip));
            }

            if (!IsConnected(device))
            {
                // This handle is local to the send and is separate from device.Handle.
                int hand = VzClientSDK.VzLPRClient_Open(device.IP, (ushort)device.Port, DeviceConnectUserName, DeviceConnectPW);
                if (hand > 0)
                {
                    IntPtr pbuf = IntPtr.Zero;
                    if (_serial_recv == null)
                    {
                        _serial_recv = new VzClientSDK.VZDEV_SERIAL_RECV_DATA_CALLBACK(SERIAL_RECV_DATA_CALLBACK);
                    }
                    // The return value is used as the serial handle for send and stop, and 0 means
                    // the port did not start.
                    int res = VzClientSDK.VzLPRClient_SerialStart(hand, 0, _serial_recv, IntPtr.Zero);
                    if (res == 0)
                    {
                        Log.Error("485透传数据失败，打开设备串口失败，ip：" + ip);
                    }
                    else
                    {
                        try
                        {
                            // Marshal.SizeOf(typeof(byte)) is 1, so an 8-byte payload gives an
                            // 8-byte unmanaged buffer.
                            int dataLength = Marshal.SizeOf(typeof(byte)) * data.Length;
                            pbuf = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(byte)) * data.Length);
                            if (pbuf == IntPtr.Zero)
                            {
                                Log.Error("485透传数据失败，数据类型转换申请内存失败，ip：" + ip);
                                throw new Exception("数据类型转换申请内存失败");
                            }
                            Marshal.Copy(data, 0, pbuf, data.Length);
                            // Only a return of 0 counts as a successful send.
                            var err = VzClientSDK.VzLPRClient_SerialSend(res, pbuf, dataLength);
                            if (err != 0)
                            {
                                Log.Error("485透传数据失败，数据发送失败，ip：" + ip + " err:" + err);
                            }
                            else
                            {
                                result = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.Error("485透传数据异常，ip：" + ip, ex);
                        }
                        finally
                        {
                            // Runs even if copying or sending throws, so the serial port is
                            // stopped and the buffer freed on every path.
                            VzClientSDK.VzLPRClient_SerialStop(res);
                            Marshal.FreeHGlobal(pbuf);
                        }
                    }
                    // The temporary connection is closed whether or not the serial port started.
                    VzClientSDK.VzLPRClient_Close(hand);
                }
                else
                {
                    Log.Error("设备485透传失败：打开失败。devNo：" + device.DevNo + " ip:" + device.IP);
                }
            }
            return result;
        }

        /// <summary>
        /// Incoming serial data is ignored, and the callback always returns 0.
        /// </summary>
        public int SERIAL_RECV_DATA_CALLBACK(int nSerialHandle, IntPtr pRecvData, int uRecvSize, IntPtr pUserData)
        {
            return 0;
        }

        /// <summary>
        /// Manual snapshots are not available for these cameras, and every call throws.
        /// </summary>
        public override string ManualSnap(string parkLotNo, ParkLotDetectionDevEx devEx)
        {
            throw new Exception("方法未实现");
        }

        /// <summary>
        /// 车牌识别结果回调
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="pUserData"></param>
        /// <param name="pResult"></param>
        /// <param name="uNumPlates"></param>
        /// <param name="eResultType"></param>
        /// <param name="pImgFull"></param>
        /// <param name="pImgPlateClip"></param>
        /// <returns></returns>
        private int PlateInfoCallBack(int handle, IntPtr pUserData, IntPtr pResult, uint uNumPlates, VzClientSDK.VZ_LPRC_RESULT_TYPE eResultType, IntPtr pImgFull, IntPtr pImgPlateClip)
        {
            // Real-time partial results are skipped. For other results this reads the plate data,
            // encodes the full image to JPEG, finds the camera by handle, and records the pass in
            // RealTimePassCar. It returns 0, or -1 if an exception escapes.
            try
            {
                if (eResultType == VzClientSDK.VZ_LPRC_RESULT_TYPE.VZ_LPRC_RESULT_REALTIME)
                {
                    //实时结果不处理
                    return 0;
                }

                // Only the first plate structure at pResult is read, whatever uNumPlates is.
                var result = (VzClientSDK.TH_PlateResult)Marshal.PtrToStructure(pResult, typeof(VzClientSDK.TH_PlateResult));
                byte[] img = null;
                var dst = IntPtr.Zero;

                try
                {
                    if (pImgFull != IntPtr.Zero)
                    {
                        //动态分配内存为1M
                        dst = Marshal.AllocHGlobal(1024 * 1024 * 1);
                        // Encodes at quality 50 into a 1,048,576-byte buffer. A positive return is
                        // the JPEG length that gets copied. Otherwise img stays null and the pass
                        // is still recorded without an image.
                        var ret = VzClientSDK.VzLPRClient_ImageEncodeToJpeg(pImgFull, dst, 1024 * 1024 * 1, 50);
                        if (ret > 0)
                        {
                            img = new byte[ret];
                            Marshal.Copy(dst, img, 0, ret);
                        }
                        else
                        {
                            Log.Debug("区域相机获取图片失败，ret=" + ret);
                        }
                    }
                    else
                    {
                        Log.Debug("区域相机获取图片为空，pImgFull:IntPtr.Zero");
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("相机获取图片异常", ex);
                }
                finally
                {
                    // Freed in finally, so the unmanaged buffer is released even when encoding or
                    // copying throws.
                    if (dst != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(dst);
                        dst = IntPtr.Zero;
                    }
                }

                // The fixed-size char arrays are padded with NUL characters, which are removed to
                // get plain text.
                var c = new string(result.color);
                c = c.Replace("\0", "");

                string p = new string(result.license);
                p = p.Replace("\0", "");

                string d = GetDirection(result.nDirection);
                // A handle not found in the camera list is logged and the result dropped.
                var dev = ParkLotDetectionDevExLst.SingleOrDefault(o => o.Handle == handle);
                if (dev == null)
                {
                    Log.Error(string.Format("区域相机识别回调函数异常,设备handle不在打开设备列表中,handle/color/license/direction:[{0}-{1}-{2}-{3}]", handle, c, p, d));
                    return 0;
                }

                // The key is the plate text alone, so the same plate seen by two cameras shares
                // one entry.
                var key = p;
                if (!RealTimePassCar.ContainsKey(key))
                {
                    Log.Debug(string.Format("接收到车牌识别：color/license/direction/ip:[{0}-{1}-{2}-{3}]", c, p, d, dev.IP));
                    RealTimePassCar.Add(key, new PlateCallBackInfo(DateTime.Now, handle, result, dev, img));
                }
                else
                {
                    //方向不为0（向左或向右，向上或向下）且时间间隔大于10s时仍视为有效的进出          
                    PlateCallBackInfo info = RealTimePassCar[key];
                    // An existing entry is replaced only for direction 1 to 4, and only if more
                    // than 10 s have passed or the stored direction is 0. Example: stored at t=0
                    // with direction 0, a direction-3 result at t=2 replaces it. A second
                    // direction-3 result at t=5 is rejected, and one at t=13 is accepted.
                    if (result.nDirection > 0 && result.nDirection < 5 && ((DateTime.Now - info.Time).TotalSeconds > 10 || info.Direction == 0))
                    {
                        Log.Debug(string.Format("接收到车牌识别：color/license/direction/ip:[{0}-{1}-{2}-{3}]", c, p, d, dev.IP));
                        RealTimePassCar[key] = new PlateCallBackInfo(DateTime.Now, handle, result, dev, img);
                    }
                    else
                    {
                        Log.Debug(string.Format("方位不明确或10秒内重复接收到车牌识别，不进入更新队列：color/license/direction/ip:[{0}-{1}-{2}-{3}]", c, p, d, dev.IP));
                    }
                }


                // The save thread is started once, on the first callback that gets this far.
                if (savePlateThread == null)
                {
                    savePlateThread = new Thread(SavePlateProc);
                    savePlateThread.Start();
                }

                return 0;
            }
            catch (Exception ex)
            {
                Log.Error("相机识别回调函数异常", ex);
                return -1;
            }
        }

        /// <summary>
        /// Polls every 300 ms while the dictionary is empty. Otherwise it saves a ToArray snapshot
        /// one entry at a time with 50 ms pauses, then removes the saved keys. If the handler
        /// closes mid-batch, it returns with the entries left in place.
        /// </summary>
        private void SavePlateProc()
        {
            while (!IsClose)
            {
                try
                {
                    if (RealTimePassCar.Count == 0)
                    {
                        Thread.Sleep(300);
                        continue;
                    }

                    var delKey = new List<string>();

                    var passLst = RealTimePassCar.ToArray();
                    foreach (var item in passLst)
                    {
                        if (IsClose)
                        {
                            return;
                        }
                        SavePlate(item.Key, item.Value);
                        delKey.Add(item.Key);
                        Thread.Sleep(50);
                    }

                    foreach (var item in delKey)
                    {
                        RealTimePassCar.Remove(item);
                    }
                }
                catch (ThreadAbortException)
                {

                }
                catch (Exception ex)
                {
                    Log.Error("保存车牌识别结果线程异常", ex);
                }
            }
        }

        /// <summary>
        /// Builds a group-status record from one recognised pass. If the camera has no To group,
        /// the record uses From. Otherwise direction 3 selects To and any other direction selects
        /// From, so with From "A" and To "B", direction 3 gives "B" and direction 4 gives "A".
        /// </summary>
        private void SavePlate(string key, PlateCallBackInfo item)
        {
            var dev = item.Device;
            var direction = item.Direction;

            Entity.PLS_ParkLotGroupStatus status = new Entity.PLS_ParkLotGroupStatus();
            Log.Debug(string.Format("保存车牌识别结果：direction[{0}],IP[{1}],From[{2}],To[{3}]", direction, dev.IP, dev.From, dev.To));
            if (string.IsNullOrEmpty(dev.To))
            {
                status.GroupNo = dev.From;
            }
            else
            {
                status.GroupNo = direction == 3 ? dev.To : dev.From;
            }
            status.GroupCameraIP = dev.IP;
            status.InDate = item.Time;
            status.LicensePlateNo = key;
            status.Status = 1;

            // The image is stored only when a save callback is set and a JPEG was captured. The
            // returned value is used as both URL and data path.
            if (OnSaveImgCallback != null && item.ImgBuf != null)
            {
                var nimg = OnSaveImgCallback(item.ImgBuf);
                status.ImgUrl = nimg;
                status.ImgDataPath = nimg;
            }

            //有区域相机同组且方向不明确时不发送
            if (direction != 0 || string.IsNullOrEmpty(dev.To))
            {
                // A camera with a To group sends nothing when the direction is 0, because the
                // group cannot be chosen.
                UpdateParkLotGroupStatus(status);
            }
        }

        /// <summary>
        /// CloseSdk runs first so IsClose ends the save loop before the thread is aborted and
        /// joined. Errors from stopping the thread are ignored.
        /// </summary>
        public override void Dispose()
        {
            CloseSdk();

            try
            {
                if (savePlateThread != null)
                {
                    savePlateThread.Abort();
                    savePlateThread.Join();
                    savePlateThread = null;
                }
            }
            catch { }

            base.Dispose();
        }

        /// <summary>
        /// Maps direction codes 1 to 4 to left, right, up and down labels for logging. Any other
        /// code is returned as its number.
        /// </summary>
        private static string GetDirection(int type)
        {
            switch (type)
            {
                case 1:
                    return "向左";
                case 2:
                    return "向右";
                case 3:
                    return "向上";
                case 4:
                    return "向下";
                default:
                    return type.ToString();
            }
        }


    }

    /// <summary>
    /// Holds one recognised pass: its time, camera handle, raw SDK result, camera and optional JPEG
    /// bytes.
    /// </summary>
    class PlateCallBackInfo
    {
        public DateTime Time { get; set; }
        public int Handle { get; set; }
        public VzClientSDK.TH_PlateResult Result { get; set; }
        public ParkLotDetectionDevEx Device { get; set; }

        /// <summary>
        /// Recomputed on each read from the raw result, with NUL padding removed.
        /// </summary>
        public string License
        {
            get
            {
                return new string(Result.license).Replace("\0", "");
            }
        }

        public string Color
        {
            get
            {
                return new string(Result.color).Replace("\0", "");
            }
        }
        /// <summary>
        /// Taken straight from the result, where 0 is treated elsewhere as an unclear direction.
        /// </summary>
        public int Direction
        {
            get
            {
                return Result.nDirection;
            }
        }

        public byte[] ImgBuf { get; set; }

        public PlateCallBackInfo(DateTime dt, int h, VzClientSDK.TH_PlateResult r, ParkLotDetectionDevEx dev, byte[] imgBuf = null)
        {
            Time = dt;
            Handle = h;
            Result = r;
            Device = dev;
            ImgBuf = imgBuf;
        }


    }
}
