/*
 * Takes one manual snapshot from the detection device of a parking lot and uploads the picture.
 * The constructor finds the lot's device item and device in two static lists loaded lazily through
 * BLL. It then logs in with DHClient, subscribes every channel to analyzer events, triggers a
 * manual snap and starts a timer of SnapWait seconds. IsFinally is raised in one of three ways: by
 * the analyzer callback, after it uploads the manual-snap picture into ImgPath and sets ResStaus
 * to 1; by the timer, with no picture; or at once when a lookup or login fails. Dispose stops the
 * timer and the subscriptions and logs out.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using DAHUASDK;
using TordeNia.ParkLotSystem.Interface;
using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.FileServer.REST.Model;
using TordeNia.ParkLotSystem.FileServer.REST.Service;
using TordeNia.ParkLotSystem.Common;

namespace TordeNia.ParkLotSystem.FileServer.ViewModels
{
    public class DFSnap : IDisposable
    {
        public int num = 0;

        /// <summary>
        /// Reads both cached lists and discards them, so their lazy loads run now rather than on
        /// the first lookup.
        /// </summary>
        public static void Init()
        {
            IList<PLS_ParkLotDetectionDevItem> devList = LstPLS_ParkLotDetectionDevItem;
            IList<PLS_ParkLotDetectionDev> devList1 = LstPLS_ParkLotDetectionDev;
        }

        private string parklotNo="";

        /// <summary>
        /// Shared by every instance; the getter below reloads it whenever it is null or empty, so a
        /// table with no rows is queried again on each access.
        /// </summary>
        public static IList<PLS_ParkLotDetectionDevItem> _lstPLS_ParkLotDetectionDevItem = new List<PLS_ParkLotDetectionDevItem>();
        public static IList<PLS_ParkLotDetectionDevItem> LstPLS_ParkLotDetectionDevItem
        {
            get
            {
                if (_lstPLS_ParkLotDetectionDevItem == null || _lstPLS_ParkLotDetectionDevItem.Count < 1)
                {
                    _lstPLS_ParkLotDetectionDevItem = BLL.PLS_ParkLotDetectionDevItem.Instance().GetListAll();
                }
                return _lstPLS_ParkLotDetectionDevItem;
            }
        }
        /// <summary>
        /// Same lazy cache for devices, filled by GetList rather than GetListAll.
        /// </summary>
        public static IList<PLS_ParkLotDetectionDev> _lstPLS_ParkLotDetectionDev = new List<PLS_ParkLotDetectionDev>();
        public static IList<PLS_ParkLotDetectionDev> LstPLS_ParkLotDetectionDev
        {
            get
            {
                if (_lstPLS_ParkLotDetectionDev == null || _lstPLS_ParkLotDetectionDev.Count < 1)
                {
                    _lstPLS_ParkLotDetectionDev = BLL.PLS_ParkLotDetectionDev.Instance().GetList();
                }
                return _lstPLS_ParkLotDetectionDev;
            }
        }
        /// <summary>
        /// SingleOrDefault gives null when no item has this ParkLotNo and throws
        /// InvalidOperationException when two or more do; in the constructor either case ends in
        /// its catch with IsFinally set.
        /// </summary>
        public static PLS_ParkLotDetectionDevItem GetParkLotDetectionDevItem(string ParklotNo)
        {
            return LstPLS_ParkLotDetectionDevItem.SingleOrDefault(a => a.ParkLotNo == ParklotNo);
        }
        /// <summary>
        /// Same lookup by DevNo; a null result makes Login fail on dev.IP, and that exception
        /// reaches the constructor's catch.
        /// </summary>
        public static PLS_ParkLotDetectionDev GetParkLotDetectionDev(string DevNo)
        {
            return LstPLS_ParkLotDetectionDev.SingleOrDefault(a => a.DevNo == DevNo);
        }
        /// <summary>
        /// Delegates passed to native code are kept in fields so they stay reachable as long as
        /// this instance, and the garbage collector cannot free a callback the SDK still calls.
        /// </summary>
        private fDisConnect disConnect;
        private fHaveReConnect onlineMsg;
        private fAnalyzerDataCallBack anaCallback;
        private NET_DEVICEINFO deviceInfo;
        /// <summary>
        /// One picture-load handle per device channel, filled by Login; 0 marks a channel whose
        /// subscription failed or was never made, and Dispose skips those.
        /// </summary>
        private int[] m_nRealLoadPics;
        /// <summary>
        /// 0 means not logged in; Dispose logs out only for a nonzero ID and then resets it to 0,
        /// so a second Dispose or LogOut does not log out again.
        /// </summary>
        private int m_nLoginID = 0;

        static int _SnapWait = -1;
        /// <summary>
        /// Seconds to wait for the snap picture, re-read from the SnapWait app setting on each
        /// access. A missing key throws on ToString and a non-number throws in Convert; both are
        /// swallowed and keep the previous value. Anything below 1 becomes 5: a first read of a
        /// missing key leaves -1 and yields 5, while "3" yields 3.
        /// </summary>
        public static int SnapWait
        {
            get
            {
                try
                {
                    _SnapWait = Convert.ToInt32(ConfigurationManager.AppSettings["SnapWait"].ToString());
                }
                catch
                {
                }
                if (_SnapWait < 1)
                {
                    _SnapWait = 5;
                }
                return _SnapWait;
            }
        }

        private System.Timers.Timer parklotStatusProcess = null;
        /// <summary>
        /// Completion flag, raised by the manual-snap callback, by the timeout timer, or by the
        /// constructor when lookup or login fails.
        /// </summary>
        public bool IsFinally = false;//是否完成
        /// <summary>
        /// Set to 1 only when the manual-snap picture arrived, even if its upload returned an empty
        /// path; stays 0 on timeout or failure.
        /// </summary>
        public int ResStaus = 0;//返回结果
        /// <summary>
        /// Upload path of the snap picture; stays empty on timeout, on failure, or when the upload
        /// threw.
        /// </summary>
        public string ImgPath = string.Empty;
        private PLS_ParkLotDetectionDevItem CurPLS_ParkLotDetectionDevItem = null;

        private DateTime curDt = new DateTime(2010, 1, 1);
        /// <summary>
        /// Each step has its own try, so a failure in one still lets the rest run; the timer is
        /// null when login failed, and that exception is swallowed here. The order is the timer,
        /// then every nonzero picture load, then logout.
        /// </summary>
        public void Dispose()
        {
            try
            {
                parklotStatusProcess.Stop();
            }
            catch (Exception)
            {
            }
            try
            {
                // m_nRealLoadPics is null when login failed before any subscription was attempted.
                if (m_nRealLoadPics != null)
                {
                    for (int i = 0; i < m_nRealLoadPics.Length; i++)
                    {
                        if (m_nRealLoadPics[i] != 0)
                        {
                            DHClient.DHStopLoadPic(m_nRealLoadPics[i]);
                        }
                    }
                }
            }
            catch
            {
            }
            try
            {
                if (m_nLoginID != 0)
                {
                    DHClient.DHLogout(m_nLoginID);

                    m_nLoginID = 0;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// One FileServices per instance, used only by UploadImg.
        /// </summary>
        FileServices fss=new FileServices();
        string _UploadImgDirc=string.Empty;
        /// <summary>
        /// Resolves to "snap", since the backing field starts empty and is assigned only here; it
        /// is passed as the directory argument of FileServices.UploadImg.
        /// </summary>
        private string UploadImgDirc
        {
            get
            {
                if (string.IsNullOrEmpty(_UploadImgDirc))
                {
                    if (string.IsNullOrEmpty(_UploadImgDirc))
                    {
                        _UploadImgDirc = "snap";
                    }
                }
                return _UploadImgDirc;
            }
        }
        /// <summary>
        /// Any exception from the upload, including reading ImgPath from a null result, is
        /// swallowed and gives an empty string.
        /// </summary>
        private string UploadImg(byte[] buf)
        {
            try
            {
                ResUploadImgModel resUploadImgModel = fss.UploadImg(buf, UploadImgDirc);
                return resUploadImgModel.ImgPath;
            }
            catch
            {
            }
            return "";
        }
        /// <summary>
        /// Joins the raw fields without zero padding, so a month of 5 prints as 5 rather than 05.
        /// </summary>
        private String UTCToString(NET_TIME_EX ex)
        {
            return ex.dwYear.ToString() + "-" + ex.dwMonth.ToString() + "-" + ex.dwDay.ToString() + " " + ex.dwHour.ToString() + ":" + ex.dwMinute.ToString() + ":" + ex.dwSecond.ToString();
        }
        /// <summary>
        /// Unmarshals pAlarmInfo into the struct matching dwAlarmType, copies out the common
        /// object, vehicle, time and lane fields, and builds a log text from them; it returns true
        /// for every input. Only the gate, junction and manual-snap branches read a confidence, so
        /// the others report 0.
        /// </summary>
        private bool GetStuObject(uint dwAlarmType, IntPtr pAlarmInfo, out DH_MSG_OBJECT stuObj, out DH_MSG_OBJECT vehicleObj,
            out NET_TIME_EX outUTC, out Int32 outlane, out String strMsg, out int nConfidence)
        {
            DH_MSG_OBJECT stObj = new DH_MSG_OBJECT();
            DH_MSG_OBJECT stuVehicle = new DH_MSG_OBJECT();
            NET_TIME_EX stuUTC = new NET_TIME_EX();
            int lane = 0;
            int confidence = 0;
            DH_EVENT_FILE_INFO stuFileInfo = new DH_EVENT_FILE_INFO();
            string msg = "未定义事件";
            // 交通卡口事件
            if (dwAlarmType == EventIvs.EVENT_IVS_TRAFFICGATE)
            {
                DEV_EVENT_TRAFFICGATE_INFO msgInfo = new DEV_EVENT_TRAFFICGATE_INFO();
                msgInfo = (DEV_EVENT_TRAFFICGATE_INFO)Marshal.PtrToStructure(pAlarmInfo, typeof(DEV_EVENT_TRAFFICGATE_INFO));
                stuObj = msgInfo.stuObject;
                vehicleObj = msgInfo.stuVehicle;
                outUTC = msgInfo.UTC;
                outlane = msgInfo.nLane;
                confidence = msgInfo.stuObject.nConfidence;
                stuFileInfo = msgInfo.stuFileInfo;
                msg = "交通卡口事件 UTC=" + UTCToString(msgInfo.UTC);
            }
            // 交通路口事件
            else if (dwAlarmType == EventIvs.EVENT_IVS_TRAFFICJUNCTION)
            {
                DEV_EVENT_TRAFFICJUNCTION_INFO msgInfo = new DEV_EVENT_TRAFFICJUNCTION_INFO();
                msgInfo = (DEV_EVENT_TRAFFICJUNCTION_INFO)Marshal.PtrToStructure(pAlarmInfo, typeof(DEV_EVENT_TRAFFICJUNCTION_INFO));
                stuObj = msgInfo.stuObject;
                vehicleObj = msgInfo.stuVehicle;
                outUTC = msgInfo.UTC;
                outlane = msgInfo.nLane;
                stuFileInfo = msgInfo.stuFileInfo;
                confidence = msgInfo.stuObject.nConfidence;
                msg = "交通路口事件UTC=" + UTCToString(msgInfo.UTC);
            }
            //交通事件处理 - 闯红灯事件
            else if (dwAlarmType == EventIvs.EVENT_IVS_TRAFFIC_RUNREDLIGHT)
            {
                DEV_EVENT_TRAFFIC_RUNREDLIGHT_INFO msgInfo = new DEV_EVENT_TRAFFIC_RUNREDLIGHT_INFO();
                msgInfo = (DEV_EVENT_TRAFFIC_RUNREDLIGHT_INFO)Marshal.PtrToStructure(pAlarmInfo, typeof(DEV_EVENT_TRAFFIC_RUNREDLIGHT_INFO));
                stuObj = msgInfo.stuObject;
                vehicleObj = msgInfo.stuVehicle;
                outUTC = msgInfo.UTC;
                outlane = msgInfo.nLane;
                stuFileInfo = msgInfo.stuFileInfo;
                msg = "交通违章-闯红灯事件UTC=" + UTCToString(msgInfo.UTC);
            }
            //交通事件处理 - 违章左转 
            else if (dwAlarmType == EventIvs.EVENT_IVS_TRAFFIC_TURNLEFT)
            {
                DEV_EVENT_TRAFFIC_TURNLEFT_INFO msgInfo = new DEV_EVENT_TRAFFIC_TURNLEFT_INFO();
                msgInfo = (DEV_EVENT_TRAFFIC_TURNLEFT_INFO)Marshal.PtrToStructure(pAlarmInfo, typeof(DEV_EVENT_TRAFFIC_TURNLEFT_INFO));
                stuObj = msgInfo.stuObject;
                vehicleObj = msgInfo.stuVehicle;
                outUTC = msgInfo.UTC;
                outlane = msgInfo.nLane;
                stuFileInfo = msgInfo.stuFileInfo;
                msg = "交通违章-违章左转UTC=" + UTCToString(msgInfo.UTC);
            }
            //交通事件处理 - 违章右转
            else if (dwAlarmType == EventIvs.EVENT_IVS_TRAFFIC_TURNRIGHT)
            {
                DEV_EVENT_TRAFFIC_TURNRIGHT_INFO msgInfo = new DEV_EVENT_TRAFFIC_TURNRIGHT_INFO();
                msgInfo = (DEV_EVENT_TRAFFIC_TURNRIGHT_INFO)Marshal.PtrToStructure(pAlarmInfo, typeof(DEV_EVENT_TRAFFIC_TURNRIGHT_INFO));
                stuObj = msgInfo.stuObject;
                vehicleObj = msgInfo.stuVehicle;
                outUTC = msgInfo.UTC;
                outlane = msgInfo.nLane;
                stuFileInfo = msgInfo.stuFileInfo;
                msg = "交通违章-违章右转UTC=" + UTCToString(msgInfo.UTC);
            }
            //交通事件处理 - 超速事件
            else if (dwAlarmType == EventIvs.EVENT_IVS_TRAFFIC_OVERSPEED)
            {
                DEV_EVENT_TRAFFIC_OVERSPEED_INFO msgInfo = new DEV_EVENT_TRAFFIC_OVERSPEED_INFO();
                msgInfo = (DEV_EVENT_TRAFFIC_OVERSPEED_INFO)Marshal.PtrToStructure(pAlarmInfo, typeof(DEV_EVENT_TRAFFIC_OVERSPEED_INFO));
                stuObj = msgInfo.stuObject;
                vehicleObj = msgInfo.stuVehicle;
                outUTC = msgInfo.UTC;
                outlane = msgInfo.nLane;
                stuFileInfo = msgInfo.stuFileInfo;
                msg = "交通违章-超速UTC=" + UTCToString(msgInfo.UTC);
            }
            //交通事件处理 - 低速事件
            else if (dwAlarmType == EventIvs.EVENT_IVS_TRAFFIC_UNDERSPEED)
            {
                DEV_EVENT_TRAFFIC_UNDERSPEED_INFO msgInfo = new DEV_EVENT_TRAFFIC_UNDERSPEED_INFO();
                msgInfo = (DEV_EVENT_TRAFFIC_UNDERSPEED_INFO)Marshal.PtrToStructure(pAlarmInfo, typeof(DEV_EVENT_TRAFFIC_UNDERSPEED_INFO));
                stuObj = msgInfo.stuObject;
                vehicleObj = msgInfo.stuVehicle;
                outUTC = msgInfo.UTC;
                outlane = msgInfo.nLane;
                stuFileInfo = msgInfo.stuFileInfo;
                msg = "交通违章-低速UTC=" + UTCToString(msgInfo.UTC);
            }
            //交通事件处理 - 手动抓拍
            else if (dwAlarmType == EventIvs.EVENT_IVS_TRAFFIC_MANUALSNAP)
            {
                DEV_EVENT_TRAFFIC_MANUALSNAP_INFO msgInfo = new DEV_EVENT_TRAFFIC_MANUALSNAP_INFO();
                msgInfo = (DEV_EVENT_TRAFFIC_MANUALSNAP_INFO)Marshal.PtrToStructure(pAlarmInfo, typeof(DEV_EVENT_TRAFFIC_MANUALSNAP_INFO));
                stuObj = msgInfo.stuObject;
                vehicleObj = msgInfo.stuVehicle;
                outUTC = msgInfo.UTC;
                outlane = msgInfo.nLane;
                confidence = msgInfo.stuObject.nConfidence;
                stuFileInfo = msgInfo.stuFileInfo;
                msg = "交通手动抓拍事件UTC=" + UTCToString(msgInfo.UTC);
            }
            //交通事件处理 - 停车事件
            else if (dwAlarmType == EventIvs.EVENT_IVS_TRAFFIC_PARKING)
            {
                DEV_EVENT_TRAFFIC_PARKING_INFO msgInfo = new DEV_EVENT_TRAFFIC_PARKING_INFO();
                msgInfo = (DEV_EVENT_TRAFFIC_PARKING_INFO)Marshal.PtrToStructure(pAlarmInfo, typeof(DEV_EVENT_TRAFFIC_PARKING_INFO));
                stuObj = msgInfo.stuObject;
                vehicleObj = msgInfo.stuVehicle;
                outUTC = msgInfo.UTC;
                outlane = msgInfo.nLane;
                stuFileInfo = msgInfo.stuFileInfo;
                msg = "交通违章停车UTC=" + UTCToString(msgInfo.UTC);
            }
            //交通事件处理 - 车位无车事件
            else if (dwAlarmType == EventIvs.EVENT_IVS_TRAFFIC_PARKINGSPACENOPARKING)
            {
                DEV_EVENT_TRAFFIC_PARKINGSPACENOPARKING_INFO msgInfo = new DEV_EVENT_TRAFFIC_PARKINGSPACENOPARKING_INFO();
                msgInfo = (DEV_EVENT_TRAFFIC_PARKINGSPACENOPARKING_INFO)Marshal.PtrToStructure(pAlarmInfo, typeof(DEV_EVENT_TRAFFIC_PARKINGSPACENOPARKING_INFO));
                stuObj = msgInfo.stuObject;
                vehicleObj = msgInfo.stuVehicle;
                outUTC = msgInfo.UTC;
                outlane = msgInfo.nLane;
                stuFileInfo = msgInfo.stuFileInfo;
                msg = "车位无车事件UTC=" + UTCToString(msgInfo.UTC);
            }
            //交通事件处理 - 车位有车事件
            else if (dwAlarmType == EventIvs.EVENT_IVS_TRAFFIC_PARKINGSPACEPARKING)
            {
                DEV_EVENT_TRAFFIC_PARKINGSPACEPARKING_INFO msgInfo = new DEV_EVENT_TRAFFIC_PARKINGSPACEPARKING_INFO();
                msgInfo = (DEV_EVENT_TRAFFIC_PARKINGSPACEPARKING_INFO)Marshal.PtrToStructure(pAlarmInfo, typeof(DEV_EVENT_TRAFFIC_PARKINGSPACEPARKING_INFO));
                stuObj = msgInfo.stuObject;
                vehicleObj = msgInfo.stuVehicle;
                outUTC = msgInfo.UTC;
                outlane = msgInfo.nLane;
                stuFileInfo = msgInfo.stuFileInfo;
                msg = "车位有车事件UTC=" + UTCToString(msgInfo.UTC);
            }
            //交通事件处理 - 不按照车道行驶事件
            else if (dwAlarmType == EventIvs.EVENT_IVS_TRAFFIC_WRONGROUTE)
            {
                DEV_EVENT_TRAFFIC_WRONGROUTE_INFO msgInfo = new DEV_EVENT_TRAFFIC_WRONGROUTE_INFO();
                msgInfo = (DEV_EVENT_TRAFFIC_WRONGROUTE_INFO)Marshal.PtrToStructure(pAlarmInfo, typeof(DEV_EVENT_TRAFFIC_WRONGROUTE_INFO));
                stuObj = msgInfo.stuObject;
                vehicleObj = msgInfo.stuVehicle;
                outUTC = msgInfo.UTC;
                outlane = msgInfo.nLane;
                stuFileInfo = msgInfo.stuFileInfo;
                msg = "不按车道行驶UTC=" + UTCToString(msgInfo.UTC);
            }
            //交通事件处理 - 逆行事件
            else if (dwAlarmType == EventIvs.EVENT_IVS_TRAFFIC_RETROGRADE)
            {
                DEV_EVENT_TRAFFIC_RETROGRADE_INFO msgInfo = new DEV_EVENT_TRAFFIC_RETROGRADE_INFO();
                msgInfo = (DEV_EVENT_TRAFFIC_RETROGRADE_INFO)Marshal.PtrToStructure(pAlarmInfo, typeof(DEV_EVENT_TRAFFIC_RETROGRADE_INFO));
                stuObj = msgInfo.stuObject;
                vehicleObj = msgInfo.stuVehicle;
                outUTC = msgInfo.UTC;
                outlane = msgInfo.nLane;
                stuFileInfo = msgInfo.stuFileInfo;
                msg = "逆行UTC=" + UTCToString(msgInfo.UTC);
            }
            //交通事件处理 - 压黄线事件
            else if (dwAlarmType == EventIvs.EVENT_IVS_TRAFFIC_OVERYELLOWLINE)
            {
                DEV_EVENT_TRAFFIC_OVERYELLOWLINE_INFO msgInfo = new DEV_EVENT_TRAFFIC_OVERYELLOWLINE_INFO();
                msgInfo = (DEV_EVENT_TRAFFIC_OVERYELLOWLINE_INFO)Marshal.PtrToStructure(pAlarmInfo, typeof(DEV_EVENT_TRAFFIC_OVERYELLOWLINE_INFO));
                stuObj = msgInfo.stuObject;
                vehicleObj = msgInfo.stuVehicle;
                outUTC = msgInfo.UTC;
                outlane = msgInfo.nLane;
                stuFileInfo = msgInfo.stuFileInfo;
                msg = "压黄线UTC=" + UTCToString(msgInfo.UTC);
            }
            //交通事件处理 - 线圈事件，压车道线（压白线）
            else if (dwAlarmType == EventIvs.EVENT_IVS_TRAFFIC_OVERLINE)
            {
                DEV_EVENT_TRAFFIC_OVERLINE_INFO msgInfo = new DEV_EVENT_TRAFFIC_OVERLINE_INFO();
                msgInfo = (DEV_EVENT_TRAFFIC_OVERLINE_INFO)Marshal.PtrToStructure(pAlarmInfo, typeof(DEV_EVENT_TRAFFIC_OVERLINE_INFO));
                stuObj = msgInfo.stuObject;
                vehicleObj = msgInfo.stuVehicle;
                outUTC = msgInfo.UTC;
                outlane = msgInfo.nLane;
                stuFileInfo = msgInfo.stuFileInfo;
                msg = "压车道线（压白线）UTC=" + UTCToString(msgInfo.UTC);
            }
            //交通事件处理 - 违章变道
            else if (dwAlarmType == EventIvs.EVENT_IVS_TRAFFIC_CROSSLANE)
            {
                DEV_EVENT_TRAFFIC_CROSSLANE_INFO msgInfo = new DEV_EVENT_TRAFFIC_CROSSLANE_INFO();
                msgInfo = (DEV_EVENT_TRAFFIC_CROSSLANE_INFO)Marshal.PtrToStructure(pAlarmInfo, typeof(DEV_EVENT_TRAFFIC_CROSSLANE_INFO));
                stuObj = msgInfo.stuObject;
                vehicleObj = msgInfo.stuVehicle;
                outUTC = msgInfo.UTC;
                outlane = msgInfo.nLane;
                stuFileInfo = msgInfo.stuFileInfo;
                msg = "违章变道UTC=" + UTCToString(msgInfo.UTC);
            }
            //交通事件处理 - 黄牌车占道事件
            else if (dwAlarmType == EventIvs.EVENT_IVS_TRAFFIC_YELLOWPLATEINLANE)
            {
                DEV_EVENT_TRAFFIC_YELLOWPLATEINLANE_INFO msgInfo = new DEV_EVENT_TRAFFIC_YELLOWPLATEINLANE_INFO();
                msgInfo = (DEV_EVENT_TRAFFIC_YELLOWPLATEINLANE_INFO)Marshal.PtrToStructure(pAlarmInfo, typeof(DEV_EVENT_TRAFFIC_YELLOWPLATEINLANE_INFO));
                stuObj = msgInfo.stuObject;
                vehicleObj = msgInfo.stuVehicle;
                outUTC = msgInfo.UTC;
                outlane = msgInfo.nLane;
                stuFileInfo = msgInfo.stuFileInfo;
                msg = "交通违章-黄牌车占道事件UTC=" + UTCToString(msgInfo.UTC);
            }
            else
            {
                // Unknown event types return default structs and lane 0, and the message carries
                // the raw type number.
                stuObj = stObj;
                vehicleObj = stuVehicle;
                outUTC = stuUTC;
                outlane = 0; // 车道默认设为0
                msg = "未处理事件dwAlarmType = " + dwAlarmType.ToString();
            }
            nConfidence = confidence;
            // The unhandled-event marker text in msg decides whether the group, image index,
            // confidence and plate details are appended, so unknown types skip the decoding below.
            if (!msg.Contains("未处理事件"))
            {
                msg += ";组编号GroupID = " + stuFileInfo.nGroupId + ";图片组总数bount = " + stuFileInfo.bCount + ";当前图片序号bIndex=" + stuFileInfo.bIndex
                    + ";置信度 =  " + confidence;
                try
                {
                    // szText is a byte buffer decoded as GB2312 and cut at the first NUL; Split
                    // always returns at least one element, so the plate part is appended even when
                    // it is empty.
                    String strPlateText = Encoding.GetEncoding("gb2312").GetString(stuObj.szText);
                    String strContent = strPlateText;
                    string[] eventTypeNames = strContent.Split('\0');
                    if (eventTypeNames.Length > 0)
                    {
                        msg += ";车牌号 = " + eventTypeNames[0];
                    }

                    String strVehicleText = Encoding.GetEncoding("gb2312").GetString(vehicleObj.szText);
                    strContent = strVehicleText;
                    eventTypeNames = strContent.Split('\0');
                    if (eventTypeNames.Length > 0)
                    {
                        // Unlike the plate, the vehicle text is appended only when non-empty. A
                        // decoding exception is swallowed, and msg keeps what was built so far.
                        if (!eventTypeNames[0].Equals(""))
                        {
                            msg += ";车标 = " + eventTypeNames[0];
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                }
            }
            strMsg = msg;
            return true;
        }

        /// <summary>
        /// Timeout handler: stops the timer so it acts once despite AutoReset, then raises
        /// IsFinally without touching ImgPath or ResStaus, leaving them empty and 0 unless the
        /// picture already came.
        /// </summary>
        private void ParklotStatusProcess(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                parklotStatusProcess.Stop();
            }
            catch (Exception ex)
            {
            }
            IsFinally = true;
        }
        /// <summary>
        /// Calls DHInit on every construction, then resolves the lot's device item and device and
        /// logs in; any exception from these steps, including null lookups, is logged and ends the
        /// snap with IsFinally set.
        /// </summary>
        public DFSnap(string ParklotNo)
        {
            try
            {
                this.parklotNo = ParklotNo;
                m_nLoginID = 0;
                disConnect = new fDisConnect(DisConnectEvent);
                bool initialized = DHClient.DHInit(disConnect, IntPtr.Zero);
                anaCallback = new fAnalyzerDataCallBack(AnalyzerDataCallBackEvent);
                CurPLS_ParkLotDetectionDevItem = GetParkLotDetectionDevItem(ParklotNo);
                // Login returns the login ID when every channel subscribed, otherwise 0; only a
                // positive ID leads to the snap and the timer.
                int res = Login(GetParkLotDetectionDev(CurPLS_ParkLotDetectionDevItem.DevNo));
                //登陆
                if (res > 0)
                {
                    // The snap is triggered before the timer exists; its picture comes back later
                    // through AnalyzerDataCallBackEvent.
                    HandSnap();
                    parklotStatusProcess = new System.Timers.Timer();

                    // SnapWait is in seconds, so 5 gives 5000 ms before the timer gives up on the
                    // picture.
                    parklotStatusProcess.Interval = 1000 * SnapWait;
                    parklotStatusProcess.Enabled = true;
                    parklotStatusProcess.Elapsed += new System.Timers.ElapsedEventHandler(ParklotStatusProcess);
                    parklotStatusProcess.AutoReset = true;
                    //跟进Timer状态开始计数
                    parklotStatusProcess.Start();
                }
                else
                {
                    // Without a login no picture can come, so the snap is finished at once with
                    // ResStaus 0.
                    IsFinally = true;
                }
            }
            catch (Exception ex)
            {
                Log.Error("DFSnap:",ex);
                IsFinally = true;
            }
        }
        ~DFSnap()
        {

        }
        /// <summary>
        /// Logs in with the device's address and credentials, then subscribes every channel
        /// reported in byChanNum to all analyzer events with anaCallback. The first channel that
        /// fails, or any exception while subscribing, logs out and returns 0; handles already
        /// obtained stay in m_nRealLoadPics.
        /// </summary>
        public int Login(PLS_ParkLotDetectionDev dev)
        {
            Log.Info(parklotNo + "请求登陆开始:");
            deviceInfo = new NET_DEVICEINFO();
            int nError = 0;
            // dev.Port is converted to ushort for the SDK call; a value outside 0–65535 makes
            // Convert throw before the login is attempted.
            m_nLoginID = DHClient.DHLogin(dev.IP, Convert.ToUInt16(dev.Port), dev.UserName, dev.PW, out deviceInfo, out nError);

            Log.Info(parklotNo + "请求登陆成功:"+m_nLoginID);
            if (m_nLoginID != 0)
            {
                try
                {
                    // byChanNum sizes the handle array; for example, 2 channels give two
                    // subscriptions, on channels 0 and 1.
                    m_nRealLoadPics = new int[deviceInfo.byChanNum];
                    for (int i = 0; i < m_nRealLoadPics.Length; i++)
                    {
                        m_nRealLoadPics[i] = DHClient.DHRealLoadPicture(m_nLoginID, i, DAHUASDK.EventIvs.EVENT_IVS_ALL, anaCallback, 0);
                        if (m_nRealLoadPics[i] == 0)
                        {
                            //订阅失败,直接退出
                            Log.Error(parklotNo + "订阅失败:" + m_nLoginID +",i="+i);
                            DHClient.DHLogout(m_nLoginID);
                            return 0;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("订阅时出现错误:" ,ex);
                    DHClient.DHLogout(m_nLoginID);
                    return 0;
                }
                return m_nLoginID;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// 登出踢出线程
        /// </summary>
        public void LogOut()
        {
            Dispose();
        }
        /// <summary>
        /// 手动抓拍
        /// </summary>
        public void HandSnap()
        {
            // Only channel 0 is asked to snap. The parameter struct is copied into unmanaged
            // memory of its own size, passed with a 3000 wait value, and freed once the call
            // returns; the picture itself arrives through the callback.
            MANUAL_SNAP_PARAMETER msp;
            msp = new MANUAL_SNAP_PARAMETER();
            msp.nChannel = 0;
            IntPtr pParam = Marshal.AllocHGlobal(Marshal.SizeOf(msp));
            Marshal.StructureToPtr(msp, pParam, false);
            bool snapped = DHClient.DHControlDevice(m_nLoginID, CtrlType.DH_MANUAL_SNAP, pParam, 3000);
            Marshal.FreeHGlobal(pParam);
        }

        void DisConnectEvent(Int32 lLoginID, StringBuilder pchDVRIP, Int32 nDVRPort, IntPtr dwUser)
        {

        }
        /// <summary>
        /// 异步回调函数
        /// </summary>
        /// <param name="lAnalyzerHandle"></param>
        /// <param name="dwAlarmType"></param>
        /// <param name="pAlarmInfo"></param>
        /// <param name="pBuffer"></param>
        /// <param name="dwBufSize"></param>
        /// <param name="dwUser"></param>
        /// <param name="nSequence"></param>
        /// <param name="reserved"></param>
        /// <returns></returns>
        int AnalyzerDataCallBackEvent(int lAnalyzerHandle, uint dwAlarmType, IntPtr pAlarmInfo, IntPtr pBuffer, uint dwBufSize, uint dwUser, int nSequence, IntPtr reserved)
        {
            if (dwBufSize == 0)
            {
                return 1;
            }
            if (dwAlarmType == DAHUASDK.EventIvs.EVENT_IVS_TRAFFIC_MANUALSNAP)
            {
                byte[] picBuf = new byte[dwBufSize];
                Log.Info(parklotNo + "手动抓拍返回处理。");
                // The picture is copied into a managed array because UploadImg takes a byte array,
                // and dwBufSize is cast to int for Marshal.Copy. The upload runs here
                // synchronously, and ImgPath is assigned before IsFinally and ResStaus are set.
                Marshal.Copy(pBuffer, picBuf, 0, (int)dwBufSize);
                ImgPath = UploadImg(picBuf);
                IsFinally = true;
                ResStaus = 1;
                Log.Info(parklotNo + "手动抓拍返回处理图片结束:" + ImgPath);
            }

            return 1;
        }
    }
}
