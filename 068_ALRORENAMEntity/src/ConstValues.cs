/*
 * Holds serializable data entities for region and building records, user grants within permission
 * groups, and door time-section states, each filled from ADO.NET data. Every class brings its
 * three input forms to one path: the IDataReader constructor and the static GetList copy each row
 * into a Hashtable keyed by column name, and the Hashtable constructor, or a direct call, passes
 * it to ConvertEntity. ConvertEntity reads known keys one at a time, each in its own try/catch, so
 * a bad or missing value for one key does not stop the others from loading. Instances share no
 * state. The one ordering rule is inside Pub_UptownStruct, where CID must be read before
 * StructType can be replaced.
 */
using System;
using System.Collections.Generic;

namespace ALROREN.AM.Entity
{
	#region 结构体

    /// <summary>
	/// 行政区划 Uptown
	/// 1.0.2 移动端登录时保存的 code64 cid pid name moduleid 
	/// </summary>
	[Serializable]
	public class Pub_UptownStruct
	{
        /// <summary>
        /// Leaves every backing field at its type default, while the inline initializers still set
        /// TimeGroupID to 7 and both Show strings to empty.
        /// </summary>
        public Pub_UptownStruct()
        {          
        }
		/// <summary>
		/// 根据HashTable数据填充实体
		/// </summary>
		public Pub_UptownStruct(System.Collections.Hashtable dr)
		{
			// The instance is built through the same ConvertEntity used by the other two input
			// forms, so all three give the same result for the same column values.
			ConvertEntity(dr);
		}

        /// <summary>
        /// 根据DataReader状态下Reader对象填充实体
        /// </summary>
        public Pub_UptownStruct(System.Data.IDataReader dr)
        {
            // Only the row the reader is on now is copied, so the caller must already have called
            // Read. Hashtable keys are case-sensitive: a column named "autoid" will not match the
            // "AutoID" lookup in ConvertEntity.
            System.Collections.Hashtable dt = new System.Collections.Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                // Two columns with the same name, as a join can return, make Add throw
                // ArgumentException. That exception is not caught, unlike conversion errors, and
                // it ends the constructor.
                dt.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(dt);
        }

        /// <summary>
        /// 根据DataTable数据填充实体
        /// </summary>
        public static IList<Pub_UptownStruct> GetList(System.Data.DataTable dt)
        {
            IList<Pub_UptownStruct> modelList = new List<Pub_UptownStruct>();
            // A table with no rows gives an empty list, not null. Each row gets its own fresh
            // Hashtable, so no values carry over from one entity to the next.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                System.Collections.Hashtable table = new System.Collections.Hashtable();
                foreach (System.Data.DataColumn dc in dt.Columns)
                {
                    // DataTable column names are unique, so Add cannot collide here. DBNull cells
                    // are copied as they are and left for ConvertEntity to handle.
                    table.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                modelList.Add(new Pub_UptownStruct(table));
            }
            return modelList;
        }
		
