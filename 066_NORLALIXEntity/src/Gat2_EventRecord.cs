/*
 * Holds one controller's status snapshot, identified by ControllerNo, as a set of flags, a door
 * position byte and two timestamps, and offers three ways to build it. The DataRow overload of
 * From reads a stored row and skips empty columns, so those properties keep their type defaults.
 * The two package overloads copy same-named properties from an X32D0ResPackage or an
 * X3282ReqPackage. Both package overloads leave AutoID at zero and set CollectDateTime from the
 * local clock when the record is converted. They differ only in OperID: the X32D0ResPackage
 * overload takes it from the caller, and the X3282ReqPackage overload fixes it at zero.
 */
using System;
using System.Data;
using NORLALIX.Packages;

namespace NORLALIX.Entity
{
    public class Gat2_EventRecord
    {
        #region properties
        /// <summary>
        /// 自动编号
        /// 
        /// </summary>        
        private long _autoid;
        /// <summary>
        /// Only the DataRow overload of From fills this value, and it reads it unconditionally;
        /// records built from packages keep the default 0.
        /// </summary>
        public long AutoID
        {
            get { return this._autoid; }
            set { this._autoid = value; }
        }


        /// <summary>
        /// 本机编号，由4个字母+4数字组成，4字母从厂家获得
        /// 
        /// </summary>        
        private string _controllerno;
        public string ControllerNo
        {
            get { return this._controllerno; }
            set { this._controllerno = value; }
        }

        /// <summary>
        /// 消防来信号状态
        /// 
        /// </summary>        
        private bool _firesignal;
        public bool FireSignal
        {
            get { return this._firesignal; }
            set { this._firesignal = value; }
        }

        /// <summary>
        /// 设防状态
        /// 
        /// </summary>        
        private bool _shefangstatus;
        public bool SheFangStatus
        {
            get { return this._shefangstatus; }
            set { this._shefangstatus = value; }
        }

        /// <summary>
        /// 门磁告警状态
        /// 
        /// </summary>        
        private bool _warning4forcinggateopen;
        public bool Warning4ForcingGateOpen
        {
            get { return this._warning4forcinggateopen; }
            set { this._warning4forcinggateopen = value; }
        }

        /// <summary>
        /// 时钟是否混乱
        /// 
        /// </summary>        
        private bool _clockcheck;
        public bool ClockCheck
        {
            get { return this._clockcheck; }
            set { this._clockcheck = value; }
        }

        /// <summary>
        /// 读头1通讯状态
        /// 
        /// </summary>        
        private bool _reader1comstatus;
        public bool Reader1ComStatus
        {
            get { return this._reader1comstatus; }
            set { this._reader1comstatus = value; }
        }

        /// <summary>
        /// 读头2通讯状态
        /// 
        /// </summary>        
        private bool _reader2comstatus;
        public bool Reader2ComStatus
        {
            get { return this._reader2comstatus; }
            set { this._reader2comstatus = value; }
        }

        /// <summary>
        /// 卡收集器状态
        /// 
        /// </summary>        
        private bool _cardcollectorstatus;
        public bool CardCollectorStatus
        {
            get { return this._cardcollectorstatus; }
            set { this._cardcollectorstatus = value; }
        }

        /// <summary>
        /// 存储芯片状态
        /// 
        /// </summary>        
        private bool _memorychipstatus;
        public bool MemoryChipStatus
        {
            get { return this._memorychipstatus; }
            set { this._memorychipstatus = value; }
        }

        /// <summary>
        /// 是否存储空间满
        /// 
        /// </summary>        
        private bool _isfullspace;
        public bool IsFullSpace
        {
            get { return this._isfullspace; }
            set { this._isfullspace = value; }
        }

        /// <summary>
        /// 是否存在脱机记录
        /// 
        /// </summary>        
        private bool _hasofflinerecord;
        public bool HasOfflineRecord
        {
            get { return this._hasofflinerecord; }
            set { this._hasofflinerecord = value; }
        }

        /// <summary>
        /// 红外状态
        /// 
        /// </summary>        
        private bool _infraredstatus;
        public bool InfraRedStatus
        {
            get { return this._infraredstatus; }
            set { this._infraredstatus = value; }
        }

