/*
 * Entity classes that describe access-control devices, reader settings, card-holder links, grant
 * relations, device types and device state records. Pub_FingerGrant, Pub_FingerCtrl and
 * Pub_VGrantD are plain property bags with no loading logic. VW_Pub_PCSet, VW_CardInfoRelate,
 * Pub_MonDeviceTypeInfo and Pub_MonDeviceDynamicStateRecord load from a Hashtable that maps column
 * name to value. Their IDataReader constructor builds that table from the reader's current row,
 * and their static GetList builds one per DataTable row. Each then calls ConvertEntity, which
 * copies each column into its field inside its own try/catch, so a bad or missing column leaves
 * just that field at its default.
 */
using System;

namespace MELTERIA.Entity {
	/// <summary>
	/// 门禁授权
	/// </summary>
	public class Pub_FingerGrant {
		/// <summary>
		/// AutoID is a long here, while Pub_VGrantD and the two monitoring classes below use an int
		/// AutoID.
		/// </summary>
		private long _autoid;
		/// <summary>
		/// 自动编号
		/// </summary>
		public long AutoID {
			get { return _autoid; }
			set { _autoid = value; }
		}

		private string _enrollno;
		/// <summary>
		/// 卡号
		/// </summary>
		public string EnrollNo {
			get { return _enrollno; }
			set { _enrollno = value; }
		}

		private bool _allgrant;
		/// <summary>
		/// 是否全区域授权
		/// </summary>
		public bool AllGrant {
			get { return _allgrant; }
			set { _allgrant = value; }
		}

		/// <summary>
		/// This is nullable, so an unassigned grant type reads as null rather than 0.
		/// Pub_FingerCtrl.GrantID is a plain int and defaults to 0, so copying from this class to
		/// that one needs an explicit choice for null.
		/// </summary>
		private int? _grantid;
		/// <summary>
		/// 授权类型ID
		/// </summary>
		public int? GrantID {
			get { return _grantid; }
			set { _grantid = value; }
		}

		private string _grantstr;
		/// <summary>
		/// 不含授权额外备注说明
		/// </summary>
		public string GrantStr {
			get { return _grantstr; }
			set { _grantstr = value; }
		}

		private string _moduletype;
		/// <summary>
		/// 模块类型
		/// </summary>
		public string ModuleType {
			get { return _moduletype; }
			set { _moduletype = value; }
		}
	}

	/// <summary>
	/// 门禁证件描述
	/// </summary>
	[Serializable]
	public class Pub_FingerEnrollSearchList : Pub_FingerEnroll {
		/// <summary>
		/// These two description strings sit on top of the inherited enrollment data. Nothing in
		/// this class fills them, so they stay null until a caller assigns them.
		/// </summary>
		private string _grantmdesc;
		public string GrantMDesc {
			get { return _grantmdesc; }
			set { _grantmdesc = value; }
		}
		private string _certificationtypedesc;
		public string CertificationTypeDesc {
			get { return _certificationtypedesc; }
			set { _certificationtypedesc = value; }
		}
	}

	/// <summary>
	/// 指纹机基础信息设置
	/// </summary>
	[Serializable]
	public class Pub_FingerCtrl {
		public Pub_FingerCtrl() {
		}

		/// <summary>
		/// This constructor sets only ModuleType. Strings and lists start as null, ints as 0, bools
		/// as false and nullable audit fields as null until a caller assigns them.
		/// </summary>
		public Pub_FingerCtrl(string moduleType) {
			this.ModuleType = moduleType;
		}

		private string _controllerno;
		/// <summary>
		/// 编号
		/// </summary>
		public string ControllerNo {
			get { return _controllerno; }
			set { _controllerno = value; }
		}

		private string _fullname;
		/// <summary>
		/// 名称
		/// </summary>
		public string FullName {
			get { return _fullname; }
			set { _fullname = value; }
		}

		private string _address;
		/// <summary>
		/// IP地址
		/// </summary>
		public string Address {
			get { return _address; }
			set { _address = value; }
		}

