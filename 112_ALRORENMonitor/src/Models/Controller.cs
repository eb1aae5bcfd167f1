/*
 * Holds a controller's settings, its peripherals and its connection state. AddPeripherals links
 * each peripheral back to its controller. Process treats every received packet as a heartbeat and
 * marks the controller connected. The Connected setter records the change time and calls
 * OnConnectStateChange only on an actual change. Subclasses supply Init, extend Process and reach
 * the communication layer through ContollerManager.
 */
using TordeNia.CardSystem.Server.Packages;
using System;
using System.Collections.Generic;

namespace ALROREN.Monitor.Models
{
    /// <summary>
    /// 控制器
    /// </summary>
    public abstract class Controller
    {
        /// <summary>
        /// 外设
        /// </summary>
        private List<Peripheral> _peripherals;

        /// <summary>
        /// 构造器
        /// </summary>
        public Controller()
        {
            _peripherals = new List<Peripheral>();
            // LastHeartbeatTime starts at construction time, so a new controller counts as just
            // heard from.
            this.LastHeartbeatTime = DateTime.Now;
        }

        /// <summary>
        /// 所有外设
        /// </summary>
        public virtual IEnumerable<Peripheral> Peripherals
        {
            // Returns the backing list itself, not a copy, so peripherals added later also appear
            // through this property. Adding goes through AddPeripherals.
            get { return _peripherals; }
        }

        /// <summary>
        /// 添加外设
        /// </summary>
        /// <param name="p"></param>
        public void AddPeripherals(Peripheral p)
        {
            _peripherals.Add(p);
            // The back-reference lets a peripheral reach its controller. A peripheral added to two
            // controllers keeps only the later one.
            p.Controller = this;
        }

        /// <summary>
        /// 控制器编号
        /// </summary>
        private string no;
        /// <summary>
        /// 控制器编号
        /// </summary>
        public string No
        {
            get { return no; }
            set { no = value; }
        }

