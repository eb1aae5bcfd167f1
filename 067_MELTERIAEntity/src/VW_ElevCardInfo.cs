/*
 * Flat entity for one card record together with its holder's personal, company and contact
 * details, eight grant IDs and a room link. The Hashtable constructor, the IDataReader constructor
 * and the static GetList all build a Hashtable keyed by column name and pass it to ConvertEntity.
 * ConvertEntity fills each private field separately and silently skips any key that is absent or
 * fails conversion. Lookups use the Hashtable's default case-sensitive comparison, so column names
 * must match the keys exactly, such as CardNo and not cardno.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;


namespace MELTERIA.Entity
{
	/// <summary>
    /// VW_ElevCardInfo:实体类
	/// </summary>
	[Serializable]
	public class VW_ElevCardInfo
	{
		#region Model
		private bool _defgroup;
		/// <summary>
        /// DefGroup
		/// </summary>		
		public virtual bool DefGroup
		{
			set{ _defgroup=value;}
			get{return _defgroup;}
		}

       
		/// <summary>
		/// GrantID1 to GrantID8 are eight independent integers; ConvertEntity reads each under its
		/// own key, and nothing ties them together.
		/// </summary>
		private int _grantid1;
		public virtual int GrantID1
		{
			set{ _grantid1=value;}
			get{return _grantid1;}
		}
		
		private int _grantid2;
		public virtual int GrantID2
		{
			set{ _grantid2=value;}
			get{return _grantid2;}
		}

        private int _grantid3;
        public virtual int GrantID3
        {
            set { _grantid3 = value; }
            get { return _grantid3; }
        }

        private int _grantid4;
        public virtual int GrantID4
        {
            set { _grantid4 = value; }
            get { return _grantid4; }
        }

        private int _grantid5;
        public virtual int GrantID5
        {
            set { _grantid5 = value; }
            get { return _grantid5; }
        }

        private int _grantid6;
        public virtual int GrantID6
        {
            set { _grantid6 = value; }
            get { return _grantid6; }
        }

        private int _grantid7;
        public virtual int GrantID7
        {
            set { _grantid7 = value; }
            get { return _grantid7; }
        }

        private int _grantid8;
        public virtual int GrantID8
        {
            set { _grantid8 = value; }
            get { return _grantid8; }
        }

        /// <summary>
        /// Filled by a direct string cast rather than through ToString, like the other string
        /// fields. A database null (DBNull) or a non-string column therefore fails the cast and
        /// leaves this null.
        /// </summary>
        private string _cardToRoomId;
        public virtual string CardToRoomId
        {
            set { _cardToRoomId = value; }
            get { return _cardToRoomId; }
        }

        private string _cardno;
		public virtual string CardNo
		{
			set{ _cardno=value;}
			get{return _cardno;}
		}
		
		private string _cardid;
		public virtual string CardID
		{
			set{ _cardid=value;}
			get{return _cardid;}
		}
		
		private string _numno;
		public virtual string NumNo
		{
			set{ _numno=value;}
			get{return _numno;}
		}
		
		private string _fstname;
		public virtual string FstName
		{
			set{ _fstname=value;}
			get{return _fstname;}
		}
		
		private string _sndname;
		public virtual string SndName
		{
			set{ _sndname=value;}
			get{return _sndname;}
		}
		
		private string _cardmaterialname;
		public virtual string CardMaterialName
		{
			set{ _cardmaterialname=value;}
			get{return _cardmaterialname;}
		}
		
		/// <summary>
		/// Integer fields such as this go through ToString and then Convert.ToInt32. A decimal
		/// column holding 3.0 gives the text 3.0, which fails to parse and leaves the field at 0.
		/// </summary>
		private int _cardstatus;
		public virtual int CardStatus
		{
			set{ _cardstatus=value;}
			get{return _cardstatus;}
		}
		
		private string _cardtypename;
		public virtual string CardTypeName
		{
			set{ _cardtypename=value;}
			get{return _cardtypename;}
		}
		
		private string  _cardstatusname;
		public virtual string CardStatusName
		{
            set { _cardstatusname = value; }
            get { return _cardstatusname; }
		}
		/// <summary>
		/// DateTime fields here are not nullable. When a key is missing, null or unparseable, they
		/// keep DateTime.MinValue on a new object and cannot be told apart from a real value.
		/// </summary>
		private DateTime _issuedatetime;
		public virtual DateTime IssueDateTime
		{
			set{ _issuedatetime=value;}
			get{return _issuedatetime;}
		}
		private DateTime _startdatetime;
		public virtual DateTime StartDateTime
		{
			set{ _startdatetime=value;}
			get{return _startdatetime;}
		}
		
		private int _cardmaterial;
		public virtual int CardMaterial
		{
			set{ _cardmaterial=value;}
			get{return _cardmaterial;}
		}
		
		private int _cardtypeid;
		public virtual int CardTypeID
		{
			set{ _cardtypeid=value;}
			get{return _cardtypeid;}
		}
		
		private DateTime _expirydate;
		public virtual DateTime ExpiryDate
		{
			set{ _expirydate=value;}
			get{return _expirydate;}
		}
		
		private int _holidaylevel;
		public virtual int HolidayLevel
		{
			set{ _holidaylevel=value;}
			get{return _holidaylevel;}
		}
		/// <summary>
		/// DeptID
		/// </summary>		
		
		private int _deptid;
		public virtual int DeptID
		{
			set{ _deptid=value;}
			get{return _deptid;}
		}
		
		private int _gender;
		public virtual int Gender
		{
			set{ _gender=value;}
			get{return _gender;}
		}
		
		private DateTime _birthday;
		public virtual DateTime Birthday
		{
			set{ _birthday=value;}
			get{return _birthday;}
		}
		
		private int _identitytype;
		public virtual int IdentityType
		{
			set{ _identitytype=value;}
			get{return _identitytype;}
		}
		
		private string _identityno;
		public virtual string IdentityNo
		{
			set{ _identityno=value;}
			get{return _identityno;}
		}
		
		private int _dutyid;
		public virtual int DutyID
		{
			set{ _dutyid=value;}
			get{return _dutyid;}
		}
		
		private int _postid;
		public virtual int PostID
		{
			set{ _postid=value;}
			get{return _postid;}
		}
		
		private string _homephone;
		public virtual string HomePhone
		{
			set{ _homephone=value;}
			get{return _homephone;}
		}
		
		private string _mobile;
		public virtual string Mobile
		{
			set{ _mobile=value;}
			get{return _mobile;}
		}
		
		private string _homeaddr;
		public virtual string HomeAddr
		{
			set{ _homeaddr=value;}
			get{return _homeaddr;}
		}
		
		private string _homepcode;
		public virtual string HomePCode
		{
			set{ _homepcode=value;}
			get{return _homepcode;}
		}
		
		private string _companyname;
		public virtual string CompanyName
		{
			set{ _companyname=value;}
			get{return _companyname;}
		}
		
		private string _officephone;
		public virtual string OfficePhone
		{
			set{ _officephone=value;}
			get{return _officephone;}
		}
		
		private string _companyaddr;
		public virtual string CompanyAddr
		{
			set{ _companyaddr=value;}
			get{return _companyaddr;}
		}
		
		private string _companypcode;
		public virtual string CompanyPCode
		{
			set{ _companypcode=value;}
			get{return _companypcode;}
		}
		
		private string _email;
		public virtual string Email
		{
			set{ _email=value;}
			get{return _email;}
		}
		
		private string _sosname;
		public virtual string SOSName
		{
			set{ _sosname=value;}
			get{return _sosname;}
		}
		
		private string _sosphone;
		public virtual string SOSPhone
		{
			set{ _sosphone=value;}
			get{return _sosphone;}
		}
		
		private string _sosaddr;
		public virtual string SOSAddr
		{
			set{ _sosaddr=value;}
			get{return _sosaddr;}
		}
		
		private int _bankid;
		public virtual int BankID
		{
			set{ _bankid=value;}
			get{return _bankid;}
		}
		
		private string _account;
		public virtual string Account
		{
			set{ _account=value;}
			get{return _account;}
		}
		
		private int _userstatus;
		public virtual int UserStatus
		{
			set{ _userstatus=value;}
			get{return _userstatus;}
		}
		private string _expr1;
		public virtual string Expr1
		{
			set{ _expr1=value;}
			get{return _expr1;}
		}
		private string _cardot;
		public virtual string CarDot
		{
			set{ _cardot=value;}
			get{return _cardot;}
		}
		private int _roomid;
		public virtual int RoomID
		{
			set{ _roomid=value;}
			get{return _roomid;}
		}
		private string _userno;
		public virtual string UserNo
		{
			set{ _userno=value;}
			get{return _userno;}
		}
        /// <summary>
        /// The backing field pc is never written by ConvertEntity, so StateInfo is null after any
        /// constructor until a caller sets it.
        /// </summary>
        private string pc;
        public string StateInfo
        {
            get { return pc; }
            set { pc = value; }
        }
		#endregion Model

		#region 构造函数
		
		/// <summary>
		/// Leaves every field at its default: null strings, 0 integers, false DefGroup and
		/// DateTime.MinValue dates.
		/// </summary>
		public VW_ElevCardInfo()
		{
			
		}
		
		public VW_ElevCardInfo(Hashtable dr)
		{
			
			ConvertEntity(dr);
		}
		
		/// <summary>
		/// Copies the reader's current row only, so Read must already have returned true. Two
		/// columns with the same name make Hashtable.Add throw ArgumentException before any
		/// conversion runs.
		/// </summary>
		public VW_ElevCardInfo(IDataReader dr)
		{
			Hashtable ht=new Hashtable();
			for (int i = 0; i < dr.FieldCount; i++)	{
				ht.Add(dr.GetName(i), dr[i]);
			}
			
			ConvertEntity(ht);
		}
		#endregion 构造函数
		#region 静态方法
		
		/// <summary>
		/// Builds one entity per row, in row order; an empty table yields an empty list, not null.
		/// </summary>
		public static IList<VW_ElevCardInfo> GetList(DataTable dt)
		{
			IList<VW_ElevCardInfo> lstModel = new List<VW_ElevCardInfo>();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				Hashtable dr = new Hashtable();
				// Each row gets a fresh Hashtable of all columns, including ones this class
				// ignores, which are simply never looked up.
				foreach (DataColumn dc in dt.Columns)
				{
					dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
				}
					lstModel.Add(new VW_ElevCardInfo(dr));
				}
			
			return lstModel;
		}
		#endregion 静态方法
		
		#region 实体方法
		
		/// <summary>
		/// Can be called again on an existing instance. Any field whose key is missing or fails
		/// conversion keeps its earlier value, so the result can mix old and new data.
		/// </summary>
		public void ConvertEntity(Hashtable dr)
		{
			
			// Parsed by Convert.ToBoolean on the value's string form, so only text like True or
			// False works. A value whose string form is 1 or 0 throws inside the catch and leaves
			// DefGroup unchanged.
			try{ _defgroup = Convert.ToBoolean(dr["DefGroup"].ToString()); }catch{};
			
			try{ _grantid1 = Convert.ToInt32(dr["GrantID1"].ToString()); }catch{};
			
			try{ _grantid2 = Convert.ToInt32(dr["GrantID2"].ToString()); }catch{};

            try { _grantid3 = Convert.ToInt32(dr["GrantID3"].ToString()); }catch{};
            try { _grantid4 = Convert.ToInt32(dr["GrantID4"].ToString()); }catch{};
            try { _grantid5 = Convert.ToInt32(dr["GrantID5"].ToString()); }catch{};
            try { _grantid6 = Convert.ToInt32(dr["GrantID6"].ToString()); }catch{};
            try { _grantid7 = Convert.ToInt32(dr["GrantID7"].ToString()); }catch{};
            try { _grantid8 = Convert.ToInt32(dr["GrantID8"].ToString()); }catch{};
			
			// A direct cast throws for DBNull and is caught, so a database null leaves the string
			// field as it was instead of turning it into an empty string.
			try{ _cardno = (string)dr["CardNo"]; }catch{};
			
			try{ _cardid = (string)dr["CardID"]; }catch{};
			
			try{ _numno = (string)dr["NumNo"]; }catch{};
			
			try{ _fstname = (string)dr["FstName"]; }catch{};
			
			try{ _sndname = (string)dr["SndName"]; }catch{};
			
			try{ _cardmaterialname = (string)dr["CardMaterialName"]; }catch{};
			
			// CardStatus and CardStatusName come from separate keys; nothing checks that the name
			// matches the number.
			try{ _cardstatus = Convert.ToInt32(dr["CardStatus"].ToString()); }catch{};
			
			try{ _cardtypename = (string)dr["CardTypeName"]; }catch{};
			
			try{ _cardstatusname = (string)dr["CardStatusName"]; }catch{};
			
			// The value makes a round trip through text and is parsed under the current culture. A
			// DateTime column's default ToString drops fractional seconds, so 08:30:15.750 comes
			// back as 08:30:15.
			try{ _issuedatetime = Convert.ToDateTime(dr["IssueDateTime"].ToString()); }catch{};
			
			try{ _startdatetime = Convert.ToDateTime(dr["StartDateTime"].ToString()); }catch{};
			
			try{ _cardmaterial = Convert.ToInt32(dr["CardMaterial"].ToString()); }catch{};
			
			try{ _cardtypeid = Convert.ToInt32(dr["CardTypeID"].ToString()); }catch{};
			
			try{ _expirydate = Convert.ToDateTime(dr["ExpiryDate"].ToString()); }catch{};
			
			try{ _holidaylevel = Convert.ToInt32(dr["HolidayLevel"].ToString()); }catch{};
			
			try{ _deptid = Convert.ToInt32(dr["DeptID"].ToString()); }catch{};
			
			try{ _gender = Convert.ToInt32(dr["Gender"].ToString()); }catch{};
			
			try{ _birthday = Convert.ToDateTime(dr["Birthday"].ToString()); }catch{};
			
			try{ _identitytype = Convert.ToInt32(dr["IdentityType"].ToString()); }catch{};
			
			try{ _identityno = (string)dr["IdentityNo"]; }catch{};
			
			try{ _dutyid = Convert.ToInt32(dr["DutyID"].ToString()); }catch{};
			
			try{ _postid = Convert.ToInt32(dr["PostID"].ToString()); }catch{};
			
			try{ _homephone = (string)dr["HomePhone"]; }catch{};
			
			try{ _mobile = (string)dr["Mobile"]; }catch{};
			
			try{ _homeaddr = (string)dr["HomeAddr"]; }catch{};
			
			try{ _homepcode = (string)dr["HomePCode"]; }catch{};
			
			try{ _companyname = (string)dr["CompanyName"]; }catch{};
			
			try{ _officephone = (string)dr["OfficePhone"]; }catch{};
			
			try{ _companyaddr = (string)dr["CompanyAddr"]; }catch{};
			
			try{ _companypcode = (string)dr["CompanyPCode"]; }catch{};
			
			try{ _email = (string)dr["Email"]; }catch{};
			
			try{ _sosname = (string)dr["SOSName"]; }catch{};
			
			try{ _sosphone = (string)dr["SOSPhone"]; }catch{};
			
			try{ _sosaddr = (string)dr["SOSAddr"]; }catch{};
			
			try{ _bankid = Convert.ToInt32(dr["BankID"].ToString()); }catch{};

            // CardToRoomId is read after BankID, out of property order. The order does not matter
            // because each assignment is independent and guarded by its own catch.
            try { _cardToRoomId = (string)dr["CardToRoomId"]; }catch{};
			
			try{ _account = (string)dr["Account"]; }catch{};
			
			try{ _userstatus = Convert.ToInt32(dr["UserStatus"].ToString()); }catch{};
			
			try{ _expr1 = (string)dr["Expr1"]; }catch{};
			
			try{ _cardot = (string)dr["CarDot"]; }catch{};
			
			// RoomID is kept as an integer while CardToRoomId is kept as a string; the two are
			// filled from different keys and never compared.
			try{ _roomid = Convert.ToInt32(dr["RoomID"].ToString()); }catch{};
			
			try{ _userno = (string)dr["UserNo"]; }catch{};
		}
		#endregion 实体方法
	}
}