		/// <summary>
		/// This is a plain int with no range check, so an unset port reads as 0.
		/// </summary>
		private int _portno;
		/// <summary>
		/// 指纹机通讯端口号
		/// </summary>
		public int PortNo {
			get { return _portno; }
			set { _portno = value; }
		}

		/// <summary>
		/// Location is a string here, but VW_Pub_PCSet.Location is an int parsed from its column.
		/// Values moved between the two classes need an explicit conversion.
		/// </summary>
		private string _location;
		/// <summary>
		/// 指纹通讯机放置位置说明
		/// </summary>
		public string Location {
			get { return _location; }
			set { _location = value; }
		}

		private int _magnetset;
		/// <summary>
		/// 设置磁锁参数
		/// </summary>
		public int MagnetSet {
			get { return _magnetset; }
			set { _magnetset = value; }
		}

		private string _machinesn;
		/// <summary>
		/// 设备序列号
		/// </summary>
		public string MachineSN {
			get { return _machinesn; }
			set { _machinesn = value; }
		}

		private string _fingerctrltype;
		/// <summary>
		/// 控制器类型
		/// </summary>
		public string FingerCtrlType {
			get { return _fingerctrltype; }
			set { _fingerctrltype = value; }
		}

		private int _machineno;
		/// <summary>
		/// 主机编号
		/// </summary>
		public int MachineNo {
			get { return _machineno; }
			set { _machineno = value; }
		}

		private int _magnetdelay;
		/// <summary>
		/// 电磁锁延时
		/// </summary>
		public int MagnetDelay {
			get { return _magnetdelay; }
			set { _magnetdelay = value; }
		}

		private bool _istamper;
		/// <summary>
		/// 防拆状态
		/// </summary>
		public bool IsTamper {
			get { return _istamper; }
			set { _istamper = value; }
		}

		private int _ioflag;
		/// <summary>
		/// I/O选项
		/// </summary>
		public int IOFlag {
			get { return _ioflag; }
			set { _ioflag = value; }
		}

		private bool _isbind;
		/// <summary>
		/// 已绑定Y/N
		/// </summary>
		public bool IsBind {
			get { return _isbind; }
			set { _isbind = value; }
		}

		private string _remark;
		/// <summary>
		/// 备注
		/// </summary>
		public string Remark {
			get { return _remark; }
			set { _remark = value; }
		}

		/// <summary>
		/// The audit fields here are nullable, so "not recorded" is kept apart from 0 or
		/// DateTime.MinValue. VW_Pub_PCSet uses non-nullable types, where a missing value collapses
		/// to the default instead.
		/// </summary>
		private int? _coperid;
		/// <summary>
		/// 创建操作员ID
		/// </summary>
		public int? COperID {
			get { return _coperid; }
			set { _coperid = value; }
		}

		private DateTime? _cdatetime;
		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime? CDateTime {
			get { return _cdatetime; }
			set { _cdatetime = value; }
		}

		private int? _lmoperid;
		/// <summary>
		/// 最后操作员
		/// </summary>
		public int? LMOperID {
			get { return _lmoperid; }
			set { _lmoperid = value; }
		}

		private DateTime? _lmdatetime;
		/// <summary>
		/// 最后操作时间
		/// </summary>
		public DateTime? LMDateTime {
			get { return _lmdatetime; }
			set { _lmdatetime = value; }
		}

		private DateTime? _ldfingerdatetime;
		/// <summary>
		/// 下载时间
		/// </summary>
		public DateTime? LDFingerDateTime {
			get { return _ldfingerdatetime; }
			set { _ldfingerdatetime = value; }
		}

		private string _moduletype;
		/// <summary>
		/// 模块类型
		/// </summary>
		public string ModuleType {
			get { return _moduletype; }
			set { _moduletype = value; }
		}

		/// <summary>
		/// No constructor creates this list or the two lists below it. They stay null until
		/// assigned, so a caller must assign a list before calling Add or iterating.
		/// </summary>
		private System.Collections.Generic.List<Pub_FingerEnroll> _fingerenrolls;
		/// <summary>
		/// 卡集合
		/// </summary>
		public System.Collections.Generic.List<Pub_FingerEnroll> FingerEnrolls {
			get { return _fingerenrolls; }
			set { _fingerenrolls = value; }
		}

