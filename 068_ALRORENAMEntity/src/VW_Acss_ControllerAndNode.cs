/*
 * Holds one row of a joined controller-and-node record as typed fields plus a second group of
 * auto-properties. The reader constructor and GetList both copy a row into a Hashtable, turning
 * DBNull into null, and then call ConvertEntity. ConvertEntity gives each null column a fixed
 * default (empty string, 0, false or DateTime.MinValue) and converts any other value directly, so
 * a value that cannot be converted throws out of the call. It then fills FullName from
 * ControllerNo when FullName is blank, and sets the auto-properties only when their columns carry
 * a value. ParentAreaNo is never assigned here, so it stays null unless a caller sets it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;

namespace ALROREN.AM.Entity
{
    /// <summary>
    /// VW_Acss_ControllerAndNode entity.
    /// </summary>
    [Serializable]
    public class VW_Acss_ControllerAndNode
    {
        // Area above the controller's area, read by ALROREN.Monitor.
        public virtual string ParentAreaNo { get; set; }

        #region Member Variables
        
        /// <summary>
        /// After ConvertEntity this is never null, because a null column becomes string.Empty. It
        /// is also the fallback value for _FullName.
        /// </summary>
        protected string _controllerno;
        protected string _workstationno;
        /// <summary>
        /// Int fields become 0 when their column is null or absent.
        /// </summary>
        protected int _deviceid;
        protected int _commtype;
        protected string _channel;
        protected int _address;
        protected int _logicaddr;
        protected int _location;
        protected string _areano;
        protected int _ctrlgroupid;
        protected int _ctrltype;
        protected int _multicount;
        protected int _doortype;
        /// <summary>
        /// Bool fields become false when their column is null or absent.
        /// </summary>
        protected bool _antifollow;
        protected int _ioflag;
        protected int _openmode;
        protected int _opendelay;
        protected int _cardinterval;
        protected string _menacesignal;
        protected bool _firstcard;
        /// <summary>
        /// Date fields become DateTime.MinValue when their column is null or absent.
        /// </summary>
        protected DateTime _fcsttime;
        protected DateTime _fcendtime;
        protected string _companyname;
        protected string _logo;
        protected string _remark;
        protected int _coperid;
        protected DateTime _cdatetime;
        protected int _lmoperid;
        protected DateTime _lmdatetime;
        protected bool _hasmagnet;
        protected int _magnettime;
        protected int _cardinterval2;
        protected string _macaddr;
        protected int _cellid;
        protected int _floorno;
        protected int _roomid;
        protected string _mainctrlno;
        protected int _realstatus;
        protected int _doorstate;
        protected int _ctrlstate;
        protected int _alarmsign;
        protected int _doorno;
        protected int _cardmaterial;
        protected string _cardid;
        protected DateTime _iodatetime;
        protected int _ctrlversion;
        protected string _nodeno;
        protected int _autoid;
        protected int _keyboardtype;
        protected int _nodedeviceid;
        protected int _nodeaddress;
        protected int _moduleid;
        protected string _areaids;
        /// <summary>
        /// After ConvertEntity this holds the FullName column, or the controller number when that
        /// column is null, empty or whitespace.
        /// </summary>
        protected string _FullName;


        #endregion

        #region Constructors

        /// <summary>
        /// Leaves every string field null rather than string.Empty, unlike an instance built
        /// through ConvertEntity, so callers must handle both cases.
        /// </summary>
        public VW_Acss_ControllerAndNode() { }

        /// <summary>
        /// Keys must match the column names exactly, because a Hashtable with the default comparer
        /// is case-sensitive. A key that is absent reads as null and gets the same default as a
        /// database null.
        /// </summary>
        public VW_Acss_ControllerAndNode(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        public VW_Acss_ControllerAndNode(IDataReader dr)
        {
            Hashtable hash = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
                hash.Add(dr.GetName(i), dr[i] == System.DBNull.Value ? null : dr[i]);
            ConvertEntity(hash);
        }
        #endregion

        public static IList<VW_Acss_ControllerAndNode> GetList(DataTable dt)
        {
            IList<VW_Acss_ControllerAndNode> z = new List<VW_Acss_ControllerAndNode>();
            // Produces one entity per row, in table order. A table with no rows gives an empty
            // list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable h = new Hashtable();

                foreach (DataColumn c in dt.Columns)
                {
                    // Uses the same DBNull-to-null mapping as the reader constructor, so entities
                    // from either source get identical defaults.
                    h.Add(c.ColumnName, dt.Rows[i][c.ColumnName] == System.DBNull.Value ? null : dt.Rows[i][c.ColumnName]);
                }
                z.Add(new VW_Acss_ControllerAndNode(h));
            }
            return z;
        }

        public void ConvertEntity(Hashtable dr)
        {
            // Reused for each auto-property column below, so each block reads the column once
            // before testing it.
            object value = null;

            // String columns: null gives string.Empty, and anything else is stored through
            // ToString. A numeric 5 in this column would become "5".
            _controllerno = (dr["ControllerNo"] == null) ? string.Empty : dr["ControllerNo"].ToString();
            _workstationno = (dr["WorkStationNo"] == null) ? string.Empty : dr["WorkStationNo"].ToString();
            // Int columns use Convert.ToInt32 on the raw object. For example, a long 5 gives 5 and
            // a decimal 2.5 rounds to the even value 2. A string such as "abc" throws
            // FormatException, and a value beyond the int range throws OverflowException. Neither
            // is caught here, so the whole conversion stops at that column.
            _deviceid = (dr["DeviceID"] == null) ? 0 : Convert.ToInt32(dr["DeviceID"]);
            _commtype = (dr["CommType"] == null) ? 0 : Convert.ToInt32(dr["CommType"]);
            _channel = (dr["Channel"] == null) ? string.Empty : dr["Channel"].ToString();
            _address = (dr["Address"] == null) ? 0 : Convert.ToInt32(dr["Address"]);
            _logicaddr = (dr["LogicAddr"] == null) ? 0 : Convert.ToInt32(dr["LogicAddr"]);
            _location = (dr["Location"] == null) ? 0 : Convert.ToInt32(dr["Location"]);
            _areano = (dr["AreaNo"] == null) ? string.Empty : dr["AreaNo"].ToString();
            _ctrlgroupid = (dr["CtrlGroupID"] == null) ? 0 : Convert.ToInt32(dr["CtrlGroupID"]);
            _ctrltype = (dr["CtrlType"] == null) ? 0 : Convert.ToInt32(dr["CtrlType"]);
            _multicount = (dr["MultiCount"] == null) ? 0 : Convert.ToInt32(dr["MultiCount"]);
            _doortype = (dr["DoorType"] == null) ? 0 : Convert.ToInt32(dr["DoorType"]);
            // Convert.ToBoolean accepts a bool as-is and maps a numeric value to true when it is
            // non-zero. It parses the strings "true" and "false" without regard to case, but a
            // string "1" throws FormatException.
            _antifollow = (dr["AntiFollow"] == null) ? false : Convert.ToBoolean(dr["AntiFollow"]);
            _ioflag = (dr["IOFlag"] == null) ? 0 : Convert.ToInt32(dr["IOFlag"]);
            _openmode = (dr["OpenMode"] == null) ? 0 : Convert.ToInt32(dr["OpenMode"]);
            _opendelay = (dr["CtrlType"] == null) ? 0 : Convert.ToInt32(dr["OpenDelay"]);
            _cardinterval = (dr["CardInterval"] == null) ? 0 : Convert.ToInt32(dr["CardInterval"]);
            _menacesignal = (dr["MenaceSignal"] == null) ? string.Empty : dr["MenaceSignal"].ToString();
            _firstcard = (dr["FirstCard"] == null) ? false : Convert.ToBoolean(dr["FirstCard"]);
            // A non-null value is converted by Convert.ToDateTime. A DateTime passes through
            // unchanged, and a string is parsed under the current culture.
            _fcsttime = (dr["FCStTime"] == null) ? DateTime.MinValue : Convert.ToDateTime(dr["FCStTime"]);
            _fcendtime = (dr["FCEndTime"] == null) ? DateTime.MinValue : Convert.ToDateTime(dr["FCEndTime"]);
            _companyname = (dr["CompanyName"] == null) ? string.Empty : dr["CompanyName"].ToString();
            _logo = (dr["Logo"] == null) ? string.Empty : dr["Logo"].ToString();
            _remark = (dr["Remark"] == null) ? string.Empty : dr["Remark"].ToString();
            _coperid = (dr["COperID"] == null) ? 0 : Convert.ToInt32(dr["COperID"]);
            _cdatetime = (dr["CDateTime"] == null) ? DateTime.MinValue : Convert.ToDateTime(dr["CDateTime"]);
            _lmoperid = (dr["LMOperID"] == null) ? 0 : Convert.ToInt32(dr["LMOperID"]);
            _lmdatetime = (dr["LMDateTime"] == null) ? DateTime.MinValue : Convert.ToDateTime(dr["LMDateTime"]);
            _hasmagnet = (dr["HasMagnet"] == null) ? false : Convert.ToBoolean(dr["HasMagnet"]);
            _magnettime = (dr["MagnetTime"] == null) ? 0 : Convert.ToInt32(dr["MagnetTime"]);
            _cardinterval2 = (dr["CardInterval2"] == null) ? 0 : Convert.ToInt32(dr["CardInterval2"]);
            _macaddr = (dr["MACAddr"] == null) ? string.Empty : dr["MACAddr"].ToString();
            _cellid = (dr["CellID"] == null) ? 0 : Convert.ToInt32(dr["CellID"]);
            _floorno = (dr["FloorNo"] == null) ? 0 : Convert.ToInt32(dr["FloorNo"]);
            _roomid = (dr["RoomID"] == null) ? 0 : Convert.ToInt32(dr["RoomID"]);
            _mainctrlno = (dr["MainCtrlNo"] == null) ? string.Empty : dr["MainCtrlNo"].ToString();
            _realstatus = (dr["RealStatus"] == null) ? 0 : Convert.ToInt32(dr["RealStatus"]);
            _doorstate = (dr["DoorState"] == null) ? 0 : Convert.ToInt32(dr["DoorState"]);
            _ctrlstate = (dr["CtrlState"] == null) ? 0 : Convert.ToInt32(dr["CtrlState"]);
            _alarmsign = (dr["AlarmSign"] == null) ? 0 : Convert.ToInt32(dr["AlarmSign"]);
            _doorno = (dr["DoorNo"] == null) ? 0 : Convert.ToInt32(dr["DoorNo"]);
            _cardmaterial = (dr["CardMaterial"] == null) ? 0 : Convert.ToInt32(dr["CardMaterial"]);
            _cardid = (dr["CardID"] == null) ? string.Empty : dr["CardID"].ToString();
            _iodatetime = (dr["IODateTime"] == null) ? DateTime.MinValue : Convert.ToDateTime(dr["IODateTime"]);
            _ctrlversion = (dr["CtrlVersion"] == null) ? 0 : Convert.ToInt32(dr["CtrlVersion"]);
            // Node columns share the same default rules as the controller columns above.
            _nodeno = (dr["NodeNo"] == null) ? string.Empty : dr["NodeNo"].ToString();
            _autoid = (dr["AutoID"] == null) ? 0 : Convert.ToInt32(dr["AutoID"]);
            _keyboardtype = (dr["KeyboardType"] == null) ? 0 : Convert.ToInt32(dr["KeyboardType"]);
            _nodedeviceid = (dr["NodeDeviceID"] == null) ? 0 : Convert.ToInt32(dr["NodeDeviceID"]);
            _nodeaddress = (dr["NodeAddress"] == null) ? 0 : Convert.ToInt32(dr["NodeAddress"]);
            _moduleid = (dr["ModuleID"] == null) ? 0 : Convert.ToInt32(dr["ModuleID"]);
            _areaids = (dr["AreaIDS"] == null) ? string.Empty : dr["AreaIDS"].ToString();
            // Read like the other strings, so at this point a null column is already string.Empty.
            _FullName = (dr["FullName"] == null) ? string.Empty : dr["FullName"].ToString();

            // Whitespace-only names also count as blank. For example, FullName "  " with
            // ControllerNo "C01" ends up as "C01". When both columns are null, FullName ends up as
            // string.Empty.
            if (string.IsNullOrWhiteSpace(_FullName))
            {
                _FullName = this._controllerno;
            }

            // Password columns are copied only when their text is non-empty. A null, absent or ""
            // column leaves the property at its prior value, which is null on a fresh instance.
            value = dr["Psw"];
            if (value != null && value.ToString() != "")
            {
                this.Psw = Convert.ToString(value);
            }

            value = dr["SysPsw"];
            if (value != null && value.ToString() != "")
            {
                this.SysPsw = Convert.ToString(value);
            }

            value = dr["OldSysPsw"];
            if (value != null && value.ToString() != "")
            {
                this.OldSysPsw = Convert.ToString(value);
            }

            // Int auto-properties follow the same guard. An empty string is skipped and leaves 0,
            // while non-numeric text still throws from Convert.ToInt32.
            value = dr["AlarmTime"];
            if (value != null && value.ToString() != "")
            {
                this.AlarmTime = Convert.ToInt32(value);
            }

            value = dr["SecurityMode"];
            if (value != null && value.ToString() != "")
            {
                this.SecurityMode = Convert.ToInt32(value);
            }

            // A column holding "" is skipped and leaves false. A bit or numeric value converts as
            // described for AntiFollow.
            value = dr["EnableMonitorDoor"];
            if (value != null && value.ToString() != "")
            {
                this.EnableMonitorDoor = Convert.ToBoolean(value);
            }

            value = dr["Language"];
            if (value != null && value.ToString() != "")
            {
                this.Language = Convert.ToInt32(value);
            }

            value = dr["Port"];
            if (value != null && value.ToString() != "")
            {
                this.Port = Convert.ToInt32(value);
            }

            value = dr["CtrlSerial"];
            if (value != null && value.ToString() != "")
            {
                this.CtrlSerial = Convert.ToInt32(value);
            }

            value = dr["AuthMode"];
            if (value != null && value.ToString() != "")
            {
                this.AuthMode = Convert.ToInt32(value);
            }

            value = dr["EnableBlueCom"];
            if (value != null && value.ToString() != "")
            {
                this.EnableBlueCom = Convert.ToBoolean(value);
            }

            // Unlike the columns above, these network columns are checked only for null. An empty
            // string is therefore stored as "", while a null or absent column leaves the property
            // null.
            value = dr["NetMask"];
            if (value != null)
            {
                this.NetMask = Convert.ToString(value);
            }

            value = dr["Gateway"];
            if (value != null)
            {
                this.Gateway = Convert.ToString(value);
            }

            value = dr["DnsMain"];
            if (value != null)
            {
                this.DnsMain = Convert.ToString(value);
            }

            value = dr["DnsBakup"];
            if (value != null)
            {
                this.DnsBakup = Convert.ToString(value);
            }

            // Skipped when null or "". Otherwise it converts through Convert.ToBoolean and throws
            // on text it cannot parse.
            value = dr["NeedQueryDoorStatus"];
            if (value != null && value.ToString() != "")
            {
                this.NeedQueryDoorStatus = Convert.ToBoolean(value);
            }

            // Skipped when null or "". Otherwise it is converted to int, and a non-numeric value
            // throws out of ConvertEntity.
            value = dr["DoorStatusQueryInterval"];
            if (value != null && value.ToString() != "")
            {
                this.DoorStatusQueryInterval = Convert.ToInt32(value);
            }
        }

        #region Public Properties

        /// <summary>
        /// ControllerNo.
        /// </summary>
        public virtual string ControllerNo
        {
            // Returns string.Empty, not null, on any instance filled by ConvertEntity.
            get { return _controllerno; }
            set { _controllerno = value; }
        }

        /// <summary>
        /// WorkStationNo.
        /// </summary>
        public virtual string WorkStationNo
        {
            get { return _workstationno; }
            set { _workstationno = value; }
        }

        /// <summary>
        /// DeviceID.
        /// </summary>
        public virtual int DeviceID
        {
            get { return _deviceid; }
            set { _deviceid = value; }
        }

        /// <summary>
        /// CommType.
        /// </summary>
        public virtual int CommType
        {
            get { return _commtype; }
            set { _commtype = value; }
        }

        /// <summary>
        /// Channel.
        /// </summary>
        public virtual string Channel
        {
            get { return _channel; }
            set { _channel = value; }
        }

        /// <summary>
        /// Address.
        /// </summary>
        public virtual int Address
        {
            get { return _address; }
            set { _address = value; }
        }

        /// <summary>
        /// LogicAddr.
        /// </summary>
        public virtual int LogicAddr
        {
            get { return _logicaddr; }
            set { _logicaddr = value; }
        }

        /// <summary>
        /// Location.
        /// </summary>
        public virtual int Location
        {
            get { return _location; }
            set { _location = value; }
        }

        /// <summary>
        /// AreaNo.
        /// </summary>
        public virtual string AreaNo
        {
            // Filled from the AreaNo column. An empty string means the column was null or absent.
            get { return _areano; }
            set { _areano = value; }
        }

        /// <summary>
        /// CtrlGroupID.
        /// </summary>
        public virtual int CtrlGroupID
        {
            get { return _ctrlgroupid; }
            set { _ctrlgroupid = value; }
        }

        /// <summary>
        /// CtrlType.
        /// </summary>
        public virtual int CtrlType
        {
            get { return _ctrltype; }
            set { _ctrltype = value; }
        }

        /// <summary>
        /// MultiCount.
        /// </summary>
        public virtual int MultiCount
        {
            get { return _multicount; }
            set { _multicount = value; }
        }

        /// <summary>
        /// DoorType.
        /// </summary>
        public virtual int DoorType
        {
            get { return _doortype; }
            set { _doortype = value; }
        }

        /// <summary>
        /// AntiFollow.
        /// </summary>
        public virtual bool AntiFollow
        {
            get { return _antifollow; }
            set { _antifollow = value; }
        }

        /// <summary>
        /// IOFlag.
        /// </summary>
        public virtual int IOFlag
        {
            get { return _ioflag; }
            set { _ioflag = value; }
        }

        /// <summary>
        /// OpenMode.
        /// </summary>
        public virtual int OpenMode
        {
            get { return _openmode; }
            set { _openmode = value; }
        }

        /// <summary>
        /// OpenDelay.
        /// </summary>
        public virtual int OpenDelay
        {
            get { return _opendelay; }
            set { _opendelay = value; }
        }

        /// <summary>
        /// CardInterval.
        /// </summary>
        public virtual int CardInterval
        {
            get { return _cardinterval; }
            set { _cardinterval = value; }
        }

        /// <summary>
        /// MenaceSignal.
        /// </summary>
        public virtual string MenaceSignal
        {
            get { return _menacesignal; }
            set { _menacesignal = value; }
        }

        /// <summary>
        /// FirstCard.
        /// </summary>
        public virtual bool FirstCard
        {
            get { return _firstcard; }
            set { _firstcard = value; }
        }

        /// <summary>
        /// FCStTime.
        /// </summary>
        public virtual DateTime FCStTime
        {
            get { return _fcsttime; }
            set { _fcsttime = value; }
        }

        /// <summary>
        /// FCEndTime.
        /// </summary>
        public virtual DateTime FCEndTime
        {
            get { return _fcendtime; }
            set { _fcendtime = value; }
        }

        /// <summary>
        /// CompanyName.
        /// </summary>
        public virtual string CompanyName
        {
            get { return _companyname; }
            set { _companyname = value; }
        }

        /// <summary>
        /// Logo.
        /// </summary>
        public virtual string Logo
        {
            get { return _logo; }
            set { _logo = value; }
        }

        /// <summary>
        /// Remark.
        /// </summary>
        public virtual string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        /// <summary>
        /// COperID.
        /// </summary>
        public virtual int COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }

        /// <summary>
        /// CDateTime.
        /// </summary>
        public virtual DateTime CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }

        /// <summary>
        /// LMOperID.
        /// </summary>
        public virtual int LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }

        /// <summary>
        /// LMDateTime.
        /// </summary>
        public virtual DateTime LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }

        /// <summary>
        /// HasMagnet.
        /// </summary>
        public virtual bool HasMagnet
        {
            get { return _hasmagnet; }
            set { _hasmagnet = value; }
        }

        /// <summary>
        /// MagnetTime.
        /// </summary>
        public virtual int MagnetTime
        {
            get { return _magnettime; }
            set { _magnettime = value; }
        }

        /// <summary>
        /// CardInterval2.
        /// </summary>
        public virtual int CardInterval2
        {
            get { return _cardinterval2; }
            set { _cardinterval2 = value; }
        }

        /// <summary>
        /// MACAddr.
        /// </summary>
        public virtual string MACAddr
        {
            get { return _macaddr; }
            set { _macaddr = value; }
        }

        /// <summary>
        /// CellID.
        /// </summary>
        public virtual int CellID
        {
            get { return _cellid; }
            set { _cellid = value; }
        }

        /// <summary>
        /// FloorNo.
        /// </summary>
        public virtual int FloorNo
        {
            get { return _floorno; }
            set { _floorno = value; }
        }

        /// <summary>
        /// RoomID.
        /// </summary>
        public virtual int RoomID
        {
            get { return _roomid; }
            set { _roomid = value; }
        }

        /// <summary>
        /// MainCtrlNo.
        /// </summary>
        public virtual string MainCtrlNo
        {
            get { return _mainctrlno; }
            set { _mainctrlno = value; }
        }

        /// <summary>
        /// RealStatus.
        /// </summary>
        public virtual int RealStatus
        {
            get { return _realstatus; }
            set { _realstatus = value; }
        }

        /// <summary>
        /// DoorState.
        /// </summary>
        public virtual int DoorState
        {
            get { return _doorstate; }
            set { _doorstate = value; }
        }

        /// <summary>
        /// CtrlState.
        /// </summary>
        public virtual int CtrlState
        {
            get { return _ctrlstate; }
            set { _ctrlstate = value; }
        }

        /// <summary>
        /// AlarmSign.
        /// </summary>
        public virtual int AlarmSign
        {
            get { return _alarmsign; }
            set { _alarmsign = value; }
        }

        /// <summary>
        /// DoorNo.
        /// </summary>
        public virtual int DoorNo
        {
            get { return _doorno; }
            set { _doorno = value; }
        }

        /// <summary>
        /// CardMaterial.
        /// </summary>
        public virtual int CardMaterial
        {
            get { return _cardmaterial; }
            set { _cardmaterial = value; }
        }

        /// <summary>
        /// CardID.
        /// </summary>
        public virtual string CardID
        {
            get { return _cardid; }
            set { _cardid = value; }
        }

        /// <summary>
        /// IODateTime.
        /// </summary>
        public virtual DateTime IODateTime
        {
            get { return _iodatetime; }
            set { _iodatetime = value; }
        }

        /// <summary>
        /// CtrlVersion.
        /// </summary>
        public virtual int CtrlVersion
        {
            get { return _ctrlversion; }
            set { _ctrlversion = value; }
        }

        /// <summary>
        /// NodeNo.
        /// </summary>
        public virtual string NodeNo
        {
            get { return _nodeno; }
            set { _nodeno = value; }
        }

        /// <summary>
        /// AutoID.
        /// </summary>
        public virtual int AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }

        /// <summary>
        /// KeyboardType.
        /// </summary>
        public virtual int KeyboardType
        {
            get { return _keyboardtype; }
            set { _keyboardtype = value; }
        }

        /// <summary>
        /// NodeDeviceID.
        /// </summary>
        public virtual int NodeDeviceID
        {
            get { return _nodedeviceid; }
            set { _nodedeviceid = value; }
        }

        /// <summary>
        /// NodeAddress.
        /// </summary>
        public virtual int NodeAddress
        {
            get { return _nodeaddress; }
            set { _nodeaddress = value; }
        }

        /// <summary>
        /// ModuleID.
        /// </summary>
        public virtual int ModuleID
        {
            get { return _moduleid; }
            set { _moduleid = value; }
        }

        /// <summary>
        /// AreaIDS.
        /// </summary>
        public virtual string AreaIDS
        {
            get { return _areaids; }
            set { _areaids = value; }
        }

        /// <summary>
        /// FullName.
        /// </summary>
        public virtual string FullName
        {
            // After ConvertEntity this is never blank while ControllerNo has text, because of the
            // fallback applied there.
            get { return _FullName; }
            set { _FullName = value; }
        }
        /// <summary>
        /// This auto-property and those below keep their type defaults (null, 0 or false) unless
        /// ConvertEntity finds a usable value in the matching column.
        /// </summary>
        public string Psw { get;set; }
        public string SysPsw { get;set; }
        public string OldSysPsw { get;set; }
        public int AlarmTime { get;set; }
        public int SecurityMode { get;set; }
        public bool EnableMonitorDoor { get;set; }
        public int Language { get;set; }
        public int Port { get;set; }
        public int CtrlSerial { get;set; }
        public int AuthMode { get;set; }
        public bool EnableBlueCom { get;set; }
        /// <summary>
        /// Can hold "" after ConvertEntity, unlike the password properties above, because only null
        /// is filtered for this group.
        /// </summary>
        public string NetMask { get;set; }
        public string Gateway { get;set; }
        public string DnsMain { get;set; }
        public string DnsBakup { get;set; }
        public bool NeedQueryDoorStatus { get;set; }
        /// <summary>
        /// Stays 0 when the column is null, empty or missing.
        /// </summary>
        public int DoorStatusQueryInterval { get;set; }
        #endregion
    }

}
