/*
 * Reads server options from the application configuration and turns each into a typed value with a
 * fallback default. A few options come through Common.Config.Get, most through
 * ConfigurationManager.AppSettings. Most getters parse on first use and cache the result in a
 * static field, with a sentinel (-1, 0, null or a separate init flag) meaning not loaded.
 * ForcedToUseSimpleModeForDB, GroupLedRefreshInterval, HasGroupDev, HasALl and SetAl re-read the
 * configuration on every call. Because of this caching, edits made after first use are not seen,
 * while a parsed value that equals its sentinel triggers a new parse on each call; no locking is
 * used.
 */
using System;
using System.Configuration;

namespace TordeNia.ParkLotSystem.Server
{
    public class Settings
    {
        private static int? _parkLotSystemLanguage = null;

        static public int ParkLotSystemLanguage
        {
            get
            {
                // Config "0" maps to 1 and "1" maps to 2. Any other value, or none, leaves null,
                // which becomes 1. For example, "1" returns 2 on every later call without reading
                // the configuration again.
                if (_parkLotSystemLanguage == null)
                {
                    string result = Common.Config.Get("ParkLotSystemLanguage");
                    if (!string.IsNullOrEmpty(result))
                    {
                        switch (result)
                        {
                            case "0":
                                _parkLotSystemLanguage = 1;
                                break;
                            case "1":
                                _parkLotSystemLanguage = 2;
                                break;
                            default: break;
                        }
                    }
                    if (_parkLotSystemLanguage == null)
                    {
                        _parkLotSystemLanguage = 1;
                    }
                }
                return (int)_parkLotSystemLanguage;
            }
        }