        /// <summary>
        /// 地址
        /// </summary>
        private ushort addr;
        /// <summary>
        /// 地址
        /// </summary>
        public virtual ushort Addr
        {
            get { return addr; }
            set { addr = value; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        private string name;
        /// <summary>
        /// 名称
        /// </summary>
        public virtual string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 位置
        /// </summary>
        private string position;
        /// <summary>
        /// 位置
        /// </summary>
        public virtual string Position
        {
            get { return position; }
            set { position = value; }
        }

        /// <summary>
        /// 最后一次收到包的时间(由数据监听线程更新，Closed之后仍然可以收到包为了解决Cloud消息队列的问题)
        /// </summary>
        private DateTime lastHeartbeatTime;
        /// <summary>
        /// 最后一次收到包的时间(由数据监听线程更新，Closed之后仍然可以收到包为了解决Cloud消息队列的问题)
        /// </summary>
        public DateTime LastHeartbeatTime
        {
            // Written on every Process call; this class never compares it against a timeout.
            get { return lastHeartbeatTime; }
            set { lastHeartbeatTime = value; }
        }

        /// <summary>
        /// 下一次查询门状态的时间
        /// </summary>
        private DateTime? nextDoorStatusQueryTime;
        /// <summary>
        /// 下一次查询门状态的时间
        /// </summary>
        public DateTime? NextDoorStatusQueryTime
        {
            // Starts as null, since nothing in this class assigns it.
            get { return nextDoorStatusQueryTime; }
            set { nextDoorStatusQueryTime = value; }
        }

        /// <summary>
        /// 火灾报警
        /// </summary>
        private bool fireAlert;
        /// <summary>
        /// 火灾报警
        /// </summary>
        public bool FireAlert
        {
            get { return fireAlert; }
            set { fireAlert = value; }
        }

        /// <summary>
        /// 上报出勤
        /// </summary>
        private bool _reportOnDuty;
        /// <summary>
        /// 上报出勤
        /// </summary>
        public bool CheckAttendance
        {
            // Exposed as CheckAttendance while the field is _reportOnDuty; both refer to the same
            // flag.
            get { return _reportOnDuty; }
            set { _reportOnDuty = value; }
        }

        /// <summary>
        /// 最后一条流水号
        /// </summary>
        private long controllerLastRecordIndex;
        /// <summary>
        /// 最后一条流水号
        /// </summary>
        public long ControllerLastRecordIndex
        {
            get { return controllerLastRecordIndex; }
            set { controllerLastRecordIndex = value; }
        }

        /// <summary>
        /// Starts true, so a controller counts as connected until something sets it false, and no
        /// change notification fires for this initial state.
        /// </summary>
        private bool _connected = true;
        /// <summary>
        /// 连接状态
        /// </summary>
        public virtual bool Connected
        {
            get { return _connected; }
            set
            {
                if (_connected != value)
                {
                    _connected = value;
                    // The time is recorded before OnConnectStateChange runs, so a handler that
                    // reads ConnectChangeTime sees the new time.
                    _connectChangeTime = DateTime.Now;
                    OnConnectStateChange();
                }
            }
        }
        /// <summary>
        /// 通道
        /// </summary>
        private string channel;
        /// <summary>
        /// 通道
        /// </summary>
        public string Channel
        {
            get { return channel; }
            set { channel = value; }
        }
        /// <summary>
        /// Set at construction, so before any change it holds the creation time.
        /// </summary>
        private DateTime _connectChangeTime = DateTime.Now;
        /// <summary>
        /// 连接改变时间
        /// </summary>
        public DateTime ConnectChangeTime
        {
            get { return _connectChangeTime; }
        }

        /// <summary>
        /// 备注信息
        /// </summary>
        private string _remark;
        /// <summary>
        /// 备注信息
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        /// <summary>
        /// 公司名称
        /// </summary>
        private string companyName;
        /// <summary>
        /// 公司名称
        /// </summary>
        public string CompanyName
        {
            get { return companyName; }
            set { companyName = value; }
        }

        /// <summary>
        /// 地址显示
        /// </summary>
        public string AddrDisplay
        {
            get
            {
                const string format = "{0}.{1}";
                // Addresses below 256 are shown as a plain number. Larger ones join the low byte
                // and the top four bits with a dot: for Addr 0x1005 (4101), 4101 & 0xFF = 5 and
                // 4101 >> 12 = 1, shown as "5.1". Bits 8 to 11 are not shown.
                if (Addr < 256)
                    return Addr.ToString();
                var result = string.Format(format, Addr & 0xFF, (Addr >> 12).ToString());
                return result;
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public abstract void Init();

        /// <summary>
        /// 消息处理
        /// </summary>
        /// <param name="p"></param>
        public virtual void Process(Package p)
        {
            // Any received packet counts as a heartbeat. Setting Connected to true calls
            // OnConnectStateChange only when the controller was disconnected.
            LastHeartbeatTime = DateTime.Now;
            Connected = true;
        }

        /// <summary>
        /// 连接状态改变
        /// </summary>
        protected virtual void OnConnectStateChange()
        {

        }
        private string mainCtrlNo;
        /// <summary>
        /// 主控制器No
        /// </summary>
        public virtual string MainCtrlNo
        {
            get { return mainCtrlNo; }
            set { mainCtrlNo = value; }
        }
        private int magnetTime;
        /// <summary>
        /// 门磁时间
        /// </summary>
        public virtual int MagnetTime
        {
            get { return magnetTime; }
            set { magnetTime = value; }
        }
        /// <summary>
        /// NeedQueryDoorStatus, DoorStatusQueryInterval and NextDoorStatusQueryTime are only stored
        /// here; nothing in this class reads them.
        /// </summary>
        private bool needQueryDoorStatus;

        /// <summary>
        /// 需要查询门状态
        /// </summary>
        public virtual bool NeedQueryDoorStatus
        {
            get { return needQueryDoorStatus; }
            set { needQueryDoorStatus = value; }
        }

        //查询门磁状态间隔(单位ms)
        private int doorStatusQueryInterval;

        /// <summary>
        /// 门状态查询时间间隔(毫秒)
        /// </summary>
        public virtual int DoorStatusQueryInterval
        {
            get { return doorStatusQueryInterval; }
            set { doorStatusQueryInterval = value; }
        }

        /// <summary>
        /// Assigned from outside through the internal setter. Until then it is null, and subclasses
        /// that send through ContollerManager.Comm cannot reply.
        /// </summary>
        private ControllerManager contollerManager;

        internal ControllerManager ContollerManager
        {
            get { return contollerManager; }
            set { contollerManager = value; }
        }


    }
}
