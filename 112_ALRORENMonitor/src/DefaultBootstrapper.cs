/*
 * Builds and runs the access-control monitor. The constructor reads app settings, loads a cached
 * snapshot of access data and refreshes it on a timer, creates one communication object for the
 * controller manager, and starts a timer that pushes the clock to every cached controller. Init
 * must run before Run: it registers controllers and door units, starts a thread that polls the
 * link status, hooks the package and image handlers, and registers the work objects, which Run
 * then starts. Door-unit events are logged and passed to DriveCommon, which moves each unit's
 * group state using the maps in the "monitor" config section. The static CheckSameDoor helpers
 * share _lockObject and short-lived lists of recent records, so a repeated event on a paired door
 * within DoubleDoorSet seconds is reported as a duplicate.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Configuration;
using System.Threading;
using ALROREN.Monitor.Models;
using ALROREN.Monitor.Services;
using MELTERIA.Entity;
using System.Data.SqlClient;
using TordeNia.CardSystem.Server.Communicate;
using System.Diagnostics;
using System.IO;
using System.Security.Policy;
using ALROREN.Monitor.Models.Acss;
using TordeNia.CardSystem.Server.Packages.Acss;
using ALROREN.Monitor.Devices;
using TordeNia.CardSystem.Server.Packages;
using ALROREN.AM.Unity;
using ALROREN.Monitor.Models.Notify;
using ALROREN.AM.Entity;
using ALROREN.AM.Unity.Configurations;
using System.Runtime.InteropServices;
using System.Data;
using System.Web;
using System.Timers;
using Pub_UptownStruct = ALROREN.AM.Entity.Pub_UptownStruct;
using Acss_DoorSet = ALROREN.AM.Entity.Acss_DoorSet;

namespace ALROREN.Monitor
{
    public class DefaultBootstrapper : Bootstrapper, IDisposable
    {
        /// <summary>
        /// Loaded once, by the static initializer, when the class is first used; the "as" cast
        /// yields null if GetList returns something other than a List.
        /// </summary>
        public static IList<Pub_UptownStruct> uptownStructList = ALROREN.AM.BLL.Common.Instance().GetList(new Pub_UptownStruct()) as List<Pub_UptownStruct>;
        /// <summary>
        /// Milliseconds between clock pushes. The constructor replaces it with the
        /// SetDateTimeMinute setting in seconds times 1000.
        /// </summary>
        public int SetDateTimeMinute = 1000 * 60;

        /// <summary>
        /// -1 means the setting has not been read yet; any other value is cached.
        /// </summary>
        private static int _isEnableQrCodeRepeat = -1;

        public static bool IsEnableQrCodeRepeat
        {
            get
            {
                // If the setting is missing or not a number, the exception is swallowed and the
                // field stays -1, so the setting is read again on every access.
                if (_isEnableQrCodeRepeat == -1)
                {
                    try
                    {
                        _isEnableQrCodeRepeat = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["IsEnableQrCodeRepeat"].ToString());
                    }
                    catch
                    {
                    }
                }
                // Only the value 1 enables the feature; 0, 2 or an unreadable setting all give
                // false.
                if (_isEnableQrCodeRepeat == 1) return true;
                else return false;
            }
        }

        private static bool? _snapFaceOnRemoteOpen = null;

        public static bool SnapFaceOnRemoteOpen
        {
            get
            {
                // Read from Sys_InfoSet on first access only, then served from the field.
                if (_snapFaceOnRemoteOpen == null)
                {
                    _snapFaceOnRemoteOpen = MELTERIA.BLL.Sys_InfoSet.SnapFaceOnRemoteOpen;
                }
                return _snapFaceOnRemoteOpen.Value;
            }
        }

        private static int _enableOther = -1;

        public static int EnableOther
        {
            get
            {
                if (_enableOther == -1)
                {
                    // Set to 0 before parsing, so a missing or bad setting caches 0 and is not
                    // retried. This differs from IsEnableQrCodeRepeat.
                    _enableOther = 0;
                    try
                    {
                        if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["EnableOther"]))
                        {
                            _enableOther = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["EnableOther"]);
                        }
                    }
                    catch
                    {
                    }
                }
                return _enableOther;
            }

        }

        private static bool? _accessCardReverse = null;

        /// <summary>
        /// 实体卡编号反转
        /// </summary>
        public static bool AccessCardReverse
        {

            get
            {
                if (_accessCardReverse == null)
                {
                    // Defaults to false before the lookup, so any exception from the
                    // "System"/"AccessCardReverse" lookup leaves false cached.
                    _accessCardReverse = false;
                    try
                    {
                        // Compared after ToLower, so "True" and "TRUE" also enable it; any other
                        // text leaves false.
                        if (MELTERIA.BLL.Sys_InfoSet.Instance().GetModelByItemName("System", "AccessCardReverse").ItemValue.ToLower() == "true")
                        {
                            _accessCardReverse = true;
                        }
                    }
                    catch
                    {
                    }
                }
                return _accessCardReverse.Value;
            }
        }

        /// <summary>
        /// Reloads the whole cache. It is called once by the constructor and then by the refresh
        /// timer. System.Timers can raise Elapsed on pool threads while an earlier load is still
        /// running, and the instance lock makes such loads run one after another. Each CacheAllData
        /// property is replaced one at a time. Code that reads the cache without this lock, such as
        /// SetDateTimeResh, can see some lists already refreshed and others not.
        /// </summary>
        public void LoadCacheAllData(object sender, ElapsedEventArgs e)
        {
            lock (lockObject)
            {
                int count = 0;
                CacheAllData.ListAcss_GrantD = ALROREN.AM.BLL.Acss_GrantD.Instance().GetList();
                CacheAllData.ListAcss_CounsGrantD = ALROREN.AM.BLL.Acss_CounsGrantD.Instance().GetList();
                // A page size of int.MaxValue on page 1 fetches every row. The total count
                // returned through ref is not used.
                CacheAllData.ListControllerAndNode = ALROREN.AM.BLL.Acss_Controller.Instance().GetListVW(int.MaxValue, 1, "", "", ref count);
                // Only card rows with CardStatus=3 are cached.
                CacheAllData.ListVW_AcssCardInfo = ALROREN.AM.BLL.Acss_CardInfo.Instance().GetListVW(int.MaxValue, 1, " where CardStatus=3 ", "", ref count);
                CacheAllData.ListAcss_AreaParams = ALROREN.AM.BLL.Acss_AreaParams.Instance().GetList(int.MaxValue, 1, "", "", ref count);
                CacheAllData.ListAcss_DoorSet = ALROREN.AM.BLL.Acss_DoorSet.Instance().GetList(int.MaxValue, 1, "", "", ref count);
                CacheAllData.AcssSysParam = MELTERIA.BLL.Sys_InfoSet.Instance().GetModelByAcss("Access");
                CacheAllData.ListAcss_TimeSectD = ALROREN.AM.BLL.Acss_TimeSectD.Instance().GetList();

                int count2 = 0;
                // The page size of 3 matches the three item names in the filter.
                CacheAllData.SysInfoSet = MELTERIA.BLL.Sys_InfoSet.Instance().GetList(3, 1, " where ItemName in ('BaseServerIpPort','PrivateKey','CATAreaId') ", string.Empty, ref count2).ToList();
            }
        }

        /// <summary>
        /// Fills the paired-door list used by both CheckSameDoor helpers. It runs only from the
        /// constructor, and the cache timer does not refresh it.
        /// </summary>
        private void LoadDoubleDoorSet()
        {

            DoubleDoorSetList = ALROREN.AM.BLL.Acss_DoorSet.Instance().GetDoubleList();
        }

        /// <summary>
        /// 检查门禁状态是否需要过滤
        /// </summary>
        /// <param name="OpenMode"></param>
        /// <returns></returns>
        public static bool CheckFilterState(int OpenMode)
        {
            try
            {
                int index = FilterState.IndexOf("," + OpenMode + ",");
                if (index >= 0)
                {
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Comma-delimited list of state codes that DriveCommon ignores. It stays "" when the
        /// setting is missing.
        /// </summary>
        public static string FilterState = "";

        /// <summary>
        /// ' 间隔时间
        /// </summary>
        public static int DoubleDoorSet = 0;

        /// <summary>
        /// Guards DoubleIORecordList and DriveCommonDoubleIORecordList, and serializes both
        /// CheckSameDoor helpers.
        /// </summary>
        public static Object _lockObject = new Object();

        /// <summary>
        /// Taken from the "Access" system parameters in the constructor; it falls back to 0 if the
        /// read or conversion fails.
        /// </summary>
        public static ushort NoNormal = 0;

        /// <summary>
        /// 门禁缓存数据
        /// </summary>
        public static AllData CacheAllData = new AllData();

        /// <summary>
        /// Door sets returned by GetDoubleList. Doors with the same RoomID are treated as one door,
        /// the one with the lowest AutoID.
        /// </summary>
        public static IList<Acss_DoorSet> DoubleDoorSetList = new List<Acss_DoorSet>();

        /// <summary>
        /// Recent records used by CheckSameDoor. They are pruned to the last 10 minutes only when a
        /// new record is accepted.
        /// </summary>
        public static IList<Acss_IORecord> DoubleIORecordList = new List<Acss_IORecord>();


        /// <summary>
        /// ' 间隔时间内的门禁记录
        /// </summary>
        public static IList<Acss_IORecord> DriveCommonDoubleIORecordList = new List<Acss_IORecord>();

        /// <summary>
        /// 双向门间隔检测
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="ControllerNo"></param>
        /// <param name="DoorNo"></param>
        /// <param name="OpenMode"></param>
        /// <returns></returns>
        public static bool CheckSameDoorDriveCommon(DateTime dt, string ControllerNo, int DoorNo, int OpenMode, ref bool ischange, ref int newDoorNo, ref int newOpenMode)
        {
            lock (_lockObject)
            {
                try
                {
                    // ControllerNo.ToString() is the string itself. Doors not found in the paired
                    // list are never treated as duplicates.
                    var doorSet = DoubleDoorSetList.SingleOrDefault(a => a.ControllerNo == ControllerNo.ToString() && a.DoorNo == DoorNo);
                    if (doorSet == null || string.IsNullOrEmpty(doorSet.ControllerNo))
                    {
                        return false;
                    }
                    // This is simply the window start, dt minus DoubleDoorSet seconds.
                    DateTime tempDateTime = dt.AddSeconds(-Convert.ToInt32(DoubleDoorSet.ToString()));
                    var doorSetList = DoubleDoorSetList.Where(a => a.RoomID == doorSet.RoomID).OrderBy(a => a.AutoID).ToList();
                    // Both doors of a pair are recorded and looked up under the first door's
                    // number by AutoID, so an event on either door matches the other. Only
                    // newDoorNo is written back here; ischange and newOpenMode keep the caller's
                    // values.
                    newDoorNo = doorSetList[0].DoorNo;
                    DoorNo = doorSetList[0].DoorNo;
                    var doorIORecordList = DriveCommonDoubleIORecordList.Where(a => a.ControllerNo == ControllerNo && a.DoorNo == DoorNo && a.OpenMode == OpenMode && a.IODateTime > tempDateTime).ToList();

                    if (doorIORecordList != null && doorIORecordList.Count > 0)
                    {
                        return true;
                    }

                    // Modes 9 and 46 are also suppressed when any record with mode 1, 2 or 3 falls
                    // inside the window for the same door.
                    var doorIORecordList2 = DriveCommonDoubleIORecordList.Where(a => a.ControllerNo == ControllerNo && a.DoorNo == DoorNo && (a.OpenMode == 1 || a.OpenMode == 2 || a.OpenMode == 3) && a.IODateTime > tempDateTime).ToList();
                    if (doorIORecordList2 != null && doorIORecordList2.Count > 0)
                    {
                        switch (OpenMode)
                        {
                            case 9:
                            case 46:
                                return true;
                        }
                    }

                    // Only accepted events are recorded, so the window is measured from the last
                    // accepted event, not the last one seen.
                    DriveCommonDoubleIORecordList.Add(new Acss_IORecord()
                    {
                        ControllerNo = ControllerNo,
                        DoorNo = DoorNo,
                        OpenMode = OpenMode,
                        IODateTime = dt
                    });


                    //清理老数据，10分钟外的数据清理
                    DateTime clearDT = dt.AddMinutes(-10);
                    // Pruning is relative to dt, not the wall clock, and happens only on this
                    // path.
                    var removeList = DriveCommonDoubleIORecordList.Where(a => a.IODateTime < clearDT).ToList();
                    foreach (var item in removeList)
                    {
                        DriveCommonDoubleIORecordList.Remove(item);
                    }
                    return false;
                }
                catch (Exception e)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 双向门间隔检测
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="ControllerNo"></param>
        /// <param name="DoorNo"></param>
        /// <param name="OpenMode"></param>
        /// <returns></returns>
        public static bool CheckSameDoor(DateTime dt, string ControllerNo, int DoorNo, int OpenMode, ref bool ischange, ref int newDoorNo, ref int newOpenMode)
        {
            lock (_lockObject)
            {
                try
                {
                    // Defaults so the caller gets its own door and mode back when the door is not
                    // paired or an exception occurs.
                    newDoorNo = DoorNo;
                    newOpenMode = OpenMode;
                    var doorSet = DoubleDoorSetList.SingleOrDefault(a => a.ControllerNo == ControllerNo.ToString() && a.DoorNo == DoorNo);
                    if (doorSet == null || string.IsNullOrEmpty(doorSet.ControllerNo))
                    {
                        return false;
                    }
                    DateTime tempDateTime = dt.AddSeconds(-Convert.ToInt32(DoubleDoorSet.ToString()));
                    var doorSetList = DoubleDoorSetList.Where(a => a.RoomID == doorSet.RoomID).OrderBy(a => a.AutoID).ToList();
                    newDoorNo = doorSetList[0].DoorNo;
                    DoorNo = doorSetList[0].DoorNo;
                    var doorIORecordList = DoubleIORecordList.Where(a => a.ControllerNo == ControllerNo && a.DoorNo == DoorNo && a.OpenMode == OpenMode && a.IODateTime > tempDateTime).ToList();

                    if (doorIORecordList != null && doorIORecordList.Count > 0)
                    {
                        return true;
                    }

                    var doorIORecordList2 = DoubleIORecordList.Where(a => a.ControllerNo == ControllerNo && a.DoorNo == DoorNo && (a.OpenMode == 1 || a.OpenMode == 2 || a.OpenMode == 3) && a.IODateTime > tempDateTime).ToList();
                    if (doorIORecordList2 != null && doorIORecordList2.Count > 0)
                    {
                        switch (OpenMode)
                        {
                            case 9:
                            case 46:
                                return true;
                        }
                    }

                    // Reached only when the in-memory lists found nothing.
                    switch (OpenMode)
                    {
                        case 9:   // 门磁
                        case 46:
                            int count = 0;
                            // Single quotes in ControllerNo are doubled. tempDateTime is formatted
                            // by string.Format with the current culture.
                            string whereSql = string.Format("where ControllerNo ='{0}' and DoorNo = {1} and (OpenMode = 3) and IODateTime > '{2}' ", ControllerNo.Replace("'", "''"), DoorNo, tempDateTime);

                            // Page size 1 fetches at most one row; count still receives the total
                            // number of matches.
                            var tempDoorIORecordList = ALROREN.AM.BLL.Acss_IORecord.Instance().GetList(1, 1, whereSql, "", ref count);
                            if (count > 0)
                            {
                                // Stores a mode-3 record stamped with dt, not the database row's
                                // time. Further 9/46 events in the window are then caught by the
                                // in-memory check without another query.
                                DoubleIORecordList.Add(new MELTERIA.Entity.Acss_IORecord()
                                {
                                    ControllerNo = ControllerNo,
                                    DoorNo = DoorNo,
                                    OpenMode = 3,
                                    IODateTime = dt
                                });
                                return true;
                            }
                            break;
                    }

                    if (OpenMode == 12)
                    {
                        // ischange is set only here; every other path leaves the caller's value.
                        var doorIORecordList3 = DoubleIORecordList.Where(a => a.ControllerNo == ControllerNo && a.DoorNo == DoorNo && (a.OpenMode == 30 || a.OpenMode == 3) && a.IODateTime > tempDateTime).ToList();
                        if (doorIORecordList3 != null && doorIORecordList3.Count > 0)
                        {
                            ischange = true;
                            return true;
                        }
                    }
                    // The record is stored under the normalized door number from the pair.
                    DoubleIORecordList.Add(new Acss_IORecord()
                    {
                        ControllerNo = ControllerNo,
                        DoorNo = DoorNo,
                        OpenMode = OpenMode,
                        IODateTime = dt
                    });


                    //清理老数据，10分钟外的数据清理
                    DateTime clearDT = dt.AddMinutes(-10);
                    var removeList = DoubleIORecordList.Where(a => a.IODateTime < clearDT).ToList();
                    foreach (var item in removeList)
                    {
                        DoubleIORecordList.Remove(item);
                    }

                    return false;
                }
                catch (Exception e)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 通讯服务对象。
        /// </summary>
        public static AcssDataService _service;
        /// <summary>
        /// Built over _comm in the constructor. It holds the controllers, units and works, and
        /// raises PackageAccepted.
        /// </summary>
        private ControllerManager _cm;
        private VideoManager _vm;

        /// <summary>
        /// 通讯对象
        /// </summary>
        private ICommunicate _comm;
        /// <summary>
        /// Background thread running CommStatusWork, started in Init and aborted in Dispose.
        /// </summary>
        private Thread _commThread;
        /// <summary>
        /// Shared by MonitorConfig and DriveCommon. The constructor sets it directly, so
        /// DriveCommon can use it without the lazy getter.
        /// </summary>
        private static MonitorSection _config;
        private string _imageDir;
        private ushort _localPort;
        private string _serverIP;
        private ushort _serverPort;
        /// <summary>
        /// Backing field for the single communication object that CreateComm returns; _comm holds
        /// the same reference.
        /// </summary>
        private ICommunicate _comm1;

        public static MonitorSection MonitorConfig
        {
            get
            {
                // Reads the section only while _config is null. If the section is absent, each
                // access tries again and returns null.
                if (_config == null)
                {
                    _config = System.Configuration.ConfigurationManager.GetSection("monitor") as MonitorSection;
                }
                return _config;
            }
        }

        public DefaultBootstrapper()
        {
            _service = new AcssDataService();
            // The local port comes from the data service arguments. These ushort.Parse calls are
            // not guarded, so a missing or invalid port, or ServerPort setting, throws out of the
            // constructor.
            _localPort = ushort.Parse(_service.Args.RemotePort);
            _serverIP = System.Configuration.ConfigurationManager.AppSettings["ServerIP"];
            _serverPort = ushort.Parse(System.Configuration.ConfigurationManager.AppSettings["ServerPort"]);

            try
            {
                DoubleDoorSet = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["DoubleDoorSet"].ToString());
            }
            catch (Exception e)
            {
            }

            try
            {
                // A missing setting makes ToString throw; the catch leaves FilterState as "".
                FilterState = "," + System.Configuration.ConfigurationManager.AppSettings["FilterState"].ToString() + ",";
            }
            catch (Exception e)
            {
            }

            // Not guarded: a failure loading the paired doors ends construction.
            LoadDoubleDoorSet();

            if (DoubleDoorSet < 1)
            {
                DoubleDoorSet = 3;
            }

            try
            {
                MELTERIA.Entity.Acss_SysParam model = null;
                try
                {
                    model = MELTERIA.BLL.Sys_InfoSet.Instance().GetModelByAcss("Access");
                    NoNormal = Convert.ToUInt16(model.NoNormal);
                }
                catch (Exception e)
                {
                    NoNormal = 0;
                }
                try
                {
                    // Initial load. On failure the error is logged and construction continues with
                    // whatever lists were assigned before the exception.
                    LoadCacheAllData(null, null);
                }
                catch (Exception exc)
                {
                    Logger.Error("加载缓存数据出错:", exc);
                }

                // Refresh period in seconds: 10 if the CacheData setting is missing or invalid,
                // 300 if it is 0. For example, "60" gives an interval of 60000 ms. A negative
                // value makes Interval throw, and the outer catch then leaves no refresh timer.
                var count = 10;
                try
                {
                    count = Convert.ToInt32(ConfigurationManager.AppSettings["CacheData"].ToString());
                }
                catch
                {
                }
                if (count == 0)
                {
                    count = 300;
                }
                System.Timers.Timer t = new System.Timers.Timer();
                t.Interval = 1000 * count;
                t.Enabled = true;    // 通过Enabled属性决定开启或者关闭定时器，true是启动，flase是关闭   
                t.Elapsed += new System.Timers.ElapsedEventHandler(LoadCacheAllData);
                t.AutoReset = true;  // 设置是执行一次（false）还是一直执行(true)，这个属性用于设置定时器是执行一次还是多次，如果为true，则Enabled始终为true，无需设置。应用中如果设置其他定时器的实例该值，不同的定时器之间有作用，会改变定时器的状态。    

            }
            catch (Exception e)
            {
            }

            // The communication object must exist before ControllerManager is built over it.
            _comm = this.CreateComm();
            _cm = new ControllerManager(_comm);
            _vm = new VideoManager();

            _config = System.Configuration.ConfigurationManager.GetSection("monitor") as MonitorSection;
            _imageDir = _service.Args.CameraPath;
            try
            {
                // The setting is in seconds, so "120" gives 120000 ms. If it is missing or
                // invalid, the 60000 ms default stays.
                SetDateTimeMinute = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["SetDateTimeMinute"].ToString()) * 1000;
            }
            catch
            {
            }
            // Any value under one second, for example a setting of "0", becomes one hour.
            if (SetDateTimeMinute < 1000)
            {
                SetDateTimeMinute = 60 * 60 * 1000;
            }
            try
            {
                // AutoReset defaults to true, so the clock is pushed repeatedly at this interval
                // until the process ends.
                System.Timers.Timer t = new System.Timers.Timer(SetDateTimeMinute);
                t.Elapsed += new System.Timers.ElapsedEventHandler(SetDateTimeResh);
                t.Start();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Pushes the time to each cached controller. A failure on one controller is swallowed so
        /// the rest are still updated.
        /// </summary>
        public void SetDateTimeResh(object sender, ElapsedEventArgs e)
        {
            foreach (var controller in CacheAllData.ListControllerAndNode)
            {
                try
                {
                    AcssDataService.SetDateTime(controller);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Double-checked creation under a static lock. Repeated calls on the same instance return
        /// the same communication object.
        /// </summary>
        protected override ICommunicate CreateComm()
        {
            if (_comm1 == null)
            {
                lock (_lock)
                {
                    if (_comm1 == null)
                    {
                        _comm1 = CommunicateFactory.Create(_serverIP, _serverPort, _localPort);
                    }
                }
            }
            return _comm1;
        }

        private object lockObject = new object();
        private static readonly object _lock = new object();
        /// <summary>
        /// -3 is a starting value, so the first polled status that differs from it raises
        /// CommStateChanged.
        /// </summary>
        private int _commState = -3;

        /// <summary>
        /// 通讯状态
        /// </summary>
        public int CommState
        {
            get
            {
                return _commState;
            }
            set
            {
                // Setting the same value again raises nothing. The event passes the old and new
                // state.
                if (value != _commState)
                {
                    var oldValue = _commState;
                    _commState = value;
                    OnCommStateChange(oldValue, _commState);
                }
            }
        }

        public int LocalPort
        {
            get
            {
                return _localPort;
            }
        }

        public event StateChangedEventHandler CommStateChanged;

        protected void OnCommStateChange(int oldState, int newState)
        {
            if (CommStateChanged != null)
            {
                CommStateChanged(this, new StateChangedEventArgs(oldState, newState));
            }
        }

        /// <summary>
        /// Polls the link status every 5 seconds for as long as the process runs. The loop has no
        /// exit; it ends only through Abort in Dispose. Being a background thread, it does not keep
        /// the process alive.
        /// </summary>
        private void CommStatusWork(object status)
        {
            while (true)
            {
                Thread.Sleep(5000);
                this.CommState = this._comm.Status;
            }
        }

        /// <summary>
        /// 向IOC容器中注册监视对象、相关服务对象和数据处理相关的对象（工作类对象）
        /// 并注册工作类对象的执行优先级
        /// </summary>
        public override void Init()
        {
            // Controllers and units are registered before the handlers are hooked and the works
            // registered; Run later starts those works.
            BuildAcssModels();
            _commThread = new Thread(CommStatusWork);
            _commThread.IsBackground = true;
            _commThread.Start();
            // Static event: the handler stays attached across instances until Dispose removes it.
            DaHuaVideoDevice.ImageSnaped += new ImageSnapedEventHandler(DaHuaVideoDevice_ImageSnaped);
            _cm.PackageAccepted += new PackageAcceptedEventHandler(_cm_PackageAccepted);
            BuildVideos();

            _cm.RegistWork(new Acss2082Work());
            _cm.RegistWork(new AcssDetectConnectStateWork());
            _cm.RegistWork(new AcssCloseDoorWork());
            _cm.RegistWork(new AcssActiveWork());
            _cm.RegistWork(new AcssOpenTimeoutWork());
            _cm.RegistWork(new AcssWgMonitorWork());
            _cm.RegistWork(new AcssCounsMonitorWork());
            _cm.RegistWork(new AcssSKMonitorWork());
            _cm.RegistWork(new AcssSKQueryDoorStatusWork());
            _cm.RegistWork(new DoorUnitNotifyWork());
            _cm.RegistWork(new AcssZSMonitorWork());
        }

        private void _cm_PackageAccepted(object sender, PackageAcceptedEventArgs e)
        {
            // Only packages from AcssController are handled; others are ignored.
            if (e.Controller is AcssController)
            {
                // Command 0x2281 is parsed as X2281ResPackage, and its peripheral is found by
                // ReaderNo.
                if (e.Package.Command == 0x2281)
                {
                    try
                    {
                        Logger.Info(string.Format("接收数据包:{0}", e.Package.ToString()));
                        var sc = (AcssController)e.Controller;
                        var typedPkg = e.Package.Create<X2281ResPackage>();
                        string CardType = string.Empty;
                        string cardID = string.Empty;
                        // The returned door number gates the in/out log. The values 99 and 100
                        // suppress it.
                        var doorNo = _service.Log(sc, typedPkg, ref CardType, ref cardID);
                        var d = sc.Peripherals.OfType<AcssPeripheral>().FirstOrDefault(i => i.Addr == typedPkg.ReaderNo);
                        // The in/out log is written only when the peripheral's IOFlag is 1 or 2;
                        // the direction flag is true when it equals IOFlag.In.
                        if (d != null && doorNo != 99 && doorNo != 100 && (d.IOFlag == 1 || d.IOFlag == 2))
                        {
                            // This branch and the 0x2285 branch stamp the entry with the receive
                            // time (DateTime.Now). The 18-byte branch uses the package's
                            // UpdateTime.
                            _service.LogInOrOut(d.AutoId, CardType, sc.AreaNo, DateTime.Now, (int)IODoorType.DoorAccessCardRecord, d.IOFlag == (int)IOFlag.In, cardID);
                        }
                    }
                    catch (Exception exc)
                    {
                        Logger.Error("接收数据包出错:", exc);
                    }
                }
                else if (e.Package.Command == 0x2285)
                {
                    try
                    {
                        Logger.Info(string.Format("接收数据包:{0}", e.Package.ToString()));
                        var sc = (AcssController)e.Controller;
                        var typedPkg = e.Package.Create<X2285ResPackage>();
                        string CardType = string.Empty;
                        string cardID = string.Empty;
                        var doorNo = _service.Log(sc, typedPkg, ref CardType, ref cardID);
                        // Unlike the 0x2281 branch, the peripheral is matched by ChannelNo, and
                        // the entry is logged as IOType.Button.
                        var d = sc.Peripherals.OfType<AcssPeripheral>().FirstOrDefault(i => i.Addr == typedPkg.ChannelNo);
                        if (d != null && doorNo != 99 && doorNo != 100 && (d.IOFlag == 1 || d.IOFlag == 2))
                        {
                            _service.LogInOrOut(d.AutoId, CardType, sc.AreaNo, DateTime.Now, (int)IOType.Button, d.IOFlag == (int)IOFlag.In, cardID);
                        }
                    }
                    catch (Exception exc)
                    {
                        Logger.Error("接收数据包出错:", exc);
                    }
                }
                else if (e.Package.DataLength == 18)
                {
                    try
                    {
                        Logger.Info(string.Format("接收数据包:{0}", e.Package.ToString()));
                        var sc = (AcssController)e.Controller;
                        var typedPkg = e.Package.Create<X2282ResPackage>();

                        // When SnapFaceOnRemoteOpen is set, a DoorType 3 package returns here,
                        // before anything is logged or snapped.
                        if (typedPkg.DoorType == 3)
                        {
                            if (SnapFaceOnRemoteOpen)
                            {
                                //远程开门抓拍
                                return;
                            }
                        }
                        string CardType = string.Empty;
                        var doorNo = _service.Log(sc, typedPkg, ref CardType);
                        var d = sc.Peripherals.OfType<AcssPeripheral>().FirstOrDefault(i => i.Addr == typedPkg.ChannelNo);

                        // A snapshot is requested for every result except 100, so 99 still snaps.
                        // The door number from Log is passed as the second argument.
                        if (d != null && !string.IsNullOrWhiteSpace(d.VideoNo) && doorNo != 100)
                        {
                            _vm.SnapPicture(d.VideoNo, (uint)doorNo);
                        }
                        // Unlike the snapshot, the in/out log also needs a non-blank CardID. It
                        // records an empty card ID and the package's DoorType as the type.
                        if (d != null && doorNo != 99 && doorNo != 100 && !string.IsNullOrWhiteSpace(typedPkg.CardID) && (d.IOFlag == 1 || d.IOFlag == 2))
                        {
                            _service.LogInOrOut(d.AutoId, CardType, sc.AreaNo, typedPkg.UpdateTime, typedPkg.DoorType, d.IOFlag == (int)IOFlag.In, "");
                        }
                    }
                    catch (Exception exc)
                    {
                        Logger.Error("接收数据包出错:", exc);
                    }
                }
            }
        }

        /// <summary>
        /// Saves a snapped image under a per-date directory, with a millisecond timestamp as the
        /// file name, and then attaches the path to the log entry given by e.Serial.
        /// </summary>
        private void DaHuaVideoDevice_ImageSnaped(object sender, ImageSnapedEventArgs e)
        {
            DateTime now = DateTime.Now;
            string fileName = string.Format("{0}.jpg", now.ToString("yyyy-MM-dd HH.mm.ss.fff"));

            string dir = Utility.CreateDirectory(_imageDir, now);
            string filePath = System.IO.Path.Combine(dir, fileName);
            // A failed write skips UpdateLog too, and both failures are swallowed.
            try
            {
                File.WriteAllBytes(filePath, e.Data);
                _service.UpdateLog(e.Serial, filePath);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Starts the works registered in Init, so Init must run first.
        /// </summary>
        public override void Run()
        {
            _cm.StartWorks();
        }

        protected void BuildVideos()
        {
            // Each video device from the data service is registered with the video manager, which
            // _cm_PackageAccepted uses for snapshots.
            var videos = _service.CreateVideoDevices();
            foreach (var video in videos)
            {
                _vm.RegistVideo(video);
            }
        }

        protected void BuildModels()
        {
            // Runs the whole controller and unit registration again.
            this.BuildAcssModels();
        }

        /// <summary>
        /// 构建门禁控制器模型
        /// </summary>
        private void BuildAcssModels()
        {
            // Controllers are registered before units.
            var controllers = _service.CreateControllers();
            foreach (var controller in controllers)
            {
                _cm.RegistController(controller);
            }

            // OfType returns a deferred query. Init and the loop below each enumerate it.
            var units = _service.CreateUnits().OfType<AcssDoorUnit>();
            _service.Init(units);
            foreach (var unit in units)
            {
                // 组合状态变化
                unit.GroupStateChanged += new StateChangedEventHandler((sender, e) =>
                {
                });

                // 门状态变化
                unit.StateChanged += new StateChangedEventHandler((sender, e) =>
                {
                    // Door state changes go straight to DriveCommon without a log entry of their
                    // own.
                    DriveCommon(sender as AcssDoorUnit, e.NewState);
                });

                // 磁力状态变化
                unit.MagnetStateChanged += new StateChangedEventHandler((sender, e) =>
                {
                    // The magnet state is encoded as (NewState << 4) + 14: 0 gives 14, 1 gives 30,
                    // and 12 gives 206, which is dropped along with -1.
                    int state = (e.NewState << 4) + 14;
                    if (state == 206 || e.NewState == -1) return;
                    var controller = (AcssDoorUnit)sender;
                    _service.Log(controller, state);
                    DriveCommon(controller, state);
                });

                // 门禁关闭时门磁尚未恢复变化
                unit.BrokenStateChanged += new StateChangedEventHandler((sender, e) =>
                {
                    var controller = sender as AcssDoorUnit;
                    if (controller != null)
                    {
                        // A broken state of 1 maps to 13; any other value maps to 29.
                        var state = e.NewState == 1 ? 13 : 29;
                        _service.Log((AcssDoorUnit)sender, state);
                        DriveCommon(sender as AcssDoorUnit, state);
                    }
                });

                // 超时未关门状态变化
                unit.OpenedTimeoutStateChanged += new StateChangedEventHandler((sender, e) =>
                {
                    var controller = sender as AcssDoorUnit;
                    // -1 is ignored. Only a change to 1 is logged and driven as 12; other values
                    // only reach the debug log.
                    if (controller == null || e.NewState == -1) return;
                    Logger.Debug(string.Format("超时未关门状态变化:ControllerNo={0},DoorNo={1},State={2},OpenedTimeoutState={3}...",
                        controller.ControllerNo, controller.DoorNo, controller.State, e.NewState));
                    if (e.NewState == 1)
                    {
                        _service.Log(controller, 12);
                        DriveCommon(controller, 12);
                    }
                });

                // 通信状态变化
                unit.ConnectStateChanged += new StateChangedEventHandler((sender, e) =>
                {
                    var controller = sender as AcssDoorUnit;
                    if (controller == null) return;
                    // A connect state of 1 maps to 254; anything else maps to 238.
                    var state = e.NewState == 1 ? 254 : 238;
                    _service.Log(controller, state);
                    DriveCommon(controller, state);
                });

                unit.CompositeStateChanged += new CompositeStateChangedEventHandler((sender, e) =>
                {
                    // Composite changes are logged by state type only and do not reach
                    // DriveCommon.
                    if (e.NewState == -1) return;
                    _service.LogStateChange(e.StateType, (AcssDoorUnit)sender);
                });

                // The unit is registered after its handlers are attached, so it has no window in
                // which events go unhandled.
                _cm.RegistUnit(unit);
            }
        }

        /// <summary>
        /// 状态处理
        /// </summary>
        /// <param name="s"></param>
        /// <param name="state"></param>
        private void DriveCommon(AcssDoorUnit s, int state)
        {
            // Filtered codes change nothing, not even the 254 rule below.
            if (CheckFilterState(state))
            {
                return;
            }
            if (s == null) return;
            // This assignment happens before the map lookups, so it stays in place even if no map
            // matches state 254.
            if (state == 254 && s.MagnetState == 0) s.GroupState = 2;

            // The first map whose OriginStates contains the code gives the target group state; if
            // none does, the state is left unchanged.
            var originMap = _config.Maps.FirstOrDefault(i => i.OriginStates.Contains(state));
            if (originMap == null) return;
            var currentMap = _config.Maps.FirstOrDefault(i => i.State == s.GroupState);
            if (currentMap == null) return;
            // When the current map lists ToStates, the move happens only if the target is among
            // them. For example, a current map with ToStates {2} lets a code mapped to state 2
            // through and ignores one mapped to state 3. An empty ToStates list allows any move.
            if (currentMap != null && currentMap.ToStates.Count() > 0)
            {
                if (currentMap.ToStates.Contains(originMap.State)) s.GroupState = originMap.State;
            }
            else s.GroupState = originMap.State;
        }

        public void Dispose()
        {
            if (_commThread != null)
            {
                try
                {
                    // Abort can throw, depending on the thread's state and the runtime; the catch
                    // covers that.
                    _commThread.Abort();
                }
                catch
                {
                }
                _commThread = null;
            }
            if (_cm != null)
            {
                // A new delegate over the same target and method compares equal, so this removes
                // the handler added in Init.
                _cm.PackageAccepted -= new PackageAcceptedEventHandler(_cm_PackageAccepted);
                _cm.Dispose();
            }
            DaHuaVideoDevice.ImageSnaped -= new ImageSnapedEventHandler(DaHuaVideoDevice_ImageSnaped);
        }
    }
}