        /// <summary>
        /// 是否强制使用简版的数据库
        /// true：使用简版的数据库
        /// false：使用完整的数据库
        /// </summary>
        static public bool ForcedToUseSimpleModeForDB
        {
            get
            {
                string r = Common.Config.Get("ForcedToUseSimpleModeForDB");
                // A missing or empty value counts as true, so only a value other than "1" turns
                // simple mode off. Nothing is cached.
                if (string.IsNullOrEmpty(r) || "1".Equals(r))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 控制器无需联网即可发送数据
        /// 读取到数据后通知PC端上传数据至服务器
        /// </summary>
        protected static bool? _noSendDataOnDisconnect = null;

        /// <summary>
        /// 控制器无需联网即可发送数据
        /// 读取到数据后通知PC端上传数据至服务器
        /// true：无需联网即可发送数据
        /// false：必须联网之后才可发送数据
        /// </summary>
        static public bool NoSendDataOnDisconnect
        {
            get
            {
                if (_noSendDataOnDisconnect == null)
                {
                    // Only the exact string "1" gives true. "true", " 1" and a missing key all
                    // give false. The answer is cached after the first call.
                    _noSendDataOnDisconnect = ("1".Equals(Common.Config.Get("NoSendDataOnDisconnect")));
                }
                return (bool)_noSendDataOnDisconnect;
            }
        }

        /// <summary>
        /// 发送数据逻辑间隔时间至控制器前需等待时间
        /// </summary>
        protected static int _waitTimeBeforeControlDevice = 0;

        /// <summary>
        /// 发送数据逻辑间隔时间至控制器前需等待时间
        /// 默认值：200ms
        /// </summary>
        static public int WaitTimeBeforeControlDevice
        {
            get
            {
                if (_waitTimeBeforeControlDevice == 0)
                {
                    // 200 is set before parsing, so a key that is present but not an integer
                    // throws inside the try and keeps 200. A configured 0 equals the not-loaded
                    // mark, so it is parsed again on every call, and 0 is still returned.
                    _waitTimeBeforeControlDevice = 200;
                    try
                    {
                        if (Common.Config.Get("WaitTimeBeforeControlDevice") != null)
                        {
                            _waitTimeBeforeControlDevice = int.Parse(Common.Config.Get("WaitTimeBeforeControlDevice"));
                        }
                    }
                    catch { }
                }
                return _waitTimeBeforeControlDevice;
            }
        }

        /// <summary>
        /// 自己不驱动设备，通过合作伙伴的数据结果来控制设备
        /// </summary>
        static protected bool? _controlDeviceByPartner = null;

        /// <summary>
        /// 自己不驱动设备，通过合作伙伴的数据结果来控制设备
        /// </summary>
        static public bool ControlDeviceByPartner
        {
            get
            {
                if (_controlDeviceByPartner == null)
                {
                    // Uses the same exact-"1" rule as NoSendDataOnDisconnect.
                    _controlDeviceByPartner = ("1".Equals(Common.Config.Get("ControlDeviceByPartner")));
                }
                return (bool)_controlDeviceByPartner;
            }
        }

        /// <summary>
        /// 停车场满位情况下，显示英文的“车位已满”
        /// </summary>
        static protected int _parkingLightColorOnFullParking = -1;

        /// <summary>
        /// 停车场满位情况下，显示英文的“车位已满”
        /// 1，绿色，正常显示英文的“车位已满”
        /// 2，红色，正常显示英文的“车位已满”
        /// 3，显示为红色的“沪牌车位已满”
        /// 4，显示为绿色的“沪牌车位已满”
        /// </summary>
        static public int ParkingLightColorOnFullParking
        {
            get
            {
                if (_parkingLightColorOnFullParking == -1)
                {
                    if (!string.IsNullOrEmpty(Common.Config.Get("ParkingLightColorOnFullParking")))
                    {
                        // TryParse writes 0 when it fails, so a non-numeric value gives 0 rather
                        // than the default. Only a missing key or a negative number falls back to
                        // 1. For example, "abc" returns 0 and "-5" returns 1.
                        int.TryParse(Common.Config.Get("ParkingLightColorOnFullParking"),
                          out _parkingLightColorOnFullParking);
                    }
                    if (_parkingLightColorOnFullParking < 0) { _parkingLightColorOnFullParking = 1; }
                }
                return _parkingLightColorOnFullParking;
            }
        }

        /// <summary>
        /// 停车场未满位情况下，不显示英文“车位已满”
        /// </summary>
        static protected int _parkingLightColorOnUnfullParking = -1;

        static public int ParkingLightColorOnUnfullParking
        {
            get
            {
                if (_parkingLightColorOnUnfullParking == -1)
                {
                    if (!string.IsNullOrEmpty(Common.Config.Get("ParkingLightColorOnUnfullParking")))
                    {
                        // Parsed the same way as the full-parking colour, but the fallback is 0,
                        // so a missing, non-numeric or negative value all give 0.
                        int.TryParse(Common.Config.Get("ParkingLightColorOnUnfullParking"),
                          out _parkingLightColorOnUnfullParking);
                    }
                    if (_parkingLightColorOnUnfullParking < 0) { _parkingLightColorOnUnfullParking = 0; }
                }
                return _parkingLightColorOnUnfullParking;
            }
        }

        /// <summary>
        /// 是否需要上传停车场实时状态数据
        /// </summary>
        protected static bool? _needUploadParklotStatus = null;

        /// <summary>
        /// 是否需要上传停车场实时状态数据
        /// true：需要
        /// false：不需要
        /// </summary>
        static public bool UploadParklotStatus
        {
            get
            {
                if (_needUploadParklotStatus == null)
                {
                    // Reads the key "cat.upload.parklotstatus" and counts only the exact string
                    // "1" as true.
                    _needUploadParklotStatus = ("1".Equals(Common.Config.Get("cat.upload.parklotstatus")));
                }
                return (bool)_needUploadParklotStatus;
            }
        }

        /// <summary>
        /// 自动更新停车场实时状态数据的类型
        /// </summary>
        private static int _parkLotStatusUpdateType = -1;

        /// <summary>
        /// 自动更新停车场实时状态数据的类型
        /// 0：每隔一段时间自动检测并上传至数据服务器
        /// 1：当停车场车位的数量发生变化时上传至数据服务器
        /// </summary>
        static public int ParkLotStatusUpdateType
        {
            get
            {
                if (_parkLotStatusUpdateType == -1)
                {
                    if (!string.IsNullOrEmpty(Common.Config.Get("ParkLotStatusUpdateType")))
                    {
                        // A missing key, a non-numeric value or a negative number all end as 0.
                        int.TryParse(Common.Config.Get("ParkLotStatusUpdateType"),
                          out _parkLotStatusUpdateType);
                    }
                    if (_parkLotStatusUpdateType < 0) { _parkLotStatusUpdateType = 0; }
                }
                return _parkLotStatusUpdateType;
            }
        }

        /// <summary>
        /// 查询停车场启动外延（发送外延指令）后，读取数据的次数（*检测间隔+*1秒）
        /// 简单来讲如作为全程出场控制的设备时，检测间隔1000，该次数设为174，得出时间为
        ///（1000*174+1000）/1000-1=174秒（约为3分钟）；
        ///该程序作用：“启动外延，出场时间外延后没有进终端的车辆超过指定时间后失效”
        ///* 时间精度矫正：确保外延生效时间略大于现场的车辆进出时间
        /// </summary>
        static private int _queryParkOutInterval = -1;

        /// <summary>
        /// 查询停车场启动外延（发送外延指令）后，读取数据的次数（*检测间隔+*1秒）
        /// </summary>
        static public int QueryParkOutInterval
        {
            get
            {
                if (_queryParkOutInterval == -1)
                {
                    if (!string.IsNullOrEmpty(Common.Config.Get("QueryParkOutInterval")))
                    {
                        int.TryParse(Common.Config.Get("QueryParkOutInterval"),
                            out _queryParkOutInterval);
                    }
                    // TryParse leaves 0 for a bad value, and zero or below becomes 1, so this
                    // always returns at least 1.
                    if (_queryParkOutInterval <= 0) { _queryParkOutInterval = 1; }
                }
                return _queryParkOutInterval;
            }
        }

        /// <summary>
        /// 监听的IP
        /// </summary>
        private static string _serverIP;

        /// <summary>
        /// 监听的IP
        /// </summary>
        public static string ServerIP
        {
            get
            {
                if (_serverIP == null)
                {
                    // Null is the not-loaded mark, so a missing key is looked up again on each
                    // call and null is returned.
                    _serverIP = ConfigurationManager.AppSettings["ServerIP"];
                }
                return _serverIP;
            }
        }

        /// <summary>
        /// 监听的端口
        /// </summary>
        private static ushort _serverPort = 0;

        /// <summary>
        /// 监听的端口
        /// </summary>
        public static ushort ServerPort
        {
            get
            {
                if (_serverPort == 0)
                {
                    string ss = ConfigurationManager.AppSettings["ServerPort"];
                    _serverPort = 3500;
                    // A failed TryParse writes 0, so 3500 is put back. A configured "0" parses
                    // fine but equals the not-loaded mark, so it is re-read and 0 is returned each
                    // time.
                    if (!ushort.TryParse(ss, out _serverPort)) { _serverPort = 3500; }
                }
                return _serverPort;
            }
        }

        /// <summary>
        /// 监听的端口
        /// </summary>
        private static ushort _localPort = 0;

        /// <summary>
        /// 监听的端口
        /// </summary>
        public static ushort LocalPort
        {
            get
            {
                if (_localPort == 0)
                {
                    string ss = ConfigurationManager.AppSettings["LocalPort"];
                    _localPort = (256);
                    // Same rule as ServerPort, with 256 as the default.
                    if (!ushort.TryParse(ss, out _localPort)) { _localPort = 256; }
                }
                return _localPort;
            }
        }

        /// <summary>
        /// 存储数据类型 0：不存入数据库；1：存入本地SQLITE；2：存入MSSQL
        /// </summary>
        private static int _workMode = -1;

        /// <summary>
        /// 存储数据类型 0：不存入数据库；1：存入本地SQLITE；2：存入MSSQL
        /// </summary>
        public static int WorkMode
        {
            get
            {
                if (_workMode == -1)
                {
                    string ss = ConfigurationManager.AppSettings["WorkMode"];
                    _workMode = 1;
                    // A failed TryParse overwrites the 1 just set with 0, so the 1 is put back and
                    // a missing or bad value means the local database.
                    if (!int.TryParse(ss, out _workMode)) { _workMode = 1; }
                }
                return _workMode;
            }
        }

        /// <summary>
        /// 抓图间隔时间 单位：秒（1秒=1000Ms）
        /// </summary>
        private static int _snapInterval = -1;

        /// <summary>
        /// 抓图间隔时间 单位：秒
        /// </summary>
        public static int SnapInterval
        {
            get
            {
                if (_snapInterval == -1)
                {
                    // The clamp below sits outside the load check, so it runs on every call. For
                    // example, "0" returns 1. A missing key makes ToString throw on null, and a
                    // non-numeric value makes Convert.ToInt32 throw; nothing here catches either.
                    _snapInterval = Convert.ToInt32(ConfigurationManager.AppSettings["SnapInterval"].ToString());
                }
                if (_snapInterval <= 0)
                {
                    _snapInterval = 1;
                }

                return _snapInterval;
            }
        }

        /// <summary>
        /// 查询时间间隔 单位：豪秒
        /// </summary>
        private static int _queryInterval = -1;

        /// <summary>
        /// 查询时间间隔 单位：豪秒
        /// </summary>
        public static int QueryInterval
        {
            get
            {
                if (_queryInterval == -1)
                {
                    _queryInterval = 1000;
                    // TryParse writes 0 on failure, replacing the 1000. The check below then turns
                    // any value of 0 or less into 300, so a missing key returns 300 while "500"
                    // returns 500.
                    int.TryParse(ConfigurationManager.AppSettings["QueryInterval"], out _queryInterval);
                }
                if (_queryInterval <= 0)
                {
                    _queryInterval = 300;
                }
                return _queryInterval;
            }
        }

        /// <summary>
        /// 查询时间间隔 单位：豪秒
        /// </summary>
        private static int _queryDBInterval = -1;

        /// <summary>
        /// 查询时间间隔 单位：豪秒
        /// </summary>
        public static int QueryDBInterval
        {
            get
            {
                if (_queryDBInterval == -1)
                {
                    _queryDBInterval = 1;
                    // A failed parse overwrites the 1 with 0, so the 1 is put back.
                    if (!int.TryParse(ConfigurationManager.AppSettings["QueryDBInterval"], out _queryDBInterval)) { _queryDBInterval = 1; }
                }
                return _queryDBInterval;
            }
        }

        /// <summary>
        /// 设备最大可连接时间
        /// 达到最大可连接时间后会长时间失联
        /// 该功能在加密狗连接时间未满时将失效
        /// </summary>
        private static int _maxDeviceFreeTime = -1;

        /// <summary>
        /// 设备最大可连接时间
        /// 达到最大可连接时间后会长时间失联
        /// 该功能在加密狗连接时间未满时将失效
        /// </summary>
        public static int MaxDeviceFreeTime
        {
            get
            {
                if (_maxDeviceFreeTime == -1)
                {
                    try
                    {
                        // Each of these ends at 120: a missing key leaves -1, a non-numeric value
                        // throws into the empty catch and also leaves -1, and a negative value
                        // stays negative. A configured 0 is kept as 0.
                        if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["MaxDeviceFreeTime"]))
                        {
                            _maxDeviceFreeTime = int.Parse(ConfigurationManager.AppSettings["MaxDeviceFreeTime"]);
                        }
                    }
                    catch { }
                    if (_maxDeviceFreeTime < 0) { _maxDeviceFreeTime = 120; }
                }
                return _maxDeviceFreeTime;
            }
        }

