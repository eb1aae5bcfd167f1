/*
 * Turns one row of a wide result set into an object with one read/write property for each of its
 * 82 columns. Every loading path ends in ConvertEntity. The IDataReader constructor and GetList
 * first copy each column into a Hashtable keyed by column name, and ConvertEntity then reads each
 * expected key in its own try with an empty catch. A column that is missing, null or of an
 * unexpected type never stops the load. That field keeps whatever value it already held, which on
 * a fresh object is the type default, or null for the three nullable fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace PELVOTO.Entity
{
	[Serializable]
	public  class VW_CardInfoAll
	{
		private long _autoid  ;
		private string _cardid  ;
		private string _cardno  ;
		private string _numno  ;
		private string _userno  ;
		private string _fstname  ;
		private int _cardstatus  ;
		private string _cardstatusstr  ;
		private int _parkcardtypeid  ;
		private string _parkcardtypestr  ;
		/// <summary>
		/// This field is nullable so that a missing or unparsable ExpiryDate stays null rather than
		/// becoming DateTime.MinValue. Non-nullable dates such as _issuedatetime fall back to
		/// MinValue instead.
		/// </summary>
		private DateTime? _expirydate  ;
		private string _issuer  ;
		private DateTime _issuedatetime  ;
		private bool _allgrant  ;
		private int _grantid  ;
		private string _relatecardid  ;
		private string _relatenumno  ;
		private int _cardmaterial  ;
		private string _cardgrouptypestr  ;
		private string _groupname  ;
		private string _tariffname  ;
		private string _parkingarea  ;
		private string _cardmaterialstr;
		private bool _hasbasement;
		private DateTime? _basementexpiry;
		private string _parkgrantname;
		private DateTime _acssexpirydate;
		private bool _acssallgrant;
		private int _acsscardtypeid;
		private int _acssgrantid;
		private string _acsscardtypestr;
		private string _acssgrantname;
		private DateTime _gstartdate;
		private DateTime _gexpirydate;
		private bool _gallgrant;
		private int _ggrantid;
		private string _ggrantname;
		private int _deptid;
		private string _sndname;
		private int _gender;
		private DateTime _birthday;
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
		private int _roomid;
		private string _cardot;
		private string _deptname;
		private string _dutyname;
		private string _postname;
		private int _floorno;
		private string _room;
		private int _roomno;
		private string _doorplate;
		private int _cellid;
		private DateTime _startdatetime;
		private int _carid;
		private string _licenseplateno;
		private string _licenseplateno2;
		private int _cartype;
		private int _brandid;
		private int _colorid;
		private string _relatecardno;
		private int _cardgrouptype;
		/// <summary>
		/// This field is nullable like the two date fields. When TimeGroupID is absent or DBNull,
		/// the conversion in ConvertEntity throws and the field stays null.
		/// </summary>
		private int? _timegroupid;
		private string _psw;
		private bool _haspsw;

		public VW_CardInfoAll(){}
		/// <summary>
		/// Takes a prebuilt column-name-to-value map. The default Hashtable comparer matches string
		/// keys case-sensitively, so the keys must match the names ConvertEntity looks up exactly.
		/// </summary>
		public VW_CardInfoAll(Hashtable dr)
		{
			ConvertEntity(dr);
		}
		/// <summary>
		/// Snapshots the reader's current row, so Read must already have returned true. Values are
		/// stored as the reader returns them, so a null column arrives as DBNull.Value, not null.
		/// </summary>
		public VW_CardInfoAll(System.Data.IDataReader dr)
		{ 
			Hashtable htb=new Hashtable();
			for(int i=0;i<dr.FieldCount;i++)
			{
				// Hashtable.Add throws ArgumentException on a repeated key. A query that returns
				// two columns with the same name therefore fails here before any field is set. The
				// map keeps the provider's own boxed types, which matters for the AutoID unboxing
				// below.
				htb.Add(dr.GetName(i),dr[i]);
			}
			ConvertEntity(htb);
		}

		/// <summary>
		/// Converts every row of the table, in row order, into a new object and returns them in a
		/// List. A table with no rows gives an empty list, not null. Each row takes the same
		/// Hashtable route as the reader constructor, so the same tolerant conversion rules apply.
		/// </summary>
		public static IList<VW_CardInfoAll> GetList(System.Data.DataTable dt)
		{
			IList<VW_CardInfoAll> lst=new List<VW_CardInfoAll>();

			for (int i = 0; i < dt.Rows.Count; i++)
			{
				// A fresh map for each row keeps values from one row out of the next. DataTable
				// column names are unique, so Add does not collide here.
				Hashtable htb=new Hashtable();

				foreach (System.Data.DataColumn dr in dt.Columns)
				{
					htb.Add(dr.ColumnName, dt.Rows[i][dr.ColumnName]);
				}
				lst.Add(new VW_CardInfoAll(htb));
			}

			return lst;
		}


		/// <summary>
		/// Because this method is public, it can also be called on an existing instance to overlay
		/// new values. Each field is assigned only if its own lookup and conversion succeed;
		/// otherwise it keeps its current value rather than being reset. With a separate try for
		/// each statement, one bad column cannot stop the rest from loading. A field left at its
		/// default cannot be told apart from one whose read failed.
		/// </summary>
		public void ConvertEntity(Hashtable dr)
		{
			// Unboxing needs the stored object to be exactly a boxed long. A bigint value works,
			// but if the value arrives as a boxed int, say 5, the cast throws and AutoID stays 0.
			try{_autoid= (Int64)dr["AutoID"];}catch{}
			// A Hashtable lookup of a missing key returns null, and (string)null is null, so an
			// absent column sets the field to null. A DBNull or non-string value makes the cast
			// throw, which leaves the previous value in place.
			try{_cardid= (string)dr["CardID"];}catch{}
			try{_cardno= (string)dr["CardNo"];}catch{}
			try{_numno= (string)dr["NumNo"];}catch{}
			try{_userno= (string)dr["UserNo"];}catch{}
			try{_fstname= (string)dr["FstName"];}catch{}
			// Numbers go through ToString and back, so a stored 3 becomes "3" and then 3.
			// DBNull.ToString() gives an empty string, which Convert.ToInt32 rejects with
			// FormatException. A missing key makes ToString throw on null. Either way the field
			// keeps its value. Text such as "3.5" also fails to parse and is dropped.
			try{_cardstatus= Convert.ToInt32(dr["CardStatus"].ToString());}catch{}
			try{_cardstatusstr= (string)dr["CardStatusStr"];}catch{}
			try{_parkcardtypeid= Convert.ToInt32(dr["ParkCardTypeID"].ToString());}catch{}
			try{_parkcardtypestr= (string)dr["ParkCardTypeStr"];}catch{}
			// Dates are round-tripped through text in the current culture on both sides. The
			// default format drops fractional seconds, so 12:30:45.678 comes back as 12:30:45. A
			// DBNull gives "", which Convert.ToDateTime rejects, so ExpiryDate stays null.
			try{_expirydate= Convert.ToDateTime(dr["ExpiryDate"].ToString());}catch{}
			try{_issuer= (string)dr["Issuer"];}catch{}
			// Unlike ExpiryDate, a failure here leaves DateTime.MinValue on a new object.
			try{_issuedatetime= Convert.ToDateTime(dr["IssueDateTime"].ToString());}catch{}
			// Convert.ToBoolean on a string accepts only "True" or "False", ignoring case. A boxed
			// bool prints as one of those. A numeric source such as 1 prints "1", which throws and
			// leaves the field false.
			try{_allgrant= Convert.ToBoolean(dr["AllGrant"].ToString());}catch{}
			try{_grantid= Convert.ToInt32(dr["GrantID"].ToString());}catch{}
			try{_relatecardid= (string)dr["RelateCardID"];}catch{}
			try{_relatenumno= (string)dr["RelateNumNo"];}catch{}
			try{_cardmaterial= Convert.ToInt32(dr["CardMaterial"].ToString());}catch{}
			try{_cardgrouptypestr= (string)dr["CardGroupTypeStr"];}catch{}
			try{_groupname= (string)dr["GroupName"];}catch{}
			try{_tariffname= (string)dr["TariffName"];}catch{}
			try{_parkingarea= (string)dr["ParkingArea"];}catch{}
			try{_cardmaterialstr= (string)dr["CardMaterialStr"];}catch{}
			try{_hasbasement= Convert.ToBoolean(dr["HasBasement"].ToString());}catch{}
			// Follows the same nullable pattern as ExpiryDate: when BasementExpiry is not usable,
			// the field stays null.
			try{_basementexpiry= Convert.ToDateTime(dr["BasementExpiry"].ToString());}catch{}
			try{_parkgrantname= (string)dr["ParkGrantName"];}catch{}
			try{_acssexpirydate= Convert.ToDateTime(dr["AcssExpiryDate"].ToString());}catch{}
			try{_acssallgrant= Convert.ToBoolean(dr["AcssAllGrant"].ToString());}catch{}
			try{_acsscardtypeid= Convert.ToInt32(dr["AcssCardTypeID"].ToString());}catch{}
			try{_acssgrantid= Convert.ToInt32(dr["AcssGrantID"].ToString());}catch{}
			try{_acsscardtypestr= (string)dr["AcssCardTypeStr"];}catch{}
			try{_acssgrantname= (string)dr["AcssGrantName"];}catch{}
			try{_gstartdate= Convert.ToDateTime(dr["GStartDate"].ToString());}catch{}
			try{_gexpirydate= Convert.ToDateTime(dr["GExpiryDate"].ToString());}catch{}
			try{_gallgrant= Convert.ToBoolean(dr["GAllGrant"].ToString());}catch{}
			try{_ggrantid= Convert.ToInt32(dr["GGrantID"].ToString());}catch{}
			try{_ggrantname= (string)dr["GGrantName"];}catch{}
			try{_deptid= Convert.ToInt32(dr["DeptID"].ToString());}catch{}
			try{_sndname= (string)dr["SndName"];}catch{}
			try{_gender= Convert.ToInt32(dr["Gender"].ToString());}catch{}
			try{_birthday= Convert.ToDateTime(dr["Birthday"].ToString());}catch{}
			try{_identitytype= Convert.ToInt32(dr["IdentityType"].ToString());}catch{}
			try{_identityno= (string)dr["IdentityNo"];}catch{}
			try{_dutyid= Convert.ToInt32(dr["DutyID"].ToString());}catch{}
			try{_postid= Convert.ToInt32(dr["PostID"].ToString());}catch{}
			try{_homephone= (string)dr["HomePhone"];}catch{}
			try{_mobile= (string)dr["Mobile"];}catch{}
			try{_homeaddr= (string)dr["HomeAddr"];}catch{}
			try{_homepcode= (string)dr["HomePCode"];}catch{}
			try{_companyname= (string)dr["CompanyName"];}catch{}
			try{_officephone= (string)dr["OfficePhone"];}catch{}
			try{_companyaddr= (string)dr["CompanyAddr"];}catch{}
			try{_companypcode= (string)dr["CompanyPCode"];}catch{}
			try{_email= (string)dr["Email"];}catch{}
			try{_sosname= (string)dr["SOSName"];}catch{}
			try{_sosphone= (string)dr["SOSPhone"];}catch{}
			try{_sosaddr= (string)dr["SOSAddr"];}catch{}
			try{_bankid= Convert.ToInt32(dr["BankID"].ToString());}catch{}
			try{_account= (string)dr["Account"];}catch{}
			try{_userstatus= Convert.ToInt32(dr["UserStatus"].ToString());}catch{}
			try{_roomid= Convert.ToInt32(dr["RoomID"].ToString());}catch{}
			try{_cardot= (string)dr["CarDot"];}catch{}
			try{_deptname= (string)dr["DeptName"];}catch{}
			try{_dutyname= (string)dr["DutyName"];}catch{}
			try{_postname= (string)dr["PostName"];}catch{}
			try{_floorno= Convert.ToInt32(dr["FloorNo"].ToString());}catch{}
			try{_room= (string)dr["Room"];}catch{}
			try{_roomno= Convert.ToInt32(dr["RoomNo"].ToString());}catch{}
			try{_doorplate= (string)dr["DoorPlate"];}catch{}
			try{_cellid= Convert.ToInt32(dr["CellID"].ToString());}catch{}
			try{_startdatetime= Convert.ToDateTime(dr["StartDateTime"].ToString());}catch{}
			try{_carid= Convert.ToInt32(dr["CarID"].ToString());}catch{}
			try{_licenseplateno= (string)dr["LicensePlateNo"];}catch{}
			try{_licenseplateno2= (string)dr["LicensePlateNo2"];}catch{}
			try{_cartype= Convert.ToInt32(dr["CarType"].ToString());}catch{}
			try{_brandid= Convert.ToInt32(dr["BrandID"].ToString());}catch{}
			try{_colorid= Convert.ToInt32(dr["ColorID"].ToString());}catch{}
			try{_relatecardno= (string)dr["RelateCardNo"];}catch{}
			try{_cardgrouptype= Convert.ToInt32(dr["CardGroupType"].ToString());}catch{}
			// The converted int is wrapped into the int? field. When the column is missing or
			// null, the conversion throws before assignment, so the field stays null.
			try{_timegroupid= Convert.ToInt32(dr["TimeGroupID"].ToString());}catch{}
			// Psw is read as a plain string like the other text columns. HasPsw is converted from
			// its own column and is not derived from this value.
			try{_psw= (string)dr["Psw"];}catch{}
			try{_haspsw= Convert.ToBoolean(dr["HasPsw"].ToString());}catch{}
		}

		public virtual long AutoID
		{
			get{return _autoid;}
			set{_autoid=value;}
		}
		public virtual string CardID
		{
			get{return _cardid;}
			set{_cardid=value;}
		}
		public virtual string CardNo
		{
			get{return _cardno;}
			set{_cardno=value;}
		}
		public virtual string NumNo
		{
			get{return _numno;}
			set{_numno=value;}
		}
		public virtual string UserNo
		{
			get{return _userno;}
			set{_userno=value;}
		}
		public virtual string FstName
		{
			get{return _fstname;}
			set{_fstname=value;}
		}
		public virtual int CardStatus
		{
			get{return _cardstatus;}
			set{_cardstatus=value;}
		}
		public virtual string CardStatusStr
		{
			get{return _cardstatusstr;}
			set{_cardstatusstr=value;}
		}
		public virtual int ParkCardTypeID
		{
			get{return _parkcardtypeid;}
			set{_parkcardtypeid=value;}
		}
		public virtual string ParkCardTypeStr
		{
			get{return _parkcardtypestr;}
			set{_parkcardtypestr=value;}
		}
		/// <summary>
		/// Returns null when no usable ExpiryDate was loaded, so callers must check HasValue before
		/// reading Value.
		/// </summary>
		public virtual DateTime? ExpiryDate
		{
			get{return _expirydate;}
			set{_expirydate=value;}
		}
		public virtual string Issuer
		{
			get{return _issuer;}
			set{_issuer=value;}
		}
		public virtual DateTime IssueDateTime
		{
			get{return _issuedatetime;}
			set{_issuedatetime=value;}
		}
		public virtual bool AllGrant
		{
			get{return _allgrant;}
			set{_allgrant=value;}
		}
		public virtual int GrantID
		{
			get{return _grantid;}
			set{_grantid=value;}
		}
		public virtual string RelateCardID
		{
			get{return _relatecardid;}
			set{_relatecardid=value;}
		}
		public virtual string RelateNumNo
		{
			get{return _relatenumno;}
			set{_relatenumno=value;}
		}
		public virtual int CardMaterial
		{
			get{return _cardmaterial;}
			set{_cardmaterial=value;}
		}
		public virtual string CardGroupTypeStr
		{
			get{return _cardgrouptypestr;}
			set{_cardgrouptypestr=value;}
		}
		public virtual string GroupName
		{
			get{return _groupname;}
			set{_groupname=value;}
		}
		public virtual string TariffName
		{
			get{return _tariffname;}
			set{_tariffname=value;}
		}
		public virtual string ParkingArea
		{
			get{return _parkingarea;}
			set{_parkingarea=value;}
		}
		public virtual string CardMaterialStr
		{
			get{return _cardmaterialstr;}
			set{_cardmaterialstr=value;}
		}
		public virtual bool HasBasement
		{
			get{return _hasbasement;}
			set{_hasbasement=value;}
		}
		public virtual DateTime? BasementExpiry
		{
			get{return _basementexpiry;}
			set{_basementexpiry=value;}
		}
		public virtual string ParkGrantName
		{
			get{return _parkgrantname;}
			set{_parkgrantname=value;}
		}
		public virtual DateTime AcssExpiryDate
		{
			get{return _acssexpirydate;}
			set{_acssexpirydate=value;}
		}
		public virtual bool AcssAllGrant
		{
			get{return _acssallgrant;}
			set{_acssallgrant=value;}
		}
		public virtual int AcssCardTypeID
		{
			get{return _acsscardtypeid;}
			set{_acsscardtypeid=value;}
		}
		public virtual int AcssGrantID
		{
			get{return _acssgrantid;}
			set{_acssgrantid=value;}
		}
		public virtual string AcssCardTypeStr
		{
			get{return _acsscardtypestr;}
			set{_acsscardtypestr=value;}
		}
		public virtual string AcssGrantName
		{
			get{return _acssgrantname;}
			set{_acssgrantname=value;}
		}
		public virtual DateTime GStartDate
		{
			get{return _gstartdate;}
			set{_gstartdate=value;}
		}
		public virtual DateTime GExpiryDate
		{
			get{return _gexpirydate;}
			set{_gexpirydate=value;}
		}
		public virtual bool GAllGrant
		{
			get{return _gallgrant;}
			set{_gallgrant=value;}
		}
		public virtual int GGrantID
		{
			get{return _ggrantid;}
			set{_ggrantid=value;}
		}
		public virtual string GGrantName
		{
			get{return _ggrantname;}
			set{_ggrantname=value;}
		}
		public virtual int DeptID
		{
			get{return _deptid;}
			set{_deptid=value;}
		}
		public virtual string SndName
		{
			get{return _sndname;}
			set{_sndname=value;}
		}
		public virtual int Gender
		{
			get{return _gender;}
			set{_gender=value;}
		}
		public virtual DateTime Birthday
		{
			get{return _birthday;}
			set{_birthday=value;}
		}
		public virtual int IdentityType
		{
			get{return _identitytype;}
			set{_identitytype=value;}
		}
		public virtual string IdentityNo
		{
			get{return _identityno;}
			set{_identityno=value;}
		}
		public virtual int DutyID
		{
			get{return _dutyid;}
			set{_dutyid=value;}
		}
		public virtual int PostID
		{
			get{return _postid;}
			set{_postid=value;}
		}
		public virtual string HomePhone
		{
			get{return _homephone;}
			set{_homephone=value;}
		}
		public virtual string Mobile
		{
			get{return _mobile;}
			set{_mobile=value;}
		}
		public virtual string HomeAddr
		{
			get{return _homeaddr;}
			set{_homeaddr=value;}
		}
		public virtual string HomePCode
		{
			get{return _homepcode;}
			set{_homepcode=value;}
		}
		public virtual string CompanyName
		{
			get{return _companyname;}
			set{_companyname=value;}
		}
		public virtual string OfficePhone
		{
			get{return _officephone;}
			set{_officephone=value;}
		}
		public virtual string CompanyAddr
		{
			get{return _companyaddr;}
			set{_companyaddr=value;}
		}
		public virtual string CompanyPCode
		{
			get{return _companypcode;}
			set{_companypcode=value;}
		}
		public virtual string Email
		{
			get{return _email;}
			set{_email=value;}
		}
		public virtual string SOSName
		{
			get{return _sosname;}
			set{_sosname=value;}
		}
		public virtual string SOSPhone
		{
			get{return _sosphone;}
			set{_sosphone=value;}
		}
		public virtual string SOSAddr
		{
			get{return _sosaddr;}
			set{_sosaddr=value;}
		}
		public virtual int BankID
		{
			get{return _bankid;}
			set{_bankid=value;}
		}
		public virtual string Account
		{
			get{return _account;}
			set{_account=value;}
		}
		public virtual int UserStatus
		{
			get{return _userstatus;}
			set{_userstatus=value;}
		}
		public virtual int RoomID
		{
			get{return _roomid;}
			set{_roomid=value;}
		}
		public virtual string CarDot
		{
			get{return _cardot;}
			set{_cardot=value;}
		}
		public virtual string DeptName
		{
			get{return _deptname;}
			set{_deptname=value;}
		}
		public virtual string DutyName
		{
			get{return _dutyname;}
			set{_dutyname=value;}
		}
		public virtual string PostName
		{
			get{return _postname;}
			set{_postname=value;}
		}
		public virtual int FloorNo
		{
			get{return _floorno;}
			set{_floorno=value;}
		}
		public virtual string Room
		{
			get{return _room;}
			set{_room=value;}
		}
		public virtual int RoomNo
		{
			get{return _roomno;}
			set{_roomno=value;}
		}
		public virtual string DoorPlate
		{
			get{return _doorplate;}
			set{_doorplate=value;}
		}
		public virtual int CellID
		{
			get{return _cellid;}
			set{_cellid=value;}
		}
		public virtual DateTime StartDateTime
		{
			get{return _startdatetime;}
			set{_startdatetime=value;}
		}
		public virtual int CarID
		{
			get{return _carid;}
			set{_carid=value;}
		}
		public virtual string LicensePlateNo
		{
			get{return _licenseplateno;}
			set{_licenseplateno=value;}
		}
		public virtual string LicensePlateNo2
		{
			get{return _licenseplateno2;}
			set{_licenseplateno2=value;}
		}
		public virtual int CarType
		{
			get{return _cartype;}
			set{_cartype=value;}
		}
		public virtual int BrandID
		{
			get{return _brandid;}
			set{_brandid=value;}
		}
		public virtual int ColorID
		{
			get{return _colorid;}
			set{_colorid=value;}
		}
		public virtual string RelateCardNo
		{
			get{return _relatecardno;}
			set{_relatecardno=value;}
		}
		public virtual int CardGroupType
		{
			get{return _cardgrouptype;}
			set{_cardgrouptype=value;}
		}
		/// <summary>
		/// Returns null when no usable TimeGroupID was loaded, which is different from a stored 0.
		/// </summary>
		public virtual int? TimeGroupID
		{
			get{return _timegroupid;}
			set{_timegroupid=value;}
		}
		public virtual string Psw
		{
			get{return _psw;}
			set{_psw=value;}
		}
		public virtual bool HasPsw
		{
			get{return _haspsw;}
			set{_haspsw=value;}
		}
	}
}