		/// <summary>
		/// 将Hashtable对象转换为此实体
		/// </summary>
		public void ConvertEntity(System.Collections.Hashtable dr)
		{
            // Each key follows the same pattern. A missing key returns null, so ToString throws
            // NullReferenceException. A DBNull value gives "", so Convert.ToInt32 throws
            // FormatException. Both are swallowed, and _autoid keeps its current value, which is 0
            // on a new instance. Because ConvertEntity is public, calling it again on a filled
            // instance keeps old values for any key that fails.
            try
            {
                this._autoid = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch { }
            try
            {
                this._fullname = dr["FullName"].ToString();
            }
            catch { }
            try
            {
                // Code is set through its property instead of the field, which has the same effect
                // since the setter only stores the value.
                this.Code = dr["Code"].ToString();
            }
            catch { }
            try
            {
                this._cid = Convert.ToInt32(dr["CID"].ToString());
            }
            catch { }
            try
            {
                this._pid = Convert.ToInt32(dr["PID"].ToString());
            }
            catch { }
            try
            {
                this._pids = dr["PIDS"].ToString();
            }
            catch { }
            try
            {
                this._moduleid = Convert.ToInt32(dr["ModuleID"].ToString());
            }
            catch { }
            try
            {
                this._remark = dr["Remark"].ToString();
            }
            catch { }
            try
            {
                this._objectID = Convert.ToInt32(dr["ObjectID"].ToString());
            }
            catch { }
            try
            {
                // Unlike the keys above, Longitude is converted without ToString. A missing key
                // gives null, which Convert.ToDecimal turns into 0, so the old value is
                // overwritten. DBNull throws InvalidCastException and is caught, so the old value
                // stays.
                this.Longitude = Convert.ToDecimal(dr["Longitude"]);
            }
            catch { }
            try
            {
                this.Latitude = Convert.ToDecimal(dr["Latitude"]);
            }
            catch { }
			try
            {
                // As with Longitude, a missing StructType key gives null, which Convert.ToInt32
                // turns into 0, so StructType is reset to 0 instead of keeping its earlier value.
                this.StructType = Convert.ToInt32(dr["StructType"]);
            }
            catch { }
            // This relies on CID already being parsed above and runs after the plain StructType
            // read, so for CID 5 a LivingSituationType column wins. For example, with CID=5,
            // StructType=1 and LivingSituationType=2, StructType ends as 2; with CID=4 it stays 1.
            // Moving this block above either of those reads would lose the override.
            if (CID == 5)
            {
                if (dr.ContainsKey("LivingSituationType"))
                {
                    try
                    {
                        this.StructType = Convert.ToInt32(dr["LivingSituationType"]);
                    }
                    catch { }
                }
            }
            try
            {
                // From here on, every key is optional and guarded by ContainsKey, so an absent
                // column leaves the property untouched. A present DBNull still makes
                // Convert.ToInt32 throw InvalidCastException, which is caught.
                if (dr.ContainsKey("HouseType"))
                {
                    this.HouseType = Convert.ToInt32(dr["HouseType"]);
                }
            }
            catch { }
            try
            {
                if (dr.ContainsKey("HouseUse"))
                {
                    this.HouseUse = Convert.ToInt32(dr["HouseUse"]);
                }
            }
            catch { }
            try
            {
                if (dr.ContainsKey("HouseRightType"))
                {
                    this.HouseRightType = Convert.ToInt32(dr["HouseRightType"]);
                }
            }
            catch { }
            try
            {
                if (dr.ContainsKey("OwnerName"))
                {
                    // Convert.ToString turns a DBNull owner name into an empty string, so a column
                    // that is present but null gives "", not null.
                    this.OwnerName = Convert.ToString(dr["OwnerName"]);
                }
            }
            catch { }
            try
            {
                if (dr.ContainsKey("OwnerCountry"))
                {
                    this.OwnerCountry = Convert.ToInt32(dr["OwnerCountry"]);
                }
            }
            catch { }
            try
            {
                if (dr.ContainsKey("OwnerIdentityType"))
                {
                    this.OwnerIdentityType = Convert.ToInt32(dr["OwnerIdentityType"]);
                }
            }
            catch { }
            try
            {
                if (dr.ContainsKey("OwnerIdentityNo"))
                {
                    this.OwnerIdentityNo = Convert.ToString(dr["OwnerIdentityNo"]);
                }
            }
            catch { }
            try
            {
                if (dr.ContainsKey("OwnerPhone"))
                {
                    this.OwnerPhone = Convert.ToString(dr["OwnerPhone"]);
                }
            }
            catch { }
		}
	
		/// <summary>
		/// Row identity read from the "AutoID" column. It stays 0 when that column is absent or not
		/// numeric.
		/// </summary>
		private int _autoid;
		[Output]
		public virtual int AutoID
		{
			set{ _autoid=value; }
			get{ return _autoid; }
		}
		private string _fullname;
		public virtual string FullName
		{
			set{ _fullname=value; }
			get{ return _fullname; }
		}
		/// <summary>
		/// 行政区划编码 
		/// 默认老的是三位
		/// </summary>
		private string _code;
		public virtual string Code
		{
			set{ _code=value; }
			get{ return _code; }
		}
        /// <summary>
        /// 默认5-3-3-5  
        /// 兼容老的2-3-3-5  
        /// </summary>
        public string ShowPIDSFullName = "";
        /// <summary>
        /// ConvertEntity sets neither ShowTimeGroupID nor TimeGroupID, so they keep their initial
        /// values ("" and 7) unless a caller assigns them.
        /// </summary>
        public string ShowTimeGroupID = "";
        public int TimeGroupID = 7;
		/// <summary>
		/// Besides holding the CID column, this value decides in ConvertEntity whether
		/// LivingSituationType replaces StructType; only the value 5 triggers that.
		/// </summary>
		private int _cid;
		public virtual int CID
		{
			set{ _cid=value; }
			get{ return _cid; }
		}
		private int _pid;
		public virtual int PID
		{
			set{ _pid=value; }
			get{ return _pid; }
		}
		private string _pids;
		/// <summary>
		/// Filled from the "PIDS" column as raw text. Nothing in this class parses or checks its
		/// format.
		/// </summary>
		public virtual string PIDS
		{
			set{ _pids=value; }
			get{ return _pids; }
		}
		/// <summary>
		/// 所属摄像机点位编号
		/// </summary>
		private int _moduleid;
		public virtual int ModuleID
		{
			set{ _moduleid=value; }
			get{ return _moduleid; }
		}
		private string _remark;
		public virtual string Remark
		{
			set{ _remark=value; }
			get{ return _remark; }
		}
		private decimal _longitude;
		/// <summary>
		/// Longitude and Latitude are decimal, not double, so values read from the source keep
		/// their exact decimal digits.
		/// </summary>
		public virtual decimal Longitude
		{
			set{ _longitude=value; }
			get{ return _longitude; }
		}
		private decimal _latitude;
		public virtual decimal Latitude
		{
			set{ _latitude=value; }
			get{ return _latitude; }
		}
		private int _objectID;
		public virtual int ObjectID
		{
			set{ _objectID=value; }
			get{ return _objectID; }
		}
        /// <summary>
        /// 建筑结构
        /// 1钢混
        /// 2砖木
        /// </summary>
        private int _structType;
        /// <summary>
        /// The source depends on CID: the StructType column normally, LivingSituationType when CID
        /// is 5 and that column exists.
        /// </summary>
        public virtual int StructType
        {
            set { _structType = value; }
            get { return _structType; }
        }
        /// <summary>
        /// 住宅类型
        /// 1商品房
        /// 2安居房
        /// 3拆迁安置房
        /// 4经济适用房
        /// 5房改房
        /// 6廉租房
        /// 7农村房屋
        /// 9其他
        /// </summary>
        private int _houseType;
        public virtual int HouseType
        {
            set { _houseType = value; }
            get { return _houseType; }
        }
        /// <summary>
        /// 房屋用途
        /// 1住宅
        /// 2公寓
        /// 3写字楼
        /// 4工业厂房
        /// 5仓库
        /// 6商铺
        /// 7酒店
        /// 8车库
        /// 9其他
        /// </summary>
        private int _houseUse;
        public virtual int HouseUse
        {
            set { _houseUse = value; }
            get { return _houseUse; }
        }
        /// <summary>
        /// 权属证书
        /// 1国有土地使用证
        /// 2集体土地使用证
        /// 3房屋所有权证
        /// 4建设用地规划许可证
        /// 5建设工程规划许可证
        /// 6建筑工程施工许可证
        /// 9其他
        /// </summary>
        private int _houseRightType;
        public virtual int HouseRightType
        {
            set { _houseRightType = value; }
            get { return _houseRightType; }
        }
        /// <summary>
        /// 业主名称
        /// </summary>
        private string _ownerName;
        public virtual string OwnerName
        {
            set { _ownerName = value; }
            get { return _ownerName; }
        }
        /// <summary>
        /// 业主国籍编码
        /// </summary>
        private int _ownerCountry;
        public virtual int OwnerCountry
        {
            set { _ownerCountry = value; }
            get { return _ownerCountry; }
        }
        /// <summary>
        /// 证件类型
        /// 1身份证
        /// 2军官证
        /// 3护照
        /// 4户口本
        /// 9其他
        /// </summary>
        private int _ownerIdentityType;
        public virtual int OwnerIdentityType
        {
            set { _ownerIdentityType = value; }
            get { return _ownerIdentityType; }
        }
        /// <summary>
        /// 证件号码
        /// </summary>
        private string _ownerIdentityNo;
        public virtual string OwnerIdentityNo
        {
            set { _ownerIdentityNo = value; }
            get { return _ownerIdentityNo; }
        }
        /// <summary>
        /// 联系电话
        /// </summary>
        private string _ownerPhone;
        public virtual string OwnerPhone
        {
            set { _ownerPhone = value; }
            get { return _ownerPhone; }
        }
        /// <summary>
        /// 是否开通时段权限
        /// </summary>
        private bool _enableTime1;
        /// <summary>
        /// ConvertEntity never sets EnableTime1 through EnableTime8, StartTime or ExpireTime. After
        /// loading from data they are false or null until a caller sets them.
        /// </summary>
        [ShowField]
        public virtual bool EnableTime1
        {
            set { _enableTime1 = value; }
            get { return _enableTime1; }
        }
        /// <summary>
        /// 是否启用时间权限
        /// </summary>
        private bool _enableTime2;
        [ShowField]
        public virtual bool EnableTime2
        {
            set { _enableTime2 = value; }
            get { return _enableTime2; }
        }
        /// <summary>
        /// 是否启用时间权限
        /// </summary>
        private bool _enableTime3;
        [ShowField]
        public virtual bool EnableTime3
        {
            set { _enableTime3 = value; }
            get { return _enableTime3; }
        }
        /// <summary>
        /// 是否启用时间权限
        /// </summary>
        private bool _enableTime4;
        [ShowField]
        public virtual bool EnableTime4
        {
            set { _enableTime4 = value; }
            get { return _enableTime4; }
        }
        /// <summary>
        /// 是否启用时间权限
        /// </summary>
        private bool _enableTime5;
        [ShowField]
        public virtual bool EnableTime5
        {
            set { _enableTime5 = value; }
            get { return _enableTime5; }
        }
        /// <summary>
        /// 是否启用时间权限
        /// </summary>
        private bool _enableTime6;
        [ShowField]
        public virtual bool EnableTime6
        {
            set { _enableTime6 = value; }
            get { return _enableTime6; }
        }
        /// <summary>
        /// 是否启用时间权限
        /// </summary>
        private bool _enableTime7;
        [ShowField]
        public virtual bool EnableTime7
        {
            set { _enableTime7 = value; }
            get { return _enableTime7; }
        }
        /// <summary>
        /// 是否启用时间权限
        /// </summary>
        private bool _enableTime8;
        [ShowField]
        public virtual bool EnableTime8
        {
            set { _enableTime8 = value; }
            get { return _enableTime8; }
        }
        /// <summary>
        /// 授权生效时间
        /// </summary>
        private DateTime? _startTime;
        /// <summary>
        /// Nullable, so an unset start time stays null and is not confused with DateTime.MinValue.
        /// </summary>
        [ShowField]
        public virtual DateTime? StartTime
        {
            set { _startTime = value; }
            get { return _startTime; }
        }
        /// <summary>
        /// 授权失效时间
        /// </summary>
        private DateTime? _expireTime;
        [ShowField]
        public virtual DateTime? ExpireTime
        {
            set { _expireTime = value; }
            get { return _expireTime; }
        }
	}



