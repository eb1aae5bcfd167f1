/*
 * Holds one access-control controller's stored settings, live status and some extra settings that
 * are not stored, as a flat entity filled from query results. The IDataReader constructor and the
 * static GetList both copy a row into a Hashtable keyed by column name, and every path then
 * reaches ConvertEntity, which maps known keys onto the backing fields. Each stored column is
 * parsed in its own try/catch, so a missing, null or unparsable value silently leaves that field
 * as it was. The extra keys after them are only null- or empty-checked, so their conversion errors
 * reach the caller. The properties are plain get/set wrappers with no validation or range checks.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace ALROREN.AM.Entity
{
    /// <summary>
    /// Marked serializable, so every instance field, the password strings included, takes part in
    /// runtime serialization of this entity.
    /// </summary>
    [Serializable]
    public class Acss_Controller
    {
        #region 字段
        /// <summary>
        /// Backing fields for the stored columns; ConvertEntity writes them directly by key name,
        /// so each one needs a matching lookup there to be filled from a row.
        /// </summary>
        private string _controllerno;
        private string _workstationno;
        private int _deviceid;
        private int _commtype;
        private string _channel;
        private int _address;
        private int _logicaddr;
        private int _location;
        private string _areano;
        private int _ctrlgroupid;
        private int _ctrltype;
        private int _multicount;
        private int _doortype;
        /// <summary>
        /// Bool fields stay false on a new object unless their column's text parses as a boolean.
        /// </summary>
        private bool _antifollow;
        private int _ioflag;
        private int _openmode;
        private int _opendelay;
        private int _cardinterval;
        private string _menacesignal;
        private bool _firstcard;
        /// <summary>
        /// Nullable date fields stay null when the column is missing or DBNull, because the empty
        /// text fails to convert and the catch leaves them untouched.
        /// </summary>
        private DateTime? _fcsttime;
        private DateTime? _fcendtime;
        private string _companyname;
        private string _logo;
        private string _remark;
        private int _coperid;
        /// <summary>
        /// Unlike the other dates this one is not nullable, so a missing or DBNull creation time
        /// leaves it at DateTime.MinValue.
        /// </summary>
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime? _lmdatetime;
        private bool _hasmagnet;
        private int _magnettime;
        private int _cardinterval2;
        private string _macaddr;
        private int _cellid;
        private int _floorno;
        private int _roomid;
        private string _mainctrlno;
        private int _realstatus;
        private int _doorstate;
        private int _ctrlstate;
        private int _alarmsign;
        private int _doorno;
        private int _cardmaterial;
        private string _cardid;
        private DateTime? _iodatetime;
        private int _ctrlversion;
        private string _nodeno;
        private int _autoid;
        private int _keyboardtype;
        private string _areaids;
        private string _FullName;
        /// <summary>
        /// Filled differently from the other ints: see the AGroupID step in ConvertEntity, where a
        /// missing key resets it to 0.
        /// </summary>
        private int _AGroupID;
        #endregion

        #region 构造器
        /// <summary>
        /// Public field outside the property set; ConvertEntity never assigns it, so it stays the
        /// empty string unless a caller sets it.
        /// </summary>
        public string AreaIDSName="";
        public Acss_Controller()
        {
        }

        /// <summary>
        /// 通过 DataReader 构造实体
        /// </summary>
        public Acss_Controller(IDataReader dr)
        {
            // Reads only the reader's current row, so the caller must already have advanced the
            // reader onto a row. Hashtable.Add throws ArgumentException on a repeated key, so a
            // result set with two columns of the same name fails here before any field is set.
            System.Collections.Hashtable drValuesArray = new System.Collections.Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                // The key is the column name exactly as returned; the default Hashtable compares
                // keys case-sensitively, so a column named controllerno would not match the
                // ControllerNo lookup and that field would stay unset.
                drValuesArray.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(drValuesArray);
        }

        /// <summary>
        /// 通过 DataRow 构造实体
        /// </summary>
        public Acss_Controller(Hashtable dr)
        {
            // The table is only read during conversion and is not kept, so later changes to it do
            // not reach this entity.
            ConvertEntity(dr);
        }

        /// <summary>
        /// 通过  DataTable 构造实体
        /// </summary>
        public static IList<Acss_Controller> GetList(DataTable dt)
        {
            // An empty table yields an empty list, never null; rows become entities in table
            // order.
            IList<Acss_Controller> _Acss_ControllerList = new List<Acss_Controller>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A fresh table for each row keeps one row's values from leaking into the next
                // entity.
                Hashtable drValuesArray = new System.Collections.Hashtable();
                foreach (DataColumn dr in dt.Columns)
                {
                    // Column names are unique within a DataTable, so Add cannot hit a duplicate
                    // key here, unlike the IDataReader path.
                    drValuesArray.Add(dr.ColumnName, dt.Rows[i][dr.ColumnName]);
                }
                _Acss_ControllerList.Add(new Acss_Controller(drValuesArray));
            }
            return _Acss_ControllerList;
        }

        
        /// <summary>
        /// 通过 Hashtable 构造实体
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            // Holds the raw value of each extra key in the unguarded tail of this method.
            object o;
            // Pattern used for every stored column: a missing key makes dr[key] null and ToString
            // throws, which the empty catch swallows. DBNull turns into empty text, which
            // Convert.ToInt32 rejects. Example: DeviceID as DBNull gives "", then a
            // FormatException, so _deviceid stays 0 on a new object, or keeps its old value when
            // ConvertEntity is called again on a reused instance.
            try
            {
                _controllerno = dr["ControllerNo"].ToString();
            }
            catch { }
            try
            {
                _workstationno = dr["WorkStationNo"].ToString();
            }
            catch { }
            try
            {
                // Integers go through their text form: a boxed 5 becomes "5" and then 5, but a
                // value whose text carries a decimal point, such as "5.0", fails and is ignored.
                _deviceid = Convert.ToInt32(dr["DeviceID"].ToString());
            }
            catch { }
            try
            {
                _commtype = Convert.ToInt32(dr["CommType"].ToString());
            }
            catch { }
            try
            {
                _channel = dr["Channel"].ToString();
            }
            catch { _channel = ""; }
            try
            {
                _address = Convert.ToInt32(dr["Address"].ToString());
            }
            catch { }
            try
            {
                _logicaddr = Convert.ToInt32(dr["LogicAddr"].ToString());
            }
            catch { }
            try
            {
                _location = Convert.ToInt32(dr["Location"].ToString());
            }
            catch { }
            try
            {
                _areano = dr["AreaNo"].ToString();
            }
            catch { }
            try
            {
                _ctrlgroupid = Convert.ToInt32(dr["CtrlGroupID"].ToString());
            }
            catch { }
            try
            {
                _ctrltype = Convert.ToInt32(dr["CtrlType"].ToString());
            }
            catch { }
            try
            {
                _multicount = Convert.ToInt32(dr["MultiCount"].ToString());
            }
            catch { }
            try
            {
                _doortype = Convert.ToInt32(dr["DoorType"].ToString());
            }
            catch { }
            try
            {
                // A bit column arrives as a bool whose text is "True" or "False" and parses. A
                // numeric 1 arrives as "1", which Convert.ToBoolean(string) rejects, so AntiFollow
                // keeps its prior value.
                _antifollow = Convert.ToBoolean(dr["AntiFollow"].ToString());
            }
            catch { }
            try
            {
                _ioflag = Convert.ToInt32(dr["IOFlag"].ToString());
            }
            catch { }
            try
            {
                _openmode = Convert.ToInt32(dr["OpenMode"].ToString());
            }
            catch { }
            try
            {
                _opendelay = Convert.ToInt32(dr["OpenDelay"].ToString());
            }
            catch { }
            try
            {
                _cardinterval = Convert.ToInt32(dr["CardInterval"].ToString());
            }
            catch { }
            try
            {
                _menacesignal = dr["MenaceSignal"].ToString();
            }
            catch { }
            try
            {
                _firstcard = Convert.ToBoolean(dr["FirstCard"].ToString());
            }
            catch { }
            try
            {
                // The date is turned into text with the current culture and parsed back the same
                // way, so the round trip depends on the thread's culture settings.
                _fcsttime = Convert.ToDateTime(dr["FCStTime"].ToString());
            }
            catch { }
            try
            {
                _fcendtime = Convert.ToDateTime(dr["FCEndTime"].ToString());
            }
            catch { }
            try
            {
                _companyname = dr["CompanyName"].ToString();
            }
            catch { }
            try
            {
                _logo = dr["Logo"].ToString();
            }
            catch { }
            try
            {
                _remark = dr["Remark"].ToString();
            }
            catch { _remark = ""; }
            try
            {
                _coperid = Convert.ToInt32(dr["COperID"].ToString());
            }
            catch { }
            try
            {
                // A failure here leaves CDateTime at DateTime.MinValue on a new object, since the
                // field cannot hold null.
                _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());
            }
            catch { }
            try
            {
                _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
            }
            catch { }
            try
            {
                _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
            }
            catch { }
            try
            {
                _hasmagnet = Convert.ToBoolean(dr["HasMagnet"].ToString());
            }
            catch { }
            try
            {
                _magnettime = Convert.ToInt32(dr["MagnetTime"].ToString());
            }
            catch { }
            try
            {
                _cardinterval2 = Convert.ToInt32(dr["CardInterval2"].ToString());
            }
            catch { }
            try
            {
                _macaddr = dr["MACAddr"].ToString();
            }
            catch { }
            try
            {
                _cellid = Convert.ToInt32(dr["CellID"].ToString());
            }
            catch { }
            try
            {
                _floorno = Convert.ToInt32(dr["FloorNo"].ToString());
            }
            catch { }
            try
            {
                _roomid = Convert.ToInt32(dr["RoomID"].ToString());
            }
            catch { }
            try
            {
                _mainctrlno = dr["MainCtrlNo"].ToString();
            }
            catch { }
            try
            {
                _realstatus = Convert.ToInt32(dr["RealStatus"].ToString());
            }
            catch { }
            try
            {
                _doorstate = Convert.ToInt32(dr["DoorState"].ToString());
            }
            catch { }
            try
            {
                _ctrlstate = Convert.ToInt32(dr["CtrlState"].ToString());
            }
            catch { }
            try
            {
                _alarmsign = Convert.ToInt32(dr["AlarmSign"].ToString());
            }
            catch { }
            try
            {
                _doorno = Convert.ToInt32(dr["DoorNo"].ToString());
            }
            catch { }
            try
            {
                _cardmaterial = Convert.ToInt32(dr["CardMaterial"].ToString());
            }
            catch { }
            try
            {
                _cardid = dr["CardID"].ToString();
            }
            catch { }
            try
            {
                _iodatetime = Convert.ToDateTime(dr["IODateTime"].ToString());
            }
            catch { }
            try
            {
                _ctrlversion = Convert.ToInt32(dr["CtrlVersion"].ToString());
            }
            catch { }
            try
            {
                _nodeno = dr["NodeNo"].ToString();
            }
            catch { }
            try
            {
                _autoid = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch { }
            try
            {
                _keyboardtype = Convert.ToInt32(dr["KeyboardType"].ToString());
            }
            catch { }
            try
            {
                _areaids = dr["AreaIDS"].ToString();
            }
            catch { }
            try
            {
                _FullName = dr["FullName"].ToString();
            }
            catch { }
            try
            {
                // AGroupID is converted from the object itself, not its text. A missing key gives
                // null and Convert.ToInt32(null) returns 0, so the field is reset rather than
                // kept. A DBNull value throws InvalidCastException, which is caught, leaving the
                // field unchanged.
                _AGroupID = Convert.ToInt32(dr["AGroupID"]);
            }
            catch { }
            //////////不存库的临时字段
            o = dr["ControllerLastRecordIndex"];
            // The extra keys below are not in try blocks. A missing key or empty text is skipped,
            // but a present value that fails to convert throws out of ConvertEntity, and so out of
            // the constructors, after all the stored fields are already set. Example: Port as
            // "abc" raises a FormatException.
            if (o != null && o.ToString() != "")
              ControllerLastRecordIndex = Convert.ToInt64(o);
             o = dr["FireAlert"];
             // Convert.ToBoolean on the object accepts a bool, the text "True" or "False", or a
             // number, where nonzero means true. The text "1" throws instead.
             if (o != null && o.ToString() != "")
                 FireAlert = Convert.ToBoolean(o);
             o = dr["Psw"];
             // The password strings are replaced only when the value has non-empty text, so an
             // empty column keeps whatever the instance held before.
             if (o != null && o.ToString() != "")
                 Psw = Convert.ToString(o);
             o = dr["SysPsw"];
             if (o != null && o.ToString() != "")
                 SysPsw = Convert.ToString(o);
             o = dr["OldSysPsw"];
             if (o != null && o.ToString() != "")
                 OldSysPsw = Convert.ToString(o);
             o = dr["AlarmTime"];
             // No range check is made here; an AlarmTime of 40 is stored as 40.
             if (o != null && o.ToString() != "")
                 AlarmTime = Convert.ToInt32(o);
             o = dr["SecurityMode"];
             if (o != null && o.ToString() != "")
                 SecurityMode = Convert.ToInt32(o);
             o = dr["EnableMonitorDoor"];
             if (o != null && o.ToString() != "")
                 EnableMonitorDoor = Convert.ToBoolean(o);
             o = dr["Language"];
             if (o != null && o.ToString() != "")
                 Language = Convert.ToInt32(o);
             o = dr["Port"];
             if (o != null && o.ToString() != "")
                 Port = Convert.ToInt32(o);
             o = dr["CtrlSerial"];
             if (o != null && o.ToString() != "")
                 CtrlSerial = Convert.ToInt32(o);
             o = dr["AuthMode"];
             if (o != null && o.ToString() != "")
                 AuthMode = Convert.ToInt32(o);
             o = dr["EnableBlueCom"];
             if (o != null && o.ToString() != "")
                 EnableBlueCom = Convert.ToBoolean(o);
             o = dr["NetMask"];
             // The four network strings are only null-checked, so a DBNull or empty value
             // overwrites them with the empty string (Convert.ToString of DBNull yields empty
             // text), while a missing key leaves them unchanged.
             if (o != null)
                 NetMask = Convert.ToString(o);
             o = dr["Gateway"];
             if (o != null)
                 Gateway = Convert.ToString(o);
             o = dr["DnsMain"];
             if (o != null)
                 DnsMain = Convert.ToString(o);
             o = dr["DnsBakup"];
             if (o != null)
                 DnsBakup = Convert.ToString(o);
             o = dr["NeedQueryDoorStatus"];
             if (o != null && o.ToString() != "")
                 NeedQueryDoorStatus = Convert.ToBoolean(o);
             o = dr["DoorStatusQueryInterval"];
             // A DoorStatusQueryInterval of 0 passes the check and is stored as 0.
             if (o != null && o.ToString() != "")
                 DoorStatusQueryInterval = Convert.ToInt32(o);
            bool pp;
            // The && short-circuits, so TryParse runs only when the key exists. A missing key
            // gives false, as does unparsable text: "True" or "false" parse regardless of case,
            // but "1" gives false. Unlike every other field it is always assigned, so a reused
            // instance loses an earlier true when the key is absent.
            pp = dr.ContainsKey("CheckAttendance") && (bool.TryParse(dr["CheckAttendance"].ToString(), out pp) ? pp : false);
            CheckAttendance = pp;
        }

        #endregion

        #region 属性
        /// <summary>
        /// The stored-column properties are virtual, but ConvertEntity writes the backing fields
        /// directly, so an override of these setters is bypassed while loading from a row.
        /// </summary>
        public virtual string ControllerNo
        {
            get { return this._controllerno; }
            set { this._controllerno = value; }
        }
        public virtual string WorkStationNo
        {
            get { return this._workstationno; }
            set { this._workstationno = value; }
        }
        public virtual int DeviceID
        {
            get { return this._deviceid; }
            set { this._deviceid = value; }
        }
        public virtual int CommType
        {
            get { return this._commtype; }
            set { this._commtype = value; }
        }
        public virtual string Channel
        {
            // After ConvertEntity this is never null, since the catch assigns the empty string;
            // through the parameterless constructor it stays null until set.
            get { return this._channel; }
            set { this._channel = value; }
        }
        public virtual int Address
        {
            get { return this._address; }
            set { this._address = value; }
        }
        public virtual int LogicAddr
        {
            get { return this._logicaddr; }
            set { this._logicaddr = value; }
        }
        public virtual int Location
        {
            get { return this._location; }
            set { this._location = value; }
        }
        public virtual string AreaNo
        {
            get { return this._areano; }
            set { this._areano = value; }
        }
        public virtual int CtrlGroupID
        {
            get { return this._ctrlgroupid; }
            set { this._ctrlgroupid = value; }
        }
        /// <summary>
        /// 1:单门单向(进或出) 2:单门双向 3:双门双向(1进1出 或 2进 或 2出) 4:四门双向 一体机只能是1和2 01:单门单向 07:双门双向
        /// </summary>
        public virtual int CtrlType
        {
            // The summary lists the allowed codes, but nothing here checks them; any int from the
            // row or a caller is stored as is.
            get { return this._ctrltype; }
            set { this._ctrltype = value; }
        }
        public virtual int MultiCount
        {
            get { return this._multicount; }
            set { this._multicount = value; }
        }
        /// <summary>
        /// 门类型: 11:电平开门 10:常开 01:脉冲开门 00:常关
        /// </summary>
        public virtual int DoorType
        {
            get { return this._doortype; }
            set { this._doortype = value; }
        }
        public virtual bool AntiFollow
        {
            get { return this._antifollow; }
            set { this._antifollow = value; }
        }
        public virtual int IOFlag
        {
            get { return this._ioflag; }
            set { this._ioflag = value; }
        }
        public virtual int OpenMode
        {
            get { return this._openmode; }
            set { this._openmode = value; }
        }
        public virtual int OpenDelay
        {
            get { return this._opendelay; }
            set { this._opendelay = value; }
        }
        public virtual int CardInterval
        {
            get { return this._cardinterval; }
            set { this._cardinterval = value; }
        }
        public virtual string MenaceSignal
        {
            get { return this._menacesignal; }
            set { this._menacesignal = value; }
        }
        public virtual bool FirstCard
        {
            get { return this._firstcard; }
            set { this._firstcard = value; }
        }
        public virtual DateTime? FCStTime
        {
            get { return this._fcsttime; }
            set { this._fcsttime = value; }
        }
        public virtual DateTime? FCEndTime
        {
            get { return this._fcendtime; }
            set { this._fcendtime = value; }
        }
        public virtual string CompanyName
        {
            get { return this._companyname; }
            set { this._companyname = value; }
        }
        public virtual string Logo
        {
            get { return this._logo; }
            set { this._logo = value; }
        }
        public virtual string Remark
        {
            // Same rule as Channel: the empty string after a failed load, null only when never
            // loaded.
            get { return this._remark; }
            set { this._remark = value; }
        }
        public virtual int COperID
        {
            get { return this._coperid; }
            set { this._coperid = value; }
        }
        public virtual DateTime CDateTime
        {
            // Reads DateTime.MinValue rather than null when the creation time could not be loaded.
            get { return this._cdatetime; }
            set { this._cdatetime = value; }
        }
        public virtual int LMOperID
        {
            get { return this._lmoperid; }
            set { this._lmoperid = value; }
        }
        public virtual DateTime? LMDateTime
        {
            get { return this._lmdatetime; }
            set { this._lmdatetime = value; }
        }
        public virtual bool HasMagnet
        {
            get { return this._hasmagnet; }
            set { this._hasmagnet = value; }
        }
        public virtual int MagnetTime
        {
            get { return this._magnettime; }
            set { this._magnettime = value; }
        }
        public virtual int CardInterval2
        {
            get { return this._cardinterval2; }
            set { this._cardinterval2 = value; }
        }
        public virtual string MACAddr
        {
            get { return this._macaddr; }
            set { this._macaddr = value; }
        }
        public virtual int CellID
        {
            get { return this._cellid; }
            set { this._cellid = value; }
        }
        public virtual int FloorNo
        {
            get { return this._floorno; }
            set { this._floorno = value; }
        }
        public virtual int RoomID
        {
            get { return this._roomid; }
            set { this._roomid = value; }
        }
        public virtual string MainCtrlNo
        {
            get { return this._mainctrlno; }
            set { this._mainctrlno = value; }
        }
        public virtual int RealStatus
        {
            get { return this._realstatus; }
            set { this._realstatus = value; }
        }
        public virtual int DoorState
        {
            get { return this._doorstate; }
            set { this._doorstate = value; }
        }
        public virtual int CtrlState
        {
            get { return this._ctrlstate; }
            set { this._ctrlstate = value; }
        }
        public virtual int AlarmSign
        {
            get { return this._alarmsign; }
            set { this._alarmsign = value; }
        }
        public virtual int DoorNo
        {
            get { return this._doorno; }
            set { this._doorno = value; }
        }
        public virtual int CardMaterial
        {
            get { return this._cardmaterial; }
            set { this._cardmaterial = value; }
        }
        public virtual string CardID
        {
            get { return this._cardid; }
            set { this._cardid = value; }
        }
        public virtual DateTime? IODateTime
        {
            get { return this._iodatetime; }
            set { this._iodatetime = value; }
        }
        public virtual int CtrlVersion
        {
            get { return this._ctrlversion; }
            set { this._ctrlversion = value; }
        }
        public virtual string NodeNo
        {
            get { return this._nodeno; }
            set { this._nodeno = value; }
        }
        public virtual int AutoID
        {
            get { return this._autoid; }
            set { this._autoid = value; }
        }
        /// <summary>
        ///键盘类型 0:无键盘 1:只读键盘 2:群体货架键盘
        /// </summary>
        public virtual int KeyboardType
        {
            get { return this._keyboardtype; }
            set { this._keyboardtype = value; }
        }
        public virtual string AreaIDS
        {
            get { return this._areaids; }
            set { this._areaids = value; }
        }

        //姓名
        public virtual string FullName
        {
            get { return this._FullName; }
            set { this._FullName = value; }
        }

        //权限组 

        public virtual int AGroupID
        {
            get { return this._AGroupID; }
            // Reads 0 both when the AGroupID key was absent and when it was never loaded.
            set { this._AGroupID = value; }
        }
        /// <summary>
        /// 最后记录ID
        /// </summary>
        long _controllerLastRecordIndex;
        /// <summary>
        /// This property and the ones after it are not virtual and map to keys that the
        /// stored-column parsing above does not read.
        /// </summary>
        public long ControllerLastRecordIndex
        {
            get
            {
                return this._controllerLastRecordIndex;
            }
            set
            {
                this._controllerLastRecordIndex = value;
            }
        }


        /// <summary>
        /// 火警报警
        /// </summary>
        bool _fireAlert;
        public bool FireAlert
        {
            get
            {
                return this._fireAlert;
            }
            set
            {
                this._fireAlert = value;
            }
        }

        /// <summary>
        ///门禁密码
        /// </summary>
        string _psw;
        public string Psw
        {
            get
            {
                return this._psw;
            }
            set
            {
                this._psw = value;
            }
        }
        /// <summary>
        ///系统密码
        /// </summary>
        string _sysPsw;
        public string SysPsw
        {
            get
            {
                return this._sysPsw;
            }
            set
            {
                this._sysPsw = value;
            }
        }
        /// <summary>
        ///旧系统密码
        /// </summary>
        string _oldSysPsw;
        public string OldSysPsw
        {
            get
            {
                return this._oldSysPsw;
            }
            set
            {
                this._oldSysPsw = value;
            }
        }
        /// <summary>
        /// 报警时间 5-30)
        /// </summary>
        int _alarmTime;
        /// <summary>
        /// The 5 to 30 range in the summary is not enforced by this setter or by ConvertEntity.
        /// </summary>
        public int AlarmTime
        {
            get
            {
                return this._alarmTime;
            }
            set
            {
                this._alarmTime = value;
            }
        }
        /// <summary>
        /// 安防模式(1-6)
        /// </summary>
        int _securityMode;
        /// <summary>
        /// Any int is accepted; the 1 to 6 range in the summary is not checked here.
        /// </summary>
        public int SecurityMode
        {
            get
            {
                return this._securityMode;
            }
            set
            {
                this._securityMode = value;
            }
        }
        /// <summary>
        /// 启用门状态监测
        /// </summary>
        bool _enableMonitorDoor;
        public bool EnableMonitorDoor
        {
            get
            {
                return this._enableMonitorDoor;
            }
            set
            {
                this._enableMonitorDoor = value;
            }
        }
        /// <summary>
        ///语言
        /// </summary>
        int _language;
        public int Language
        {
            get
            {
                return this._language;
            }
            set
            {
                this._language = value;
            }
        }
        /// <summary>
        /// TCP端口 （固件升级有用）
        /// </summary>
        int _port;
        public int Port
        {
            get
            {
                return this._port;
            }
            set
            {
                this._port = value;
            }
        }
        /// <summary>
        /// 消费机序号(pos机模式)
        /// </summary>
        int _ctrlSerial;
        public int CtrlSerial
        {
            get
            {
                return this._ctrlSerial;
            }
            set
            {
                this._ctrlSerial = value;
            }
        }
        /// <summary>
        /// 认证方式(0-3)  0:有卡,密码,指纹,人脸 1:有卡 2:有卡且密码 3:有卡或密码
        /// </summary>
        int _authMode;
        /// <summary>
        /// The setter accepts any int; the 0 to 3 codes in the summary are not checked here.
        /// </summary>
        public int AuthMode
        {
            get
            {
                return this._authMode;
            }
            set
            {
                this._authMode = value;
            }
        }
        /// <summary>
        /// 启用蓝牙通讯
        /// </summary>
        bool _enableBlueCom;
        public bool EnableBlueCom
        {
            get
            {
                return this._enableBlueCom;
            }
            set
            {
                this._enableBlueCom = value;
            }
        }
        /// <summary>
        /// The network strings can be null on a new object, or empty after loading a DBNull value.
        /// </summary>
        string _netMask;
        public string NetMask
        {
            get
            {
                return this._netMask;
            }
            set
            {
                this._netMask = value;
            }
        }
        string _gateway;
        public string Gateway
        {
            get
            {
                return this._gateway;
            }
            set
            {
                this._gateway = value;
            }
        }
        string _dnsMain;
        public string DnsMain
        {
            get
            {
                return this._dnsMain;
            }
            set
            {
                this._dnsMain = value;
            }
        }
        string _dnsBakup;
        public string DnsBakup
        {
            get
            {
                return this._dnsBakup;
            }
            set
            {
                this._dnsBakup = value;
            }
        }
        /// <summary>
        /// Set from the row only when the NeedQueryDoorStatus value has non-empty text; otherwise
        /// it keeps its prior value.
        /// </summary>
        bool _needQueryDoorStatus;
        /// <summary>
        /// 是否需要查询门状态
        /// </summary>
        public bool NeedQueryDoorStatus
        {
            get { return this._needQueryDoorStatus; }
            set { this._needQueryDoorStatus = value; }
        }

        /// <summary>
        /// Stored in seconds with no lower bound, so 0 or a negative number stays as given.
        /// </summary>
        int _doorStatusQueryInterval;
        /// <summary>
        /// 门状态查询间隔，单位：秒
        /// </summary>
        public int DoorStatusQueryInterval
        {
            get { return this._doorStatusQueryInterval; }
            set { this._doorStatusQueryInterval = value; }
        }
        /// <summary>
        /// The one field that ConvertEntity always writes, defaulting to false when its key is
        /// missing or unparsable.
        /// </summary>
        bool _checkAttendance;
        /// <summary>
        /// 是否为考勤机
        /// </summary>        
        public bool CheckAttendance
        {
            get { return this._checkAttendance; }
            set { this._checkAttendance = value; }
        }
        #endregion
    }
}
