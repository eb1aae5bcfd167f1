/*
 * Sends byte data to display screens wired to the RS-485 port of parking cameras by logging into
 * the camera through the NetSDK client, opening its transparent serial channel and writing the
 * bytes. IsInit runs Init once under a lock; Init starts the SDK and builds one
 * ParkLotDetectionDevEx485 per device row loaded from the database. SetPlay finds a camera by IP
 * and, under a second lock, runs Login, the send and then Logout, so each send is a full session.
 * Login and Logout run the blocking SDK call on a worker thread and poll a static status flag
 * every 20 ms until it changes or DeviceConnectTimeout seconds pass. The SDK handles, the device
 * list and the status flags are all static and shared by every caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using TordeNia.ParkLotSystem.Entity;
using System.Configuration;
using TordeNia.ParkLotSystem.Server.Video485.dh;
using TordeNia.ParkLotSystem.Common;
using NetSDKCS;

namespace TordeNia.ParkLotSystem.Server.Video485.dh
{
    public class Video485strapper
    {
        /// <summary>
        /// Guards the one-time check in IsInit; callers that arrive while Init is running block
        /// here until it finishes.
        /// </summary>
        public static object objINit = new object();


        #region 降低内存

        /// <summary>
        /// Finalizer: the device list and the SDK are static, so finalizing any instance clears the
        /// list and shuts the SDK down for every caller of this class, then forces a collection.
        /// </summary>
        ~Video485strapper()
        {
            try
            {
                Video485strapper.ParkLotDetectionDevExLst = null;
            }
            catch
            {
            }
            try
            {
                NETClient.Cleanup();
            }
            catch (Exception exc)
            {
            }
            GC.Collect();
        }

        #endregion

        #region 对相机进行监控的SDK信息

        //设备信息扩展
        private static NET_DEVICEINFO_Ex m_DeviceInfo = new NET_DEVICEINFO_Ex();
        //注册掉线回调
        private static fDisConnectCallBack m_DisConnectHandle = null;
        //注册透明串口数据回调
        private static fTransComCallBack fTransComCBHandle = null;
        //登录句柄
        private static IntPtr m_LoginHandle = IntPtr.Zero;

        #endregion

        #region 初始化相机监控启动器
        /// <summary>
        /// Set inside IsInit under objINit and cleared again when Init fails, so a failed Init is
        /// run again on the next call.
        /// </summary>
        private static bool _IsInit = false;

        /// <summary>
        /// Cached config values; the getters below reread AppSettings while the cached value is
        /// null, empty or whitespace, so a blank setting is looked up again on every access.
        /// </summary>
        private static string _DeviceConnectUserName;
        private static string _DeviceConnectPW;

        /// <summary>
        /// 获取设备登录用户名
        /// </summary>
        public static string DeviceConnectUserName
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_DeviceConnectUserName))
                {
                    _DeviceConnectUserName = ConfigurationManager.AppSettings["DeviceConnectUserName"].ToString();
                }
                return _DeviceConnectUserName;
            }
        }
        /// <summary>
        /// 获取设备登录用户密码
        /// </summary>
        public static string DeviceConnectPW
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_DeviceConnectPW))
                {
                    _DeviceConnectPW = ConfigurationManager.AppSettings["DeviceConnectPW"].ToString();
                }
                return _DeviceConnectPW;
            }
        }
        private static IList<PLS_ParkLotDetectionDev> _PLS_ParkLotDetectionDev = new List<PLS_ParkLotDetectionDev>();
        /// <summary>
        /// 获取所有检测设备
        /// </summary>
        public static IList<PLS_ParkLotDetectionDev> PLS_ParkLotDetectionDev
        {
            get
            {
                // Reloads whenever the cache is null or empty, so a query that returns no rows is
                // repeated on every access instead of being cached.
                if (_PLS_ParkLotDetectionDev == null || _PLS_ParkLotDetectionDev.Count < 1)
                {
                    int count = 0;
                    // Keeps only devices whose devno appears as a NodeNo in PLS_LedInfo and whose
                    // IsGroupDev is not 'true'; a NULL IsGroupDev counts as '' and is kept.
                    string where = " where  devno in (select NodeNo from PLS_LedInfo )  and isnull(IsGroupDev,'') <>'true'";
                    // Page size int.MaxValue with page 1 asks for every matching row in one page;
                    // count receives the total by ref and is not used here.
                    _PLS_ParkLotDetectionDev = BLL.PLS_ParkLotDetectionDev.Instance().GetList(int.MaxValue, 1, where, "", ref count);

                }
                return _PLS_ParkLotDetectionDev;
            }
        }
        public IList<PLS_ParkLotDetectionDevItem> ParkLotDetectionDevItems = new List<PLS_ParkLotDetectionDevItem>();
        public IList<PLS_ParkLotStatus> ParkLotStatus = new List<PLS_ParkLotStatus>();

        /// <summary>
        /// One wrapper per device, replaced as a whole by Init; Exec and Login update its entries,
        /// and SetPlay looks cameras up in it by IP.
        /// </summary>
        public static IList<ParkLotDetectionDevEx485> ParkLotDetectionDevExLst = new List<ParkLotDetectionDevEx485>();

        private static int? _deviceConnectTimeout = null;
        /// <summary>
        /// 尝试连接相机超时时间（秒）
        /// </summary>
        public static int DeviceConnectTimeout
        {
            get
            {
                if (!_deviceConnectTimeout.HasValue)
                {
                    // The default is set before parsing, so a missing, empty or non-numeric
                    // setting leaves 30; for example "45" gives 45, and the login wait loop then
                    // allows 45000 ms.
                    _deviceConnectTimeout = 30; //默认30秒
                    try
                    {
                        if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["DeviceConnectTimeout"]))
                        {
                            _deviceConnectTimeout = int.Parse(ConfigurationManager.AppSettings["DeviceConnectTimeout"]);
                        }
                    }
                    catch (Exception ex)
                    {

                    }
                }
                return _deviceConnectTimeout.Value;
            }
        }

        /// <summary>
        /// True only when the setting is exactly "1"; it is read from config on each access and
        /// never cached.
        /// </summary>
        public static bool EnableRebootOnDeviceLoginFailed
        {
            get
            {
                return "1".Equals(ConfigurationManager.AppSettings["EnableRebootOnDeviceLoginFailed"]);
            }
        }

        /// <summary>
        /// 对相机进行监控的启动器
        /// </summary>
        public Video485strapper()
        {
        }

        /// <summary>
        /// The flag is set before Init runs, so the lock and flag let one caller at a time run Init
        /// while the others wait and then skip it.
        /// </summary>
        public static void IsInit()
        {
            lock (objINit)
            {
                if (!_IsInit)
                {
                    _IsInit = true;
                    Init();
                }
            }
        }
        /// <summary>
        /// /启动相机监控设备
        /// </summary>
        public static void Init()
        {
            try
            {
                // InitSDK catches its own errors, so a failed SDK start does not stop the device
                // list from being built; it only clears _IsInit, and a later IsInit call then runs
                // Init again.
                InitSDK();
                //初始化 停车管理相机
                Video485strapper.ParkLotDetectionDevExLst = new List<ParkLotDetectionDevEx485>();
                // Each row read through the PLS_ParkLotDetectionDev property becomes a new wrapper
                // in the freshly assigned list, so login state from an earlier Init is not carried
                // over.
                ParkLotDetectionDevEx485 parkLotDetectionDevEx;
                foreach (var ParkLotDetectionDevItem in PLS_ParkLotDetectionDev)
                {
                    parkLotDetectionDevEx = new ParkLotDetectionDevEx485(ParkLotDetectionDevItem);
                    Video485strapper.ParkLotDetectionDevExLst.Add(parkLotDetectionDevEx);
                }

            }
            catch (Exception ex)
            {
                _IsInit = false;
                Log.Error("对相机进行监控的启动器初始化时出现错误：", ex);
            }
        }

        private static void InitSDK()
        {
            try
            {
                // The delegate is kept in a static field so it stays reachable while native code
                // may call it; DisConnectCallBack is empty, so dropped connections are not acted
                // on here.
                m_DisConnectHandle = new fDisConnectCallBack(DisConnectCallBack);
                NETClient.Init(m_DisConnectHandle, IntPtr.Zero);
            }
            catch (Exception ex)
            {
                _IsInit = false;
                Log.Error("初始化相机SDK时出现错误：", ex);
            }
        }

        #endregion

        private static void TransComCallBack(IntPtr lLoginID, IntPtr lTransComChannel, IntPtr pBuffer, uint dwBufSize, IntPtr dwUser)
        {

        }

        /// <summary>
        /// /登录所有相机
        /// </summary>
        public static void Exec()
        {
            try
            {
                if (ParkLotDetectionDevExLst != null
                    && ParkLotDetectionDevExLst.Count > 0)
                {
                    for (int i = 0; i < ParkLotDetectionDevExLst.Count; i++)
                    {
                        // Only wrappers without a login handle are logged in; Login returns the
                        // object it is given, so the assignment leaves the same entry in place.
                        if (IntPtr.Zero == ParkLotDetectionDevExLst[i].m_LoginHandle)
                        {
                            ParkLotDetectionDevExLst[i] = Login(ParkLotDetectionDevExLst[i]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("登录所有相机时出现错误：", ex);
            }
        }

        /// <summary>
        /// Written by the LoginWork thread and polled by Login; because it is static, it can track
        /// only one login at a time.
        /// </summary>
        private static int _connectPassed = -1;
        /// <summary>
        /// /登录相机
        /// </summary>
        /// <param name="dev"></param>
        public static ParkLotDetectionDevEx485 Login(ParkLotDetectionDevEx485 dev)
        {
            try
            {
                Log.Debug(string.Format("准备登录相机:IP={0},Name={1},MapNo={2}。", dev.IP, dev.FullName, dev.MapNo));
                // The static handle and flag are reset before the worker starts, so a value left
                // over from a previous camera is not read as this login's result.
                m_LoginHandle = IntPtr.Zero;
                _connectPassed = -1; //-1:表示未知；0：失败；1：成功
                Thread aThread = new Thread(LoginWork);
                aThread.Start(dev);
                int tickPassed = 0;
                // tickPassed counts only sleep time, adding 20 on each pass; with the default 30
                // seconds the loop makes at most 1500 passes before giving up.
                while (tickPassed < DeviceConnectTimeout * 1000) //总共尝试30秒
                {
                    if (_connectPassed > -1)
                    {
                        break;
                    }
                    tickPassed += 20;
                    Thread.Sleep(20);
                }
                switch (_connectPassed)
                {
                    case -1:
                        // A timeout requests a restart only when the config switch is "1" and a
                        // handler is attached; the device is passed as sender with null event
                        // args.
                        if (EnableRebootOnDeviceLoginFailed && RebootHandler != null)
                        {
                            Log.Warn(string.Format("登录相机超时:{0}，准备重启程序...", dev.IP));
                            RebootHandler(dev, null);
                        }
                        else
                        {
                            Log.Error(string.Format("登录相机超时:{0}，系统无法进行处理。", dev.IP));
                        }
                        break;
                    case 0:
                        Log.Error(string.Format("登录相机失败:IP={0},Name={1},MapNo={2}。", dev.IP, dev.FullName, dev.MapNo));
                        break;
                    case 1:
                        // The handle is copied from the shared static field onto this device, and
                        // Exec and SetPlay later test that field against IntPtr.Zero.
                        dev.m_LoginHandle = m_LoginHandle;
                        Log.Info(string.Format("登录相机成功:IP={0},Name={1},MapNo={2},LoginHandle={3}。", dev.IP, dev.FullName, dev.MapNo, dev.m_LoginHandle));
                        //打开相机的串口
                        if (dev.transHelper.CreateTransComChannel(dev.m_LoginHandle, EM_SerialType.Port485, 1, EM_BaudRate.rate9600, EM_DataBits.bit8, EM_StopBits.bit1, EM_Parity.none, fTransComCBHandle))
                        {
                            // The channel is RS-485 port 1 at 9600 baud, 8 data bits, 1 stop bit
                            // and no parity; marking it open lets SetPlay send to this camera.
                            dev.BTransComChannel = true;
                        }
                        else
                        {
                            // One retry follows a 100 ms pause; if it also fails, the failure is
                            // logged and BTransComChannel keeps its previous value.
                            Thread.Sleep(100);
                            Log.Info(string.Format("再次尝试打开相机串口：IP={0},Name={1},MapNo={2},LoginHandle={3}...", dev.IP, dev.FullName, dev.MapNo, dev.m_LoginHandle));
                            if (dev.transHelper.CreateTransComChannel(dev.m_LoginHandle, EM_SerialType.Port485, 1, EM_BaudRate.rate9600, EM_DataBits.bit8, EM_StopBits.bit1, EM_Parity.none, fTransComCBHandle))
                            {
                                dev.BTransComChannel = true;
                            }
                            else
                            {
                                Log.Error(string.Format("相机串口打开失败：IP={0},Name={1},MapNo={2},LoginHandle={3}。", dev.IP, dev.FullName, dev.MapNo, dev.m_LoginHandle));
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (OutOfMemoryException)
            {
                // Out of memory triggers the restart whenever a handler is attached, without the
                // EnableRebootOnDeviceLoginFailed check that the timeout path uses.
                if (RebootHandler != null)
                {
                    Log.Warn(string.Format("登录相机时内存溢出:{0}，准备重启程序...", dev.IP));
                    RebootHandler(dev, null);
                }
                else
                {
                    Log.Error(string.Format("登录相机时内存溢出：IP={0},Name={1},MapNo={2}。", dev.IP, dev.FullName, dev.MapNo));
                }
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("登录相机时出现错误：IP={0},Name={1},MapNo={2}：", dev.IP, dev.FullName, dev.MapNo), ex);
            }
            // The same instance is returned on every path, including timeout and failure, with its
            // fields updated in place.
            return dev;
        }

        /// <summary>
        /// /用以登录相机的工作过程代码
        /// </summary>
        /// <param name="obj"></param>
        private static void LoginWork(object obj)
        {
            // Runs on the worker thread started by Login; its only outputs are the static flag and
            // m_LoginHandle, which Login reads after polling.
            _connectPassed = -1; //-1:表示未知；0：失败；1：成功
            ParkLotDetectionDevEx485 dev = obj as ParkLotDetectionDevEx485;
            if (dev == null)
            {
                _connectPassed = 0;
                return;
            };
            try
            {
                // Logs in over TCP with the configured user name and password; the SDK fills the
                // shared m_DeviceInfo, and a zero handle means the login failed.
                m_LoginHandle = NETClient.Login(dev.IP, (ushort)dev.Port, DeviceConnectUserName, DeviceConnectPW, EM_LOGIN_SPAC_CAP_TYPE.TCP, IntPtr.Zero, ref m_DeviceInfo);
                if (IntPtr.Zero == m_LoginHandle)
                {
                    _connectPassed = 0;
                    return;
                }
                else
                {
                    _connectPassed = 1;
                }
            }
            catch (Exception ex)
            {
                _connectPassed = 0;
                Log.Error(string.Format("登录相机时出现错误：IP={0},Name={1},MapNo={2}：", dev.IP, dev.FullName, dev.MapNo), ex);
            }
        }

        private static int _logoutPassed = -1;
        /// <summary>
        /// /注销相机
        /// </summary>
        /// <param name="dev"></param>
        public static ParkLotDetectionDevEx485 Logout(ParkLotDetectionDevEx485 dev)
        {
            try
            {
                Log.Debug(string.Format("准备登出相机:IP={0},Name={1},MapNo={2},LoginHandle={3}...", dev.IP, dev.FullName, dev.MapNo, dev.m_LoginHandle));

                _logoutPassed = -1; //-1:表示未知；0：失败；1：成功
                Thread aThread = new Thread(LogoutWork);
                aThread.Start(dev);
                int tickPassed = 0;
                while (tickPassed < DeviceConnectTimeout * 1000) //总共尝试30秒
                {
                    if (_logoutPassed > -1)
                    {
                        break;
                    }
                    tickPassed += 20;
                    Thread.Sleep(20);
                }
                // Only a timeout is acted on; a failed logout and a successful one both lead to
                // the same reset below.
                switch (_logoutPassed)
                {
                    case -1:
                        if (EnableRebootOnDeviceLoginFailed && RebootHandler != null)
                        {
                            Log.Warn(string.Format("登出相机超时:{0}，准备重启程序...", dev.IP));
                            RebootHandler(dev, null);
                        }
                        else
                        {
                            Log.Error(string.Format("登出相机超时:{0}，系统无法进行处理。", dev.IP));
                        }
                        break;
                    case 0:
                        break;
                    case 1:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("登出相机时出现错误：IP={0},Name={1},MapNo={2}：", dev.IP, dev.FullName, dev.MapNo), ex);
            }
            // These resets also run after a timeout, a failed logout or a caught exception, so the
            // wrapper reads as logged out and a later Exec or SetPlay logs it in again.
            dev.m_LoginHandle = IntPtr.Zero;
            dev.LoginID = -1;
            dev.BTransComChannel = false;
            return dev;
        }
        private static void LogoutWork(object obj)
        {
            _logoutPassed = -1; //-1:表示未知；0：失败；1：成功
            ParkLotDetectionDevEx485 aDev = obj as ParkLotDetectionDevEx485;
            if (aDev == null)
            {
                _logoutPassed = 0;
                return;
            };

            try
            {
                // Logs out with the handle that Login stored on the wrapper; a false return sets
                // the flag to 0.
                bool re = NETClient.Logout(aDev.m_LoginHandle); // 退出设备
                if (re)
                {
                    _logoutPassed = 1;
                }
                else
                {
                    _logoutPassed = 0;
                }
            }
            catch (Exception ex)
            {
                _logoutPassed = 0;
                Log.Error(string.Format("登出相机时出现错误：IP={0},Name={1},MapNo={2}：", aDev.IP, aDev.FullName, aDev.MapNo), ex);
            }
        }

        /// <summary>
        /// Serializes SetPlay calls, so the login, send and logout for one camera finish before
        /// another SetPlay starts on any camera.
        /// </summary>
        private static readonly object _lockTransComChannel = new object();
        public static EventHandler RebootHandler = null;
        /// <summary>
        /// 将数据透传到相机连接的屏上
        /// </summary>
        /// <param name="ip">相机的IP</param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool SetPlay(string ip, byte[] data)
        {
            // Makes sure the device list has been built before the lookup; if Init failed before
            // building it, the camera may be reported as not found.
            IsInit();
            bool result = false;
            try
            {
                // SingleOrDefault throws when two wrappers share the IP; the catch below logs the
                // error and the method returns false. No match gives null.
                ParkLotDetectionDevEx485 aCfg = ParkLotDetectionDevExLst.SingleOrDefault(m => m.IP == ip);
                lock (_lockTransComChannel)
                {
                    Log.Debug(string.Format("相机准备透传数据到显示屏:{0}...", ip));
                    if (aCfg != null)
                    {
                        // Login runs on every send and updates aCfg in place, so its return value
                        // is not needed.
                        Login(aCfg);
                    }
                    else
                    {
                        Log.Error(string.Format("未找到相机:{0}。", ip));
                        return false;
                    }
                    //根据配置进行通知：
                    if (aCfg.BTransComChannel)
                    {

                        // The data is written to channel 1 on the camera; result is true only when
                        // the channel was open and the helper reports success, and false on every
                        // other path.
                        result = aCfg.transHelper.SendTransComData(data, aCfg.IP, 1);
                        // Logout runs here when the channel was opened. After a successful login
                        // that failed to open the serial channel, the session is logged out below.
                        Logout(aCfg);
                    }
                    else if (IntPtr.Zero != aCfg.m_LoginHandle)
                    {
                        Logout(aCfg);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("相机透传数据到显示屏时出现错误:{0}:", ip), ex);
            }
            return result;
        }

        /// <summary>
        /// 掉线自动回调函数
        /// </summary>
        /// <param name="lLoginID"></param>
        /// <param name="pchDVRIP"></param>
        /// <param name="nDVRPort"></param>
        /// <param name="dwUser"></param>
        private static void DisConnectCallBack(IntPtr lLoginID, IntPtr pchDVRIP, int nDVRPort, IntPtr dwUser)
        {
        }
    }
}
