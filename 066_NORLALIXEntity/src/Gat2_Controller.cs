/*
 * Holds one access controller's settings and audit data as a mutable record, and From builds that
 * record from a DataRow. Each property is a plain get/set over its own backing field with no
 * checks, so a caller may store any value. From reads every column by name. It copies text columns
 * as strings and parses numeric and date columns only when their text is non-empty. It maps flag
 * columns to bools by rules that differ between columns. A DBNull column becomes empty text
 * through ToString, so in most cases it leaves the property at its default.
 */
using System;
using System.Data;

namespace NORLALIX.Entity
{
    /// <summary>
    /// 控制器实体
    /// </summary>
    public class Gat2_Controller
    {
        private string _controllerno;
        private string _fullname;
        private string _workstationno;
        private int _deviceid;
        private int _commtype;
        private string _channel;
        private int _address;
        /// <summary>
        /// Kept apart from _address; From fills it from the Addr column with ushort.Parse, so it
        /// only ever holds 0 to 65535.
        /// </summary>
        private ushort _addr;
        private int _location;
        private string _areaNo;
        /// <summary>
        /// _areaNo and _areaId are independent values; From reads AreaNo as text and AreaID as an
        /// int, and nothing here keeps the two in step.
        /// </summary>
        private int _areaId;
        private int _cardinterval;
        private int _workmode;
        private int _speed;
        private int _allowentertime;
        private int _passtime;
        private int _warningtime;
        private bool _poweroff;
        private bool _counter;
        private string _logoin;
        private string _logoout;
        private string _ledin;
        private string _ledout;
        private string _mainctrlno;
        private int _mainctrlid;
        private bool _reader1;
        private bool _reader2;
        private bool _reader3;
        private int _disordercount;
        private bool _memoryenabled;
        private bool _storageflag;
        private bool _suspend;
        private int _downloadstatus;
        private string _remark;
        private string _reader1VideoControllerno;
        private string _reader2VideoControllerno;
        private bool _enableTemperatureCheck;
        private string _readerTemperatureControllerno1;
        private string _readerTemperatureControllerno2;
        private string _reader1FingerController;
        private string _reader2FingerController;
        /// <summary>
        /// The audit ids are filled by From with int.Parse and the audit times with DateTime.Parse,
        /// each only when the column text is non-empty; otherwise they stay 0 and
        /// DateTime.MinValue.
        /// </summary>
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;
        /// <summary>
        /// The three name fields are filled only by From, from their own columns; nothing here
        /// derives them from _location, _workmode or _speed, so setting Location afterwards leaves
        /// LocationName as it was.
        /// </summary>
        private string _locationName;
        private string _workModeName;
        private string _speedName;

        /// <summary>
        /// 控制器编号
        /// </summary>
        public string ControllerNo
        {
            get { return _controllerno; }
            set { _controllerno = value; }
        }

        /// <summary>
        /// 全称
        /// </summary>
        public string FullName
        {
            get { return _fullname; }
            set { _fullname = value; }
        }

        /// <summary>
        /// 工作站编号
        /// </summary>
        public string WorkStationNo
        {
            get { return _workstationno; }
            set { _workstationno = value; }
        }

        /// <summary>
        /// 设备ID
        /// </summary>
        public int DeviceID
        {
            get { return _deviceid; }
            set { _deviceid = value; }
        }

        /// <summary>
        /// 通信类型
        /// </summary>
        public int CommType
        {
            get { return _commtype; }
            set { _commtype = value; }
        }

        /// <summary>
        /// 通道号
        /// </summary>
        public string Channel
        {
            get { return _channel; }
            set { _channel = value; }
        }

        /// <summary>
        /// 地址（TCP/IP时为4位字符串，RTU232时一位，RS485时为1～255）
        /// </summary>
        public int Address
        {
            get { return _address; }
            set { _address = value; }
        }