        /// <summary>
        /// LED刷新间隔 单位：豪秒
        /// </summary>
        private static int _ledSendInterval = -1;

        /// <summary>
        /// LED刷新间隔 单位：豪秒
        /// </summary>
        public static int LEDSendInterval
        {
            get
            {
                if (_ledSendInterval == -1)
                {
                    _ledSendInterval = 1;
                    // A failed parse leaves 0, so the 1 is put back.
                    if (!int.TryParse(ConfigurationManager.AppSettings["LEDSendInterval"], out _ledSendInterval)) { _ledSendInterval = 1; }
                }
                return _ledSendInterval;
            }
        }

        /// <summary>
        /// 信息更改间隔 根据刷新间隔判断
        /// </summary>
        private static int _changeInterval = -1;

        /// <summary>
        /// 信息更改间隔 根据刷新间隔判断
        /// </summary>
        public static int ChangeInterval
        {
            get
            {
                if (_changeInterval == -1)
                {
                    _changeInterval = 0;
                    // A missing or bad value gives 0. A negative value is kept, and a configured
                    // -1 is parsed again on every call.
                    int.TryParse(ConfigurationManager.AppSettings["ChangeInterval"], out _changeInterval);
                }
                return _changeInterval;
            }
        }
        /// <summary>
        /// 是否需要延迟入库
        /// </summary>
        private static int _delaySaveTime = -1;
        /// <summary>
        /// 延迟入库时间
        /// </summary>
        public static int DelaySaveTime
        {
            get
            {
                if (_delaySaveTime == -1)
                {
                    _delaySaveTime = 0;
                    // A missing or bad value gives 0.
                    int.TryParse(ConfigurationManager.AppSettings["DelaySaveTime"], out _delaySaveTime);
                }
                return _delaySaveTime;
            }
        }

