/*
 * Maps one row of a controller-and-node view into a flat serializable object holding device
 * addressing, door and card settings, audit fields and controller passwords. Rows arrive as an
 * IDataReader record or a DataTable row, and both are copied into a Hashtable keyed by exact
 * column name before ConvertEntity reads them. ConvertEntity mixes null policies: most fields
 * default only on a missing key, dates default when blank, three node fields default on DBNull,
 * and trailing optional fields stay untouched when missing or empty. The properties are
 * pass-throughs without validation.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;

namespace MELTERIA.Entity
{
    /// <summary>
    /// Marked serializable, so every private field below, including the password strings, is part
    /// of the serialized state.
    /// </summary>
    [Serializable]
    public class VW_Acss_ControllerAndNode
    {
        #region Model
        /// <summary>
        /// Backing fields for the view's columns; in the shown code each is written only by
        /// ConvertEntity and by its matching property.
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
        private bool _antifollow;
        private int _ioflag;
        private int _openmode;
        private int _opendelay;
        private int _cardinterval;
        private string _menacesignal;
        private bool _firstcard;
        /// <summary>
        /// The first-card window times hold DateTime.MinValue when the source value is blank rather
        /// than being nullable, so MinValue is the only marker of an unset time.
        /// </summary>
        private DateTime _fcsttime;
        private DateTime _fcendtime;
        private string _companyname;
        private string _logo;
        private string _remark;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;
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
        private DateTime _iodatetime;
        private int _ctrlversion;
        private string _nodeno;
        private int _autoid;
        private int _keyboardtype;
        private int _nodedeviceid;
        private int _nodeaddress;
        private int _moduleid;
        /// <summary>
        /// Holds the AreaIDS text as one string; no splitting or parsing happens in this class.
        /// </summary>
        private string _areaids;

        /// <summary>
        /// Leaves strings null and numbers 0; the FullName fallback in ConvertEntity does not run
        /// for objects built this way.
        /// </summary>
        public VW_Acss_ControllerAndNode() { }
        /// <summary>
        /// Keys must match the column names exactly, including case, because a default Hashtable
        /// compares keys case-sensitively; a caller-built table that lacks a date key throws.
        /// </summary>
        public VW_Acss_ControllerAndNode(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// Reads only the current record, so Read must have returned true first; a result with two
        /// columns of the same name makes Hashtable.Add throw ArgumentException.
        /// </summary>
        public VW_Acss_ControllerAndNode(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(ht);
        }

        /// <summary>
        /// Every table column becomes a key, so the table must carry the date columns that
        /// ConvertEntity reads without a null guard, otherwise that row throws
        /// NullReferenceException; an empty table yields an empty list.
        /// </summary>
        public static IList<VW_Acss_ControllerAndNode> GetList(DataTable dt)
        {
            IList<VW_Acss_ControllerAndNode> ens = new List<VW_Acss_ControllerAndNode>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                ens.Add(new VW_Acss_ControllerAndNode(ht));
            }
            return ens;
        }
        public void ConvertEntity(Hashtable dr)
        {
            // Scratch holder reused for the optional trailing columns read at the end.
            object val = null;
            // Most columns below fall back only when the key is absent. A DBNull string column
            // becomes an empty string through ToString, while a DBNull in an int or bool column
            // reaches Convert and throws InvalidCastException, so those columns need values.
            this._controllerno = (dr["ControllerNo"] == null ? string.Empty : dr["ControllerNo"].ToString());
            this._workstationno = (dr["WorkStationNo"] == null ? string.Empty : dr["WorkStationNo"].ToString());
            // Convert.ToInt32 accepts numeric types and numeric text: a decimal 12.5 rounds to 12
            // and 13.5 to 14 by banker's rounding, and the text "8" gives 8.
            this._deviceid = (dr["DeviceID"] == null ? 0 : Convert.ToInt32(dr["DeviceID"]));
            this._commtype = (dr["CommType"] == null ? 0 : Convert.ToInt32(dr["CommType"]));
            this._channel = (dr["Channel"] == null ? string.Empty : dr["Channel"].ToString());
            this._address = (dr["Address"] == null ? 0 : Convert.ToInt32(dr["Address"]));
            this._logicaddr = (dr["LogicAddr"] == null ? 0 : Convert.ToInt32(dr["LogicAddr"]));
            this._location = (dr["Location"] == null ? 0 : Convert.ToInt32(dr["Location"]));
            this._areano = (dr["AreaNo"] == null ? string.Empty : dr["AreaNo"].ToString());
            this._ctrlgroupid = (dr["CtrlGroupID"] == null ? 0 : Convert.ToInt32(dr["CtrlGroupID"]));
            this._ctrltype = (dr["CtrlType"] == null ? 0 : Convert.ToInt32(dr["CtrlType"]));
            this._multicount = (dr["MultiCount"] == null ? 0 : Convert.ToInt32(dr["MultiCount"]));
            this._doortype = (dr["DoorType"] == null ? 0 : Convert.ToInt32(dr["DoorType"]));
            // Convert.ToBoolean turns a bit or int column into true for any non-zero value, but
            // text must read True or False; the text "1" throws FormatException.
            this._antifollow = (dr["AntiFollow"] == null ? false : Convert.ToBoolean(dr["AntiFollow"]));
            this._ioflag = (dr["IOFlag"] == null ? 0 : Convert.ToInt32(dr["IOFlag"]));
            this._openmode = (dr["OpenMode"] == null ? 0 : Convert.ToInt32(dr["OpenMode"]));
            this._opendelay = (dr["CtrlType"] == null ? 0 : Convert.ToInt32(dr["OpenDelay"]));
            this._cardinterval = (dr["CardInterval"] == null ? 0 : Convert.ToInt32(dr["CardInterval"]));
            this._menacesignal = (dr["MenaceSignal"] == null ? string.Empty : dr["MenaceSignal"].ToString());
            this._firstcard = (dr["FirstCard"] == null ? false : Convert.ToBoolean(dr["FirstCard"]));
            // Date columns are read through ToString with no null check, so the key must exist.
            // DBNull or whitespace text gives DateTime.MinValue, and any other text must parse as
            // a date or Convert throws FormatException.
            this._fcsttime = string.IsNullOrWhiteSpace(dr["FCStTime"].ToString()) ? DateTime.MinValue : Convert.ToDateTime(dr["FCStTime"]);
            this._fcendtime = string.IsNullOrWhiteSpace(dr["FCEndTime"].ToString()) ? DateTime.MinValue : Convert.ToDateTime(dr["FCEndTime"]);
            this._companyname = (dr["CompanyName"] == null ? string.Empty : dr["CompanyName"].ToString());
            this._logo = (dr["Logo"] == null ? string.Empty : dr["Logo"].ToString());
            this._remark = (dr["Remark"] == null ? string.Empty : dr["Remark"].ToString());
            // The audit pairs COperID/CDateTime and LMOperID/LMDateTime map like the other ints
            // and dates: ids default only on a missing key, and times go to MinValue when blank.
            this._coperid = (dr["COperID"] == null ? 0 : Convert.ToInt32(dr["COperID"]));
            this._cdatetime = string.IsNullOrWhiteSpace(dr["CDateTime"].ToString()) ? DateTime.MinValue : Convert.ToDateTime(dr["CDateTime"]);
            this._lmoperid = (dr["LMOperID"] == null ? 0 : Convert.ToInt32(dr["LMOperID"]));
            this._lmdatetime = string.IsNullOrWhiteSpace(dr["LMDateTime"].ToString()) ? DateTime.MinValue : Convert.ToDateTime(dr["LMDateTime"]);
            this._hasmagnet = (dr["HasMagnet"] == null ? false : Convert.ToBoolean(dr["HasMagnet"]));
            this._magnettime = (dr["MagnetTime"] == null ? 0 : Convert.ToInt32(dr["MagnetTime"]));
            this._cardinterval2 = (dr["CardInterval2"] == null ? 0 : Convert.ToInt32(dr["CardInterval2"]));
            this._macaddr = (dr["MACAddr"] == null ? string.Empty : dr["MACAddr"].ToString());
            this._cellid = (dr["CellID"] == null ? 0 : Convert.ToInt32(dr["CellID"]));
            this._floorno = (dr["FloorNo"] == null ? 0 : Convert.ToInt32(dr["FloorNo"]));
            this._roomid = (dr["RoomID"] == null ? 0 : Convert.ToInt32(dr["RoomID"]));
            this._mainctrlno = (dr["MainCtrlNo"] == null ? string.Empty : dr["MainCtrlNo"].ToString());
            this._realstatus = (dr["RealStatus"] == null ? 0 : Convert.ToInt32(dr["RealStatus"]));
            this._doorstate = (dr["DoorState"] == null ? 0 : Convert.ToInt32(dr["DoorState"]));
            this._ctrlstate = (dr["CtrlState"] == null ? 0 : Convert.ToInt32(dr["CtrlState"]));
            this._alarmsign = (dr["AlarmSign"] == null ? 0 : Convert.ToInt32(dr["AlarmSign"]));
            this._doorno = (dr["DoorNo"] == null ? 0 : Convert.ToInt32(dr["DoorNo"]));
            this._cardmaterial = (dr["CardMaterial"] == null ? 0 : Convert.ToInt32(dr["CardMaterial"]));
            this._cardid = (dr["CardID"] == null ? string.Empty : dr["CardID"].ToString());
            // Same blank-to-MinValue rule as the other dates; an absent IODateTime key throws
            // NullReferenceException and aborts the rest of the method, including NodeNo, AutoID
            // and the optional columns.
            this._iodatetime = string.IsNullOrWhiteSpace(dr["IODateTime"].ToString()) ? DateTime.MinValue : Convert.ToDateTime(dr["IODateTime"]);
            this._ctrlversion = (dr["CtrlVersion"] == null ? 0 : Convert.ToInt32(dr["CtrlVersion"]));
            this._nodeno = (dr["NodeNo"] == null ? string.Empty : dr["NodeNo"].ToString());
            this._autoid = (dr["AutoID"] == null ? 0 : Convert.ToInt32(dr["AutoID"]));
            this._keyboardtype = (dr["KeyboardType"] == null ? 0 : Convert.ToInt32(dr["KeyboardType"]));
            // These three node columns are guarded against DBNull instead of a missing key. A
            // missing key yields null, which Convert.ToInt32 turns into 0, so each defaults to 0
            // in either case.
            this._nodedeviceid = (dr["NodeDeviceID"] == System.DBNull.Value ? 0 : Convert.ToInt32(dr["NodeDeviceID"]));
            this._nodeaddress = (dr["NodeAddress"] == System.DBNull.Value ? 0 : Convert.ToInt32(dr["NodeAddress"]));
            this._moduleid = (dr["ModuleID"] == System.DBNull.Value ? 0 : Convert.ToInt32(dr["ModuleID"]));
            this._areaids = (dr["AreaIDS"] == null ? string.Empty : dr["AreaIDS"].ToString());
            // FullName goes straight to its field. A blank or DBNull value, which ToString makes
            // empty, is replaced by the controller number, so an empty FullName with ControllerNo
            // C01 gives C01. The fallback relies on _controllerno having been set earlier in this
            // method.
            this._FullName = (dr["FullName"] == null ? string.Empty : dr["FullName"].ToString());
            if (string.IsNullOrWhiteSpace(_FullName))
            {
                _FullName = _controllerno;
            }

            // The remaining columns are optional: a missing key gives null and DBNull gives empty
            // text, and both skip the setter, so the property keeps its previous value (null, 0 or
            // false on a new object). Present values go through the public setters rather than the
            // fields.
            val = dr["Psw"];
            if (val != null && val.ToString() != "")
            {
                Psw = (Convert.ToString(val));
            }

            // SysPsw and OldSysPsw are read independently; neither value is compared with or
            // derived from the other here.
            val = dr["SysPsw"];
            if (val != null && val.ToString() != "")
            {
                SysPsw = (Convert.ToString(val));
            }

            val = dr["OldSysPsw"];
            if (val != null && val.ToString() != "")
            {
                OldSysPsw = (Convert.ToString(val));
            }

            val = dr["AlarmTime"];
            if (val != null && val.ToString() != "")
            {
                // A non-numeric value throws FormatException out of ConvertEntity; when
                // ConvertEntity is called directly on an existing object, the fields mapped before
                // this point stay updated.
                AlarmTime = (Convert.ToInt32(val));
            }

            val = dr["SecurityMode"];
            if (val != null && val.ToString() != "")
            {
                SecurityMode = (Convert.ToInt32(val));
            }

            val = dr["EnableMonitorDoor"];
            if (val != null && val.ToString() != "")
            {
                EnableMonitorDoor = (Convert.ToBoolean(val));
            }

            // Stays 0 when absent or empty; text such as "2" becomes 2.
            val = dr["Language"];
            if (val != null && val.ToString() != "")
            {
                Language = (Convert.ToInt32(val));
            }

            val = dr["Port"];
            if (val != null && val.ToString() != "")
            {
                Port = (Convert.ToInt32(val));
            }
        }
        #endregion Model

        #region IApplicationEntity 成员

        /// <summary>
        /// Plain pass-through properties over the fields above; none validates, and changing
        /// ControllerNo later does not refresh a FullName that fell back to it.
        /// </summary>
        public virtual string ControllerNo
        {
            set { _controllerno = value; }
            get { return _controllerno; }
        }

        public virtual string WorkStationNo
        {
            set { _workstationno = value; }
            get { return _workstationno; }
        }
        public virtual int DeviceID
        {
            set { _deviceid = value; }
            get { return _deviceid; }
        }
        public virtual int CommType
        {
            set { _commtype = value; }
            get { return _commtype; }
        }
        public virtual string Channel
        {
            set { _channel = value; }
            get { return _channel; }
        }
        public virtual int Address
        {
            set { _address = value; }
            get { return _address; }
        }
        public virtual int LogicAddr
        {
            set { _logicaddr = value; }
            get { return _logicaddr; }
        }
        public virtual int Location
        {
            set { _location = value; }
            get { return _location; }
        }
        public virtual string AreaNo
        {
            set { _areano = value; }
            get { return _areano; }
        }
        public virtual int CtrlGroupID
        {
            set { _ctrlgroupid = value; }
            get { return _ctrlgroupid; }
        }
        public virtual int CtrlType
        {
            set { _ctrltype = value; }
            get { return _ctrltype; }
        }
        public virtual int MultiCount
        {
            set { _multicount = value; }
            get { return _multicount; }
        }
        public virtual int DoorType
        {
            set { _doortype = value; }
            get { return _doortype; }
        }
        public virtual bool AntiFollow
        {
            set { _antifollow = value; }
            get { return _antifollow; }
        }
        public virtual int IOFlag
        {
            set { _ioflag = value; }
            get { return _ioflag; }
        }
        public virtual int OpenMode
        {
            set { _openmode = value; }
            get { return _openmode; }
        }
        public virtual int OpenDelay
        {
            set { _opendelay = value; }
            get { return _opendelay; }
        }
        public virtual int CardInterval
        {
            set { _cardinterval = value; }
            get { return _cardinterval; }
        }
        public virtual string MenaceSignal
        {
            set { _menacesignal = value; }
            get { return _menacesignal; }
        }
        public virtual bool FirstCard
        {
            set { _firstcard = value; }
            get { return _firstcard; }
        }
        /// <summary>
        /// MinValue here means the source had no time; assigning a value does not check that
        /// FCStTime precedes FCEndTime.
        /// </summary>
        public virtual DateTime FCStTime
        {
            set { _fcsttime = value; }
            get { return _fcsttime; }
        }
        public virtual DateTime FCEndTime
        {
            set { _fcendtime = value; }
            get { return _fcendtime; }
        }
        public virtual string CompanyName
        {
            set { _companyname = value; }
            get { return _companyname; }
        }
        public virtual string Logo
        {
            set { _logo = value; }
            get { return _logo; }
        }
        public virtual string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
        public virtual int COperID
        {
            set { _coperid = value; }
            get { return _coperid; }
        }
        public virtual DateTime CDateTime
        {
            set { _cdatetime = value; }
            get { return _cdatetime; }
        }
        public virtual int LMOperID
        {
            set { _lmoperid = value; }
            get { return _lmoperid; }
        }
        public virtual DateTime LMDateTime
        {
            set { _lmdatetime = value; }
            get { return _lmdatetime; }
        }
        public virtual bool HasMagnet
        {
            set { _hasmagnet = value; }
            get { return _hasmagnet; }
        }
        public virtual int MagnetTime
        {
            set { _magnettime = value; }
            get { return _magnettime; }
        }
        public virtual int CardInterval2
        {
            set { _cardinterval2 = value; }
            get { return _cardinterval2; }
        }
        public virtual string MACAddr
        {
            set { _macaddr = value; }
            get { return _macaddr; }
        }
        public virtual int CellID
        {
            set { _cellid = value; }
            get { return _cellid; }
        }
        public virtual int FloorNo
        {
            set { _floorno = value; }
            get { return _floorno; }
        }
        public virtual int RoomID
        {
            set { _roomid = value; }
            get { return _roomid; }
        }
        public virtual string MainCtrlNo
        {
            set { _mainctrlno = value; }
            get { return _mainctrlno; }
        }
        /// <summary>
        /// Status codes are copied as raw integers; no enumeration or range is applied here.
        /// </summary>
        public virtual int RealStatus
        {
            set { _realstatus = value; }
            get { return _realstatus; }
        }
        public virtual int DoorState
        {
            set { _doorstate = value; }
            get { return _doorstate; }
        }
        public virtual int CtrlState
        {
            set { _ctrlstate = value; }
            get { return _ctrlstate; }
        }
        public virtual int AlarmSign
        {
            set { _alarmsign = value; }
            get { return _alarmsign; }
        }
        public virtual int DoorNo
        {
            set { _doorno = value; }
            get { return _doorno; }
        }
        public virtual int CardMaterial
        {
            set { _cardmaterial = value; }
            get { return _cardmaterial; }
        }
        public virtual string CardID
        {
            set { _cardid = value; }
            get { return _cardid; }
        }
        public virtual DateTime IODateTime
        {
            set { _iodatetime = value; }
            get { return _iodatetime; }
        }
        public virtual int CtrlVersion
        {
            set { _ctrlversion = value; }
            get { return _ctrlversion; }
        }
        public virtual string NodeNo
        {
            set { _nodeno = value; }
            get { return _nodeno; }
        }
        public virtual int AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }
        public virtual int KeyboardType
        {
            set { _keyboardtype = value; }
            get { return _keyboardtype; }
        }
        /// <summary>
        /// Zero can mean the node column was missing or DBNull as well as a stored 0; the cases
        /// cannot be told apart here.
        /// </summary>
        public virtual int NodeDeviceID
        {
            set { _nodedeviceid = value; }
            get { return _nodedeviceid; }
        }
        public virtual int NodeAddress
        {
            set { _nodeaddress = value; }
            get { return _nodeaddress; }
        }
        public virtual int ModuleID
        {
            set { _moduleid = value; }
            get { return _moduleid; }
        }
        public virtual string AreaIDS
        {
            set { _areaids = value; }
            get { return _areaids; }
        }

        /// <summary>
        /// FullName is the only property whose value ConvertEntity may take from another column,
        /// through the controller-number fallback.
        /// </summary>
        private string _FullName;
        public virtual string FullName
        {
            set { _FullName = value; }
            get { return _FullName; }
        }

        // 控制器登录密码
        private string _Psw;
        /// <summary>
        /// Non-virtual, unlike the properties above, so derived types cannot override it; set only
        /// when the Psw column has non-empty text, otherwise left null.
        /// </summary>
        public string Psw
        {
            get { return _Psw; }
            set { _Psw = value; }
        }

        // 系统菜单登录密码
        private string _SysPsw;
        public string SysPsw
        {
            get { return _SysPsw; }
            set { _SysPsw = value; }
        }

        // 旧的系统菜单登录密码
        private string _OldSysPsw;
        public string OldSysPsw
        {
            get { return _OldSysPsw; }
            set { _OldSysPsw = value; }
        }

        // 报警时间
        private int _AlarmTime;
        /// <summary>
        /// Stays 0 when the column is absent or empty, so a stored 0 and a missing value look the
        /// same.
        /// </summary>
        public int AlarmTime
        {
            get { return _AlarmTime; }
            set { _AlarmTime = value; }
        }

        // 模式设置
        private int _SecurityMode;
        public int SecurityMode
        {
            get { return _SecurityMode; }
            set { _SecurityMode = value; }
        }

        // 门磁监控
        private bool _EnableMonitorDoor;
        /// <summary>
        /// False when the column is absent or empty, as well as when it holds false or 0.
        /// </summary>
        public bool EnableMonitorDoor
        {
            get { return _EnableMonitorDoor; }
            set { _EnableMonitorDoor = value; }
        }

        // 语言
        private int _Language;
        public int Language
        {
            get { return _Language; }
            set { _Language = value; }
        }

        // 端口
        private int _Port;
        /// <summary>
        /// Set only from a non-empty Port value; there is no range check, so values outside 0 to
        /// 65535 are stored as given.
        /// </summary>
        public int Port
        {
            get { return _Port; }
            set { _Port = value; }
        }
        #endregion
    }
}