        /// <summary>
        /// 设备定义的地址
        /// </summary>
        public ushort Addr
        {
            get { return _addr; }
            set { _addr = value; }
        }

        /// <summary>
        /// 位置
        /// </summary>
        public int Location
        {
            get { return _location; }
            set { _location = value; }
        }

        public string AreaNo
        {
            get
            {
                return _areaNo;
            }
            set
            {
                _areaNo = value;
            }
        }

        public int AreaID
        {
            get
            {
                return _areaId;
            }
            set
            {
                _areaId = value;
            }
        }

        /// <summary>
        /// 刷卡间隔
        /// </summary>
        public int CardInterval
        {
            get { return _cardinterval; }
            set { _cardinterval = value; }
        }

        /// <summary>
        /// 卡片使用权限(0:验证卡号+密码 1:只验证卡号 2:只验证卡密码)
        /// </summary>
        public int WorkMode
        {
            get { return _workmode; }
            set { _workmode = value; }
        }

        /// <summary>
        /// 开门速度(0:正常 1:慢 2:快)
        /// </summary>
        public int Speed
        {
            get { return _speed; }
            set { _speed = value; }
        }

        /// <summary>
        /// 允许开门时间
        /// </summary>
        public int AllowEnterTime
        {
            get { return _allowentertime; }
            set { _allowentertime = value; }
        }

        /// <summary>
        /// 开门延时
        /// </summary>
        public int PassTime
        {
            get { return _passtime; }
            set { _passtime = value; }
        }

        /// <summary>
        /// 门磁报警时间
        /// </summary>
        public int WarningTime
        {
            get { return _warningtime; }
            set { _warningtime = value; }
        }

        /// <summary>
        /// 是否断电开锁(0:不断电开 1:断电开)
        /// </summary>
        public bool PowerOff
        {
            get { return _poweroff; }
            set { _poweroff = value; }
        }

        /// <summary>
        /// 是否反控(0:不反控 1:反控)
        /// </summary>
        public bool Counter
        {
            get { return _counter; }
            set { _counter = value; }
        }

        /// <summary>
        /// 进口LOGO
        /// </summary>
        public string LogoIn
        {
            get { return _logoin; }
            set { _logoin = value; }
        }

        /// <summary>
        /// 出口LOGO
        /// </summary>
        public string LogoOut
        {
            get { return _logoout; }
            set { _logoout = value; }
        }

        /// <summary>
        /// 进口LED提示
        /// </summary>
        public string LEDIn
        {
            get { return _ledin; }
            set { _ledin = value; }
        }

        /// <summary>
        /// 出口LED提示
        /// </summary>
        public string LEDOut
        {
            get { return _ledout; }
            set { _ledout = value; }
        }

        /// <summary>
        /// 主控制器编号
        /// </summary>
        public string MainCtrlNo
        {
            get { return _mainctrlno; }
            set { _mainctrlno = value; }
        }

        /// <summary>
        /// 主控制器ID
        /// </summary>
        public int MainCtrlID
        {
            get { return _mainctrlid; }
            set { _mainctrlid = value; }
        }

        /// <summary>
        /// 门1
        /// </summary>
        public bool Reader1
        {
            get { return _reader1; }
            set { _reader1 = value; }
        }

        /// <summary>
        /// 门2
        /// </summary>
        public bool Reader2
        {
            get { return _reader2; }
            set { _reader2 = value; }
        }

        /// <summary>
        /// 门3
        /// </summary>
        public bool Reader3
        {
            get { return _reader3; }
            set { _reader3 = value; }
        }

        /// <summary>
        /// 出现乱码的错误次数
        /// </summary>
        public int DisorderCount
        {
            get { return _disordercount; }
            set { _disordercount = value; }
        }

        /// <summary>
        /// 是否脱机存储
        /// </summary>
        public bool MemoryEnabled
        {
            get { return _memoryenabled; }
            set { _memoryenabled = value; }
        }