        private static string _delaySaveStatus = null;

        /// <summary>
        /// 描息或滑动标志
        /// </summary>
        public static string DelaySaveStatus
        {
            get
            {
                if (_delaySaveStatus == null)
                {
                    // A missing key keeps null, so the key is looked up again on each call.
                    _delaySaveStatus = ConfigurationManager.AppSettings["DelaySaveStatus"];
                }
                return _delaySaveStatus;
            }
        }

        /// <summary>
        /// IO口判断是否变化间隔时间，单位：ms
        /// </summary>
        private static int _ioChangeInterval = -1;

        /// <summary>
        /// IO口判断是否变化间隔时间，单位：ms
        /// </summary>
        public static int IOChangeInterval
        {
            get
            {
                if (_ioChangeInterval == -1)
                {
                    _ioChangeInterval = 0;
                    // A missing or bad value gives 0.
                    int.TryParse(ConfigurationManager.AppSettings["IOChangeInterval"], out _ioChangeInterval);
                }
                return _ioChangeInterval;
            }
        }

        /// <summary>
        /// IO口判断是否变化间隔时间，单位：秒(双线圈，第二线圈)
        /// </summary>
        private static int _ioChangeInterval1 = -1;

        public static int IOChangeInterval1
        {
            get
            {
                if (_ioChangeInterval1 == -1)
                {
                    _ioChangeInterval1 = 0;
                    // Reads its own key, IOChangeInterval1, with the same rules as
                    // IOChangeInterval.
                    int.TryParse(ConfigurationManager.AppSettings["IOChangeInterval1"], out _ioChangeInterval1);
                }
                return _ioChangeInterval1;
            }
        }

