/*
 * Sends raw byte commands to display screens through the serial pass-through of networked
 * detection devices, using CHCNetSDK. Setup runs once on first use: the SDK is initialised, the
 * device list is loaded lazily from the database, each device is wrapped and logged in, and a
 * serial channel handle is kept for each login that succeeds. SetPlay triggers that setup, finds
 * the device by IP, retries a failed login, sends the bytes, logs the result and may then pause.
 * All working state is static, so every instance and every caller share the same devices and
 * handles.
 */
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.Entity;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace TordeNia.ParkLotSystem.Server.Video485.hk
{
    public class Video485strapper
    {
        private static string strErr;
        private static bool _IsInit = false;
        /// <summary>
        /// 异常消息报警上传
        /// </summary>
        private static CHCNetSDK.MSGCallBack m_falarmData = null;
        private static int iListenHandle = -1;//报警监听句柄

        /// <summary>
        /// 句柄
        /// </summary>
        private static int[] m_lAlarmHandle = new int[254];
        /// <summary>
        /// Holds the last SDK error code read after a failed login or send. It is shared across all
        /// devices, so it only reflects the most recent failure.
        /// </summary>
        private static uint iLastErr = 0;

        private static IList<PLS_ParkLotDetectionDev> _PLS_ParkLotDetectionDev = new List<PLS_ParkLotDetectionDev>();
        /// <summary>
        /// Queries the database when the cached list is null or empty. A database that returns no
        /// rows is therefore queried again on every read.
        /// </summary>
        public static IList<PLS_ParkLotDetectionDev> PLS_ParkLotDetectionDev
        {
            get
            {
                if (_PLS_ParkLotDetectionDev == null || _PLS_ParkLotDetectionDev.Count < 1)
                {
                    int NoOfPage = 0;
                    // Keeps only detectors whose number matches an LED node number. It also drops
                    // virtual devices created for parking-space groups, since the screen has no
                    // such detector.
                    string queryStr = " where  devno in (select NodeNo from PLS_LedInfo ) " //车位检测器跟LED相同编号，表示屏幕是串口设备
                        + " and isnull(IsGroupDev,'') <>'true'"; //车位分组时添加的虚拟设备，实际屏幕那边没有这个检测器，所以这里把他过虑掉
                    // A page size of int.MaxValue with page 1 returns every matching row in one
                    // page. NoOfPage is required by GetList's signature.
                    _PLS_ParkLotDetectionDev = BLL.PLS_ParkLotDetectionDev.Instance().GetList(int.MaxValue, 1, queryStr, "", ref NoOfPage);
                }
                return _PLS_ParkLotDetectionDev;
            }
        }

        public static string DeviceConnectUserName
        {
            get
            {
                // The value is read from app settings on first access and cached. A blank
                // configured value is read again on every access.
                if (string.IsNullOrWhiteSpace(_DeviceConnectUserName))
                {
                    _DeviceConnectUserName = System.Configuration.ConfigurationManager.AppSettings["DeviceConnectUserName"].ToString();
                }
                return _DeviceConnectUserName;
            }
        }

        public static string DeviceConnectPW
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_DeviceConnectPW))
                {
                    _DeviceConnectPW = System.Configuration.ConfigurationManager.AppSettings["DeviceConnectPW"].ToString();
                }
                return _DeviceConnectPW;
            }
        }

        private static string _DeviceConnectUserName = null;
        private static string _DeviceConnectPW = null;

        public IList<PLS_ParkLotDetectionDevItem> ParkLotDetectionDevItems = new List<PLS_ParkLotDetectionDevItem>();

        /// <summary>
        /// 指定相机对应的最新的已启用的车位查询指令
        /// </summary>
        public IList<PLS_ParkLotStatus> ParkLotStatus = new List<PLS_ParkLotStatus>();

        public Video485strapper()
        {

        }

        /// <summary>
        /// Stops the serial channel of every camera in the shared static list, but only when the
        /// runtime is shutting down, because that list belongs to the class and not to this instance.
        /// </summary>
        ~Video485strapper()
        {
            try
            {
                if (!Environment.HasShutdownStarted)
                {
                    return;
                }
                foreach (var item in ParkLotDetectionDevExLst)
                {
                    TordeNia.ParkLotSystem.Server.Video485.hk.CHCNetSDK.NET_DVR_SerialStop(item.lAnalyzerHandle);
                }
                ParkLotDetectionDevExLst = null;
            }
            catch
            {

            }
        }

        public static object objINit = new object();

        /// <summary>
        /// SetPlay calls this before every send, so setup happens on first use. Init only runs
        /// while the flag is still false.
        /// </summary>
        public static void IsInit()
        {
            if (!_IsInit)
            {
                lock (objINit)
                {
                    Init();
                    // Init sets the flag only when it completes, so a failed setup is retried on
                    // the next call.
                }
            }
        }

        public static IList<ParkLotDetectionDevEx485> ParkLotDetectionDevExLst = new List<ParkLotDetectionDevEx485>();

        public static void Init()
        {
            try
            {
                // If the SDK fails to start, Init returns without setting the flag, so the next
                // IsInit call tries the whole setup again.
                bool isInitSuccess = CHCNetSDK.NET_DVR_Init();

                if (!isInitSuccess)
                {
                    return;
                }
                CHCNetSDK.NET_DVR_SetLogToFile(3, @"C:\SdkLog\", true);

                // The device list is rebuilt from scratch each time Init runs. Any handles held in
                // a previous list are no longer reachable through this field.
                ParkLotDetectionDevExLst = new List<ParkLotDetectionDevEx485>();
                ParkLotDetectionDevEx485 item;
                foreach (var o in PLS_ParkLotDetectionDev)
                {
                    item = new ParkLotDetectionDevEx485(o);
                    ParkLotDetectionDevExLst.Add(item);
                }

                // Logins happen before the flag is set. An exception thrown here leaves the flag
                // false, so setup is retried on a later call.
                Exec();
                _IsInit = true;
            }
            catch (Exception ex)
            {
                Log.Error("485透传数据到指定IP的显示屏初始化时出现错误：", ex);
            }
        }

        public static void Exec()
        {
            if (ParkLotDetectionDevExLst != null && ParkLotDetectionDevExLst.Count > 0)
            {
                for (int i = 0; i < ParkLotDetectionDevExLst.Count; i++)
                {
                    // Only entries with LoginID below 1 are logged in. Each login has its own try
                    // block, so one unreachable device does not stop the rest.
                    if (ParkLotDetectionDevExLst[i].LoginID < 1)
                    {
                        try
                        {
                            // The returned wrapper replaces the list entry. This keeps the list in
                            // step with the LoginID and handle that Login sets.
                            ParkLotDetectionDevExLst[i] = Login(ParkLotDetectionDevExLst[i]);
                        }
                        catch (Exception ex)
                        {
                            Log.Error("Video485strapper 164 登录指定车位检测器时出现错误。", ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Logs in with the shared configured credentials and records the login ID. On failure the
        /// ID stays negative and the SDK error is logged. On success a serial channel is opened
        /// with no receive callback, and its handle is stored for SetPlay.
        /// </summary>
        public static ParkLotDetectionDevEx485 Login(ParkLotDetectionDevEx485 ItemEx485)
        {
            //登录设备 Login the device
            string m_strIP = ItemEx485.IP;
            Int16 m_nPort = (Int16)ItemEx485.Port;
            string m_strUsername = DeviceConnectUserName;
            string m_strPassword = DeviceConnectPW;

            CHCNetSDK.NET_DVR_DEVICEINFO_V30 DeviceInfo = new CHCNetSDK.NET_DVR_DEVICEINFO_V30();
            ItemEx485.LoginID = CHCNetSDK.NET_DVR_Login_V30(m_strIP, m_nPort, m_strUsername, m_strPassword, ref DeviceInfo);
            if (ItemEx485.LoginID < 0)
            {
                iLastErr = CHCNetSDK.NET_DVR_GetLastError();
                Log.Error(string.Format("登陆失败:{0}", ItemEx485.IP + "," + iLastErr + ",hcVideo485strapper.cs"));
                return ItemEx485;
            }
            else
            {
                // The handle is stored only after a successful login. SetPlay sends only when this
                // handle is above -1.
                ItemEx485.lAnalyzerHandle = (int)CHCNetSDK.NET_DVR_SerialStart(ItemEx485.LoginID, 2, null, 0);
                return ItemEx485;
            }
        }

        /// <summary>
        /// Writes the serial handle and the received text to the debug log, and does nothing else.
        /// </summary>
        public static void SERIALDATACALLBACK(int lSerialHandle, string pRecvDataBuffer, uint dwBufSize, uint dwUser)
        {
            Log.Debug(string.Format("回调:{0}\t{1}", lSerialHandle, pRecvDataBuffer + ",hcVideo485strapper.cs"));
        }

        /// <summary>
        /// 发送485透传指令
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool SetPlay(string ip, byte[] data)
        {
            bool isSucess = false;
            IsInit();
            try
            {
                // SingleOrDefault throws if two devices share an IP. The catch below logs it, and
                // the method returns false.
                ParkLotDetectionDevEx485 item = ParkLotDetectionDevExLst.SingleOrDefault(w => w.IP == ip);
                if (item != null && !string.IsNullOrWhiteSpace(item.DevNo))
                {
                    // A device whose earlier login failed gets one more login attempt here, before
                    // the handle check.
                    if (item.LoginID < 0)
                    {
                        Login(item);
                    }
                }
                if (item != null && item.lAnalyzerHandle > -1)
                {
                    isSucess = TordeNia.ParkLotSystem.Server.Video485.hk.CHCNetSDK.NET_DVR_SerialSend(item.lAnalyzerHandle, 1, data, (uint)data.Length);

                    string logStr = "";
                    // Each byte is turned into the character with that code only for the log line.
                    // For example, bytes 0x41 and 0x42 are logged as "AB".
                    foreach (var o in data)
                    {
                        logStr += char.ConvertFromUtf32(o);
                    }

                    if (!isSucess)
                    {
                        Log.Error(string.Format("发送485数据失败:{0}", ip + "," + logStr + ",hcVideo485strapper.cs"));

                        iLastErr = TordeNia.ParkLotSystem.Server.Video485.hk.CHCNetSDK.NET_DVR_GetLastError();

                        Log.Error(string.Format("登陆失败:{0}", ip + "," + iLastErr + ",hcVideo485strapper.cs"));
                    }
                    else
                    {
                        Log.Info(string.Format("发送485数据成功:{0}", ip + "," + logStr + ",hcVideo485strapper.cs"));
                    }

                    // The pause happens after every send attempt that reached the SDK, whether it
                    // succeeded or failed. Consecutive sends are spaced by this many milliseconds,
                    // and a value of 0 or less disables the pause.
                    var TransComInterval = Convert.ToInt32(ConfigurationManager.AppSettings["TransComInterval"].ToString());
                    if (TransComInterval > 0)
                    {
                        System.Threading.Thread.Sleep(TransComInterval);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("指定相机通过485透传数据到显示屏时出现错误：", ex);
            }
            // The method returns false when no device matches the IP, when the device has no valid
            // handle, or when an exception was caught.
            return isSucess;
        }

        /// <summary>
        /// The body is empty, so any disconnect notification that reaches this method is ignored.
        /// </summary>
        private static void DisConnectCallBack(IntPtr lLoginID, IntPtr pchDVRIP, int nDVRPort, IntPtr dwUser)
        {

        }
    }
}
