/*
 * Holds one parking card's record and fills it from a database row, whether the row arrives as a
 * Hashtable, an IDataReader or a DataTable row. Every path leads into ConvertEntity. It reads each
 * column by its exact name and converts it on its own, so a missing, null or malformed column
 * leaves only that field at its prior value and does not stop the rest. Date columns work
 * differently: they are raised to at least 1990-01-01 and fall back to that date when they cannot
 * be read. The public properties are plain virtual accessors over the private fields and apply
 * none of these rules on set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace PELVOTO.Entity
{
	/// <summary>
	/// Park_CardInfo entity.
	/// </summary>
	[Serializable]
	public class Park_CardInfo
	{
        
		#region Member Variables
        
		private int _autoid;
		private string _cardno;
		private int _parkcardtypeid;
		private int _parkcardstatusid;
		private int _cardgrouptype;
		private string _cardgroupname;
		private int _usergroupid;
		/// <summary>
		/// Nullable so that an IsMasterCard column that cannot be parsed can be told apart from
		/// false: the field then stays null.
		/// </summary>
		private bool? _ismastercard;
		private string _alleyways;
		private int _cardgrade;
		private bool _reserved;
		private bool _useReserved;
		private string _parkingarea;
		private decimal _areatimeratio;
		private int _timegroupid;
		private int _grantid;
		private bool _ifowe;
		private string _photo;
		private int _colorid;
		private int _modelid;
		private int _brandid;
		private System.DateTime _expirydate;
		private int _areatime;
		private int _monthtariff;
		private bool _haspsw;
		private string _psw;
		/// <summary>
		/// After ConvertEntity, this and the other two nullable dates below hold a value, either
		/// the parsed date or the 1990-01-01 floor. They are null only on a new object or after
		/// being set to null.
		/// </summary>
		private System.DateTime? _suspenddatetime;
		private bool _allgrant;
		private bool _hasbasement;
		private System.DateTime? _basementexpiry;
		private string _relatecardno;
		private int _sumfree;
		private int _curfree;
		private System.DateTime? _cleardatetime;
		private int _timeltdcartypeid;
		private int _storedltdCartypeid;
		private int _discountsetautoid;
		private string _parklotname;
		private decimal _storedcardmaxdeductionamount;
		/// <summary>
		/// ConvertEntity fills this outside any try block, through its property; see the step
		/// there.
		/// </summary>
		private string _grantidcombination;
		#endregion
        

		#region Constructors

        /// <summary>
        /// Runs no conversion, so every field keeps its default: 0, false, null or
        /// DateTime.MinValue.
        /// </summary>
        public Park_CardInfo() { }

		public Park_CardInfo(Hashtable dr)
		{
			ConvertEntity(dr);
		}
        /// <summary>
        /// Copies each column of the reader's current row into a Hashtable keyed by column name, so
        /// Read must already have placed the reader on a row. A query returning two columns with
        /// the same name makes Hashtable.Add throw, and nothing here catches it.
        /// </summary>
        public Park_CardInfo(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++) ht.Add(dr.GetName(i), dr[i]);
            ConvertEntity(ht);
        }
		#endregion
        
        /// <summary>
        /// Builds one card per DataTable row, in row order, by copying that row's columns into a
        /// Hashtable and passing it to the Hashtable constructor. An empty table yields an empty
        /// list. DataTable column names are unique, so the Add calls here meet no duplicate keys.
        /// </summary>
        public static IList<Park_CardInfo> GetList(DataTable dt)
        {
            IList<Park_CardInfo> list = new List<Park_CardInfo>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dr in dt.Columns)
                    ht.Add(dr.ColumnName, dt.Rows[i][dr.ColumnName]);
                list.Add(new Park_CardInfo(ht));
            }
            return list;
        }
        /// <summary>
        /// Raises any date earlier than 2000-01-01 to that date and returns later dates unchanged.
        /// For example, 1995-06-01 becomes 2000-01-01 while 2010-03-05 passes through. This floor
        /// is separate from the 1990-01-01 floor applied in ConvertEntity.
        /// </summary>
        public DateTime ConvertDate(DateTime date)
        {
            DateTime dtmin = new DateTime(2000, 1, 1);
            if(date<dtmin)
            {
                date = dtmin;
            }
            return date;
        }
		/// <summary>
		/// 转成实体
		/// </summary>
		/// <param name="dr"></param>
		public void ConvertEntity(Hashtable dr)
		{
			// Each column has its own try so that one bad value cannot stop the others. Keys match
			// case-sensitively. A missing key yields null, whose ToString throws, and a database
			// null (DBNull) becomes an empty string, which Convert.ToInt32 rejects. In both cases
			// the exception is swallowed and the field keeps its current value, which is 0 on a
			// new object.
			try
			{
				_autoid = Convert.ToInt32(dr["AutoID"].ToString());
            }
			catch{}
			try
			{
				// A direct cast works only when the stored value is really a string. DBNull or any
				// other type throws, and the field keeps its value, so CardNo stays null on a new
				// object.
				_cardno = (string) dr["CardNo"];
			}
			catch{}
			try
			{
				_parkcardtypeid = Convert.ToInt32(dr["ParkCardTypeID"].ToString());
            }
			catch{}
			try
			{
				_parkcardstatusid = Convert.ToInt32(dr["ParkCardStatusID"].ToString());
            }
			catch{}
			try
			{
				_cardgrouptype = Convert.ToInt32(dr["CardGroupType"].ToString());
            }
			catch{}
			try
			{
				_cardgroupname = (string) dr["CardGroupName"];
			}
			catch{}
			try
			{
				_usergroupid = Convert.ToInt32(dr["UserGroupID"].ToString());
            }
			catch{}
			try
			{
				// If the column holds DBNull, its text is empty, Convert.ToBoolean throws, and the
				// field stays null. Text "True" or "False", in any letter case, gives a value.
				_ismastercard = Convert.ToBoolean(dr["IsMasterCard"].ToString());
            }
			catch{}
			try
			{
				_alleyways = (string) dr["AlleyWays"];
			}
			catch{}
			try
			{
				_cardgrade = Convert.ToInt32(dr["CardGrade"].ToString());
            }
			catch{}
			try
			{
				_reserved = Convert.ToBoolean(dr["Reserved"].ToString());
            }

			catch{}
			try
			{
				// bool.TryParse writes its result into this same field, and the && leaves it true
				// only when parsing succeeded and the text meant true. Text such as "1" or an
				// empty string fails to parse and sets false, whereas the neighbouring columns
				// keep their old value when conversion fails.
				_useReserved = (bool.TryParse(dr["UseReserved"].ToString(),out _useReserved) && _useReserved);
			}
			catch{}
			try
			{
				_parkingarea = (string) dr["ParkingArea"];
			}
			catch{}
			try
			{
				_areatimeratio = Convert.ToDecimal(dr["AreaTimeRatio"].ToString());
            }
			catch{}
			try
			{
				_timegroupid = Convert.ToInt32(dr["TimeGroupID"].ToString());
            }
			catch{}
			try
			{
				_grantid = Convert.ToInt32(dr["GrantID"].ToString());
            }
			catch{}
            // This step has no try. A missing key gives null, so the assignment is skipped. DBNull
            // passes the null check, and Convert.ToString turns it into an empty string.
            if (dr["GrantIdCombination"] != null)
            {
                GrantIdCombination = Convert.ToString(dr["GrantIdCombination"]);
            }
			try
			{
				_ifowe = Convert.ToBoolean(dr["IfOwe"].ToString());
            }
			catch{}
			try
			{
				_photo = (string) dr["Photo"];
			}
			catch{}
			try
			{
				_colorid = Convert.ToInt32(dr["ColorID"].ToString());
            }
			catch{}
			try
			{
				_modelid = Convert.ToInt32(dr["ModelID"].ToString());
            }
			catch{}
			try
			{
				_brandid = Convert.ToInt32(dr["BrandID"].ToString());
            }
			catch{}
			try
			{
				// Parses the text form, then raises anything earlier than 1990-01-01 to that date;
				// for example, 1980-05-01 becomes 1990-01-01. An empty or unparsable value lands
				// in the catch and gets the same date, so after this block ExpiryDate is at least
				// 1990-01-01.
				_expirydate = Convert.ToDateTime(dr["ExpiryDate"].ToString());
                if (_expirydate < Convert.ToDateTime("1990-01-01"))
                    _expirydate = Convert.ToDateTime("1990-01-01");
			}
			catch {
                  _expirydate = Convert.ToDateTime("1990-01-01");
            }
			try
			{
				_areatime = Convert.ToInt32(dr["AreaTime"].ToString());
            }
			catch{}
			try
			{
				_monthtariff = Convert.ToInt32(dr["MonthTariff"].ToString());
            }
			catch{}
			try
			{
				_haspsw = Convert.ToBoolean(dr["HasPsw"].ToString());
            }
			catch{}
			try
			{
				_psw = (string) dr["Psw"];
			}
			catch{}
			try
			{
				// Uses the same floor and fallback as ExpiryDate, so the nullable field gets a
				// value here even when the column holds DBNull.
				_suspenddatetime = Convert.ToDateTime(dr["SuspendDateTime"].ToString());
                if (_suspenddatetime < Convert.ToDateTime("1990-01-01"))
                    _suspenddatetime = Convert.ToDateTime("1990-01-01");
			}
			catch {
                  _suspenddatetime = Convert.ToDateTime("1990-01-01");
            }
			try
			{
				_allgrant = Convert.ToBoolean(dr["AllGrant"].ToString());
            }
			catch{}
			try
			{
				_hasbasement = Convert.ToBoolean(dr["HasBasement"].ToString());
            }
			catch{}
			try
			{
				// Same floor and fallback as ExpiryDate.
				_basementexpiry = Convert.ToDateTime(dr["BasementExpiry"].ToString());
                if (_basementexpiry < Convert.ToDateTime("1990-01-01"))
                    _basementexpiry = Convert.ToDateTime("1990-01-01");
			}
			catch {
                  _basementexpiry = Convert.ToDateTime("1990-01-01");
            }
			try
			{
				_relatecardno = (string) dr["RelateCardNo"];
			}
			catch{}
			try
			{
				_sumfree = Convert.ToInt32(dr["SumFree"].ToString());
            }
			catch{}
			try
			{
				_curfree = Convert.ToInt32(dr["CurFree"].ToString());
            }
			catch{}
			try
			{
				// Same floor and fallback as ExpiryDate.
				_cleardatetime = Convert.ToDateTime(dr["ClearDateTime"].ToString());
                if (_cleardatetime < Convert.ToDateTime("1990-01-01"))
                    _cleardatetime = Convert.ToDateTime("1990-01-01");
			}
			catch {
                  _cleardatetime = Convert.ToDateTime("1990-01-01");
            }
			try
			{
				_timeltdcartypeid = Convert.ToInt32(dr["TimeLtdCarTypeID"].ToString());
            }
			catch{}
			try
			{
				_storedltdCartypeid = Convert.ToInt32(dr["StoredLtdCarTypeID"].ToString());
            }
			catch{}
			try
			{
				_discountsetautoid = Convert.ToInt32(dr["DiscountSetAutoID"].ToString());
            }
			catch{}
            try
            {
                // Goes through ToString rather than a cast, so DBNull becomes an empty string
                // instead of leaving the value as it was. A missing column throws on null, and the
                // exception is ignored.
                ParkLotName = dr["ParkLotName"].ToString();
            }
            catch { }
            try
            {
                // Hands the raw object to Convert.ToDecimal, so DBNull throws and the amount keeps
                // its current value, which is 0 on a new object.
                StoredCardMaxDeductionAmount = Convert.ToDecimal(dr["StoredCardMaxDeductionAmount"]);
            }
            catch { }
		}

		#region Public Properties

		/// <summary>
		/// 自动编号
		/// </summary>
		public virtual int AutoID
		{
			get {return _autoid;}
			set {_autoid = value;}
		}
		/// <summary>
		/// 卡号
		/// </summary>
		public virtual string CardNo
		{
			get {return _cardno;}
			set {_cardno = value;}
		}
		/// <summary>
		/// 卡类型
		/// </summary>
		public virtual int ParkCardTypeID
		{
			get {return _parkcardtypeid;}
			set {_parkcardtypeid = value;}
		}
		/// <summary>
		/// 卡状态
		/// </summary>
		public virtual int ParkCardStatusID
		{
			get {return _parkcardstatusid;}
			set {_parkcardstatusid = value;}
		}
		/// <summary>
		/// 卡组类型(0:月租组,1:次租组)
		/// </summary>
		public virtual int CardGroupType
		{
			get {return _cardgrouptype;}
			set {_cardgrouptype = value;}
		}
		/// <summary>
		/// 卡组名
		/// </summary>
		public virtual string CardGroupName
		{
			get {return _cardgroupname;}
			set {_cardgroupname = value;}
		}
		/// <summary>
		/// 对应卡组
		/// </summary>
		public virtual int UserGroupID
		{
			get {return _usergroupid;}
			set {_usergroupid = value;}
		}
		/// <summary>
		/// 主副卡标识
		/// </summary>
		public virtual bool? IsMasterCard
		{
			get {return _ismastercard;}
			set {_ismastercard = value;}
		}
		/// <summary>
		/// 区域
		/// </summary>
		public virtual string AlleyWays
		{
			get {return _alleyways;}
			set {_alleyways = value;}
		}
		/// <summary>
		/// 级别
		/// </summary>
		public virtual int CardGrade
		{
			get {return _cardgrade;}
			set {_cardgrade = value;}
		}
		/// <summary>
		/// 是否预约,1=预约定过,0没有
		/// </summary>
		public virtual bool Reserved
		{
			get {return _reserved;}
			set {_reserved = value;}
		}

        /// <summary>
        /// ConvertEntity fills this through TryParse, so an unreadable column gives false rather
        /// than the previous value.
        /// </summary>
        public virtual bool UseReserved
		{
			get {return _useReserved;}
			set {_useReserved = value;}
		}
		/// <summary>
		/// 停车区
		/// </summary>
		public virtual string ParkingArea
		{
			get {return _parkingarea;}
			set {_parkingarea = value;}
		}
		/// <summary>
		/// 区域时间换算
		/// </summary>
		public virtual decimal AreaTimeRatio
		{
			get {return _areatimeratio;}
			set {_areatimeratio = value;}
		}
		/// <summary>
		/// 时段分组
		/// </summary>
		public virtual int TimeGroupID
		{
			get {return _timegroupid;}
			set {_timegroupid = value;}
		}
		/// <summary>
		/// 授权组
		/// </summary>
		public virtual int GrantID
		{
			get { return _grantid; }
			set { _grantid = value; }
		}

		/// <summary>
		/// 授权组合
		/// </summary>
		public virtual string GrantIdCombination
		{
			// ConvertEntity sets this through the property rather than the field, so a subclass
			// overriding the setter also runs during conversion.
			get { return _grantidcombination; }
			set { _grantidcombination = value; }
		}

		/// <summary>
		/// 欠费标志
		/// </summary>
		public virtual bool IfOwe
		{
			get {return _ifowe;}
			set {_ifowe = value;}
		}
		/// <summary>
		/// 照片
		/// </summary>
		public virtual string Photo
		{
			get {return _photo;}
			set {_photo = value;}
		}
		/// <summary>
		/// 颜色
		/// </summary>
		public virtual int ColorID
		{
			get {return _colorid;}
			set {_colorid = value;}
		}
		/// <summary>
		/// 车型
		/// </summary>
		public virtual int ModelID
		{
			get {return _modelid;}
			set {_modelid = value;}
		}
		/// <summary>
		/// 品牌
		/// </summary>
		public virtual int BrandID
		{
			get {return _brandid;}
			set {_brandid = value;}
		}
		/// <summary>
		/// 有效期
		/// </summary>
		public virtual System.DateTime ExpiryDate
		{
			// The setter does not apply the 1990-01-01 floor that ConvertEntity uses, so a value
			// set here can be earlier.
			get {return _expirydate;}
			set {_expirydate = value;}
		}
		/// <summary>
		/// 区域时间
		/// </summary>
		public virtual int AreaTime
		{
			get {return _areatime;}
			set {_areatime = value;}
		}
		/// <summary>
		/// 月租金
		/// </summary>
		public virtual int MonthTariff
		{
			get {return _monthtariff;}
			set {_monthtariff = value;}
		}
		/// <summary>
		/// 是否设置密码
		/// </summary>
		public virtual bool HasPsw
		{
			get {return _haspsw;}
			set {_haspsw = value;}
		}
		/// <summary>
		/// 密码
		/// </summary>
		public virtual string Psw
		{
			get {return _psw;}
			set {_psw = value;}
		}
		/// <summary>
		/// 到期日期,可延期
		/// </summary>
		public virtual System.DateTime? SuspendDateTime
		{
			get {return _suspenddatetime;}
			set {_suspenddatetime = value;}
		}
		/// <summary>
		/// 0单区域 1多区域
		/// </summary>
		public virtual bool AllGrant
		{
			get {return _allgrant;}
			set {_allgrant = value;}
		}
		/// <summary>
		/// 是否延长到地下车库
		/// </summary>
		public virtual bool HasBasement
		{
			get {return _hasbasement;}
			set {_hasbasement = value;}
		}
		/// <summary>
		/// 地下车库到期
		/// </summary>
		public virtual System.DateTime? BasementExpiry
		{
			get {return _basementexpiry;}
			set {_basementexpiry = value;}
		}
		/// <summary>
		/// 实有卡
		/// </summary>
		public virtual string RelateCardNo
		{
			get {return _relatecardno;}
			set {_relatecardno = value;}
		}
		/// <summary>
		/// 总补进免费次数
		/// </summary>
		public virtual int SumFree
		{
			get {return _sumfree;}
			set {_sumfree = value;}
		}
		/// <summary>
		/// 当前补进免费次数
		/// </summary>
		public virtual int CurFree
		{
			get {return _curfree;}
			set {_curfree = value;}
		}
		/// <summary>
		/// 清零时间
		/// </summary>
		public virtual System.DateTime? ClearDateTime
		{
			get {return _cleardatetime;}
			set {_cleardatetime = value;}
		}
		/// <summary>
		/// 计时车辆类型ID
		/// </summary>
		public virtual int TimeLtdCarTypeID
		{
			get {return _timeltdcartypeid;}
			set {_timeltdcartypeid = value;}
		}
		/// <summary>
		/// 储值卡绑定的车辆类型ID
		/// </summary>
		public virtual int StoredLtdCarTypeID
		{
			get {return _storedltdCartypeid;}
			set {_storedltdCartypeid = value;}
		}

		/// <summary>
		/// 赠送折扣对应分组的AutoID
		/// </summary>
		public virtual int DiscountSetAutoID
		{
			get {return _discountsetautoid;}
			set {_discountsetautoid = value;}
		}
        /// <summary>
        /// Like GrantIdCombination, ConvertEntity assigns this through the virtual property, not
        /// the field.
        /// </summary>
        public virtual string ParkLotName
        {
            get { return _parklotname; }
            set { _parklotname = value; }
        }
        public virtual decimal StoredCardMaxDeductionAmount
        {
            get { return _storedcardmaxdeductionamount; }
            set { _storedcardmaxdeductionamount = value; }
        }

		#endregion
	}
}