		private System.Collections.Generic.List<Pub_GroupTimeSect> _grouptimesects;
		/// <summary>
		/// 节假日时段
		/// </summary>
		public System.Collections.Generic.List<Pub_GroupTimeSect> GroupTimeSects {
			get { return _grouptimesects; }
			set { _grouptimesects = value; }
		}

		private System.Collections.Generic.List<Pub_GroupTimeUserGrant> _usergrouptimesects;
		/// <summary>
		/// 用户组授权
		/// </summary>
		public System.Collections.Generic.List<Pub_GroupTimeUserGrant> UserGroupTimeSects {
			get { return _usergrouptimesects; }
			set { _usergrouptimesects = value; }
		}

		/// <summary>
		/// The door-point details stay null unless a caller attaches them; neither constructor
		/// creates them.
		/// </summary>
		private Acss_DoorSet _doorset;
		/// <summary>
		/// 门禁点描述信息
		/// </summary>
		public Acss_DoorSet DoorSet {
			get { return _doorset; }
			set { _doorset = value; }
		}

		/// <summary>
		/// The backing field is spelled _granddid, while its property is GrantDID. Keep the two in
		/// step when renaming either one.
		/// </summary>
		private int _granddid;
		/// <summary>
		/// 授权组ID
		/// </summary>
		public int GrantDID {
			get { return _granddid; }
			set { _granddid = value; }
		}

		/// <summary>
		/// This is a non-nullable int, unlike Pub_FingerGrant.GrantID, so a missing grant type
		/// cannot be told apart from ID 0.
		/// </summary>
		private int _grantid;
		/// <summary>
		/// 授权类型ID
		/// </summary>
		public int GrantID {
			get { return _grantid; }
			set { _grantid = value; }
		}

		private string _grantname;
		/// <summary>
		/// 授权组名
		/// </summary>
		public string GrantName {
			get { return _grantname; }
			set { _grantname = value; }
		}

		private int _timegroupid;
		/// <summary>
		/// 时间段ID
		/// </summary>
		public int TimeGroupID {
			get { return _timegroupid; }
			set { _timegroupid = value; }
		}

		private string _timegroupname;
		/// <summary>
		/// 时间段说明
		/// </summary>
		public string TimeGroupName {
			get { return _timegroupname; }
			set { _timegroupname = value; }
		}

		private int _fgroupid;
		/// <summary>
		/// 节假日ID
		/// </summary>
		public int FGroupID {
			get { return _fgroupid; }
			set { _fgroupid = value; }
		}
	}

	/// <summary>
	/// Every constructor except the parameterless one, and GetList, ends in ConvertEntity.
	/// ConvertEntity is the one place where column names are mapped to fields.
	/// </summary>
	[Serializable]
	public class VW_Pub_PCSet {

		#region "constructors"