        /// <summary>
        /// 关闭异常日志 1：异常不记录 0：异常记录
        /// </summary>
        private static bool _exceptionDisabled = false;

        /// <summary>
        /// A separate flag is needed because false is a valid cached value.
        /// </summary>
        private static bool _initException = false;

        /// <summary>
        /// 关闭异常日志 1：异常不记录 0：异常记录
        /// </summary>
        public static bool ExceptionDisabled
        {
            get
            {
                if (!_initException)
                {
                    int ss = 0;
                    int.TryParse(ConfigurationManager.AppSettings["ExceptionDisabled"], out ss);
                    // Any positive integer turns this on, not only 1. For example, "2" gives true,
                    // while a missing, bad or negative value gives false.
                    _exceptionDisabled = (ss > 0);
                    _initException = true;
                }
                return _exceptionDisabled;
            }
        }

        /// <summary>
        /// LED屏宽度
        /// </summary>
        private static int _ledWidth = -1;

        /// <summary>
        /// LED屏宽度
        /// </summary>
        public static int LEDWidth
        {
            get
            {
                if (_ledWidth == -1)
                {
                    _ledWidth = 3;
                    int.TryParse(ConfigurationManager.AppSettings["LEDWidth"], out _ledWidth);
                    // A missing or bad value leaves 0 after TryParse, which becomes 3. A negative
                    // value is kept as it is.
                    if (_ledWidth == 0) { _ledWidth = 3; }
                }
                return _ledWidth;
            }
        }

        private static bool _enableReportInit = false;

        private static bool _enableReport = false;

        public static bool EnableReport
        {
            get
            {
                if (!_enableReportInit)
                {
                    string ss = ConfigurationManager.AppSettings["EnableReport"];
                    int i = 0;
                    // Only an integer equal to 1 enables this. Missing, blank or other numbers
                    // leave false, and the init flag stops the key being read again. TryParse
                    // accepts surrounding spaces, so " 1 " also counts, unlike the "1".Equals
                    // checks elsewhere.
                    if (!string.IsNullOrWhiteSpace(ss))
                    {
                        int.TryParse(ss, out i);
                        _enableReport = (i == 1);
                    }
                    _enableReportInit = true;
                }
                return _enableReport;
            }
        }

        private static System.Nullable<bool> _enableParkingLight = null;

        /// <summary>
        /// 是否启用车位上方指示灯
        /// </summary>
        public static bool EnableParkingLight
        {
            get
            {
                if (_enableParkingLight == null)
                {
                    // Only the exact string "1" enables it. The result is cached after the first
                    // call.
                    if (!"1".Equals(ConfigurationManager.AppSettings["EnableParkingLight"]))
                    {
                        _enableParkingLight = false;
                    }
                    else
                    {
                        _enableParkingLight = true;
                    }
                }
                return (bool)_enableParkingLight;
            }
        }

        private static System.Nullable<bool> _enablePlaneParkingGuidance = null;

        /// <summary>
        /// 是否启用立体车库车位引导
        /// </summary>
        public static bool EnablePlaneParkingGuidance
        {
            get
            {
                if (_enablePlaneParkingGuidance == null)
                {
                    // Same exact-"1" rule and caching as EnableParkingLight.
                    _enablePlaneParkingGuidance = ("1".Equals(ConfigurationManager.AppSettings["EnablePlaneParkingGuidance"]));
                }
                return (bool)_enablePlaneParkingGuidance;
            }
        }

        private static bool enableProcessParkOutInit = false;

