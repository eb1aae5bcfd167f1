/*
 * Watches parking-space video detectors through the DHNetSDK and mirrors their park and leave
 * events into parking-space status. The constructor loads the lots and the detector-to-space
 * mapping from the data service, then Init registers the SDK callbacks. Exec logs in to each
 * detector and subscribes its picture events with Process as the callback. Process maps a device
 * and lane to a space, writes the new status through the BLL, and UpdatePLS copies it onto the
 * in-memory lot. When that lot's state changes, UpdatePLS persists the dynamic status, resets the
 * lot's LEDs and raises OnChanged. A disconnect marks every mapped space of that device -1 and
 * stops its subscription; AutoReconnect subscribes again.
 */
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Server.Models;
using TordeNia.ParkLotSystem.Server.Services;
using DHNetSDK;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace TordeNia.ParkLotSystem.Server.Handlers
{
    /// <summary>
    /// The detector list is shared by Exec and the SDK callbacks, and each entry's LoginID and
    /// lAnalyzerHandle are the keys the callbacks use to find their device again.
    /// </summary>
    public class VideoQueryProcess : LotProcessBaseForVideo
    {
        /// <summary>
        /// 车场 Defines the _lots
        /// </summary>
        private IEnumerable<ParkLot> _lots;
        /// <summary>
        /// 停车场车位检测器 Defines the ParkLotDetectionDevEx
        /// </summary>
        public IList<ParkLotDetectionDevEx> ParkLotDetectionDevEx;
        /// <summary>
        /// 停车场车位检测器设备项 Defines the _devItems
        /// </summary>
        private IEnumerable<PLS_ParkLotDetectionDevItem> _devItems;
        /// <summary>
        /// 服务类实例 Defines the _service
        /// </summary>
        private IDataService _service;
        /// <summary>
        /// 自动重连回调方法变量 Defines the autoReconnect
        /// </summary>
        fAutoReconnect autoReconnect;
        /// <summary>
        /// 断连回调方法变量 Defines the disConnect
        /// </summary>
        fDisConnect disConnect;
        /// <summary>
        /// the deviceInfo
        /// </summary>
        NET_DEVICEINFO deviceInfo;
        /// <summary>
        /// the fd
        /// </summary>
        fAnalyzerDataCallBack fd;
        /// <summary>
        /// 车位变更时间最小间隔 Defines the db
        /// </summary>
        int db;

        /// <summary>
        /// Gets or sets the MinInterval
        /// </summary>
        public int MinInterval
        {
            get { return db; }
            set { db = value; }
        }
        /// <summary>
        /// 语言 Defines the encodename
        /// </summary>
        private string encodename = "gb2312";

        /// <summary>
        /// Initializes a new instance of the <see cref="VideoQueryProcess"/> class.
        /// </summary>
        public VideoQueryProcess(List<ParkLotDetectionDevEx> _ParkLotDetectionDevEx)
        {
            // This caps the process-wide thread pool at 100 worker and 10 completion-port threads,
            // so it affects every part of the server, not only this instance.
            System.Threading.ThreadPool.SetMaxThreads(100, 10);
            ParkLotDetectionDevEx = _ParkLotDetectionDevEx;

            // Any failure here is only logged, so the object can still be built with _service,
            // _lots or _devItems left null; later calls then fail inside their own try blocks.
            try
            {
                ServiceFactory factory = new ServiceFactory();
                _service = factory.CreateDataService();
                // Lots and detector items are loaded once, so later changes in the data store are
                // not seen by this instance.
                _lots = _service.CreateParkLots();
                _devItems = _service.CreateParkLotDetectionDevItem();

                // The delegates are kept in fields so the garbage collector does not reclaim them
                // while the native SDK still holds their function pointers.
                disConnect = new fDisConnect(DisConnectEvent);
                autoReconnect = new fAutoReconnect(AutoReconnect);

                // Init must run after the delegates exist, because it hands them to the SDK.
                this.Init();
            }
            catch (Exception ex)
            {
                TordeNia.ParkLotSystem.Common.Log.Error("VideoQueryProcess实例化时出现错误。", ex);
            }
        }

        /// <summary>
        /// When any instance is finalized, this releases the SDK state set up by DHInit. Exceptions
        /// are swallowed because an exception escaping a finalizer would end the process.
        /// </summary>
        ~VideoQueryProcess()
        {
            try
            {
                DHClient.DHCleanup();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 初始化 (启动服务前调用)
        /// </summary>
        public void Init()
        {
            try
            {
                // IntPtr.Zero is passed as user data, so the callbacks find their device by IP or
                // login ID instead.
                DHClient.DHInit(disConnect, IntPtr.Zero);
                DHClient.DHSetEncoding(LANGUAGE_ENCODING.SIMPLIFIED_CHINESE);
                DHClient.DHSetAutoReconnect(autoReconnect, IntPtr.Zero);

                // The single fd delegate wraps Process and is reused for every subscription in
                // Exec and AutoReconnect.
                fd = new fAnalyzerDataCallBack(Process);
                this.deviceInfo = new NET_DEVICEINFO();
            }
            catch (Exception ex)
            {
                TordeNia.ParkLotSystem.Common.Log.Error("初始化时出现错误", ex);
            }
        }

        /// <summary>
        /// 正常执行
        /// </summary>
        public void Exec()
        {
            // Exec can be called again; entries with LoginID of 1 or more are skipped, so only
            // devices that have not logged in yet are retried.
            if (this.ParkLotDetectionDevEx != null && this.ParkLotDetectionDevEx.Count > 0)
            {
                foreach (ParkLotDetectionDevEx item in this.ParkLotDetectionDevEx)
                {
                    if (item.LoginID < 1)
                    {
                        int nError = 0;

                        // The port is cast to ushort, so an out-of-range value wraps; for example,
                        // 65536 becomes 0. The shared deviceInfo field is overwritten on each
                        // login.
                        item.LoginID = DHClient.DHLogin(item.IP, (ushort)item.Port, item.UserName, item.PW, out deviceInfo, out nError);
                        // A LoginID of 0 means the login failed. The log hides the password as
                        // "******" in both branches.
                        if (item.LoginID != 0)
                        {
                            Log.Info(string.Format("视频IP:{0},Port:{1},UserName:{2},PW:{3}连接成功", item.IP, item.Port, item.UserName, "******"));
                            // This subscribes to channel 0 with picture data and routes events to
                            // fd. The returned handle is stored so Process can map each callback
                            // back to its device.
                            item.lAnalyzerHandle = DHClient.DHRealLoadPictureEx(item.LoginID, 0, 0, true, fd, 0, IntPtr.Zero);
                        }
                        else { Log.Error(string.Format("视频IP:{0},Port:{1},UserName:{2},PW:{3}连接失败", item.IP, item.Port, item.UserName, "******")); }
                    }
                }
            }
        }

        /// <summary>
        /// 自动重连回调方法
        /// </summary>
        /// <param name="lLoginID"></param>
        /// <param name="pchDVRIP"></param>
        /// <param name="nDVRPort"></param>
        /// <param name="dwUser"></param>
        private void AutoReconnect(Int32 lLoginID, StringBuilder pchDVRIP, Int32 nDVRPort, IntPtr dwUser)
        {
            // The disconnect handler stopped this device's picture subscription, so a fresh one is
            // opened on reconnect and its new handle replaces the old one.
            string msg = string.Format("{0}设备用户自动连接成功", pchDVRIP.ToString());

            Log.Info(msg);
            ParkLotDetectionDevEx entity = GetModelForLoginID(lLoginID);
            entity.lAnalyzerHandle = DHClient.DHRealLoadPictureEx(lLoginID, 0, 0, true, fd, 0, IntPtr.Zero);
        }

        /// <summary>
        /// 断连回调方法
        /// </summary>
        /// <param name="lLoginID"></param>
        /// <param name="pchDVRIP"></param>
        /// <param name="nDVRPort"></param>
        /// <param name="dwUser"></param>
        private void DisConnectEvent(Int32 lLoginID, StringBuilder pchDVRIP, Int32 nDVRPort, IntPtr dwUser)
        {
            try
            {
                // The device is found by the IP the SDK reports; if none matches, nothing is
                // updated or stopped.
                ParkLotDetectionDevEx entity = GetModelForIP(pchDVRIP);

                if (entity != null)
                {
                    string msg = string.Format("{0}设备用户断开连接", entity.FullName);
                    PLS_ParkLotStatus pls = new PLS_ParkLotStatus();
                    // A device can feed several lanes, and each mapped lane's space is marked;
                    // items with a blank ParkLotNo are skipped.
                    IEnumerable<PLS_ParkLotDetectionDevItem> devItems = _devItems.Where(a => a.DevNo == entity.DevNo);

                    foreach (PLS_ParkLotDetectionDevItem devItem in devItems)
                    {
                        if (!string.IsNullOrWhiteSpace(devItem.ParkLotNo))
                        {
                            pls = TordeNia.ParkLotSystem.BLL.PLS_ParkLotStatus.Instance().GetModel(devItem.ParkLotNo);
                            // -1 stands apart from the 1 set on parking and the 0 set on leaving.
                            // Unlike Process, the record is not saved through the BLL here; only
                            // UpdatePLS pushes it onto the in-memory lot and the dynamic status.
                            pls.Status = -1;
                            UpdatePLS(pls);
                        }
                    }

                    Log.Info(msg);
                    // The subscription handle stays on the entity until AutoReconnect replaces it.
                    DHClient.DHStopLoadPic(entity.lAnalyzerHandle);
                }
            }
            catch (Exception ex)
            {
                Log.Error("设备断开连接处理时出现错误。", ex);
            }
        }

        /// <summary>
        /// Gets the Model for ip
        /// </summary>
        /// <param name="pchDVRIP">The pchDVRIP<see cref="StringBuilder"/></param>
        /// <returns>The <see cref="ParkLotDetectionDevEx"/></returns>
        private ParkLotDetectionDevEx GetModelForIP(StringBuilder pchDVRIP)
        {
           // SingleOrDefault returns null when no device matches and throws if two devices share
           // an IP; the caller's catch logs that case.
           return ParkLotDetectionDevEx.SingleOrDefault(a => a.IP == pchDVRIP.ToString());
        }

        /// <summary>
        /// Gets the Model
        /// </summary>
        /// <param name="lAnalyzerHandle">The lAnalyzerHandle<see cref="int"/></param>
        /// <returns>The <see cref="ParkLotDetectionDevEx"/></returns>
        private ParkLotDetectionDevEx GetModelForlAnalyzerHandle(int lAnalyzerHandle)
        {
            // Process uses this to tie a callback to its device; an unknown handle gives null, so
            // the event is ignored.
            return ParkLotDetectionDevEx.SingleOrDefault(a => a.lAnalyzerHandle == lAnalyzerHandle);
        }
        /// <summary>
        /// Gets the Model for login id
        /// </summary>
        /// <param name="LoginID">The LoginID<see cref="int"/></param>
        /// <returns>The <see cref="ParkLotDetectionDevEx"/></returns>
        private ParkLotDetectionDevEx GetModelForLoginID(int LoginID)
        {
            return ParkLotDetectionDevEx.SingleOrDefault(a => a.LoginID == LoginID);
        }

        /// <summary>
        /// 数据回调处理入口
        /// </summary>
        /// <param name="lAnalyzerHandle">The lAnalyzerHandle<see cref="int"/></param>
        /// <param name="dwAlarmType">The dwAlarmType<see cref="uint"/></param>
        /// <param name="pAlarmInfo">The pAlarmInfo<see cref="IntPtr"/></param>
        /// <param name="pBuffer">The pBuffer<see cref="IntPtr"/></param>
        /// <param name="dwBufSize">The dwBufSize<see cref="uint"/></param>
        /// <param name="dwUser">The dwUser<see cref="uint"/></param>
        /// <param name="nSequence">The nSequence<see cref="int"/></param>
        /// <param name="reserved">The reserved<see cref="IntPtr"/></param>
        /// <returns>The <see cref="int"/></returns>
        public override int Process(int lAnalyzerHandle, uint dwAlarmType, IntPtr pAlarmInfo, IntPtr pBuffer, uint dwBufSize, uint dwUser, int nSequence, IntPtr reserved)
        {
            try
            {
                bool IsUpdate = false;                          //是否更新了数据
                string parkLotNo = "";
                // The picture is copied out of the native buffer into managed memory; a dwBufSize
                // of 0 gives an empty array.
                byte[] picData = new byte[dwBufSize];
                Marshal.Copy(pBuffer, picData, 0, (int)dwBufSize);
                ParkLotDetectionDevEx entity = GetModelForlAnalyzerHandle(lAnalyzerHandle);
                // pls starts as an empty record. If GetPLS fails it stays that way, and the
                // ParkLotNo check below then skips the update.
                PLS_ParkLotStatus pls = new PLS_ParkLotStatus();

                // Any other event type, or a callback whose handle matches no device, falls
                // through with IsUpdate false and still returns 1.
                if (entity != null && (dwAlarmType == 0x12b || dwAlarmType == 0x12c))
                {
                    // The alarm info is read as the parking-space layout, which is used only by
                    // types 0x12b and 0x12c.
                    DEV_EVENT_TRAFFIC_PARKINGSPACEPARKING_INFO info = (DEV_EVENT_TRAFFIC_PARKINGSPACEPARKING_INFO)Marshal.PtrToStructure(pAlarmInfo, typeof(DEV_EVENT_TRAFFIC_PARKINGSPACEPARKING_INFO));
                    // The SDK fields are fixed-size GB2312 byte arrays padded with NUL bytes, and
                    // Replace strips that padding from the decoded text.
                    string szPlateColor = Encoding.GetEncoding(encodename).GetString(info.stTrafficCar.szPlateColor).Replace("\0", "");
                    string szVehicleColor = Encoding.GetEncoding(encodename).GetString(info.stTrafficCar.szVehicleColor).Replace("\0", "");
                    string szPlateNumber = Encoding.GetEncoding(encodename).GetString(info.stTrafficCar.szPlateNumber).Replace("\0", "");

                    switch (dwAlarmType)
                    {
                        case 0x12b:     //299 停车
                            //根据车位检测器信息获取车位
                            GetPLS(info.nLane, ref pls, entity);

                            if (pls != null && !string.IsNullOrWhiteSpace(pls.ParkLotNo))
                            {
                                // The full picture and a thumbnail of width Settings.CarThumsWidth
                                // and height 150 are both stored on the status record.
                                pls.ImgData = picData;
                                pls.InDate = DateTime.Now;
                                pls.LicensePlateNo = szPlateNumber;
                                pls.Status = 1;
                                pls.ImgThumsData = Thumbnail.MakeThumbnail(picData, Settings.CarThumsWidth, 150, "W");

                                // The record is saved through the BLL first; UpdatePLS after the
                                // switch then updates the in-memory lot.
                                TordeNia.ParkLotSystem.BLL.PLS_ParkLotStatus.Instance().Update(pls);
                                parkLotNo = pls.ParkLotNo;
                                IsUpdate = true;
                            }

                            break;
                        case 0x12c:     //300 离岗
                            //根据车位检测器信息获取车位
                            GetPLS(info.nLane, ref pls, entity);

                            if (pls != null && !string.IsNullOrWhiteSpace(pls.ParkLotNo))
                            {
                                // On leaving, both images are cleared and InDate records the time
                                // of the leave event.
                                pls.ImgData = null;
                                pls.ImgThumsData = null;
                                pls.InDate = DateTime.Now;
                                pls.LicensePlateNo = szPlateNumber;
                                pls.Status = 0;

                                TordeNia.ParkLotSystem.BLL.PLS_ParkLotStatus.Instance().Update(pls);
                                parkLotNo = pls.ParkLotNo;
                                IsUpdate = true;
                            }

                            break;
                    }
                }

                // UpdatePLS runs only after a successful BLL update, so a lookup that fails leaves
                // the in-memory lot unchanged.
                if (IsUpdate)
                {
                    this.UpdatePLS(pls);
                }
            }
            catch (Exception ex)
            {
                Log.Error("视频车位查询处理时出现错误。", ex);
            }

            // 1 is returned on every path, including after a logged exception.
            return 1;
        }
        /// <summary>
        /// 更新车位
        /// </summary>
        /// <param name="pls">The pls<see cref="PLS_ParkLotStatus"/></param>
        private void UpdatePLS(PLS_ParkLotStatus pls)
        {
            try
            {
                // The lot is matched by number, and a number not loaded at construction returns
                // silently.
                ParkLot model = _lots.FirstOrDefault(i => i.No == pls.ParkLotNo);
                if (model == null)
                {
                    return;
                }
                model.Status = pls.Status;

                // Work is done only when the model reports StateChanged after the assignment, so
                // repeated events with the same status write nothing and notify no one.
                if (model.StateChanged)
                {
                    this._service.UpdateDynamicStatus(new ParkLot[] { model });
                    //取消收费引导屏车位满的停留时间
                    foreach (LedBase led in model.Leds)
                    {
                        // Each of the lot's LEDs is given SetDisplay(false, null) before clients
                        // are notified.
                        led.SetDisplay(false, null);
                    }
                    //车位变化，需要通知客户端
                    OnChanged(new ParkLot[] { model }, model.Leds, null);
                }
            }
            catch (Exception ex)
            {
                Log.Error("更新车位状态时出现错误。", ex);
            }
        }

        /// <summary>
        /// 根据IP和LPort查询获取对应车位
        /// </summary>
        /// <param name="nLane">The nLane<see cref="int"/></param>
        /// <param name="pls">The pls<see cref="PLS_ParkLotStatus"/></param>
        /// <param name="entity">The entity<see cref="ParkLotDetectionDevEx"/></param>
        private void GetPLS(int nLane, ref PLS_ParkLotStatus pls, ParkLotDetectionDevEx entity)
        {
            try
            {
                // A missing device-and-lane mapping makes devItem null, so the next line throws
                // and leaves pls unchanged. Duplicate mappings also throw, in SingleOrDefault.
                // Both are caught and logged below.
                PLS_ParkLotDetectionDevItem devItem = _devItems.SingleOrDefault(a => a.DevNo == entity.DevNo && a.Lane == nLane);
                pls = TordeNia.ParkLotSystem.BLL.PLS_ParkLotStatus.Instance().GetModel(devItem.ParkLotNo);
            }
            catch (Exception ex)
            {
                Log.Error("获取指定车位检测器对应的车位状态时出现错误。", ex);
            }
        }
    }
}