		public VW_Pub_PCSet() { }
		public VW_Pub_PCSet(System.Collections.Hashtable dr) { ConvertEntity(dr); }
		/// <summary>
		/// This reads only the row the reader is currently on, so the caller must have called
		/// Read() successfully first. Hashtable.Add throws ArgumentException if two result columns
		/// share a name, for example an unaliased join that returns two columns named AutoID.
		/// </summary>
		public VW_Pub_PCSet(System.Data.IDataReader dr) {
			System.Collections.Hashtable h = new System.Collections.Hashtable();
			for (int i = 0; i < dr.FieldCount; i++) {
				h.Add(dr.GetName(i), dr[i]);
			}
			ConvertEntity(h);
		}
		/// <summary>
		/// This builds one entity per row, in row order, and an empty table yields an empty list.
		/// Each row gets a new Hashtable keyed by column name, with DBNull values stored as they
		/// are and handled later by ConvertEntity.
		/// </summary>
		public static System.Collections.Generic.IList<VW_Pub_PCSet> GetList(System.Data.DataTable dt) {
			System.Collections.Generic.IList<VW_Pub_PCSet> l = new System.Collections.Generic.List<VW_Pub_PCSet>();
			for (int i = 0; i < dt.Rows.Count; i++) {
				System.Collections.Hashtable h = new System.Collections.Hashtable();
				foreach (System.Data.DataColumn dc in dt.Columns) {
					h.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
				}
				l.Add(new VW_Pub_PCSet(h));
			}
			return l;
		}
		#region 目标实体转换（自定义）
		/// <summary>
		/// Keys are looked up with the Hashtable's default case-sensitive comparison, so a column
		/// named "portno" does not fill PortNo. Fields whose key is missing or unconvertible keep
		/// their current value, so calling this again on a filled entity overwrites only the
		/// columns that parse.
		/// </summary>
		public void ConvertEntity(System.Collections.Hashtable dr) {
			// A missing key makes the indexer return null, and the ToString() call on it throws
			// NullReferenceException, which the catch swallows. For a DBNull value, ToString()
			// gives "", so Convert.ToInt64("") throws FormatException and _autoid keeps 0.
			try { this._autoid = Convert.ToInt64(dr["AutoID"].ToString()); } catch { }
			try { this._pcno = dr["PCNo"].ToString(); } catch { }
			try { this._hostname = dr["HostName"].ToString(); } catch { }
			try { this._ipaddress = dr["IPAddress"].ToString(); } catch { }
			// For example, a PortNo value of 8080 becomes "8080", which parses to 8080. A DBNull
			// PortNo leaves _portno at 0.
			try { this._portno = Convert.ToInt32(dr["PortNo"].ToString()); } catch { }
			try { this._location = Convert.ToInt32(dr["Location"].ToString()); } catch { }
			// Convert.ToBoolean(string) accepts only "True" or "False", ignoring case and
			// surrounding whitespace. A bool column gives "True" and parses, but an integer 1
			// gives "1", which throws, so HasGPS stays false. AutoSend, CenterCharge and
			// ScanDiscount below follow the same rule.
			try { this._hasgps = Convert.ToBoolean(dr["HasGPS"].ToString()); } catch { }
			try { this._gpscom = Convert.ToInt32(dr["GPSCOM"].ToString()); } catch { }
			try { this._remark = dr["Remark"].ToString(); } catch { }
			try { this._coperid = Convert.ToInt32(dr["COperID"].ToString()); } catch { }
			// The date goes to a string and back using the current culture. The default format
			// drops fractional seconds, so 10:15:30.750 comes back as 10:15:30, and a DBNull
			// leaves DateTime.MinValue.
			try { this._cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString()); } catch { }
			try { this._lmoperid = Convert.ToInt32(dr["LMOperID"].ToString()); } catch { }
			try { this._lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString()); } catch { }
			try { this._userid = Convert.ToInt64(dr["UserID"].ToString()); } catch { }
			try { this._cardreaderno = dr["CardReaderNo"].ToString(); } catch { }
			try { this._deviceid = Convert.ToInt32(dr["DeviceID"].ToString()); } catch { }
			try { this._commtype = Convert.ToInt32(dr["CommType"].ToString()); } catch { }
			try { this._channel = dr["Channel"].ToString(); } catch { }
			try { this._address = dr["Address"].ToString(); } catch { }
			try { this._readertype = Convert.ToInt32(dr["ReaderType"].ToString()); } catch { }
			try { this._autosend = Convert.ToBoolean(dr["AutoSend"].ToString()); } catch { }
			// Unlike the other string fields, this one is cast directly rather than converted with
			// ToString. A missing key assigns null, while a DBNull or non-string value throws
			// InvalidCastException, which is swallowed, so Expr1 keeps its previous value.
			try { this._expr1 = (String)dr["Expr1"]; } catch { }
			try { this._centercharge = Convert.ToBoolean(dr["CenterCharge"].ToString()); } catch { }
			try { this._scandiscount = Convert.ToBoolean(dr["ScanDiscount"].ToString()); } catch { }
			try { this._baudRate = Convert.ToInt32(dr["BaudRate"].ToString()); } catch { }
		}

		#endregion
		#endregion

		#region "properties"

		private long _autoid;
		public virtual long AutoID {
			get { return this._autoid; }
			set { this._autoid = value; }
		}

		private string _pcno;
		public virtual string PCNo {
			get { return this._pcno; }
			set { this._pcno = value; }
		}

		private string _hostname;
		public virtual string HostName {
			get { return this._hostname; }
			set { this._hostname = value; }
		}

		private string _ipaddress;
		public virtual string IPAddress {
			get { return this._ipaddress; }
			set { this._ipaddress = value; }
		}

		private int _portno;
		public virtual int PortNo {
			get { return this._portno; }
			set { this._portno = value; }
		}
		private int _location;
		public virtual int Location {
			get { return this._location; }
			set { this._location = value; }
		}

		private bool _hasgps;
		public virtual bool HasGPS {
			get { return this._hasgps; }
			set { this._hasgps = value; }
		}

		private int _gpscom;
		public virtual int GPSCOM {
			get { return this._gpscom; }
			set { this._gpscom = value; }
		}

		private string _remark;
		public virtual string Remark {
			get { return this._remark; }
			set { this._remark = value; }
		}

		/// <summary>
		/// Because this is non-nullable, a DBNull COperID or LMOperID leaves 0, so 0 cannot be told
		/// apart from "no operator recorded".
		/// </summary>
		private int _coperid;
		public virtual int COperID {
			get { return this._coperid; }
			set { this._coperid = value; }
		}

		/// <summary>
		/// If the CDateTime column is absent or null, this stays DateTime.MinValue, and LMDateTime
		/// behaves the same way.
		/// </summary>
		private DateTime _cdatetime;
		public virtual DateTime CDateTime {
			get { return this._cdatetime; }
			set { this._cdatetime = value; }
		}

		private int _lmoperid;
		public virtual int LMOperID {
			get { return this._lmoperid; }
			set { this._lmoperid = value; }
		}
		private DateTime _lmdatetime;
		public virtual DateTime LMDateTime {
			get { return this._lmdatetime; }
			set { this._lmdatetime = value; }
		}

		private long _userid;
		public virtual long UserID {
			get { return this._userid; }
			set { this._userid = value; }
		}

		private string _cardreaderno;
		public virtual string CardReaderNo {
			get { return this._cardreaderno; }
			set { this._cardreaderno = value; }
		}

		private int _deviceid;
		public virtual int DeviceID {
			get { return this._deviceid; }
			set { this._deviceid = value; }
		}

		private int _commtype;
		public virtual int CommType {
			get { return this._commtype; }
			set { this._commtype = value; }
		}

		private string _channel;
		public virtual string Channel {
			get { return this._channel; }
			set { this._channel = value; }
		}

		private string _address;
		public virtual string Address {
			get { return this._address; }
			set { this._address = value; }
		}

		private int _readertype;
		public virtual int ReaderType {
			get { return this._readertype; }
			set { this._readertype = value; }
		}

		private bool _autosend;
		public virtual bool AutoSend {
			get { return this._autosend; }
			set { this._autosend = value; }
		}

		/// <summary>
		/// BaudRate is filled from the "BaudRate" column with the same string-parse pattern, so a
		/// DBNull or non-numeric value leaves 0.
		/// </summary>
		private int _baudRate;
		public virtual int BaudRate {
			get { return this._baudRate; }
			set { this._baudRate = value; }
		}

		private string _expr1;
		/// <summary>
		/// 读卡器名称
		/// </summary>
		public virtual string Expr1 {
			get { return this._expr1; }
			set { this._expr1 = value; }
		}

		private bool _centercharge;
		public virtual bool CenterCharge {
			get { return this._centercharge; }
			set { this._centercharge = value; }
		}

		private bool _scandiscount;
		public virtual bool ScanDiscount {
			get { return this._scandiscount; }
			set { this._scandiscount = value; }
		}
		#endregion
	}

	/// <summary>
	/// 卡和持卡人关联表
	/// </summary>
	[Serializable]
	public class VW_CardInfoRelate {

		#region "constructors"
		public VW_CardInfoRelate() { }
		public VW_CardInfoRelate(System.Collections.Hashtable dr) { ConvertEntity(dr); }
		/// <summary>
		/// As with VW_Pub_PCSet, this needs a reader already positioned on a row, and duplicate
		/// column names make Hashtable.Add throw.
		/// </summary>
		public VW_CardInfoRelate(System.Data.IDataReader dr) {
			System.Collections.Hashtable h = new System.Collections.Hashtable();
			for (int i = 0; i < dr.FieldCount; i++) {
				h.Add(dr.GetName(i), dr[i]);
			}
			ConvertEntity(h);
		}
		/// <summary>
		/// This produces one entity per DataTable row, in order, and an empty table yields an empty
		/// list.
		/// </summary>
		public static System.Collections.Generic.IList<VW_CardInfoRelate> GetList(System.Data.DataTable dt) {
			System.Collections.Generic.IList<VW_CardInfoRelate> l = new System.Collections.Generic.List<VW_CardInfoRelate>();
			for (int i = 0; i < dt.Rows.Count; i++) {
				System.Collections.Hashtable h = new System.Collections.Hashtable();
				foreach (System.Data.DataColumn dc in dt.Columns) {
					h.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
				}
				l.Add(new VW_CardInfoRelate(h));
			}
			return l;
		}
		#region 目标实体转换（自定义）
		public void ConvertEntity(System.Collections.Hashtable dr) {
			// Each field here uses a direct string cast. A column that holds a number, such as an
			// integer CardID, throws InvalidCastException and leaves the field null, as does
			// DBNull. A missing key assigns null without throwing.
			try { this._cardid = (String)dr["CardID"]; } catch { }
			try { this._cardno = (String)dr["CardNo"]; } catch { }
			try { this._numno = (String)dr["NumNo"]; } catch { }
			try { this._userno = (String)dr["UserNo"]; } catch { }
			try { this._fstname = (String)dr["FstName"]; } catch { }
			try { this._licenseplateno = (String)dr["LicensePlateNo"]; } catch { }
		}

		#endregion
		#endregion

		#region "properties"

		private string _cardid;
		public virtual string CardID {
			get { return this._cardid; }
			set { this._cardid = value; }
		}
		private string _cardno;
		public virtual string CardNo {
			get { return this._cardno; }
			set { this._cardno = value; }
		}
		private string _numno;
		public virtual string NumNo {
			get { return this._numno; }
			set { this._numno = value; }
		}
		private string _userno;
		public virtual string UserNo {
			get { return this._userno; }
			set { this._userno = value; }
		}
		private string _fstname;
		public virtual string FstName {
			get { return this._fstname; }
			set { this._fstname = value; }
		}
		private string _licenseplateno;
		public virtual string LicensePlateNo {
			get { return this._licenseplateno; }
			set { this._licenseplateno = value; }
		}
		#endregion
	}

	/// <summary>
	/// 授权读卡器区域关系表
	/// </summary>
	[Serializable]
	public class Pub_VGrantD {
		public Pub_VGrantD() { }
		/// <summary>
		/// AutoID is an int here, not the long used by Pub_FingerGrant and VW_Pub_PCSet.
		/// </summary>
		private  int _autoid;
		/// <summary>
		/// 自动编号
		/// </summary>
		public int  AutoID {
			get { return _autoid; }
			set { _autoid = value; }
		}

		/// <summary>
		/// This pairs a grant-group ID with a controller number. This class has no loading method,
		/// so callers fill every property directly.
		/// </summary>
		private  int _grantid;
		/// <summary>
		/// 授权组ID
		/// </summary>
		public int  GrantID {
			get { return _grantid; }
			set { _grantid = value; }
		}

		private  string _controllerno;
		/// <summary>
		/// 主机编号
		/// </summary>
		public string  ControllerNo {
			get { return _controllerno; }
			set { _controllerno = value; }
		}

		/// <summary>
		/// The audit fields are nullable, like those in Pub_FingerCtrl.
		/// </summary>
		private  int? _coperid;
		/// <summary>
		/// 创建操作员ID
		/// </summary>
		public int?  COperID {
			get { return _coperid; }
			set { _coperid = value; }
		}

		private  DateTime? _cdatetime;
		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime?  CDateTime {
			get { return _cdatetime; }
			set { _cdatetime = value; }
		}

		private  int? _lmoperid;
		/// <summary>
		/// 最后操作员
		/// </summary>
		public int?  LMOperID {
			get { return _lmoperid; }
			set { _lmoperid = value; }
		}

		private  DateTime? _lmdatetime;
		/// <summary>
		/// 最后操作时间
		/// </summary>
		public DateTime?  LMDateTime {
			get { return _lmdatetime; }
			set { _lmdatetime = value; }
		}
	}

	/// <summary>
	/// 设备类型
	/// </summary>
	[Serializable]
	public class Pub_MonDeviceTypeInfo {
		public Pub_MonDeviceTypeInfo() { }
		#region "constructors"
		/// <summary>
		/// PIDName is a public field outside the properties region. ConvertEntity never sets it, so
		/// every constructor leaves it as "" from the initializer until a caller assigns it.
		/// </summary>
		public string PIDName = "";
		public Pub_MonDeviceTypeInfo(System.Collections.Hashtable dr) { ConvertEntity(dr); }
		/// <summary>
		/// This reads only the current reader row. Call Read() first, or the indexer access fails
		/// before ConvertEntity runs.
		/// </summary>
		public Pub_MonDeviceTypeInfo(System.Data.IDataReader dr) {
			System.Collections.Hashtable h = new System.Collections.Hashtable();
			for (int i = 0; i < dr.FieldCount; i++) {
				h.Add(dr.GetName(i), dr[i]);
			}
			ConvertEntity(h);
		}

		/// <summary>
		/// This builds one entity per row, in row order, with column names as Hashtable keys; an
		/// empty table gives an empty list.
		/// </summary>
		public static System.Collections.Generic.IList<Pub_MonDeviceTypeInfo> GetList(System.Data.DataTable dt) {
			System.Collections.Generic.IList<Pub_MonDeviceTypeInfo> l = new System.Collections.Generic.List<Pub_MonDeviceTypeInfo>();
			for (int i = 0; i < dt.Rows.Count; i++) {
				System.Collections.Hashtable h = new System.Collections.Hashtable();
				foreach (System.Data.DataColumn dc in dt.Columns) {
					h.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
				}
				l.Add(new Pub_MonDeviceTypeInfo(h));
			}
			return l;
		}
		#region 目标实体转换（自定义）
		public void ConvertEntity(System.Collections.Hashtable dr) {
			try { this._autoid = Convert.ToInt32(dr["AutoID"].ToString()); } catch { }
			try { this._typeid = Convert.ToInt32(dr["TypeID"].ToString()); } catch { }
			try { this._typename = dr["TypeName"].ToString(); } catch { }
			// ModuleIDS is kept as the raw text of the column and is not split or parsed here.
			try { this._moduleids = dr["ModuleIDS"].ToString(); } catch { }
			// The image bytes are cast directly to byte[]. A DBNull value throws
			// InvalidCastException, which is swallowed, so ImgData stays null, and a missing key
			// assigns null.
			try { this._imgdata = (byte[])dr["ImgData".ToString()]; } catch { }
			try { this._imgpath = dr["ImgPath"].ToString(); } catch { }
			// For example, a PID of 12 parses to 12, while a DBNull PID leaves 0.
			try { this._pid = Convert.ToInt32(dr["PID"].ToString()); } catch { }
			// A DBNull width or height leaves 0 here, so callers sizing an icon from ImgWidth and
			// ImgHeight must handle 0.
			try { this._imgwidth = Convert.ToInt32(dr["ImgWidth"].ToString()); } catch { }
			try { this._imgheight = Convert.ToInt32(dr["ImgHeight"].ToString()); } catch { }
		}

		#endregion
		#endregion

		#region "properties"

		private int _autoid;
		public virtual int AutoID {
			get { return this._autoid; }
			set { this._autoid = value; }
		}

		private int _typeid;
		public virtual int TypeID {
			get { return this._typeid; }
			set { this._typeid = value; }
		}

		private string _typename;
		public virtual string TypeName {
			get { return this._typename; }
			set { this._typename = value; }
		}

		private string _moduleids;
		public virtual string ModuleIDS {
			get { return this._moduleids; }
			set { this._moduleids = value; }
		}

		private byte[] _imgdata;
		public virtual byte[] ImgData {
			get { return this._imgdata; }
			set { this._imgdata = value; }
		}

		private string _imgpath;
		/// <summary>
		/// 类型图标路径
		/// </summary>
		public virtual string ImgPath {
			get { return this._imgpath; }
			set { this._imgpath = value; }
		}

		private int _pid;
		/// <summary>
		/// 父级ID
		/// </summary>
		public virtual int PID {
			get { return this._pid; }
			set { this._pid = value; }
		}

		private int _imgwidth;
		/// <summary>
		/// 类型图标宽度
		/// </summary>
		public virtual int ImgWidth {
			get { return this._imgwidth; }
			set { this._imgwidth = value; }
		}

		private int _imgheight;
		/// <summary>
		/// 类型图标高度
		/// </summary>
		public virtual int ImgHeight {
			get { return this._imgheight; }
			set { this._imgheight = value; }
		}
		#endregion
	}

	/// <summary>
	/// 设备动态状态记录
	/// </summary>
	[Serializable]
	public class Pub_MonDeviceDynamicStateRecord {

		#region "constructors"
		public Pub_MonDeviceDynamicStateRecord() { }
		public Pub_MonDeviceDynamicStateRecord(System.Collections.Hashtable dr) { ConvertEntity(dr); }
		/// <summary>
		/// As in the other row-mapped classes, only the reader's current row is copied, and
		/// repeated column names throw from Hashtable.Add.
		/// </summary>
		public Pub_MonDeviceDynamicStateRecord(System.Data.IDataReader dr) {
			System.Collections.Hashtable h = new System.Collections.Hashtable();
			for (int i = 0; i < dr.FieldCount; i++) {
				h.Add(dr.GetName(i), dr[i]);
			}
			ConvertEntity(h);
		}
		/// <summary>
		/// This returns one record per DataTable row, in order, and an empty list for an empty
		/// table.
		/// </summary>
		public static System.Collections.Generic.IList<Pub_MonDeviceDynamicStateRecord> GetList(System.Data.DataTable dt) {
			System.Collections.Generic.IList<Pub_MonDeviceDynamicStateRecord> l = new System.Collections.Generic.List<Pub_MonDeviceDynamicStateRecord>();
			for (int i = 0; i < dt.Rows.Count; i++) {
				System.Collections.Hashtable h = new System.Collections.Hashtable();
				foreach (System.Data.DataColumn dc in dt.Columns) {
					h.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
				}
				l.Add(new Pub_MonDeviceDynamicStateRecord(h));
			}
			return l;
		}
		#region 目标实体转换（自定义）
		public void ConvertEntity(System.Collections.Hashtable dr) {
			try { this._autoid = Convert.ToInt32(dr["AutoID"].ToString()); } catch { }
			try { this._devno = dr["DevNo"].ToString(); } catch { }
			// StateID is parsed from the column's string form. A value of 2 gives 2, while a
			// DBNull or non-numeric value leaves 0, which is not one of the two codes listed on
			// the property.
			try { this._stateid = Convert.ToInt32(dr["StateID"].ToString()); } catch { }
			// The time round-trips through current-culture text, so sub-second precision is lost,
			// and a DBNull leaves DateTime.MinValue.
			try { this._cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString()); } catch { }
			try { this._remark = dr["Remark"].ToString(); } catch { }
		}

		#endregion
		#endregion

		#region "properties"

		private int _autoid;
		public virtual int AutoID {
			get { return this._autoid; }
			set { this._autoid = value; }
		}

		private string _devno;
		public virtual string DevNo {
			get { return this._devno; }
			set { this._devno = value; }
		}

		private int _stateid;
		/// <summary>
		/// 设备状态 1断线2待机
		/// </summary>
		public virtual int StateID {
			get { return this._stateid; }
			set { this._stateid = value; }
		}

		/// <summary>
		/// This is non-nullable, so a record without a time reads as DateTime.MinValue rather than
		/// null.
		/// </summary>
		private DateTime _cdatetime;
		public virtual DateTime CDateTime {
			get { return this._cdatetime; }
			set { this._cdatetime = value; }
		}

		private string _remark;
		public virtual string Remark {
			get { return this._remark; }
			set { this._remark = value; }
		}
		#endregion
	}
}