    /// <summary>
    /// 权限组下的用户管理 Acss_UserGrant
    /// </summary>
    [Serializable]
    public class Acss_UserGrant
    {
        public Acss_UserGrant()
        {
        }
        /// <summary>
        /// 根据HashTable数据填充实体
        /// </summary>
        public Acss_UserGrant(System.Collections.Hashtable dr)
        {
            // Same loading path as Pub_UptownStruct: every input form ends in ConvertEntity below.
            ConvertEntity(dr);
        }

        /// <summary>
        /// 根据DataReader状态下Reader对象填充实体
        /// </summary>
        public Acss_UserGrant(System.Data.IDataReader dr)
        {
            // Copies only the current reader row. Duplicate column names make Add throw, and that
            // exception leaves the constructor uncaught.
            System.Collections.Hashtable dt = new System.Collections.Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                dt.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(dt);
        }

        /// <summary>
        /// 根据DataTable数据填充实体
        /// </summary>
        public static IList<Acss_UserGrant> GetList(System.Data.DataTable dt)
        {
            // Returns an empty list for a table with no rows, with one entity per row in row order
            // otherwise.
            IList<Acss_UserGrant> modelList = new List<Acss_UserGrant>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                System.Collections.Hashtable table = new System.Collections.Hashtable();
                foreach (System.Data.DataColumn dc in dt.Columns)
                {
                    table.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                modelList.Add(new Acss_UserGrant(table));
            }
            return modelList;
        }