        private static bool enableProcessParkOut = false;

        /// <summary>
        /// 读到出场记录后是否发指令
        /// </summary>
        public static bool EnableProcessParkOut
        {
            get
            {
                if (!enableProcessParkOutInit)
                {
                    string ss = ConfigurationManager.AppSettings["EnableProcessParkOut"];
                    int i = 0;
                    if (!string.IsNullOrWhiteSpace(ss))
                    {
                        int.TryParse(ss, out i);
                        // Same rule as EnableReport: only an integer equal to 1, spaces allowed,
                        // gives true.
                        enableProcessParkOut = (i == 1);
                    }
                    enableProcessParkOutInit = true;
                }
                return enableProcessParkOut;
            }
        }

        private static bool _enableDisconnectUnknownInit = false;

        private static bool _enableDisconnectUnknown = false;

        /// <summary>
        /// 判断是否进行断开未知设备的重连 0 不启用 1 启用 默认不启用
        /// </summary>
        public static bool EnableDisconnectUnknown
        {
            get
            {
                if (!_enableDisconnectUnknownInit)
                {
                    string ss = ConfigurationManager.AppSettings["EnableDisconnectUnknown"];
                    int i = 0;
                    if (!string.IsNullOrWhiteSpace(ss))
                    {
                        int.TryParse(ss, out i);
                        // Same rule as EnableReport. A missing key leaves the default false.
                        _enableDisconnectUnknown = (i == 1);
                    }
                    _enableDisconnectUnknownInit = true;
                }
                return _enableDisconnectUnknown;
            }
        }

        private static bool _enableClientDriveLEDInit = false;

        private static bool _enableClientDriveLED = false;

        /// <summary>
        /// 是否开启线圈驱动场景下客户端驱动LED开关
        /// </summary>
        public static bool EnableClientDriveLED
        {
            get
            {
                if (!_enableClientDriveLEDInit)
                {
                    string ss = ConfigurationManager.AppSettings["EnableClientDriveLED"];
                    int i = 0;
                    if (!string.IsNullOrWhiteSpace(ss))
                    {
                        int.TryParse(ss, out i);
                        // Same rule as EnableReport.
                        _enableClientDriveLED = (i == 1);
                    }
                    _enableClientDriveLEDInit = true;
                }
                return _enableClientDriveLED;
            }
        }

        /// <summary>
        /// 是否开启线圈驱动场景下客户端驱动LED开关的时间间隔
        /// </summary>
        private static int _EnableClientDriveLEDInterval = -1;

        /// <summary>
        /// 是否开启线圈驱动场景下客户端驱动LED开关的时间间隔
        /// </summary>
        public static int EnableClientDriveLEDInterval
        {
            get
            {
                if (_EnableClientDriveLEDInterval < 0)
                {
                    // Convert.ToInt32 returns 0 for a missing (null) key and throws on a
                    // non-numeric value, which is not caught here. A negative configured value
                    // fails the check below zero and is parsed again on each call.
                    _EnableClientDriveLEDInterval = Convert.ToInt32(ConfigurationManager.AppSettings["EnableClientDriveLEDInterval"]);
                }
                return _EnableClientDriveLEDInterval;
            }
        }

        /// <summary>
        /// 组LED屏刷新间隔
        /// </summary>
        public static int GroupLedRefreshInterval
        {
            get
            {
                try
                {
                    // Parsed on every call, with nothing cached.
                    int interval = int.Parse(ConfigurationManager.AppSettings["GroupLedRefreshInterval"]);
                    // Values under 15 are raised to 15. For example, "10" gives 15 and "60" gives
                    // 60.
                    return interval < 15 ? 15 : interval;
                }
                catch (Exception)
                {
                    // A missing key makes int.Parse throw on null, and a non-numeric value throws
                    // too; both end here and give 30.
                    return 30;
                }
            }
        }

        private static bool _enableFullAlarmInit = false;

        private static bool _enableFullAlarm = false;

        /// <summary>
        /// 在线车位数大于等于最大车位数时启用警报
        /// </summary>
        public static bool EnableFullAlarm
        {
            get
            {
                if (!_enableFullAlarmInit)
                {
                    string ss = ConfigurationManager.AppSettings["EnableFullAlarm"];
                    int i = 0;
                    if (!string.IsNullOrWhiteSpace(ss))
                    {
                        int.TryParse(ss, out i);
                        // Same rule as EnableReport.
                        _enableFullAlarm = (i == 1);
                    }
                    _enableFullAlarmInit = true;
                }
                return _enableFullAlarm;
            }
        }