        /// <summary>
        /// 门外停电状态
        /// 
        /// </summary>        
        private bool _powerfailurefromout;
        public bool PowerFailureFromOut
        {
            get { return this._powerfailurefromout; }
            set { this._powerfailurefromout = value; }
        }

        /// <summary>
        /// 电池是否电压过低
        /// 
        /// </summary>        
        private bool _batteryfault;
        public bool BatteryFault
        {
            get { return this._batteryfault; }
            set { this._batteryfault = value; }
        }

        /// <summary>
        /// 输入的锁定位异常
        /// 
        /// </summary>        
        private bool _limitbitfault;
        public bool LimitBitFault
        {
            get { return this._limitbitfault; }
            set { this._limitbitfault = value; }
        }

        /// <summary>
        /// 当前门状态，取值是1-（保留）,2-合上,3-断开,4-未定义
        /// 
        /// </summary>        
        private byte _position;
        public byte Position
        {
            get { return this._position; }
            set { this._position = value; }
        }

        /// <summary>
        /// 驱动板1通讯状态
        /// 
        /// </summary>        
        private bool _driverboard1comstatus;
        public bool DriverBoard1ComStatus
        {
            get { return this._driverboard1comstatus; }
            set { this._driverboard1comstatus = value; }
        }

        /// <summary>
        /// 驱动板2通讯状态
        /// 
        /// </summary>        
        private bool _driverboard2comstatus;
        public bool DriverBoard2ComStatus
        {
            get { return this._driverboard2comstatus; }
            set { this._driverboard2comstatus = value; }
        }

        /// <summary>
        /// 驱动板3通讯状态
        /// 
        /// </summary>        
        private bool _driverboard3comstatus;
        public bool DriverBoard3ComStatus
        {
            get { return this._driverboard3comstatus; }
            set { this._driverboard3comstatus = value; }
        }

        /// <summary>
        /// 驱动板4通讯状态
        /// 
        /// </summary>        
        private bool _driverboard4comstatus;
        public bool DriverBoard4ComStatus
        {
            get { return this._driverboard4comstatus; }
            set { this._driverboard4comstatus = value; }
        }

        /// <summary>
        /// 发生的时间
        /// 
        /// </summary>        
        private DateTime _occurdatetime;
        /// <summary>
        /// The package overloads take this value from the package's Time, while CollectDateTime is
        /// set to DateTime.Now at conversion, so the two can differ by however long the record
        /// waited before it was converted.
        /// </summary>
        public DateTime OccurDateTime
        {
            get { return this._occurdatetime; }
            set { this._occurdatetime = value; }
        }
        /// <summary>
        /// 最后获取时间
        /// 
        /// </summary>        
        private DateTime _collectDateTime;
        public DateTime CollectDateTime
        {
            get { return this._collectDateTime; }
            set { this._collectDateTime = value; }
        }
        /// <summary>
        /// 所属操作员，0，来自硬件回传
        /// 
        /// </summary>        
        private int _operid;
        public int OperID
        {
            get { return this._operid; }
            set { this._operid = value; }
        }
        #endregion