        /// <summary>
        /// 将Hashtable对象转换为此实体
        /// </summary>
        public void ConvertEntity(System.Collections.Hashtable dr)
        {
            // Reads eight columns, each in its own try/catch. A key that is missing, DBNull or
            // unparsable leaves its field as it was, so on a new instance it stays 0, false, null
            // or DateTime.MinValue.
            try
            {
                _autoid = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch { }
            try
            {
                _userno = dr["UserNo"].ToString();
            }
            catch { }
            try
            {
                _grantid = Convert.ToInt32(dr["GrantID"].ToString());
            }
            catch { }
            try
            {
                // The value goes through ToString first, so a boolean column gives "True"/"False"
                // and parses. A numeric column holding 1 gives "1", which Convert.ToBoolean
                // rejects with FormatException; that is caught, and IsDeleted stays false.
                _isdeleted = Convert.ToBoolean(dr["IsDeleted"].ToString());
            }
            catch { }
            try
            {
                _coperid = Convert.ToInt32(dr["COperID"].ToString());
            }
            catch { }
            try
            {
                // Converting through ToString uses the default general format, which drops
                // fractional seconds: 12:00:00.750 comes back as 12:00:00. Both steps use the
                // current culture, so the string round trip stays consistent within one process.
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
        }

        private int _autoid;
        public virtual int AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }
        /// <summary>
        /// 工号
        /// </summary>
        private string _userno;
        public virtual string UserNo
        {
            set { _userno = value; }
            get { return _userno; }
        }
        private int _grantid;
        public virtual int GrantID
        {
            set { _grantid = value; }
            get { return _grantid; }
        }
        private bool _isdeleted;
        public virtual bool IsDeleted
        {
            set { _isdeleted = value; }
            get { return _isdeleted; }
        }
        private int _coperid;
        public virtual int COperID
        {
            set { _coperid = value; }
            get { return _coperid; }
        }
        /// <summary>
        /// Not nullable, so a missing or DBNull CDateTime shows up as DateTime.MinValue, not as an
        /// absent value.
        /// </summary>
        private DateTime _cdatetime;
        public virtual DateTime CDateTime
        {
            set { _cdatetime = value; }
            get { return _cdatetime; }
        }
        private int _lmoperid;
        public virtual int LMOperID
        {
            set { _lmoperid = value; }
            get { return _lmoperid; }
        }
        private DateTime _lmdatetime;
        public virtual DateTime LMDateTime
        {
            set { _lmdatetime = value; }
            get { return _lmdatetime; }
        }
    }