        /// <summary>
        /// 心跳时间间隔 单位：秒
        /// </summary>
        private static int _hbInterval = -1;

        /// <summary>
        /// 心跳时间间隔 单位：秒
        /// </summary>
        public static int HeartbeatInterval
        {
            get
            {
                if (_hbInterval == -1)
                {
                    _hbInterval = 30;
                    int.TryParse(ConfigurationManager.AppSettings["HeartbeatInterval"], out _hbInterval);
                    // A missing or bad value leaves 0 after TryParse, which becomes 30. A negative
                    // value is kept.
                    if (_hbInterval == 0) { _hbInterval = 30; }
                }

                return _hbInterval;
            }
        }

        /// <summary>
        /// 停车场全满提示语句
        /// </summary>
        private static string _ledFullTip;

        /// <summary>
        /// 停车场全满提示语句
        /// </summary>
        public static string LEDFullTip
        {
            get
            {
                if (_ledFullTip == null)
                {
                    // Starts empty, so a missing key is cached as an empty string rather than null
                    // and is not looked up again.
                    _ledFullTip = string.Empty;
                    string ss = ConfigurationManager.AppSettings["LEDFullTip"];
                    if (!string.IsNullOrEmpty(ss))
                        _ledFullTip = ss;
                }
                return _ledFullTip;
            }
        }

        /// <summary>
        /// 车位检测工作方式 0：地磁检测 1：视频识别
        /// </summary>
        private static int _devMode = -1;

        /// <summary>
        /// 工作方式 0：地磁检测 1：视频识别
        /// </summary>
        public static int DevMode
        {
            get
            {
                if (_devMode == -1)
                {
                    string ss = ConfigurationManager.AppSettings["DevMode"];
                    _devMode = 0;
                    // A missing or bad value gives 0. IsProbe, IsVideo and IsCarLocalizer compare
                    // this value with 0, 1 and 2, so any other value makes all three false.
                    int.TryParse(ss, out _devMode);
                }
                return _devMode;
            }
        }

        public static bool HasGroupDev
        {
            // Read on every call, with nothing cached. Only the exact string "1" is true.
            get { return "1".Equals(ConfigurationManager.AppSettings["HasGroupDev"]); }
        }

        /// <summary>
        /// 是否有总指示灯（"1" 为有）；SetAl 为总指示灯在控制器上的地址（文件服务设置车位指示灯时先设总灯）
        /// </summary>
        public static bool HasALl
        {
            // Read on every call. Only the exact string "1" is true.
            get { return "1".Equals(ConfigurationManager.AppSettings["HasALl"]); }
        }

        public static string SetAl
        {
            // Returns null when the key is missing. Nothing is cached.
            get { return ConfigurationManager.AppSettings["SetAl"]; }
        }

        protected static System.Nullable<bool> _isAddZhenShiMac = null;

        /// <summary>
        /// 云端服务器进行代理转发- 判断是否把powerMac（测试地址）转为100110转为集中器ID
        /// </summary>
        public static bool IsAddZhenShiMac
        {
            get
            {
                if(_isAddZhenShiMac == null)
                {
                    // Read through Common.Config.Get. Only the exact string "1" gives true, and
                    // the result is cached.
                    _isAddZhenShiMac = ("1".Equals(Common.Config.Get("IsAddZhenShiMac")));
                }
                return (bool)_isAddZhenShiMac;
            }
        }

        /// <summary>
        /// 设备类型 0：单片机 1：嵌入式
        /// </summary>
        private static int _deviceType = -1;

        /// <summary>
        /// 设备类型 0：单片机 1：嵌入式
        /// </summary>
        public static int DeviceType
        {
            get
            {
                if (_deviceType == -1)
                {
                    string ss = ConfigurationManager.AppSettings["DeviceType"];
                    _deviceType = 0;
                    // A missing or bad value gives 0.
                    int.TryParse(ss, out _deviceType);
                }
                return _deviceType;
            }
        }

        /// <summary>
        /// LedConnect 是否作为线圈控制器单片机连接LED屏
        /// </summary>
        private static int _ledConnect = -1;

        /// <summary>
        /// LedConnect 是否作为线圈控制器单片机连接LED屏
        /// </summary>
        public static int LedConnect
        {
            get
            {
                if (_ledConnect == -1)
                {
                    string ss = ConfigurationManager.AppSettings["LedConnect"];
                    _ledConnect = 0;
                    // A missing or bad value gives 0.
                    int.TryParse(ss, out _ledConnect);
                }
                return _ledConnect;
            }
        }