        /// <summary>
        /// 用于构建数据存储队列
        /// </summary>
        public bool StorageFlag
        {
            get { return _storageflag; }
            set { _storageflag = value; }
        }

        /// <summary>
        /// 中止控制
        /// </summary>
        public bool Suspend
        {
            get { return _suspend; }
            set { _suspend = value; }
        }

        /// <summary>
        /// 下载状态（卡号、黑名单）
        /// </summary>
        public int DownloadStatus
        {
            get { return _downloadstatus; }
            set { _downloadstatus = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        /// <summary>
        /// From leaves this null when the column text is empty, unlike the temperature and finger
        /// controller numbers, which receive an empty string in that case.
        /// </summary>
        public string Reader1VideoControllerNo
        {
            get
            {
                return _reader1VideoControllerno;
            }
            set
            {
                _reader1VideoControllerno = value;
            }
        }

        public string Reader2VideoControllerNo
        {
            get
            {
                return _reader2VideoControllerno;
            }
            set
            {
                _reader2VideoControllerno = value;
            }
        }

        /// <summary>
        /// 启用温度检查
        /// </summary>
        public bool EnableTemperatureCheck
        {
            get { return _enableTemperatureCheck; }
            set { _enableTemperatureCheck = value; }
        }

        public string Reader1TempControllerNo
        {
            get
            {
                return _readerTemperatureControllerno1;
            }
            set
            {
                _readerTemperatureControllerno1 = value;
            }
        }

        public string Reader2TempControllerNo
        {
            get
            {
                return _readerTemperatureControllerno2;
            }
            set
            {
                _readerTemperatureControllerno2 = value;
            }
        }

        public string Reader1FingerControllerNo
        {
            get
            {
                return _reader1FingerController;
            }
            set
            {
                _reader1FingerController = value;
            }
        }

        public string Reader2FingerControllerNo
        {
            get
            {
                return _reader2FingerController;
            }
            set
            {
                _reader2FingerController = value;
            }
        }

        /// <summary>
        /// 创建操作员ID
        /// </summary>
        public int COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }

        /// <summary>
        /// 上次修改操作员ID
        /// </summary>
        public int LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }

        /// <summary>
        /// 上次修改时间
        /// </summary>
        public DateTime LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }

        /// <summary>
        /// 位置名称
        /// </summary>
        public string LocationName
        {
            set { _locationName = value; }
            get { return _locationName; }
        }

        /// <summary>
        /// 卡片使用权限名称
        /// </summary>
        public string WorkModeName
        {
            set { _workModeName = value; }
            get { return _workModeName; }
        }

        /// <summary>
        /// 开门速度名称
        /// </summary>
        public string SpeedName
        {
            set { _speedName = value; }
            get { return _speedName; }
        }

