/*
 * Holds one access card together with its holder's personal, company and grant details, loaded
 * from a database row. Rows reach ConvertEntity as a Hashtable keyed by column name, built either
 * by the IDataReader constructor or by GetList, or passed in through the Hashtable constructor.
 * Text fields are taken through ToString, so a DBNull column becomes an empty string. Numeric,
 * boolean and date fields are parsed from that same text, and each one is skipped on failure
 * inside its own try/catch. StateInfo is never loaded from a row; only callers set it through its
 * property.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;

namespace PELVOTO.Entity
{
	/// <summary>
	///VW_AcssCardInfo object for table '[VW_AcssCardInfo]'.
	/// </summary>
	[Serializable]
	public class VW_AcssCardInfo
	{
		#region Member Variables
		/// <summary>
		/// Fields that are not read keep their type defaults: null for strings and Birthday, 0 for
		/// integers, false for flags, and DateTime.MinValue for the other dates.
		/// </summary>
		private string _cardno;
		private string _cardid;
		private string _numno;
		private string _fstname;
		private string _sndname;
		private string _cardmaterialname;
		private int _cardstatus;
		private string _cardtypename;
		private string _cardstatusname;
		private DateTime _issuedatetime;
		private DateTime _startdatetime;
		private int _cardmaterial;
		private int _cardtypeid;
		private DateTime _expirydate;
		private int _grantid;
		private string _grantname;
		private bool _allgrant;
		private int _usergroupid;
		private int _holidaylevel;
		private bool _haspsw;
		private string _psw;
		private string _controllerno;
		private bool _ismastercard;
		private int _deptid;
		private int _gender;
		private DateTime? _birthday;
		private int _identitytype;
		private string _identityno;
		private int _dutyid;
		private int _postid;
		private string _homephone;
		private string _mobile;
		private string _homeaddr;
		private string _homepcode;
		private string _companyname;
		private string _officephone;
		private string _companyaddr;
		private string _companypcode;
		private string _email;
		private string _sosname;
		private string _sosphone;
		private string _sosaddr;
		private int _bankid;
		private string _account;
		private int _userstatus;
		private string _expr1;
		private string _cardot;
		private int _roomid;
        private string _userno;
        /// <summary>
        /// No step in ConvertEntity writes this field, so it holds only what a caller assigns.
        /// </summary>
        private string _stateinfo;

		#endregion

		#region Constructors

		public VW_AcssCardInfo() { }

		/// <summary>
		/// Keys must match the column names used in ConvertEntity exactly. A default Hashtable
		/// compares string keys case-sensitively.
		/// </summary>
		public VW_AcssCardInfo(Hashtable dr)
		{
			this.ConvertEntity(dr);
		}

		/// <summary>
		/// Copies only the reader's current row, so the reader must already sit on a row. It is
		/// neither advanced nor closed here.
		/// </summary>
		public VW_AcssCardInfo(IDataReader dr)
		{
			Hashtable hashtable = new Hashtable();
			for(int i=0;i<dr.FieldCount;i++)
				   {
				      // Hashtable.Add throws ArgumentException on a repeated column name. This
				      // loop is not guarded, so the constructor fails as a whole.
				      hashtable.Add(dr.GetName(i),dr[i]);
				   }
			this.ConvertEntity(hashtable);
		}
        #endregion

        #region 实现方法
        /// <summary>
        /// 将DataTable转换为实体集合
        /// </summary>
        /// <param name="dt">数据表</param>
        /// <returns></returns>
        public static IList<VW_AcssCardInfo> GetList(DataTable dt)
        {
            // Builds one entity per row, in row order; an empty table returns an empty list.
            IList<VW_AcssCardInfo> list = new List<VW_AcssCardInfo>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dr in dt.Columns)
                {
                    // Gives ConvertEntity the same column-name keys as the IDataReader route, so
                    // both load fields the same way.
                    ht.Add(dr.ColumnName, dt.Rows[i][dr.ColumnName]);
                }
                list.Add(new VW_AcssCardInfo(ht));
            }
            return list;
        }
        #endregion
        public void ConvertEntity(Hashtable dr)
		{
			// Strings use ToString rather than a cast. DBNull therefore yields an empty string,
			// while a missing key throws NullReferenceException and keeps the old value. A
			// non-text column, such as a numeric CardNo, is stored as its text form.
			try{this._cardno =(dr["CardNo"].ToString());}catch{}
			try{this._cardid =(dr["CardID"].ToString());}catch{}
			try{this._numno =(dr["NumNo"].ToString());}catch{}
			try{this._fstname =(dr["FstName"].ToString());}catch{}
			try{this._sndname =(dr["SndName"].ToString());}catch{}
			try{this._cardmaterialname =(dr["CardMaterialName"].ToString());}catch{}
			// Example: CardStatus 1 prints as "1" and parses to 1. DBNull prints as "" and
			// Convert.ToInt32 throws FormatException, so the field stays 0 on a new object. A
			// value beyond the Int32 range throws OverflowException and is skipped the same way.
			try{this._cardstatus =(Convert.ToInt32(dr["CardStatus"].ToString()));}catch{}
			try{this._cardtypename =(dr["CardTypeName"].ToString());}catch{}
			try{this._cardstatusname =(dr["CardStatusName"].ToString());}catch{}
			// Dates round-trip through current-culture text, which drops fractions of a second. A
			// DBNull date leaves DateTime.MinValue on a new object.
			try{this._issuedatetime =(Convert.ToDateTime(dr["IssueDateTime"].ToString()));}catch{}
			try{this._startdatetime =(Convert.ToDateTime(dr["StartDateTime"].ToString()));}catch{}
			try{this._cardmaterial =(Convert.ToInt32(dr["CardMaterial"].ToString()));}catch{}
			try{this._cardtypeid =(Convert.ToInt32(dr["CardTypeID"].ToString()));}catch{}
			try{this._expirydate =(Convert.ToDateTime(dr["ExpiryDate"].ToString()));}catch{}
			try{this._grantid =(Convert.ToInt32(dr["GrantID"].ToString()));}catch{}
			try{this._grantname =(dr["GrantName"].ToString());}catch{}
			// Only the text True or False, in any case, parses. A flag stored as 0 or 1 throws,
			// and the field stays false.
			try{this._allgrant =(Convert.ToBoolean(dr["AllGrant"].ToString()));}catch{}
			try{this._usergroupid =(Convert.ToInt32(dr["UserGroupID"].ToString()));}catch{}
			try{this._holidaylevel =(Convert.ToInt32(dr["HolidayLevel"].ToString()));}catch{}
			try{this._haspsw =(Convert.ToBoolean(dr["HasPsw"].ToString()));}catch{}
			// Read like every other text column. An empty string here comes from DBNull, while
			// null appears only on a new object whose row lacks the key.
			try{this._psw =(dr["Psw"].ToString());}catch{}
			try{this._controllerno =(dr["ControllerNo"].ToString());}catch{}
			try{this._ismastercard =(Convert.ToBoolean(dr["IsMasterCard"].ToString()));}catch{}
			try{this._deptid =(Convert.ToInt32(dr["DeptID"].ToString()));}catch{}
			try{this._gender =(Convert.ToInt32(dr["Gender"].ToString()));}catch{}
			// Birthday is nullable, so a DBNull or unparsable value leaves it null on a new object
			// rather than DateTime.MinValue. A successful parse always stores a value.
			try{this._birthday =(Convert.ToDateTime(dr["Birthday"].ToString()));}catch{}
			try{this._identitytype =(Convert.ToInt32(dr["IdentityType"].ToString()));}catch{}
			try{this._identityno =(dr["IdentityNo"].ToString());}catch{}
			try{this._dutyid =(Convert.ToInt32(dr["DutyID"].ToString()));}catch{}
			try{this._postid =(Convert.ToInt32(dr["PostID"].ToString()));}catch{}
			try{this._homephone =(dr["HomePhone"].ToString());}catch{}
			try{this._mobile =(dr["Mobile"].ToString());}catch{}
			try{this._homeaddr =(dr["HomeAddr"].ToString());}catch{}
			try{this._homepcode =(dr["HomePCode"].ToString());}catch{}
			try{this._companyname =(dr["CompanyName"].ToString());}catch{}
			try{this._officephone =(dr["OfficePhone"].ToString());}catch{}
			try{this._companyaddr =(dr["CompanyAddr"].ToString());}catch{}
			try{this._companypcode =(dr["CompanyPCode"].ToString());}catch{}
			try{this._email =(dr["Email"].ToString());}catch{}
			try{this._sosname =(dr["SOSName"].ToString());}catch{}
			try{this._sosphone =(dr["SOSPhone"].ToString());}catch{}
			try{this._sosaddr =(dr["SOSAddr"].ToString());}catch{}
			// Same integer path as CardStatus: an empty or non-integer value leaves 0, which looks
			// the same as a real 0.
			try{this._bankid =(Convert.ToInt32(dr["BankID"].ToString()));}catch{}
			try{this._account =(dr["Account"].ToString());}catch{}
			try{this._userstatus =(Convert.ToInt32(dr["UserStatus"].ToString()));}catch{}
			try{this._expr1 =(dr["Expr1"].ToString());}catch{}
			try{this._cardot =(dr["CarDot"].ToString());}catch{}
			try{this._roomid =(Convert.ToInt32(dr["RoomID"].ToString()));}catch{}
            // UserNo is the last column read, and no step follows for StateInfo.
            try { this._userno = (dr["UserNo"].ToString()); }catch{}
		}


		#region Public Properties

		public virtual string CardNo
		{
			get { return _cardno; }
			set { _cardno = value; }
		}

		/// <summary>
		///卡号
		/// </summary>
		public virtual string CardID
		{
			get { return _cardid; }
			set { _cardid = value; }
		}

		public virtual string NumNo
		{
			get { return _numno; }
			set { _numno = value; }
		}

		public virtual string FstName
		{
			get { return _fstname; }
			set { _fstname = value; }
		}

		public virtual string SndName
		{
			get { return _sndname; }
			set { _sndname = value; }
		}

		public virtual string CardMaterialName
		{
			get { return _cardmaterialname; }
			set { _cardmaterialname = value; }
		}

		public virtual int CardStatus
		{
			get { return _cardstatus; }
			set { _cardstatus = value; }
		}

		public virtual string CardTypeName
		{
			get { return _cardtypename; }
			set { _cardtypename = value; }
		}

		public virtual string CardStatusName
		{
			get { return _cardstatusname; }
			set { _cardstatusname = value; }
		}

		public virtual DateTime IssueDateTime
		{
			get { return _issuedatetime; }
			set { _issuedatetime = value; }
		}

		public virtual DateTime StartDateTime
		{
			get { return _startdatetime; }
			set { _startdatetime = value; }
		}

		public virtual int CardMaterial
		{
			get { return _cardmaterial; }
			set { _cardmaterial = value; }
		}

		public virtual int CardTypeID
		{
			get { return _cardtypeid; }
			set { _cardtypeid = value; }
		}

		/// <summary>
		///卡失效时间，到期后自动失效
		/// </summary>
		public virtual DateTime ExpiryDate
		{
			// The setter stores any date; it does not check this date against IssueDateTime or
			// StartDateTime.
			get { return _expirydate; }
			set { _expirydate = value; }
		}

		public virtual int GrantID
		{
			get { return _grantid; }
			set { _grantid = value; }
		}

		public virtual string GrantName
		{
			get { return _grantname; }
			set { _grantname = value; }
		}

		/// <summary>
		///卡持有者在所有门都有权限
		/// </summary>
		public virtual bool AllGrant
		{
			get { return _allgrant; }
			set { _allgrant = value; }
		}

		public virtual int UserGroupID
		{
			get { return _usergroupid; }
			set { _usergroupid = value; }
		}

		/// <summary>
		///假日权限组
		/// </summary>
		public virtual int HolidayLevel
		{
			get { return _holidaylevel; }
			set { _holidaylevel = value; }
		}

		public virtual bool HasPsw
		{
			get { return _haspsw; }
			set { _haspsw = value; }
		}

		/// <summary>
		///后台设置的卡密码
		/// </summary>
		public virtual string Psw
		{
			get { return _psw; }
			set { _psw = value; }
		}

		public virtual string ControllerNo
		{
			get { return _controllerno; }
			set { _controllerno = value; }
		}

		/// <summary>
		///主卡
		/// </summary>
		public virtual bool IsMasterCard
		{
			get { return _ismastercard; }
			set { _ismastercard = value; }
		}

		public virtual int DeptID
		{
			get { return _deptid; }
			set { _deptid = value; }
		}

		public virtual int Gender
		{
			get { return _gender; }
			set { _gender = value; }
		}

		public virtual DateTime? Birthday
		{
			get { return _birthday; }
			set { _birthday = value; }
		}

		/// <summary>
		///个人证件：身份证，护照；
		///            公司证件：公司代码
		/// </summary>
		public virtual int IdentityType
		{
			get { return _identitytype; }
			set { _identitytype = value; }
		}

		public virtual string IdentityNo
		{
			get { return _identityno; }
			set { _identityno = value; }
		}

		public virtual int DutyID
		{
			get { return _dutyid; }
			set { _dutyid = value; }
		}

		/// <summary>
		///职务
		/// </summary>
		public virtual int PostID
		{
			get { return _postid; }
			set { _postid = value; }
		}

		public virtual string HomePhone
		{
			get { return _homephone; }
			set { _homephone = value; }
		}

		public virtual string Mobile
		{
			get { return _mobile; }
			set { _mobile = value; }
		}

		public virtual string HomeAddr
		{
			get { return _homeaddr; }
			set { _homeaddr = value; }
		}

		public virtual string HomePCode
		{
			get { return _homepcode; }
			set { _homepcode = value; }
		}

		public virtual string CompanyName
		{
			get { return _companyname; }
			set { _companyname = value; }
		}

		public virtual string OfficePhone
		{
			get { return _officephone; }
			set { _officephone = value; }
		}

		public virtual string CompanyAddr
		{
			get { return _companyaddr; }
			set { _companyaddr = value; }
		}

		public virtual string CompanyPCode
		{
			get { return _companypcode; }
			set { _companypcode = value; }
		}

		public virtual string Email
		{
			get { return _email; }
			set { _email = value; }
		}

		public virtual string SOSName
		{
			get { return _sosname; }
			set { _sosname = value; }
		}

		public virtual string SOSPhone
		{
			get { return _sosphone; }
			set { _sosphone = value; }
		}

		public virtual string SOSAddr
		{
			get { return _sosaddr; }
			set { _sosaddr = value; }
		}

		public virtual int BankID
		{
			get { return _bankid; }
			set { _bankid = value; }
		}

		public virtual string Account
		{
			get { return _account; }
			set { _account = value; }
		}

		public virtual int UserStatus
		{
			get { return _userstatus; }
			set { _userstatus = value; }
		}

		public virtual string Expr1
		{
			get { return _expr1; }
			set { _expr1 = value; }
		}

		public virtual string CarDot
		{
			get { return _cardot; }
			set { _cardot = value; }
		}

		public virtual int RoomID
		{
			get { return _roomid; }
			set { _roomid = value; }
		}

		/// <summary>
		/// Unlike the other properties, this one is not virtual, so a subclass cannot override it.
		/// </summary>
		public string StateInfo
		{
			get { return _stateinfo; }
			set { _stateinfo = value; }
		}

		public virtual string UserNo
		{
			get { return _userno; }
			// Holds the UserNo column's text, or an empty string when that column is DBNull.
			set { _userno = value; }
		}
		
		#endregion
	}
}