        /// <summary>
        /// 是否是LedConnect项目
        /// </summary>
        public static bool IsLedConnect()
        {
            // Only the value 1 counts. Any other number, including 0 from a missing key, gives
            // false.
            if (LedConnect == 1)//是LedConnect
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 是否是定位
        /// </summary>
        public static bool IsCarLocalizer()
        {
            if (DevMode == 2) { return true; }
            else { return false; }
        }

        /// <summary>
        /// 是否是地磁模式
        /// </summary>
        public static bool IsProbe()
        {
            if (DevMode == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 是否是视频模式
        /// </summary>
        public static bool IsVideo()
        {
            if (DevMode == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 车位缩略图的宽度
        /// </summary>
        private static int _carthumswidth = -1;

        /// <summary>
        /// 车位缩略图的宽度
        /// </summary>
        public static int CarThumsWidth
        {
            get
            {
                if (_carthumswidth == -1)
                {
                    string ss = ConfigurationManager.AppSettings["CarThumsWidth"];
                    _carthumswidth = 0;
                    // A missing or bad value gives 0.
                    int.TryParse(ss, out _carthumswidth);
                }
                return _carthumswidth;
            }
        }

        private static int _mapmaxwidth = -1;

        /// <summary>
        /// 地图切割图片的最大宽度
        /// </summary>
        public static int MapMaxWidth
        {
            get
            {
                if (_mapmaxwidth == -1)
                {
                    try
                    {
                        string ss = ConfigurationManager.AppSettings["MapMaxWidth"];
                        // Convert.ToInt32 returns 0 for a missing key. A non-numeric value throws
                        // into the empty catch and leaves -1.
                        _mapmaxwidth = Convert.ToInt32(ss);
                    }
                    catch { }
                }
                // This check sits outside the load block, so anything below 1 becomes 4000 on
                // every call. For example, a missing key ends as 4000.
                if (_mapmaxwidth < 1)
                {
                    _mapmaxwidth = 4000;
                }
                return _mapmaxwidth;
            }
        }

        private static int _mapDivisionMaxWidth = -1;

        /// <summary>
        /// 地图分割图片的最大宽度
        /// </summary>
        public static int MapDivisionMaxWidth
        {
            get
            {
                if (_mapDivisionMaxWidth == -1)
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["MapDivisionMaxWidth"]))
                        {
                            _mapDivisionMaxWidth = Convert.ToInt32(ConfigurationManager.AppSettings["MapDivisionMaxWidth"]);
                        }
                    }
                    catch { }
                    // A missing key, a non-numeric value, or any value below 1 ends as 4000.
                    if (_mapDivisionMaxWidth < 1)
                    {
                        _mapDivisionMaxWidth = 4000;
                    }
                }
                return _mapDivisionMaxWidth;
            }
            // The setter bypasses the 4000 floor, so any value set here is returned as it is.
            // Setting -1 makes the next read load from configuration again.
            set 
            {
                _mapDivisionMaxWidth = value;
            }
        }

        /// <summary>
        /// 视频识别-车位检测内运行的工作线程数量
        /// </summary>
        private static int _videoParkLotDetectionCount = -1;

        /// <summary>
        /// 视频识别-车位检测内运行的工作线程数量
        /// </summary>
        public static int VideoParkLotDetectionCount
        {
            get
            {
                if (_videoParkLotDetectionCount == -1)
                {
                    string ss = ConfigurationManager.AppSettings["VideoParkLotDetectionCount"];
                    _videoParkLotDetectionCount = 0;
                    // A missing or bad value gives 0.
                    int.TryParse(ss, out _videoParkLotDetectionCount);
                }
                return _videoParkLotDetectionCount;
            }
        }

        /// <summary>
        /// 抓拍启用 1 抓拍
        /// </summary>
        private static int _IsCaptureEnable = -1;

        /// <summary>
        /// 是否启用抓拍
        /// </summary>
        public static bool IsCaptureEnable()
        {
            if (_IsCaptureEnable == -1)
            {
                try
                {
                    // The config key is IsCaptureLog. A missing key throws on ToString and a
                    // non-numeric value throws in Convert; both are caught and stored as 0.
                    _IsCaptureEnable = Convert.ToInt32(ConfigurationManager.AppSettings["IsCaptureLog"].ToString());
                }
                catch
                {
                    _IsCaptureEnable = 0;
                }
            }
            // Only a stored 1 enables capture. Any other number returns false.
            if (_IsCaptureEnable == 1)
            {
                return true;
            }
            return false;
        }
    }
}