        /// <summary>
        /// 静态方法，将Datatable转为实体类
        /// </summary>
        /// <param name="dr">datarow对象</param>
        public static Gat2_Controller From(DataRow dr)
        {
            // Starts from default values, so every column skipped below because its text is empty
            // leaves 0, false, null or DateTime.MinValue in the result.
            Gat2_Controller model = new Gat2_Controller();

            // Every column is read by name, so dr's table must contain each column named in this
            // method, including the three name columns, or the DataRow indexer throws
            // ArgumentException and no model is returned.
            model.ControllerNo = dr["ControllerNo"].ToString();
            model.WorkStationNo = dr["WorkStationNo"].ToString();
            model.FullName = dr["FullName"].ToString();

            // Numeric columns are parsed only when their text is non-empty; text such as "abc", or
            // a number beyond int range, makes int.Parse throw, and the exception leaves From
            // without a result.
            if (dr["DeviceID"].ToString() != "")
            {
                model.DeviceID = int.Parse(dr["DeviceID"].ToString());
            }

            if (dr["CommType"].ToString() != "")
            {
                model.CommType = int.Parse(dr["CommType"].ToString());
            }

            model.Channel = dr["Channel"].ToString();
            if (dr["Address"].ToString() != "")
            {
                model.Address = int.Parse(dr["Address"].ToString());
            }

            if (dr["Addr"].ToString() != "")
            {
                // ushort.Parse limits Addr to 0 to 65535; for example "70000" and "-1" both throw
                // OverflowException.
                model.Addr = ushort.Parse(dr["Addr"].ToString());
            }

            if (dr["Location"].ToString() != "")
            {
                model.Location = int.Parse(dr["Location"].ToString());
            }

            // The display name is taken as it stands from the row and is not checked against the
            // Location value read above.
            model.LocationName = dr["LocationName"].ToString();
            model.AreaNo = dr["AreaNo"].ToString();

            if (dr["AreaID"].ToString() != "")
            {
                model.AreaID = int.Parse(dr["AreaID"].ToString());
            }

            if (dr["CardInterval"].ToString() != "")
            {
                model.CardInterval = int.Parse(dr["CardInterval"].ToString());
            }

            if (dr["WorkMode"].ToString() != "")
            {
                model.WorkMode = int.Parse(dr["WorkMode"].ToString());
            }

            model.WorkModeName = dr["WorkModeName"].ToString();

            if (dr["Speed"].ToString() != "")
            {
                model.Speed = int.Parse(dr["Speed"].ToString());
            }

            model.SpeedName = dr["SpeedName"].ToString();

            if (dr["AllowEnterTime"].ToString() != "")
            {
                model.AllowEnterTime = int.Parse(dr["AllowEnterTime"].ToString());
            }

            if (dr["PassTime"].ToString() != "")
            {
                model.PassTime = int.Parse(dr["PassTime"].ToString());
            }

            if (dr["WarningTime"].ToString() != "")
            {
                model.WarningTime = int.Parse(dr["WarningTime"].ToString());
            }

            // Flag columns become true only for the text "1" or, ignoring case, "true"; any other
            // non-empty text such as "0", "2" or "False" gives false, and empty text leaves the
            // default false. So both an integer column holding 1 and a bit column holding true
            // decode to true.
            if (dr["PowerOff"].ToString() != "")
            {
                if ((dr["PowerOff"].ToString() == "1") || (dr["PowerOff"].ToString().ToLower() == "true"))
                {
                    model.PowerOff = true;
                }
                else
                {
                    model.PowerOff = false;
                }
            }

            if (dr["Counter"].ToString() != "")
            {
                if ((dr["Counter"].ToString() == "1") || (dr["Counter"].ToString().ToLower() == "true"))
                {
                    model.Counter = true;
                }
                else
                {
                    model.Counter = false;
                }
            }

            model.LogoIn = dr["LogoIn"].ToString();
            model.LogoOut = dr["LogoOut"].ToString();
            model.LEDIn = dr["LEDIn"].ToString();
            model.LEDOut = dr["LEDOut"].ToString();
            model.MainCtrlNo = dr["MainCtrlNo"].ToString();

            // Converts the raw value rather than its text, so a boxed integer is taken as it is; a
            // string value is parsed, and a DBNull value never reaches this call because its text
            // is empty.
            if (dr["MainCtrlID"].ToString() != "")
            {
                model.MainCtrlID = Convert.ToInt32(dr["MainCtrlID"]);
            }

            // Each reader flag is decoded on its own by the same rule, so Reader1 can be true
            // while Reader2 stays false because its column is empty.
            if (dr["Reader1"].ToString() != "")
            {
                if ((dr["Reader1"].ToString() == "1") || (dr["Reader1"].ToString().ToLower() == "true"))
                {
                    model.Reader1 = true;
                }
                else
                {
                    model.Reader1 = false;
                }
            }


            if (dr["Reader2"].ToString() != "")
            {
                if ((dr["Reader2"].ToString() == "1") || (dr["Reader2"].ToString().ToLower() == "true"))
                {
                    model.Reader2 = true;
                }
                else
                {
                    model.Reader2 = false;
                }
            }

            if (dr["Reader3"].ToString() != "")
            {
                if ((dr["Reader3"].ToString() == "1") || (dr["Reader3"].ToString().ToLower() == "true"))
                {
                    model.Reader3 = true;
                }
                else
                {
                    model.Reader3 = false;
                }
            }

            if (dr["DisorderCount"].ToString() != "")
            {
                model.DisorderCount = int.Parse(dr["DisorderCount"].ToString());
            }

            if (dr["Suspend"].ToString() != "")
            {
                if ((dr["Suspend"].ToString() == "1") || (dr["Suspend"].ToString().ToLower() == "true"))
                {
                    model.Suspend = true;
                }
                else
                {
                    model.Suspend = false;
                }
            }

            // Unlike the flags above, these two use bool.Parse, which accepts only "true" or
            // "false" in any case; a numeric column whose text is "1" throws FormatException here.
            if (dr["MemoryEnabled"].ToString() != "")
            {
                model.MemoryEnabled = bool.Parse(dr["MemoryEnabled"].ToString());
            }

            if (dr["StorageFlag"].ToString() != "")
            {
                model.StorageFlag = bool.Parse(dr["StorageFlag"].ToString());
            }

            if (dr["DownloadStatus"].ToString() != "")
            {
                model.DownloadStatus = int.Parse(dr["DownloadStatus"].ToString());
            }

            // The value is assigned only when the text is non-empty, so an empty or DBNull column
            // leaves the property null rather than an empty string.
            if ((dr["Reader1VideoControllerNo"] != null) && (dr["Reader1VideoControllerNo"].ToString() != ""))
            {
                model.Reader1VideoControllerNo = dr["Reader1VideoControllerNo"].ToString();
            }

            if ((dr["Reader2VideoControllerNo"] != null) && (dr["Reader2VideoControllerNo"].ToString() != ""))
            {
                model.Reader2VideoControllerNo = dr["Reader2VideoControllerNo"].ToString();
            }

            // Tests for DBNull directly instead of for empty text; Convert.ToBoolean turns a bit
            // value into its bool and any non-zero number into true, while a string value goes
            // through boolean text parsing.
            if (dr["EnableTemperatureCheck"] != DBNull.Value)
            {
                model.EnableTemperatureCheck = Convert.ToBoolean(dr["EnableTemperatureCheck"]);
            }

            // These four are copied as text even when empty, so a DBNull column yields an empty
            // string here, not null.
            model.Reader1TempControllerNo = dr["Reader1TempControllerNo"].ToString();
            model.Reader2TempControllerNo = dr["Reader2TempControllerNo"].ToString();
            model.Reader1FingerControllerNo = dr["Reader1FingerControllerNo"].ToString();
            model.Reader2FingerControllerNo = dr["Reader2FingerControllerNo"].ToString();
            model.Remark = dr["Remark"].ToString();

            if (dr["COperID"].ToString() != "")
            {
                model.COperID = int.Parse(dr["COperID"].ToString());
            }

            // DateTime.Parse reads the text with the current culture, the same culture ToString
            // used to format the column's date value.
            if (dr["CDateTime"].ToString() != "")
            {
                model.CDateTime = DateTime.Parse(dr["CDateTime"].ToString());
            }

            if (dr["LMOperID"].ToString() != "")
            {
                model.LMOperID = int.Parse(dr["LMOperID"].ToString());
            }

            if (dr["LMDateTime"].ToString() != "")
            {
                model.LMDateTime = DateTime.Parse(dr["LMDateTime"].ToString());
            }
            // Always a new instance; on any bad column From throws instead of returning a partly
            // filled model.
            return model;
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        public Gat2_Controller()
        {
        }
    }
}