    /// <summary>
    /// 时段状态 Acss_TimeSectState
    /// </summary>
    [Serializable]
    public class Acss_TimeSectState
    {
        public Acss_TimeSectState()
        { }
        /// <summary>
        /// 根据HashTable数据填充实体
        /// </summary>
        public Acss_TimeSectState(System.Collections.Hashtable dr)
        {
            // Loads through ConvertEntity like the other entities, so the reader and DataTable
            // paths give the same result as a hand-built Hashtable.
            ConvertEntity(dr);
        }

        /// <summary>
        /// 根据DataReader状态下Reader对象填充实体
        /// </summary>
        public Acss_TimeSectState(System.Data.IDataReader dr)
        {
            // Only the current reader row is copied. A repeated column name makes Hashtable.Add
            // throw before ConvertEntity runs.
            System.Collections.Hashtable dt = new System.Collections.Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                dt.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(dt);
        }

        /// <summary>
        /// 根据DataTable数据填充实体
        /// </summary>
        public static IList<Acss_TimeSectState> GetList(System.Data.DataTable dt)
        {
            // One entity per DataTable row, in row order. Zero rows give an empty list.
            IList<Acss_TimeSectState> modelList = new List<Acss_TimeSectState>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                System.Collections.Hashtable table = new System.Collections.Hashtable();
                foreach (System.Data.DataColumn dc in dt.Columns)
                {
                    table.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                modelList.Add(new Acss_TimeSectState(table));
            }
            return modelList;
        }
        /// <summary>
        /// 将Hashtable对象转换为此实体
        /// </summary>
        public void ConvertEntity(System.Collections.Hashtable dr)
        {
            // Every key is converted through ToString in its own try/catch, so each of the six
            // Start/End/State triples loads or fails on its own: a bad End3 does not stop State3
            // or Start4 from loading.
            try
            {
                this._autoid = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch { }
            try
            {
                _controllerno = dr["ControllerNo"].ToString();
            }
            catch { }
            try
            {
                _doorno = Convert.ToInt32(dr["DoorNo"].ToString());
            }
            catch { }
            try
            {
                _groupid = Convert.ToInt32(dr["GroupID"].ToString());
            }
            catch { }
            try
            {
                _weekno = Convert.ToInt32(dr["WeekNo"].ToString());
            }
            catch { }
            try
            {
                // Start and end times pass through string form, so fractional seconds are lost,
                // and a DBNull cell (empty string) leaves the field at DateTime.MinValue.
                _start1 = Convert.ToDateTime(dr["Start1"].ToString());
            }
            catch { }
            try
            {
                _end1 = Convert.ToDateTime(dr["End1"].ToString());
            }
            catch { }
            try
            {
                // State values are parsed as integers, so a non-numeric or null state leaves 0 on
                // a new instance.
                _state1 = Convert.ToInt32(dr["State1"].ToString());
            }
            catch { }
            try
            {
                _start2 = Convert.ToDateTime(dr["Start2"].ToString());
            }
            catch { }
            try
            {
                _end2 = Convert.ToDateTime(dr["End2"].ToString());
            }
            catch { }
            try
            {
                _state2 = Convert.ToInt32(dr["State2"].ToString());
            }
            catch { }
            try
            {
                _start3 = Convert.ToDateTime(dr["Start3"].ToString());
            }
            catch { }
            try
            {
                _end3 = Convert.ToDateTime(dr["End3"].ToString());
            }
            catch { }
            try
            {
                _state3 = Convert.ToInt32(dr["State3"].ToString());
            }
            catch { }
            try
            {
                _start4 = Convert.ToDateTime(dr["Start4"].ToString());
            }
            catch { }
            try
            {
                _end4 = Convert.ToDateTime(dr["End4"].ToString());
            }
            catch { }
            try
            {
                _state4 = Convert.ToInt32(dr["State4"].ToString());
            }
            catch { }
            try
            {
                _start5 = Convert.ToDateTime(dr["Start5"].ToString());
            }
            catch { }
            try
            {
                _end5 = Convert.ToDateTime(dr["End5"].ToString());
            }
            catch { }
            try
            {
                _state5 = Convert.ToInt32(dr["State5"].ToString());
            }
            catch { }
            try
            {
                _start6 = Convert.ToDateTime(dr["Start6"].ToString());
            }
            catch { }
            try
            {
                _end6 = Convert.ToDateTime(dr["End6"].ToString());
            }
            catch { }
            try
            {
                _state6 = Convert.ToInt32(dr["State6"].ToString());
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
                _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
            }
            catch { }
        }

        private int _autoid;
        public virtual int AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }
        /// <summary>
        /// 时间组ID
        /// </summary>
        private int _groupid;
        public virtual int GroupID
        {
            set { _groupid = value; }
            get { return _groupid; }
        }
        private string _controllerno;
        public virtual string ControllerNo
        {
            set { _controllerno = value; }
            get { return _controllerno; }
        }
        private int _doorno;
        public virtual int DoorNo
        {
            set { _doorno = value; }
            get { return _doorno; }
        }
        /// <summary>
        /// Filled from the "WeekNo" column as an int. Nothing in this class checks its range.
        /// </summary>
        private int _weekno;
        public virtual int WeekNo
        {
            set { _weekno = value; }
            get { return _weekno; }
        }
        /// <summary>
        /// Start1/End1/State1 through Start6/End6/State6 form six parallel slots. Each is read
        /// independently, and no rule here requires a Start to come before its End.
        /// </summary>
        private DateTime _start1;
        public virtual DateTime Start1
        {
            set { _start1 = value; }
            get { return _start1; }
        }
        private DateTime _end1;
        public virtual DateTime End1
        {
            set { _end1 = value; }
            get { return _end1; }
        }
        private int _state1;
        public virtual int State1
        {
            set { _state1 = value; }
            get { return _state1; }
        }
        private DateTime _start2;
        public virtual DateTime Start2
        {
            set { _start2 = value; }
            get { return _start2; }
        }
        private DateTime _end2;
        public virtual DateTime End2
        {
            set { _end2 = value; }
            get { return _end2; }
        }
        private int _state2;
        public virtual int State2
        {
            set { _state2 = value; }
            get { return _state2; }
        }
        private DateTime _start3;
        public virtual DateTime Start3
        {
            set { _start3 = value; }
            get { return _start3; }
        }
        private DateTime _end3;
        public virtual DateTime End3
        {
            set { _end3 = value; }
            get { return _end3; }
        }
        private int _state3;
        public virtual int State3
        {
            set { _state3 = value; }
            get { return _state3; }
        }
        private DateTime _start4;
        public virtual DateTime Start4
        {
            set { _start4 = value; }
            get { return _start4; }
        }
        private DateTime _end4;
        public virtual DateTime End4
        {
            set { _end4 = value; }
            get { return _end4; }
        }
        private int _state4;
        public virtual int State4
        {
            set { _state4 = value; }
            get { return _state4; }
        }
        private DateTime _start5;
        public virtual DateTime Start5
        {
            set { _start5 = value; }
            get { return _start5; }
        }
        private DateTime _end5;
        public virtual DateTime End5
        {
            set { _end5 = value; }
            get { return _end5; }
        }
        private int _state5;
        public virtual int State5
        {
            set { _state5 = value; }
            get { return _state5; }
        }
        private DateTime _start6;
        public virtual DateTime Start6
        {
            set { _start6 = value; }
            get { return _start6; }
        }
        private DateTime _end6;
        public virtual DateTime End6
        {
            set { _end6 = value; }
            get { return _end6; }
        }
        private int _state6;
        public virtual int State6
        {
            set { _state6 = value; }
            get { return _state6; }
        }
        private int _lmoperid;
        public virtual int LMOperID
        {
            set { _lmoperid = value; }
            get { return _lmoperid; }
        }
        /// <summary>
        /// Stays DateTime.MinValue when the LMDateTime column is missing or null.
        /// </summary>
        private DateTime _lmdatetime;
        public virtual DateTime LMDateTime
        {
            set { _lmdatetime = value; }
            get { return _lmdatetime; }
        }
    }
	#endregion

}
