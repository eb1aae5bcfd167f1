/*
 * Drives a family of parking-space cameras through a native SDK. It sets the SDK up, opens one
 * handle per device and feeds per-lane detection results into parking lot and lot-group status
 * records. After the first successful connect, one background thread repeatedly starts a
 * per-camera search. Each search reports back through OnSearchPlateCallback, which converts every
 * enabled lane with ConvertToPLS and writes only changed states. ManualSnap forces a trigger and
 * searches with a second callback. That callback stores its results in _manualSnapCarList, keyed
 * by parking lot number, for ManualSnap to take out. The same handles also carry RS-485
 * pass-through data and whitelist edits, and each device caches the whitelist it read from its
 * camera.
 */
using TordeNia.ParkLotSystem.BLL;
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Server.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace TordeNia.ParkLotSystem.Server.SDK.ZhenShi
{
    /// <summary>
    /// 管理臻识SDK
    /// </summary>
    public class ZhenShiParkingHanddler : SdkHanddlerBase
    {
        #region 单例模式
        /// <summary>
        /// Static lock taken by InitSdk, so only one thread at a time can check and set _isInit.
        /// </summary>
        private static object _lockInit = new object();

        /// <summary>
        /// The single shared handler. CloseSdk sets it back to null, so the next Instance call
        /// builds a fresh one.
        /// </summary>
        private static ZhenShiParkingHanddler _instance = null;

        /// <summary>
        /// When true, the first camera that connects successfully starts the polling thread.
        /// SendBy485 sets it to false, which stops any later Connect from starting that thread.
        /// </summary>
        public bool NeedSearchOnConnectSuccess
        {
            get { return _needSearchOnConnectSuccess; }
            set { _needSearchOnConnectSuccess = value; }
        }

        /// <summary>
        /// Returns the existing handler if there is one. The IP list and the flag are used only
        /// when the handler is created, so later calls with other arguments get the first instance
        /// unchanged.
        /// </summary>
        public static ZhenShiParkingHanddler Instance(IList<IPEntity> ipLst, bool needInitParkLotStatus)
        {
            _instance = _instance ?? new ZhenShiParkingHanddler(ipLst, needInitParkLotStatus);

            return _instance;
        }

        /// <summary>
        /// Creates the handler with the base class's parameterless constructor if none exists yet.
        /// </summary>
        public static ZhenShiParkingHanddler Instance()
        {
            _instance = _instance ?? new ZhenShiParkingHanddler();

            return _instance;
        }
        #endregion

        #region 红绿灯锁定，防止并发用
        /// <summary>
        /// Serializes the manual-snap callback, so only one result set at a time is converted and
        /// stored.
        /// </summary>
        private object _lockSnap = new object();
        #endregion

        //setting
        #region 开启线程，连接相机成功后自动查询车位状态
        //启动线程来利用SDK查找车牌识别结果（车位状态主动推有时会收不到命令）
        private bool _needSearchOnConnectSuccess = true;
        #endregion

        //variable
        #region 线程
        private Thread _searchThread = null;

        /// <summary>
        /// Delegate handed to the native search in the polling thread. It is created once, and
        /// keeping it in a field keeps it reachable while native code may still call it.
        /// </summary>
        private VzParkingSdk.VZPGS_SEARCH_PALTE_CALLBACK _searchPlateResultCB = null;

        /// <summary>
        /// Delegate for manual snaps. ManualSnap creates it on first use and keeps it in this field
        /// for the same reason.
        /// </summary>
        private VzParkingSdk.VZPGS_SEARCH_PALTE_CALLBACK _searchPlateResultCB4ManualSnap = null;

        /// <summary>
        /// 清空缓存的白名单列表
        /// </summary>
        public void ClearTempWhitelist()
        {
            // Does nothing when the device list is null or empty. Otherwise it drops every
            // device's cached whitelist, so the next add or delete reads the list from the camera
            // again.
            if (ParkLotDetectionDevExLst != null && ParkLotDetectionDevExLst.Count > 0)
            {
                foreach (var item in ParkLotDetectionDevExLst)
                {
                    item.WhiteListInfos = null;
                }
            }
        }

        #endregion

        #region 手动抓拍时缓存车位状态用的字典
        /// <summary>
        /// 手动抓拍时缓存车位状态用的字典
        /// <para>key：ParkLotNo</para>
        /// <para>value：状态信息</para>
        /// </summary>
        private Dictionary<string, Entity.PLS_ParkLotStatus> _manualSnapCarList = new Dictionary<string, Entity.PLS_ParkLotStatus>();
        #endregion

        #region 构造
        /// <summary>
        /// The constructors are private, so a handler can only be obtained through Instance.
        /// </summary>
        private ZhenShiParkingHanddler()
            : base()
        {
        }

        private ZhenShiParkingHanddler(IList<IPEntity> list, bool needInitParkLotStatus)
            : base(list, needInitParkLotStatus)
        {
        }
        #endregion

        #region InitSdk 重写基类的虚函数
        /// <summary>
        /// Runs the setup body once until CloseSdk resets _isInit. The order is base setup, then
        /// native SDK setup, then an optional connect to all devices. Errors in either step are
        /// only logged, and _isInit is still set, so a failed setup is not retried on the next
        /// call.
        /// </summary>
        public override void InitSdk(bool needLoginDevs)
        {
            Exception ex;

            // The check of _isInit and the setup both happen inside the static lock, so two
            // concurrent callers cannot both initialize.
            lock (_lockInit)
            {
                if (!_isInit)
                {
                    // Passes false so that devices are not logged in from the base. Connecting is
                    // done below, after VzPGS_Sdk_SetUp has run.
                    base.InitSdk(false);

                    try
                    {
                        Log.Debug("正在对相机SDK进行初始化......");
                        VzParkingSdk.VzPGS_Sdk_SetUp();
                    }
                    catch (Exception excep)
                    {
                        ex = excep;
                        Log.Error("对相机SDK进行初始化时出现错误：", ex);
                    }

                    if (needLoginDevs)
                    {
                        try
                        {
                            ConnectAll();
                        }
                        catch (Exception excep)
                        {
                            ex = excep;
                            Log.Error("连接所有的相机时出现错误。", ex);
                        }
                    }

                    // Set even when setup or connecting threw, as described above.
                    _isInit = true;
                }
            }
        }
        #endregion

        #region Connect 重写基类的虚函数
        /// <summary>
        /// 连接相机
        /// </summary>
        /// <param name="devEx">相机模型</param>
        public override void Connect(ParkLotDetectionDevEx devEx)
        {
            // A null device is logged and ignored. It is not queued for reconnection.
            if (devEx == null)
            {
                Log.Error("相机为空。");
                return;
            }

            try
            {
                // A missing user name or password returns without queuing the device for
                // reconnection, unlike the failure paths below.
                if (string.IsNullOrWhiteSpace(devEx.UserName) || string.IsNullOrWhiteSpace(devEx.PW))
                {
                    Log.Error("打开相机失败，连接名或连接密码为空。");
                    return;
                }

                //打开设备连接
                int lHandle = VzParkingSdk.VzPGS_Sdk_Open(devEx.IP, (ushort)devEx.Port, devEx.UserName, devEx.PW);

                // The code treats a non-zero handle as a successful open. That handle is what
                // IsConnected, the polling thread and Disconnect later check.
                if (lHandle != 0)
                {
                    devEx.Handle = lHandle;

                    ChangeLog(string.Format("相机连接成功，IP={0}，Handle={1}。", devEx.IP, devEx.Handle), devEx.IP, true);

                    //获取相机的MAC地址
                    if (Settings.IsAddZhenShiMac)
                    {
                        // Filled by the SDK. The MAC is stored for this IP only when the call
                        // returns 0.
                        VzParkingSdk.VZ_DEVICE_VERSION version = new VzParkingSdk.VZ_DEVICE_VERSION();

                        if (VzParkingSdk.VzPGS_Sdk_GetDeviceVersion(lHandle, ref version) == 0)
                        {
                            BLL.PLS_ParkLotDetectionDev.Instance().AddMac(devEx.IP, version.mac);

                            ChangeLog(string.Format("添加IP为：{0}臻识相机的MAC地址：{1}", devEx.IP, version.mac), devEx.IP, true);

                            Log.Debug(string.Format("添加IP为：{0}臻识相机的MAC地址：{1}", devEx.IP, version.mac));
                        }
                        else
                        {
                            Log.Error("获取臻识相机的MAC失败。");
                        }
                    }

                    // At most one polling thread exists for the whole handler. It is started by
                    // the first successful connect while the flag is set, and later connects see a
                    // non-null _searchThread and start nothing.
                    if (_searchThread == null && _needSearchOnConnectSuccess)
                    {
                        ChangeLog("启动搜索车牌识别结果的线程，准备查询车位状态。", "自动搜索", true);
                        //启动线程来利用SDK查找车牌识别结果
                        _searchThread = new Thread(new ThreadStart(SearchThreadFunc));
                        _searchThread.Start();
                    }

                }
                else
                {
                    ChangeLog(string.Format("相机连接失败，准备重新连接相机，IP={0}。", devEx.IP), devEx.IP, false);
                    // A zero handle hands the device to the base class's list of devices that
                    // failed to open.
                    AddUnOpenedDevice(devEx);
                }
            }
            catch (Exception ex)
            {
                // An exception during opening is treated like a failed open: it is logged and the
                // device is queued the same way.
                ChangeLog(string.Format("相机连接时出现错误，准备重新连接相机，IP={0}：{1}", devEx.IP, ex.Message), devEx.IP, false);
                Log.Error(string.Format("相机连接时出现错误，准备重新连接相机，IP={0}：", devEx.IP), ex);
                AddUnOpenedDevice(devEx);
            }
        }
        #endregion

        #region Disconnect 重写基类的虚函数
        /// <summary>
        /// 断开相机连接
        /// </summary>
        /// <param name="dev">设备模型</param>
        public override void Disconnect(ParkLotDetectionDevEx dev)
        {
            // A null device is ignored.
            if (dev == null)
            {
                return;
            }

            try
            {
                // Only a positive handle is closed. Resetting it to 0 makes IsConnected return
                // false and makes the polling thread skip this camera.
                if (dev.Handle > 0)
                {
                    VzParkingSdk.VzPGS_Sdk_Close(dev.Handle);
                    dev.Handle = 0;
                }
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("断开相机连接失败，IP={0},Handle={1}。", dev.IP, dev.Handle), ex);
            }
        }
        #endregion

        #region CloseSdk 重写基类的虚函数
        public override void CloseSdk()
        {
            // A second call returns at once. Otherwise the status goes to Closing, the base shuts
            // down, the native SDK is cleaned up, the singleton is cleared, and the status ends at
            // Closed.
            if (IsClose)
            {
                return;
            }

            Status = SystemStatus.Closing;

            base.CloseSdk();

            try
            {
                // Cleared before the native cleanup, so a later InitSdk runs its setup body again.
                _isInit = false;

                VzParkingSdk.VzPGS_Sdk_CleanUp();
            }
            catch (Exception ex)
            {
                Log.Error("关闭相机SDK时出现错误。", ex);
            }

            // Dropping the singleton means the next Instance call builds a new handler.
            _instance = null;

            Status = SystemStatus.Closed;
        }
        #endregion

        #region IsConnected 重写基类的虚函数
        /// <summary>
        /// Only looks at the stored handle and does not ask the camera. The device must not be
        /// null.
        /// </summary>
        public override bool IsConnected(ParkLotDetectionDevEx dev)
        {
            return dev.Handle > 0;
        }
        #endregion

        #region SendBy485 重写基类的虚函数
        /// <summary>
        /// Returns false for a null IP or for null or empty data. Otherwise it finds the device,
        /// connects it if needed, copies the bytes into unmanaged memory and sends them. It returns
        /// true only when the send call returns 0.
        /// </summary>
        public override bool SendBy485(string ip, byte[] data)
        {
            if (ip == null || data == null || data.Length == 0)
            {
                return false;
            }

            bool ret = false;
            bool isTempDev = false;

            // Set before any Connect below, so connecting a camera just to send 485 data never
            // starts the polling thread.
            _needSearchOnConnectSuccess = false;

            //查找相应的设备
            ParkLotDetectionDevEx dev = ParkLotDetectionDevExLst.SingleOrDefault(a => a.IP == ip);

            // The IP is not in the in-memory list, so the device is loaded from the database
            // instead. The single quotes in the IP are doubled inside the where clause, and only
            // the first returned row is used.
            if (dev == null)
            {
                Log.Debug("未找到设备，重新搜索设备加入到设备列表中,ip:" + ip);
                int rowCount = 0;
                string where = string.Empty;
                where = string.Format(" where ip='{0}'", ip.Replace("'", "''"));
                IList<Entity.PLS_ParkLotDetectionDev> devLst = BLL.PLS_ParkLotDetectionDev.Instance().GetList(int.MaxValue, 1, where, "", ref rowCount);
                dev = (devLst == null || devLst.Count == 0) ? null : new ParkLotDetectionDevEx(devLst[0]);
                // A device loaded here is only temporary. It is disconnected again once the send
                // is finished.
                isTempDev = dev != null;
            }

            // An unknown IP, or a device without DevNo, throws instead of returning false.
            if (dev == null || string.IsNullOrWhiteSpace(dev.DevNo))
            {
                throw new Exception(string.Format("相机[{0}]不存在，无法发送485数据。", ip));
            }

            // Connect may fail and leave Handle at 0. That case is logged in the else branch
            // below.
            if (!IsConnected(dev))
            {
                Connect(dev);
            }

            if (dev.Handle > 0)
            {
                IntPtr ptr = IntPtr.Zero;

                try
                {
                    // A byte has size 1, so nLen equals data.Length. For example, 8 bytes give an
                    // 8-byte buffer and a length of 8.
                    int nLen = Marshal.SizeOf(typeof(byte)) * data.Length;
                    ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(byte)) * data.Length);

                    if (ptr == IntPtr.Zero)
                    {
                        Log.Error("相机485透传数据失败，数据类型转换申请内存失败，ip：" + ip);
                        throw new Exception("数据类型转换申请内存失败");
                    }

                    // The SDK takes a pointer and a length, so the managed bytes are copied into
                    // the unmanaged buffer first.
                    Marshal.Copy(data, 0, ptr, data.Length);

                    int er = VzParkingSdk.VzPGS_Sdk_SendSerialData(dev.Handle, ptr, (uint)nLen);
                    if (er != 0)
                    {
                        Log.Error("相机485透传数据失败，数据发送失败，ip：" + ip + " err:" + er);
                    }
                    else
                    {
                        ret = true;
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("相机485透传数据异常，ip：" + ip, ex);
                }
                finally
                {
                    // The buffer is released in finally, so it is also freed when the send throws.
                    Marshal.FreeHGlobal(ptr);
                }
            }
            else
            {
                Log.Error("相机设备485透传失败：打开失败。devNo：" + dev.DevNo + " ip:" + dev.IP);
            }

            // Only a device loaded from the database is closed. Devices from the list stay
            // connected.
            if (isTempDev)
            {
                Disconnect(dev);
            }

            return ret;
        }
        #endregion

        #region ManualSnap 重写基类的虚函数
        /// <summary>
        /// 手动抓拍
        /// </summary>
        /// <returns></returns>
        public override string ManualSnap(string parkLotNo, ParkLotDetectionDevEx devEx)
        {
            // devEx is dereferenced at once, so it must not be null. The method forces a capture,
            // waits 1.5 seconds and then runs a search with the manual-snap callback. It then
            // takes the image path that the callback stored for parkLotNo, or returns an empty
            // string if there is no entry.
            Log.Info(string.Format("相机[{0}]正在抓拍图片...", devEx.IP));

            string imgFilePath = string.Empty;

            // The manual-snap delegate is created only on the first call and then reused.
            if (_searchPlateResultCB4ManualSnap == null)
            {
                _searchPlateResultCB4ManualSnap = new VzParkingSdk.VZPGS_SEARCH_PALTE_CALLBACK(OnSearchPlateCallback4ManualSnap);
            }

            VzParkingSdk.VzPGS_Sdk_ForceTrigger(devEx.Handle);
            Thread.Sleep(1500);
            int ret = VzParkingSdk.VzPGS_Sdk_SearchPlateResult(devEx.Handle, _searchPlateResultCB4ManualSnap, 500, IntPtr.Zero);

            //从字典中剔除
            Entity.PLS_ParkLotStatus manualSnap;

            // Same lock as the callback uses when writing, so reading and removing the entry
            // cannot interleave with a write.
            lock (_manualSnapCarList)
            {
                if (_manualSnapCarList.ContainsKey(parkLotNo))
                {
                    manualSnap = _manualSnapCarList[parkLotNo];

                    // The entry is removed as it is read, so a later snap for the same lot cannot
                    // return this earlier capture.
                    _manualSnapCarList.Remove(parkLotNo);

                    if (manualSnap != null)
                    {
                        imgFilePath = manualSnap.ImgDataPath;
                    }
                }
            }

            Log.Info(string.Format("相机[{0}]抓拍完成:{1}", devEx.IP,imgFilePath));
            return imgFilePath;
        }
        #endregion

        #region 查询该相机中的所有白名单信息
        /// <summary>
        /// 查询该相机中的所有白名单信息
        /// </summary>
        /// <param name="deviceHandle"></param>
        /// <returns></returns>
        private List<WhiteListInfo> GetWhiteListInfos(int deviceHandle)
        {
            // Allocates room for exactly 100 records, and the query is told 100 as well, so at
            // most 100 whitelist entries are read. Record i is read at offset length * i. For
            // example, if a record were N bytes, the third record (i = 2) would start at byte 2N.
            List<WhiteListInfo> whitelistinfos = new List<WhiteListInfo>();
            VzParkingSdk.VZ_LPR_WLIST_VEHICLE st_vehicle = new VzParkingSdk.VZ_LPR_WLIST_VEHICLE();
            int length = Marshal.SizeOf(st_vehicle);
            IntPtr ptrVehicleList = Marshal.AllocHGlobal(length * 100);

            int nVehiclesCount = VzParkingSdk.VzPGS_WhiteListQuery(deviceHandle, "", 0, 100, ptrVehicleList);
            for (int i = 0; i < nVehiclesCount; ++i)
            {
                st_vehicle = (VzParkingSdk.VZ_LPR_WLIST_VEHICLE)Marshal.PtrToStructure(ptrVehicleList + length * i, typeof(VzParkingSdk.VZ_LPR_WLIST_VEHICLE));
                WhiteListInfo whitelist = new WhiteListInfo();
                // The save ID is what the delete and update calls later take, and park_id is the
                // lane that AddWhitelist and DeleteWhitelist filter on.
                whitelist.ID = (int)st_vehicle.uSaveID;
                whitelist.LicensePlate = st_vehicle.strPlateID;
                whitelist.Lane = (int)st_vehicle.park_id;
                whitelistinfos.Add(whitelist);
            }

            Marshal.FreeHGlobal(ptrVehicleList);
            return whitelistinfos;
        }
        #endregion

        #region 添加白名单
        /// <summary>
        /// Makes this plate the only whitelist entry on the lane. Other plates on the lane are
        /// deleted first, the control and check modes are set, and then the plate is inserted or
        /// its existing entries are updated. The result reflects only the last insert or update
        /// call.
        /// </summary>
        protected override bool AddWhitelist(ParkLotDetectionDevEx devEx, Entity.PLS_ParkLotDetectionDevItem devItem, Entity.PLS_ParkLotWhiteList whitelist)
        {
            // The camera's list is loaded and then cached. Each add and ClearTempWhitelist set it
            // back to null so the next add or delete reads the camera again.
            if (devEx.WhiteListInfos == null)
            {
                devEx.WhiteListInfos = GetWhiteListInfos(devEx.Handle);
            }
            // The return values of these deletes are not checked, and the cached list is not
            // changed here.
            List<WhiteListInfo> wlst = devEx.WhiteListInfos.FindAll(a => a.Lane == devItem.Lane && a.LicensePlate != whitelist.LicensePlateNo);
            foreach (WhiteListInfo wl in wlst)
            {
                VzParkingSdk.VzPGS_WhiteListDeleteVehicleByPlateID(devEx.Handle, wl.ID);
            }

            // Taken from the same cached list as above. It holds this lane's entries that already
            // carry the same plate number.
            var lst = devEx.WhiteListInfos.FindAll(a => a.Lane == devItem.Lane && a.LicensePlate == whitelist.LicensePlateNo);

            int mode = 0;

            //获取控制模式
            int ret = VzParkingSdk.VzPGS_Sdk_GetControlMode(devEx.Handle, ref mode);

            //设置为白名单模式(添加白名单后，设置白名单优先)
            if (ret == 0 && mode != 0)
            {
                // Only changed when the read succeeded and the mode is not already 0.
                ret = VzParkingSdk.VzPGS_Sdk_SetControlMode(devEx.Handle, 0);
            }

            //默认采用固件标准22版本白名单
            int type = 0;
            // Overwrites mode with the check method read from the camera. type is passed by
            // reference and is not used afterwards.
            ret = VzParkingSdk.VzPGS_GetWLCheckMethod(devEx.Handle, ref mode, ref type);

            //设置为精确识别
            if (ret == 0 && mode != 1)
            {
                ret = VzParkingSdk.VzPGS_SetWLCheckMethod(devEx.Handle, 1);
            }

            // Called unconditionally, and its return value is overwritten by the insert or update
            // below.
            ret = VzParkingSdk.VzPGS_SetWLFuzzy(devEx.Handle, 0, 1, false);

            VzParkingSdk.VZ_LPR_WLIST_VEHICLE struVehicleInfo = new VzParkingSdk.VZ_LPR_WLIST_VEHICLE();
            // Each timestamp sent to the camera is combined from two fields. The year, month and
            // day come from ExpireDateTime (or EnableDateTime), and the hour, minute and second
            // come from ValidTimeEnd (or ValidTimeBegin).
            struVehicleInfo.struTMOverdule.nHour = (short)whitelist.ValidTimeEnd.Hour;
            struVehicleInfo.struTMOverdule.nMin = (short)whitelist.ValidTimeEnd.Minute;
            struVehicleInfo.struTMOverdule.nSec = (short)whitelist.ValidTimeEnd.Second;
            struVehicleInfo.struTMOverdule.nYear = (short)whitelist.ExpireDateTime.Year;
            struVehicleInfo.struTMOverdule.nMonth = (short)whitelist.ExpireDateTime.Month;
            struVehicleInfo.struTMOverdule.nMDay = (short)whitelist.ExpireDateTime.Day;         //到期时间
            struVehicleInfo.struTMEnable.nHour = (short)whitelist.ValidTimeBegin.Hour;
            struVehicleInfo.struTMEnable.nMin = (short)whitelist.ValidTimeBegin.Minute;
            struVehicleInfo.struTMEnable.nSec = (short)whitelist.ValidTimeBegin.Second;
            struVehicleInfo.struTMEnable.nYear = (short)whitelist.EnableDateTime.Year;
            struVehicleInfo.struTMEnable.nMonth = (short)whitelist.EnableDateTime.Month;
            struVehicleInfo.struTMEnable.nMDay = (short)whitelist.EnableDateTime.Day;           //开始时间
            struVehicleInfo.strPlateID = whitelist.LicensePlateNo;                              //车牌号码
            struVehicleInfo.strComment = whitelist.Remark;                                      //备注
            struVehicleInfo.bUsingTimeSeg = 0;                                                  //启用时间分段;
            struVehicleInfo.bAlarm = 0;                                                         //是否启用报警

            // The lane is stored as park_id, which GetWhiteListInfos reads back as Lane.
            struVehicleInfo.park_id = (uint)devItem.Lane;                                       //车道设置

            //是否启用开始时间和到期时间
            struVehicleInfo.bEnableTMEnable = 1;
            // Both the start and the expiry time are switched on, so the camera uses the
            // timestamps set above.
            struVehicleInfo.bEnableTMOverdule = 1;

            //添加白名单
            if (lst.Count == 0)
            {
                // No entry for this plate on the lane yet, so a new one is inserted.
                ret = VzParkingSdk.VzPGS_WhiteListInsertVehicle(devEx.Handle, ref struVehicleInfo);
            }
            else
            {
                foreach (WhiteListInfo wl in lst)
                {
                    // Each existing entry is updated by its save ID. If there are several, ret
                    // keeps only the last result.
                    struVehicleInfo.uSaveID = (uint)wl.ID;
                    ret = VzParkingSdk.VzPGS_WhiteListUpdateVehicleByPlateID(devEx.Handle, ref struVehicleInfo);
                }
            }

            devEx.WhiteListInfos = null;
            return ret == 0;
        }
        #endregion

        #region 删除白名单
        /// <summary>
        /// Deletes every cached entry for the lane. Entries deleted on the camera are also removed
        /// from the cache, while failed ones stay. It returns false if any delete failed, and true
        /// when the lane had no entries at all.
        /// </summary>
        protected override bool DeleteWhitelist(ParkLotDetectionDevEx devEx, Entity.PLS_ParkLotDetectionDevItem devItem)
        {
            bool isSuccess = true;

            if (devEx.WhiteListInfos == null)
            {
                devEx.WhiteListInfos = GetWhiteListInfos(devEx.Handle);
            }

            // FindAll returns a separate list, so removing items from WhiteListInfos inside the
            // loop does not disturb this enumeration.
            List<WhiteListInfo> lst = devEx.WhiteListInfos.FindAll(a => a.Lane == devItem.Lane);
            foreach (WhiteListInfo wl in lst)
            {
                //删除白名单
                int ret = VzParkingSdk.VzPGS_WhiteListDeleteVehicleByPlateID(devEx.Handle, wl.ID);

                if (ret != 0)
                {
                    isSuccess = false;
                }
                else
                {
                    devEx.WhiteListInfos.Remove(wl);
                }
            }

            return isSuccess;
        }
        #endregion

        #region 清空该相机的所有白名单
        protected override bool ClearWhitelist(ParkLotDetectionDevEx devEx)
        {
            // Clears the whole list on the camera. The cached WhiteListInfos is dropped so it is read again.
            int ret = VzParkingSdk.VzPGS_WhiteListClearVehicles(devEx.Handle);
            devEx.WhiteListInfos = null;
            return ret == 0;
        }
        #endregion

        #region 轮询线程
        /// <summary>
        /// 轮询线程
        /// </summary>
        private void SearchThreadFunc()
        {
            // Runs until IsClose. On each pass, every camera that has a handle and is not busy is
            // marked Doing and searched on its own new thread, so each camera has at most one
            // search running. The pass sleeps 1 second when the device list is empty and 500 ms
            // otherwise.
            int step = 0;
            int doingCount = 0;
            ParameterizedThreadStart start = null;

            while (!IsClose)
            {
                try
                {
                    if (ParkLotDetectionDevExLst == null || ParkLotDetectionDevExLst.Count == 0)
                    {
                        Thread.Sleep(1000);
                        continue;
                    }

                    // The polling callback delegate is created once and then reused for all
                    // searches.
                    if (_searchPlateResultCB == null)
                    {
                        _searchPlateResultCB = new VzParkingSdk.VZPGS_SEARCH_PALTE_CALLBACK(OnSearchPlateCallback);
                    }

                    step = 0;
                    doingCount = 0;

                    foreach (ParkLotDetectionDevEx item in ParkLotDetectionDevExLst)
                    {
                        // Stops the thread in the middle of a pass once closing has begun.
                        if (IsClose)
                        {
                            return;
                        }

                        if (item.Handle == 0 || item.Doing)
                        {
                            // Caps the "still searching" debug messages at 10 per pass.
                            if (item.Doing && doingCount < 10)
                            {
                                doingCount++;

                                Log.Debug(string.Format("相机[{0}]正在处理搜索车牌识别结果。devEx.Handle={1}", item.IP, item.Handle));
                            }
                        }
                        else
                        {
                            try
                            {
                                step++;
                                // Marked before its thread starts, so the next pass skips this
                                // camera until the worker clears the flag.
                                item.Doing = true;

                                if (start == null)
                                {
                                    // The delegate is built once and gets its device as the thread
                                    // argument, so it does not capture the loop variable.
                                    start = new ParameterizedThreadStart(obj =>
                                    {
                                        ParkLotDetectionDevEx devEx = obj as ParkLotDetectionDevEx;

                                        try
                                        {
                                            Log.Debug(string.Format("相机[{0}]正在搜索车牌识别结果...", devEx.IP));
                                            VzParkingSdk.VzPGS_Sdk_SearchPlateResult(devEx.Handle, _searchPlateResultCB, 500, IntPtr.Zero);
                                        }
                                        catch (Exception ex)
                                        {
                                            Log.Error(string.Format("相机[{0}]搜索车牌识别结果时出现错误：", devEx.IP), ex);
                                        }

                                        // Cleared even after a failed search, so the camera is
                                        // picked up again on a later pass.
                                        devEx.Doing = false;
                                    });
                                }

                                //执行搜索时不同步，以便保证相机不受其他相机的影响
                                Thread subThread = new Thread(start);
                                subThread.Start(item);
                            }
                            catch (Exception ex)
                            {
                                // If creating or starting the thread fails, the flag is reset and
                                // the exception goes to the outer catch. There it is logged, and
                                // the rest of this pass is skipped.
                                item.Doing = false;
                                throw ex;
                            }

                            // Paces how fast threads are started. For example, with 45 free
                            // cameras the loop pauses 100 ms after the 21st and the 42nd thread.
                            if (step > 20)
                            {
                                Thread.Sleep(100);

                                step = 0;
                            }
                        }
                    }

                    Thread.Sleep(500);
                }
                catch (Exception ex)
                {
                    Log.Error("相机搜索车牌识别结果时出现错误：", ex);
                }
            }


        }
        #endregion

        #region 获取车位状态
        /// <summary>
        /// Text used only in log lines. It returns null for any value outside the four known
        /// states.
        /// </summary>
        private string GetSpaceStatus(uint nSpaceStatus)
        {
            string status = null;

            switch ((VzParkingSdk.VZ_PARK_STATUS)(int)nSpaceStatus)
            {
                case VzParkingSdk.VZ_PARK_STATUS.STATUS_NOHEAD_NOPLATE:
                    status = "无车头-无车牌";
                    break;
                case VzParkingSdk.VZ_PARK_STATUS.STATUS_HEAD_NOPLATE:
                    status = "有车头-无车牌";
                    break;
                case VzParkingSdk.VZ_PARK_STATUS.STATUS_NOHEAD_PLATE:
                    status = "无车头-有车牌";
                    break;
                case VzParkingSdk.VZ_PARK_STATUS.STATUS_HEAD_PLATE:
                    status = "有车头-有车牌";
                    break;
            }

            return status;
        }
        #endregion

        #region ConvertSpaceStatus
        /// <summary>
        /// Reduces the four detection states to 0 for empty (no vehicle front and no plate) and 1
        /// for anything seen. Any other value gives -1.
        /// </summary>
        private int ConvertSpaceStatus(VzParkingSdk.VZ_SINGLE_PARKING_INFO parkingInfo)
        {
            int status = -1;

            switch ((VzParkingSdk.VZ_PARK_STATUS)(int)parkingInfo.parkingstatus)
            {
                case VzParkingSdk.VZ_PARK_STATUS.STATUS_NOHEAD_NOPLATE:
                    status = 0;
                    break;
                case VzParkingSdk.VZ_PARK_STATUS.STATUS_HEAD_NOPLATE:
                case VzParkingSdk.VZ_PARK_STATUS.STATUS_NOHEAD_PLATE:
                case VzParkingSdk.VZ_PARK_STATUS.STATUS_HEAD_PLATE:
                    status = 1;
                    break;
            }

            return status;
        }
        #endregion

        #region ConvertToPLS
        /// <summary>
        /// Prefers the space's own image and falls back to the whole-frame image. Two placeholder
        /// plate texts are turned into an empty string. Both outputs come from the base's GetPLS
        /// and GetParkLotGroupStatus, with the split-line flag set when occupysplitline is 1.
        /// </summary>
        private void ConvertToPLS(ParkLotDetectionDevEx devEx, VzParkingSdk.VZ_SINGLE_PARKING_INFO parkingInfo, int nLane, byte[] bigImage, bool isHand, out Entity.PLS_ParkLotStatus pls, out Entity.PLS_ParkLotGroupStatus groupStatus)
        {
            string license = parkingInfo.license;
            int status = ConvertSpaceStatus(parkingInfo);
            byte[] image = null;

            if (parkingInfo.imageLen != 0)
            {
                image = new byte[parkingInfo.imageLen];
                // Copies imageLen bytes from the native pointer into a managed array.
                Marshal.Copy(parkingInfo.image, image, 0, (int)parkingInfo.imageLen);
            }
            else
            {
                image = bigImage;
            }

            if ("_无_".Equals(license) || "无牌车".Equals(license))
            {
                license = "";
            }

            pls = GetPLS(devEx, nLane, status, license, image, isHand, parkingInfo.occupysplitline == 1);

            groupStatus = GetParkLotGroupStatus(devEx, nLane, status, license, image, isHand);
        }
        #endregion

        #region OnSearchPlateCallback
        /// <summary>
        /// Handles the results of the polling search. It reads the native structure, finds the
        /// device by handle and copies the whole-frame image once, then converts every enabled
        /// space. A handle that matches no device is logged and the results are dropped.
        /// </summary>
        private void OnSearchPlateCallback(int handle, IntPtr parkinginfo, IntPtr userdata)
        {
            try
            {
                VzParkingSdk.VZ_PARKING_INFO struParkingInfo = (VzParkingSdk.VZ_PARKING_INFO)Marshal.PtrToStructure(parkinginfo, typeof(VzParkingSdk.VZ_PARKING_INFO));

                ParkLotDetectionDevEx devEx = GetModelForHandle(handle);

                if (devEx == null)
                {
                    Log.Error(string.Format("相机[{0}]未在系统中注册，不能保存回传的车位状态。", handle));
                    return;
                }

                byte[] image = null;

                Log.Debug(string.Format("开始保存相机[{0}]回传的车位状态: 车位数＝{1}。", devEx.IP, struParkingInfo.sysParkingNum));

                if (struParkingInfo.bigImageLen != 0)
                {
                    image = new byte[struParkingInfo.bigImageLen];
                    Marshal.Copy(struParkingInfo.bigImage, image, 0, (int)struParkingInfo.bigImageLen);
                }

                // A space's index maps to its lane as index + 1. For example, sysParkingNum = 3
                // gives lanes 1, 2 and 3.
                for (int i = 0; i < struParkingInfo.sysParkingNum; i++)
                {
                    //车位状态信息
                    VzParkingSdk.VZ_SINGLE_PARKING_INFO signalParkingInfo = struParkingInfo.signalParkingInfo[i];

                    int nLane = i + 1;

                    string status = GetSpaceStatus(signalParkingInfo.parkingstatus);

                    //状态分析
                    Log.Debug(string.Format("相机[{0}]车道[{1}]回传的车位状态＝{2},车牌＝{3},事件类型＝{4}", devEx.IP, nLane, status, signalParkingInfo.license, signalParkingInfo.triggertype));

                    // Spaces whose isenable is not 1 are logged but not converted or saved.
                    if (signalParkingInfo.isenable == 1)
                    {
                        Entity.PLS_ParkLotStatus pls = null;
                        Entity.PLS_ParkLotGroupStatus groupStatus = null;

                        ConvertToPLS(devEx, signalParkingInfo, nLane, image, false, out pls, out groupStatus);

                        // The lot status is written only when it changed and is bound to a lot.
                        if (pls != null && !string.IsNullOrWhiteSpace(pls.ParkLotNo) && pls.StatusChanged)//状态改变时才写库
                        {
                            UpdatePLS(pls);
                        }
                        else if(pls!=null && !pls.StatusChanged)
                        {
                            Log.Debug(string.Format("相机[{0}]车道[{1}]状态未改变。", devEx.IP, nLane));
                        }
                        else
                        {
                            Log.Debug(string.Format("相机[{0}]车道[{1}]未绑定车位。", devEx.IP, nLane));
                        }

                        // Unlike the lot status, the group status is written on every result
                        // whenever a group number is set.
                        if (groupStatus != null && !string.IsNullOrWhiteSpace(groupStatus.GroupNo))
                        {
                            UpdateParkLotGroupStatus(groupStatus);
                        }
                        else
                        {
                            Log.Debug(string.Format("相机[{0}]未绑定车位分组。", devEx.IP));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("处理搜索车牌识别结果的回调[{0}]时出现错误：", handle), ex);
            }
        }
        #endregion

        #region 手动抓拍的回调
        /// <summary>
        /// 搜索车牌识别结果的回调(手工抓拍用)
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="parkinginfo"></param>
        /// <param name="userdata"></param>
        private void OnSearchPlateCallback4ManualSnap(int handle, IntPtr parkinginfo, IntPtr userdata)
        {
            // Same conversion as OnSearchPlateCallback with isHand set to true, but with three
            // differences. It does not check isenable, it writes the lot status even when
            // unchanged, and it stores each result in _manualSnapCarList for ManualSnap to read.
            try
            {
                VzParkingSdk.VZ_PARKING_INFO struParkingInfo = (VzParkingSdk.VZ_PARKING_INFO)Marshal.PtrToStructure(parkinginfo, typeof(VzParkingSdk.VZ_PARKING_INFO));

                lock (_lockSnap)
                {
                    ParkLotDetectionDevEx devEx = GetModelForHandle(handle);

                    if (devEx == null)
                    {
                        Log.Error(string.Format("相机[{0}]未在系统中注册，不能保存手动抓拍的车位状态。", handle));
                        return;
                    }

                    byte[] bigImage = null;

                    Log.Debug(string.Format("开始保存相机[{0}]手动抓拍的车位状态: 车位数＝{1}", devEx.IP, struParkingInfo.sysParkingNum));

                    if (struParkingInfo.bigImageLen != 0)
                    {
                        bigImage = new byte[struParkingInfo.bigImageLen];
                        Marshal.Copy(struParkingInfo.bigImage, bigImage, 0, (int)struParkingInfo.bigImageLen);
                    }

                    for (int i = 0; i < struParkingInfo.sysParkingNum; i++)
                    {
                        //车位状态信息
                        VzParkingSdk.VZ_SINGLE_PARKING_INFO signalParkingInfo = struParkingInfo.signalParkingInfo[i];

                        Entity.PLS_ParkLotStatus pls = null;
                        Entity.PLS_ParkLotGroupStatus groupStatus = null;
                        int nLane = i + 1;

                        string status = GetSpaceStatus(signalParkingInfo.parkingstatus);

                        //状态分析
                        Log.Debug(string.Format("相机[{0}]车道[{1}]手动抓拍的车位状态＝{2},车牌＝{3},事件类型＝{4}", devEx.IP, nLane, status, signalParkingInfo.license, signalParkingInfo.triggertype));

                        // With isHand true, the capture is marked as a manual one.
                        ConvertToPLS(devEx, signalParkingInfo, nLane, bigImage, true, out pls, out groupStatus);

                        // No StatusChanged check here, so a manual capture is always written when
                        // it has a lot number.
                        if (pls != null && !string.IsNullOrWhiteSpace(pls.ParkLotNo))
                        {
                            UpdatePLS(pls);

                            // The latest capture for a lot replaces any earlier entry that
                            // ManualSnap has not taken yet.
                            lock (_manualSnapCarList)
                            {
                                if (_manualSnapCarList.ContainsKey(pls.ParkLotNo))
                                {
                                    _manualSnapCarList[pls.ParkLotNo] = pls;
                                }
                                else
                                {
                                    _manualSnapCarList.Add(pls.ParkLotNo, pls);
                                }
                            }
                        }
                        else if (pls != null && !pls.StatusChanged)
                        {
                            Log.Debug(string.Format("相机[{0}]车道[{1}]状态未改变。", devEx.IP, nLane));
                        }
                        else
                        {
                            Log.Debug(string.Format("相机[{0}]车道[{1}]未绑定车位。", devEx.IP, nLane));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("处理手动抓拍的回调[{0}]时出现错误：", handle), ex);
            }
        }
        #endregion

        #region 释放相关资源
        /// <summary>
        /// 释放相关资源
        /// </summary>
        public override void Dispose()
        {
            // CloseSdk runs first. Then the polling thread is aborted and joined, and then base
            // disposal runs.
            CloseSdk();

            try
            {
                if (_searchThread != null)
                {
                    // Any exception from Abort or Join is swallowed by the empty catch.
                    _searchThread.Abort();
                    _searchThread.Join();
                }
            }
            catch { }
            finally
            {
                // Cleared in finally, so a later successful Connect may start a new polling
                // thread.
                _searchThread = null;
            }

            base.Dispose();
        }
        #endregion
    }
}
