/*
 * Holds one controller's configuration record as plain fields behind virtual properties, and
 * builds it from database rows. Both the IDataReader route and the DataTable route first copy a
 * row into a Hashtable keyed by column name. They then pass it to ConvertEntity, which looks up
 * each known column by its exact, case-sensitive name. Each column is converted in its own try
 * block whose exception is swallowed, so a missing, NULL or unparsable column leaves only that
 * field at its prior value while the rest still load. FullName has no column mapping and is set
 * only through its property.
 */
using System;
using System.Collections ;
using System.Data ;
using System.Xml.Serialization ;
using System.Collections.Generic ;
namespace ALROREN.AC.Entity
{
	/// <summary>
	/// 控制器
	/// </summary>
	[Serializable]
	public class Elev_Controller
	{
        public Elev_Controller()
		{}
        /// <summary>
        /// Fills the fields straight from the caller's Hashtable; keys must match the column names
        /// ConvertEntity looks for, letter case included, or those fields keep their defaults.
        /// </summary>
        public Elev_Controller(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// Copies only the row the reader is currently on, so Read must already have returned true;
        /// the reader is neither advanced nor closed here. If two result columns share a name, as a
        /// join can produce, Hashtable.Add throws ArgumentException and that escapes the
        /// constructor.
        /// </summary>
        public Elev_Controller(IDataReader dr)
        {
            Hashtable htb = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                // Values are stored exactly as the provider returns them, so a NULL column goes in
                // as DBNull.Value rather than null, and that decides which way each ConvertEntity
                // step fails.
                htb.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(htb);
        }
		#region Model
		private string _RelateIPAddress;
		private string _controllerno ;
		private string _workstationno ;
		private int _deviceid ;
		private int _address ;
		private int _cellid ;
		private string _validfloors ;
		private string _openfloors ;
		private string _mainctrlno ;
		private bool _hassound ;
		private int _keyoption=0 ;
		private int _poweroption=0 ;
		private string _menacesignal ;
		private int _triggertime ;
		private int _delaytime ;
		private int _cardinterval ;
		private int _cardinterval2;
		private int _warningtime;
		private string _remark ;
		private int _coperid ;
		private DateTime _cdatetime ;
		private int _lmoperid ;
		private DateTime _lmdatetime ;
		private string _validfloors2 ;
        private string _openfloors2;
        private bool _isrelated;
        private int _relatetime ;
        private int _floorno1 ;
        private int _relatetype ;//0：水平/垂直联动  1：远距离分体联动
        private int _positionType;
        private string _callScene;
        private string _fullName;
        /// <summary>
        /// Builds one entity per table row, in row order; an empty table yields an empty list,
        /// never null. Column names in a DataTable are unique, so the Add below cannot meet a
        /// duplicate key.
        /// </summary>
        public static IList<Elev_Controller> GetList(DataTable dt)
        {
            IList<Elev_Controller> lst = new List<Elev_Controller>();
            int i = 0;
            while (i < dt.Rows.Count)
            {
                Hashtable dr = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                lst.Add(new Elev_Controller(dr));
                i++;
            }
            return lst;
        }
        /// <summary>
        /// Public, so an existing instance can be refilled: only fields whose column converts are
        /// overwritten, and the others keep what they held. A string cast of a missing key assigns
        /// null, because the Hashtable indexer returns null, while a cast of DBNull.Value throws
        /// and keeps the old value. The numeric, boolean and date steps go through ToString, so a
        /// missing key throws NullReferenceException and DBNull becomes an empty string that fails
        /// to parse; both are swallowed.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                this._controllerno = (string)dr["ControllerNo"];

            }
            catch { }
            try
            {
                this._workstationno = (string)dr["WorkStationNo"];

            }
            catch { }
            try
            {
                // Example: an int column 12 becomes "12" and then 12. Text " 12 " also parses,
                // since Convert.ToInt32 allows surrounding white space, but "12.5" fails and the
                // field stays 0.
                this._deviceid = Convert.ToInt32(dr["DeviceID"].ToString());

            }
            catch { }
            try
            {
                this._address = Convert.ToInt32(dr["Address"].ToString());

            }
            catch { }
            try
            {
                this._cellid = Convert.ToInt32(dr["CellID"].ToString());

            }
            catch { }
            try
            {
                this._validfloors = (string)dr["ValidFloors"];

            }
            catch { }
            try
            {
                this._openfloors = (string)dr["OpenFloors"];

            }
            catch { }
            try
            {
                this._mainctrlno = (string)dr["MainCtrlNo"];

            }
            catch { }
            try
            {
                // A bit column arrives as a bool whose text is "True" or "False", which parses; a
                // numeric 1 or 0 gives "1" or "0", which Convert.ToBoolean rejects, leaving false.
                this._hassound = Convert.ToBoolean(dr["HasSound"].ToString());

            }
            catch { }
            try
            {
                this._keyoption = Convert.ToInt32(dr["KeyOption"].ToString());

            }
            catch { }
            try
            {
                this._poweroption = Convert.ToInt32(dr["PowerOption"].ToString());

            }
            catch { }
            try
            {
                this._menacesignal = (string)dr["MenaceSignal"];

            }
            catch { }
            try
            {
                this._triggertime = Convert.ToInt32(dr["TriggerTime"].ToString());

            }
            catch { }
            try
            {
                this._delaytime = Convert.ToInt32(dr["DelayTime"].ToString());

            }
            catch { }
            try
            {
                this._cardinterval = Convert.ToInt32(dr["CardInterval"].ToString());

            }
            catch { }
            try
            {
                this._cardinterval2 = Convert.ToInt32(dr["CardInterval2"].ToString());

            }
            catch { }
            try
            {
                this._warningtime = Convert.ToInt32(dr["WarningTime"].ToString());

            }
            catch { }
            try
            {
                this._remark = (string)dr["Remark"];

            }
            catch { }
            try
            {
                this._coperid = Convert.ToInt32(dr["COperID"].ToString());

            }
            catch { }
            try
            {
                // The DateTime is formatted with the current culture's default pattern and parsed
                // back with the same culture, so fractional seconds are dropped; a NULL column
                // leaves DateTime.MinValue.
                this._cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());

            }
            catch { }
            try
            {
                this._lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());

            }
            catch { }
            try
            {
                this._lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());

            }
            catch { }
            try
            {
                this._validfloors2 = (string)dr["ValidFloors2"];

            }
            catch { }
            try
            {
                this._openfloors2 = (string)dr["OpenFloors2"];

            }
            catch { }
            try
            {
                this._isrelated = Convert.ToBoolean(dr["IsRelated"].ToString());

            }
            catch { }
            try
            {
                this._relatetime = Convert.ToInt32(dr["RelateTime"].ToString());

            }
            catch { }
            try
            {
                this._floorno1 = Convert.ToInt32(dr["FloorNo1"].ToString());

            }
            catch { }
            try
            {
                this._relatetype = Convert.ToInt32(dr["RelateType"].ToString());

            }
            catch { }
            try
            {
                // Unlike the string casts above, ToString turns a NULL column into an empty string
                // instead of keeping the previous value, and it also accepts columns that are not
                // strings.
                this._RelateIPAddress = dr["RelateIPAddress"].ToString();
            }
            catch { }
            try
            {
                this._positionType = Convert.ToInt32(dr["PositionType"].ToString());

            }
            catch { }
            try
            {
                // Same ToString conversion as RelateIPAddress, so NULL becomes an empty string
                // here too.
                this._callScene = dr["CallScene"].ToString();
            }
            catch { }
        }
		/// <summary>
		/// 专用设备（如稼动）指定的IP地址
		/// </summary>
		public virtual string RelateIPAddress
		{
			set{ _RelateIPAddress=value;}
			get{return _RelateIPAddress;}
		}
		public virtual string ControllerNo
		{
			set{ _controllerno=value;}
			get{return _controllerno;}
		}
		public virtual string WorkStationNo
		{
			set{ _workstationno=value;}
			get{return _workstationno;}
		}
		/// <summary>
		/// 设备号
		/// </summary>
		public virtual int DeviceID
		{
			set{ _deviceid=value;}
			get{return _deviceid;}
		}
		/// <summary>
		/// 以该值为机房用作分组可区分几个电梯银行机房获得机房信令时就从该列表维护机房的信令
		/// </summary>
		public virtual int Address
		{
			set{ _address=value;}
			get{return _address;}
		}
		public virtual int CellID
		{
			set{ _cellid=value;}
			get{return _cellid;}
		}
		/// <summary>
		/// 新增加的楼层权限，为了兼容，增加后两个属性
		/// </summary>
		public virtual string ValidFloors
		{
			set{ _validfloors=value;}
			get{return _validfloors;}
		}
		public virtual string OpenFloors
		{
			set{ _openfloors=value;}
			get{return _openfloors;}
		}
		/// <summary>
		/// 该值如果为空则为主控制器，否则为子控制器以逗号分隔
		/// </summary>
		public virtual string MainCtrlNo
		{
			set{ _mainctrlno=value;}
			get{return _mainctrlno;}
		}
		public virtual bool HasSound
		{
			set{ _hassound=value;}
			get{return _hassound;}
		}
		public virtual int KeyOption
		{
			set{ _keyoption=value;}
			get{return _keyoption;}
		}
		public virtual int PowerOption
		{
			set{ _poweroption=value;}
			get{return _poweroption;}
		}
		public virtual string MenaceSignal
		{
			set{ _menacesignal=value;}
			get{return _menacesignal;}
		}
		public virtual int TriggerTime
		{
			set{ _triggertime=value;}
			get{return _triggertime;}
		}
		public virtual int DelayTime
		{
			set{ _delaytime=value;}
			get{return _delaytime;}
		}
		public virtual int CardInterval
		{
			set{ _cardinterval=value;}
			get{return _cardinterval;}
		}
		public virtual int CardInterval2
		{
			set{ _cardinterval2=value;}
			get{return _cardinterval2;}
		}
		public virtual int WarningTime
		{
			set{ _warningtime=value;}
			get{return _warningtime;}
		}
		public virtual string Remark
		{
			set{ _remark=value;}
			get{return _remark;}
		}
		public virtual int COperID
		{
			set{ _coperid=value;}
			get{return _coperid;}
		}
		public virtual DateTime CDateTime
		{
			set{ _cdatetime=value;}
			get{return _cdatetime;}
		}
		public virtual int LMOperID
		{
			set{ _lmoperid=value;}
			get{return _lmoperid;}
		}
		public virtual DateTime LMDateTime
		{
			set{ _lmdatetime=value;}
			get{return _lmdatetime;}
		}
		/// <summary>
		/// 新增加的楼层权限，为了兼容，增加后两个属性
		/// </summary>
		public virtual string ValidFloors2
		{
			set{ _validfloors2=value;}
			get{return _validfloors2;}
		}
		public virtual string OpenFloors2
		{
			set{ _openfloors2=value;}
			get{return _openfloors2;}
		}
        /// <summary>
        /// 是否启用水平/垂直联动 默认为No
        /// </summary>
        public virtual bool IsRelated
        {
            set { _isrelated = value; }
            get { return _isrelated; }
        }
        /// <summary>
        /// 联动时间
        /// </summary>
        public virtual int RelateTime
        {
            set { _relatetime = value; }
            get { return _relatetime; }
        }
        /// <summary>
        /// 在垂直联动正在运输中使水平梯锁定在该楼层
        /// </summary>
        public virtual int FloorNo1
        {
            set { _floorno1 = value; }
            get { return _floorno1; }
        }
		/// <summary>
		/// 0：水平/垂直联动  1：远距离分体联动
		/// </summary>
        public virtual int RelateType
        {
            set { _relatetype = value; }
            get { return _relatetype; }
        }

		/// <summary>
		/// ConvertEntity maps no column to this, so a row never fills it; it stays null until the
		/// setter is called.
		/// </summary>
		public virtual string FullName
		{
			get => _fullName;
			set => _fullName = value;
		}
		public virtual int PositionType
		{
			set
			{
				_positionType = value;
			}
			get
			{
				return _positionType;
			}
		}
		public virtual string CallScene
		{
			set
			{
				_callScene = value;
			}
			get
			{
				return _callScene;
			}
		}
		#endregion Model

	}
}