        #region public static methods
        /// <summary>
        /// Maps one row by column name, and every listed column must exist in the row's table or
        /// the indexer throws ArgumentException. Apart from AutoID and ControllerNo, each column is
        /// read only when its text form is non-empty. A DBNull value has an empty ToString, so it
        /// leaves the property at its default of false, 0 or DateTime.MinValue.
        /// </summary>
        public static Gat2_EventRecord From(DataRow dr)
        {
            Gat2_EventRecord entity = new Gat2_EventRecord();

            // AutoID is converted without the empty check, so a DBNull here makes Convert.ToInt64
            // throw InvalidCastException; ControllerNo from DBNull becomes an empty string
            // instead.
            entity.AutoID = Convert.ToInt64(dr["AutoID"]);
            entity.ControllerNo = Convert.ToString(dr["ControllerNo"]);
            if (dr["FireSignal"].ToString() != "")
            {
                // The value passes through its string form, and Convert.ToBoolean(string) accepts
                // only "True" or "False", ignoring case and surrounding spaces. A bit column
                // yields "True" and parses, but a stored "1" would throw FormatException.
                entity.FireSignal = Convert.ToBoolean(dr["FireSignal"].ToString());
            }
            if (dr["SheFangStatus"].ToString() != "")
            {
                entity.SheFangStatus = Convert.ToBoolean(dr["SheFangStatus"].ToString());
            }
            if (dr["Warning4ForcingGateOpen"].ToString() != "")
            {
                entity.Warning4ForcingGateOpen = Convert.ToBoolean(dr["Warning4ForcingGateOpen"].ToString());
            }
            if (dr["ClockCheck"].ToString() != "")
            {
                entity.ClockCheck = Convert.ToBoolean(dr["ClockCheck"].ToString());
            }
            if (dr["Reader1ComStatus"].ToString() != "")
            {
                entity.Reader1ComStatus = Convert.ToBoolean(dr["Reader1ComStatus"].ToString());
            }
            if (dr["Reader2ComStatus"].ToString() != "")
            {
                entity.Reader2ComStatus = Convert.ToBoolean(dr["Reader2ComStatus"].ToString());
            }
            if (dr["CardCollectorStatus"].ToString() != "")
            {
                entity.CardCollectorStatus = Convert.ToBoolean(dr["CardCollectorStatus"].ToString());
            }
            if (dr["MemoryChipStatus"].ToString() != "")
            {
                entity.MemoryChipStatus = Convert.ToBoolean(dr["MemoryChipStatus"].ToString());
            }
            if (dr["IsFullSpace"].ToString() != "")
            {
                entity.IsFullSpace = Convert.ToBoolean(dr["IsFullSpace"].ToString());
            }
            if (dr["HasOfflineRecord"].ToString() != "")
            {
                entity.HasOfflineRecord = Convert.ToBoolean(dr["HasOfflineRecord"].ToString());
            }
            if (dr["InfraRedStatus"].ToString() != "")
            {
                entity.InfraRedStatus = Convert.ToBoolean(dr["InfraRedStatus"].ToString());
            }
            if (dr["PowerFailureFromOut"].ToString() != "")
            {
                entity.PowerFailureFromOut = Convert.ToBoolean(dr["PowerFailureFromOut"].ToString());
            }
            if (dr["BatteryFault"].ToString() != "")
            {
                entity.BatteryFault = Convert.ToBoolean(dr["BatteryFault"].ToString());
            }
            if (dr["LimitBitFault"].ToString() != "")
            {
                entity.LimitBitFault = Convert.ToBoolean(dr["LimitBitFault"].ToString());
            }
            if (dr["Position"].ToString() != "")
            {
                // Convert.ToByte on the text accepts 0 to 255. Per the field comment the
                // meaningful values are 1 to 4, so a stored 2 yields Position 2, while 300 would
                // throw OverflowException.
                entity.Position = Convert.ToByte(dr["Position"].ToString());
            }
            if (dr["DriverBoard1ComStatus"].ToString() != "")
            {
                entity.DriverBoard1ComStatus = Convert.ToBoolean(dr["DriverBoard1ComStatus"].ToString());
            }
            if (dr["DriverBoard2ComStatus"].ToString() != "")
            {
                entity.DriverBoard2ComStatus = Convert.ToBoolean(dr["DriverBoard2ComStatus"].ToString());
            }
            if (dr["DriverBoard3ComStatus"].ToString() != "")
            {
                entity.DriverBoard3ComStatus = Convert.ToBoolean(dr["DriverBoard3ComStatus"].ToString());
            }
            if (dr["DriverBoard4ComStatus"].ToString() != "")
            {
                entity.DriverBoard4ComStatus = Convert.ToBoolean(dr["DriverBoard4ComStatus"].ToString());
            }
            if (dr["OccurDateTime"].ToString() != "")
            {
                // The value is formatted to text and reparsed using the current culture, so the
                // parse succeeds when both steps run under the same culture; a DBNull skips the
                // assignment and leaves DateTime.MinValue.
                entity.OccurDateTime = Convert.ToDateTime(dr["OccurDateTime"].ToString());
            }
            if (dr["CollectDateTime"].ToString() != "")
            {
                entity.CollectDateTime = Convert.ToDateTime(dr["CollectDateTime"].ToString());
            }
            if (dr["OperID"].ToString() != "")
            {
                // int.Parse rejects decimal text, so a stored "12" gives 12 but "12.0" throws
                // FormatException; an empty value leaves OperID at 0.
                entity.OperID = int.Parse(dr["OperID"].ToString());
            }
            return entity;
        }

        /// <summary>
        /// Builds a record from an X32D0ResPackage by copying its status flags, Position and Time
        /// one to one. ControllerNo and OperID are supplied by the caller rather than read from the
        /// package, and AutoID stays 0.
        /// </summary>
        public static Gat2_EventRecord From(X32D0ResPackage ret, string controllerNo, int operID)
        {
            Gat2_EventRecord entity = new Gat2_EventRecord();

            entity.ControllerNo = controllerNo;
            // Each flag is copied verbatim, with none of the empty-value skipping used in the
            // DataRow path, so every property reflects the package as passed in.
            entity.FireSignal = ret.FireSignal;
            entity.SheFangStatus = ret.SheFangStatus;
            entity.Warning4ForcingGateOpen = ret.Warning4ForcingGateOpen;
            entity.ClockCheck = ret.ClockCheck;
            entity.Reader1ComStatus = ret.Reader1ComStatus;
            entity.Reader2ComStatus = ret.Reader2ComStatus;
            entity.CardCollectorStatus = ret.CardCollectorStatus;
            entity.MemoryChipStatus = ret.MemoryChipStatus;
            entity.IsFullSpace = ret.IsFullSpace;
            entity.HasOfflineRecord = ret.HasOfflineRecord;
            entity.InfraRedStatus = ret.InfraRedStatus;
            entity.PowerFailureFromOut = ret.PowerFailureFromOut;
            entity.BatteryFault = ret.BatteryFault;
            entity.LimitBitFault = ret.LimitBitFault;
            entity.Position = ret.Position;
            entity.DriverBoard1ComStatus = ret.DriverBoard1ComStatus;
            entity.DriverBoard2ComStatus = ret.DriverBoard2ComStatus;
            entity.DriverBoard3ComStatus = ret.DriverBoard3ComStatus;
            entity.DriverBoard4ComStatus = ret.DriverBoard4ComStatus;
            entity.OccurDateTime = ret.Time;
            // The collection time comes from the local clock at the moment of conversion, not from
            // the package.
            entity.CollectDateTime = DateTime.Now;
            entity.OperID = operID;

            return entity;
        }

        /// <summary>
        /// Uses the same mapping as the X32D0ResPackage overload, but reads an X3282ReqPackage and
        /// takes no operator parameter.
        /// </summary>
        public static Gat2_EventRecord From(X3282ReqPackage ret, string controllerNo)
        {
            Gat2_EventRecord entity = new Gat2_EventRecord();

            entity.ControllerNo = controllerNo;
            entity.FireSignal = ret.FireSignal;
            entity.SheFangStatus = ret.SheFangStatus;
            entity.Warning4ForcingGateOpen = ret.Warning4ForcingGateOpen;
            entity.ClockCheck = ret.ClockCheck;
            entity.Reader1ComStatus = ret.Reader1ComStatus;
            entity.Reader2ComStatus = ret.Reader2ComStatus;
            entity.CardCollectorStatus = ret.CardCollectorStatus;
            entity.MemoryChipStatus = ret.MemoryChipStatus;
            entity.IsFullSpace = ret.IsFullSpace;
            entity.HasOfflineRecord = ret.HasOfflineRecord;
            entity.InfraRedStatus = ret.InfraRedStatus;
            entity.PowerFailureFromOut = ret.PowerFailureFromOut;
            entity.BatteryFault = ret.BatteryFault;
            entity.LimitBitFault = ret.LimitBitFault;
            entity.Position = ret.Position;
            entity.DriverBoard1ComStatus = ret.DriverBoard1ComStatus;
            entity.DriverBoard2ComStatus = ret.DriverBoard2ComStatus;
            entity.DriverBoard3ComStatus = ret.DriverBoard3ComStatus;
            entity.DriverBoard4ComStatus = ret.DriverBoard4ComStatus;
            entity.OccurDateTime = ret.Time;
            entity.CollectDateTime = DateTime.Now;
            // Fixed at 0, which the OperID field comment reserves for records returned by the
            // hardware.
            entity.OperID = 0;

            return entity;
        }
        #endregion
    }
}
