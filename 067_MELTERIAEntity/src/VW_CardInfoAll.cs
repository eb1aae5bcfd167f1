/*
 * Holds one flattened card record as settable properties and builds it from row data, with card,
 * elevator, parking, access, personnel, room and vehicle columns side by side. Both constructors
 * that take data, and GetList, put their source into a Hashtable keyed by column name and pass it
 * to ConvertEntity. ConvertEntity copies each column it knows into a backing field or
 * auto-property, one guarded step per column. An absent, DBNull or unconvertible column never
 * fails the whole row. The member either keeps its current value or, for plain string casts of a
 * missing key, becomes null.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace MELTERIA.Entity
{
	/// <summary>
	/// Entity for VW_CardInfoAll.
	/// </summary>

	[Serializable()]
	public class VW_CardInfoAll
	{
        // Customer the card belongs to, read by ALROREN.Monitor's guest grant check.
        public virtual int CustomerID { get; set; }

		#region Private Members

		/// <summary>
		/// Backing fields for the properties below. ConvertEntity writes them directly, bypassing
		/// the virtual setters, so a subclass override of a setter does not see values loaded from
		/// a row.
		/// </summary>
		private string _elevcardtypestr;
		private bool _defgroup;
		private int _grantid1;
		private int _grantid2;
		private int _grantid3;
		private int _grantid4;
		private int _grantid5;
		private int _grantid6;
		private int _grantid7;
		private int _grantid8;
		/// <summary>
		/// Nullable, so a missing or unparsable date stays null. Non-nullable DateTime fields such
		/// as _issuedatetime fall back to DateTime.MinValue instead.
		/// </summary>
		private DateTime? _elevstartdate;
		private DateTime? _elevexpirydate;
		private int _elevcardtypeid;
		/// <summary>
		/// Filled by unboxing, so only a column value boxed as Int64 is taken. A boxed Int32 throws
		/// InvalidCastException inside ConvertEntity, and the field stays 0.
		/// </summary>
		private long _autoid;
		private string _cardid;
		private string _cardno;
		private string _numno;
		private string _userno;
		private string _fstname;
		private int _cardstatus;
		private string _cardstatusstr;
		private int _parkcardtypeid;
		private string _parkcardtypestr;
		private DateTime? _expirydate;
		private string _issuer;
		private DateTime _issuedatetime;
		private bool _allgrant;
		private int _grantid;
		private string _relatecardid;
		private string _relatenumno;
		private int _cardmaterial;
		private string _cardgrouptypestr;
		private string _groupname;
		private string _tariffname;
		private string _parkingarea;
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
		/// Nullable: when TimeGroupID is missing or DBNull the conversion throws and this stays
		/// null, whereas the other int fields stay 0.
		/// </summary>
		private int? _timegroupid;
		private string _psw;
		private bool _haspsw;
		private int _outnumberChargeCarType;
		private int _normalChargeCarType;
		private string _carTypeName;
		/// <summary>
		/// Set only when the Hashtable contains an AcssGrantStr key.
		/// </summary>
		private string _acssGrantStr;

		#endregion

		#region Constructors
	
		/// <summary>
		/// Leaves every member at its CLR default: 0, false, null, or DateTime.MinValue for the
		/// non-nullable dates.
		/// </summary>
		public VW_CardInfoAll()  //Default constructor
		{
		
		}

        public VW_CardInfoAll(Hashtable dr)
        {
            // Keys must match the column names ConvertEntity looks up. A Hashtable built with the
            // default comparer matches them case-sensitively, so "cardno" would not find CardNo.
            ConvertEntity(dr);
        }

        /// <summary>
        /// Copies only the reader's current row, so the caller must already have called Read() and
        /// be on a row. The reader is neither advanced nor closed here.
        /// </summary>
        public VW_CardInfoAll(System.Data.IDataReader dr)
        {
            Hashtable h = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                // Hashtable.Add throws ArgumentException if two result columns share a name, as a
                // join can produce. Values are stored as returned, DBNull included.
                h.Add(dr.GetName(i), dr[i]);
            }
            // Shares ConvertEntity with the Hashtable constructor, so both paths apply the same
            // conversion rules.
            ConvertEntity(h);
        }

        /// <summary>
        /// Builds one entity per DataTable row, in row order. An empty table yields an empty list,
        /// not null.
        /// </summary>
        public static IList<VW_CardInfoAll> GetList(DataTable dt)
        {
            IList<VW_CardInfoAll> list = new List<VW_CardInfoAll>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A fresh Hashtable for each row. DataTable column names are unique, so Add cannot
                // meet a duplicate key here.
                Hashtable h = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    h.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                // Each row goes through the Hashtable constructor, so a bad column value is
                // swallowed per column and never aborts the list.
                list.Add(new VW_CardInfoAll(h));
            }
            return list;
        }

        /// <summary>
        /// Maps a column-name Hashtable onto the entity, reading each column in its own try block
        /// with an empty catch so one failure skips only that column. For a missing key the
        /// Hashtable indexer returns null. The .ToString() forms then throw and leave the member as
        /// it was, while the plain (string) casts succeed and assign null. Calling this again on an
        /// existing instance overwrites only what converts.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            #region

            // Direct (string) cast: a DBNull value throws InvalidCastException and leaves the
            // field unchanged, while a missing key assigns null.
            try { _elevcardtypestr = (string)dr["ElevCardTypeStr"]; }
            catch { }
            // Convert.ToBoolean on a string accepts only "True" or "False", ignoring case and
            // surrounding spaces. A bit column arrives as bool and round-trips as "True". An
            // integer 1 would give "1", throw FormatException, and leave false.
            try { _defgroup = Convert.ToBoolean(dr["DefGroup"].ToString()); }
            catch { }
            // Int columns go through ToString first: 5 becomes "5" and then 5. DBNull becomes "",
            // Convert.ToInt32 throws FormatException, and the field stays 0. A decimal such as
            // 5.00 also fails to parse.
            try { _grantid1 = Convert.ToInt32(dr["GrantID1"].ToString()); }
            catch { }
            try { _grantid2 = Convert.ToInt32(dr["GrantID2"].ToString()); }
            catch { }
            try { _grantid3 = Convert.ToInt32(dr["GrantID3"].ToString()); }
            catch { }
            try { _grantid4 = Convert.ToInt32(dr["GrantID4"].ToString()); }
            catch { }
            try { _grantid5 = Convert.ToInt32(dr["GrantID5"].ToString()); }
            catch { }
            try { _grantid6 = Convert.ToInt32(dr["GrantID6"].ToString()); }
            catch { }
            try { _grantid7 = Convert.ToInt32(dr["GrantID7"].ToString()); }
            catch { }
            try { _grantid8 = Convert.ToInt32(dr["GrantID8"].ToString()); }
            catch { }
            // Dates round-trip through the current culture's string form. DBNull gives "", which
            // throws, so the nullable field stays null.
            try { _elevstartdate = Convert.ToDateTime(dr["ElevStartDate"].ToString()); }
            catch { }
            try { _elevexpirydate = Convert.ToDateTime(dr["ElevExpiryDate"].ToString()); }
            catch { }
            try { _elevcardtypeid = Convert.ToInt32(dr["ElevCardTypeID"].ToString()); }
            catch { }
            // Unboxing cast: succeeds only when the column value is a boxed long.
            try { _autoid = (long)dr["AutoID"]; }
            catch { }
            try { _cardid = (string)dr["CardID"]; }
            catch { }
            try { _cardno = (string)dr["CardNo"]; }
            catch { }
            try { _numno = (string)dr["NumNo"]; }
            catch { }
            try { _userno = (string)dr["UserNo"]; }
            catch { }
            try { _fstname = (string)dr["FstName"]; }
            catch { }
            try { _cardstatus = Convert.ToInt32(dr["CardStatus"].ToString()); }
            catch { }
            try { _cardstatusstr = (string)dr["CardStatusStr"]; }
            catch { }
            try { _parkcardtypeid = Convert.ToInt32(dr["ParkCardTypeID"].ToString()); }
            catch { }
            try { _parkcardtypestr = (string)dr["ParkCardTypeStr"]; }
            catch { }
            try { _expirydate = Convert.ToDateTime(dr["ExpiryDate"].ToString()); }
            catch { }
            try { _issuer = (string)dr["Issuer"]; }
            catch { }
            // Non-nullable target: a missing or DBNull IssueDateTime leaves DateTime.MinValue, or
            // the value from an earlier load.
            try { _issuedatetime = Convert.ToDateTime(dr["IssueDateTime"].ToString()); }
            catch { }
            try { _allgrant = Convert.ToBoolean(dr["AllGrant"].ToString()); }
            catch { }
            try { _grantid = Convert.ToInt32(dr["GrantID"].ToString()); }
            catch { }
            try { _relatecardid = (string)dr["RelateCardID"]; }
            catch { }
            try { _relatenumno = (string)dr["RelateNumNo"]; }
            catch { }
            try { _cardmaterial = Convert.ToInt32(dr["CardMaterial"].ToString()); }
            catch { }
            try { _cardgrouptypestr = (string)dr["CardGroupTypeStr"]; }
            catch { }
            try { _groupname = (string)dr["GroupName"]; }
            catch { }
            // Assigned through the virtual auto-property setter rather than a field, so a subclass
            // override of CounsGrantIDStr does receive this value.
            try { CounsGrantIDStr = (string)dr["CounsGrantIDStr"]; }
            catch { }
            try { _tariffname = (string)dr["TariffName"]; }
            catch { }
            try { _parkingarea = (string)dr["ParkingArea"]; }
            catch { }
            try { _cardmaterialstr = (string)dr["CardMaterialStr"]; }
            catch { }
            try { _hasbasement = Convert.ToBoolean(dr["HasBasement"].ToString()); }
            catch { }
            try { _basementexpiry = Convert.ToDateTime(dr["BasementExpiry"].ToString()); }
            catch { }
            try { _parkgrantname = (string)dr["ParkGrantName"]; }
            catch { }
            try { _acssexpirydate = Convert.ToDateTime(dr["AcssExpiryDate"].ToString()); }
            catch { }
            try { _acssallgrant = Convert.ToBoolean(dr["AcssAllGrant"].ToString()); }
            catch { }
            try { _acsscardtypeid = Convert.ToInt32(dr["AcssCardTypeID"].ToString()); }
            catch { }
            try { _acssgrantid = Convert.ToInt32(dr["AcssGrantID"].ToString()); }
            catch { }
            // Guarded by ContainsKey rather than try. DBNull.Value.ToString() gives "", so a
            // DBNull column sets an empty string instead of leaving null.
            if (dr.ContainsKey("AcssGrantStr"))
            {
                _acssGrantStr = dr["AcssGrantStr"].ToString();
            }
            try { _acsscardtypestr = (string)dr["AcssCardTypeStr"]; }
            catch { }
            try { _acssgrantname = (string)dr["AcssGrantName"]; }
            catch { }
            try { _gstartdate = Convert.ToDateTime(dr["GStartDate"].ToString()); }
            catch { }
            try { _gexpirydate = Convert.ToDateTime(dr["GExpiryDate"].ToString()); }
            catch { }
            try { _gallgrant = Convert.ToBoolean(dr["GAllGrant"].ToString()); }
            catch { }
            try { _ggrantid = Convert.ToInt32(dr["GGrantID"].ToString()); }
            catch { }
            try { _ggrantname = (string)dr["GGrantName"]; }
            catch { }
            // Converts the object directly, without ToString. A missing key passes null, which
            // Convert.ToInt32 turns into 0, while DBNull throws InvalidCastException and leaves
            // the previous value.
            try { GateCardTypeID = Convert.ToInt32(dr["GateCardTypeID"]); }
            catch { }
            // Convert.ToString returns an empty string for both null and DBNull, so an absent
            // column sets "" here rather than null.
            try { GateCardTypeStr = Convert.ToString(dr["GateCardTypeStr"]); }
            catch { }
            try { _deptid = Convert.ToInt32(dr["DeptID"].ToString()); }
            catch { }
            try { _sndname = (string)dr["SndName"]; }
            catch { }
            try { _gender = Convert.ToInt32(dr["Gender"].ToString()); }
            catch { }
            try { _birthday = Convert.ToDateTime(dr["Birthday"].ToString()); }
            catch { }
            try { _identitytype = Convert.ToInt32(dr["IdentityType"].ToString()); }
            catch { }
            try { _identityno = (string)dr["IdentityNo"]; }
            catch { }
            try { _dutyid = Convert.ToInt32(dr["DutyID"].ToString()); }
            catch { }
            try { _postid = Convert.ToInt32(dr["PostID"].ToString()); }
            catch { }
            try { _homephone = (string)dr["HomePhone"]; }
            catch { }
            try { _mobile = (string)dr["Mobile"]; }
            catch { }
            try { _homeaddr = (string)dr["HomeAddr"]; }
            catch { }
            try { _homepcode = (string)dr["HomePCode"]; }
            catch { }
            try { _companyname = (string)dr["CompanyName"]; }
            catch { }
            try { _officephone = (string)dr["OfficePhone"]; }
            catch { }
            try { _companyaddr = (string)dr["CompanyAddr"]; }
            catch { }
            try { _companypcode = (string)dr["CompanyPCode"]; }
            catch { }
            try { _email = (string)dr["Email"]; }
            catch { }
            try { _sosname = (string)dr["SOSName"]; }
            catch { }
            try { _sosphone = (string)dr["SOSPhone"]; }
            catch { }
            try { _sosaddr = (string)dr["SOSAddr"]; }
            catch { }
            try { _bankid = Convert.ToInt32(dr["BankID"].ToString()); }
            catch { }
            try { _account = (string)dr["Account"]; }
            catch { }
            try { _userstatus = Convert.ToInt32(dr["UserStatus"].ToString()); }
            catch { }
            try { _roomid = Convert.ToInt32(dr["RoomID"].ToString()); }
            catch { }
            try { _cardot = (string)dr["CarDot"]; }
            catch { }
            try { _deptname = (string)dr["DeptName"]; }
            catch { }
            try { _dutyname = (string)dr["DutyName"]; }
            catch { }
            try { _postname = (string)dr["PostName"]; }
            catch { }
            try { _floorno = Convert.ToInt32(dr["FloorNo"].ToString()); }
            catch { }
            try { _room = (string)dr["Room"]; }
            catch { }
            try { _roomno = Convert.ToInt32(dr["RoomNo"].ToString()); }
            catch { }
            try { _doorplate = (string)dr["DoorPlate"]; }
            catch { }
            try { _cellid = Convert.ToInt32(dr["CellID"].ToString()); }
            catch { }
            try { _startdatetime = Convert.ToDateTime(dr["StartDateTime"].ToString()); }
            catch { }
            try { _carid = Convert.ToInt32(dr["CarID"].ToString()); }
            catch { }
            try { _licenseplateno = (string)dr["LicensePlateNo"]; }
            catch { }
            try { _licenseplateno2 = (string)dr["LicensePlateNo2"]; }
            catch { }
            try { _cartype = Convert.ToInt32(dr["CarType"].ToString()); }
            catch { }
            try { _brandid = Convert.ToInt32(dr["BrandID"].ToString()); }
            catch { }
            try { _colorid = Convert.ToInt32(dr["ColorID"].ToString()); }
            catch { }
            try { _relatecardno = (string)dr["RelateCardNo"]; }
            catch { }
            try { _cardgrouptype = Convert.ToInt32(dr["CardGroupType"].ToString()); }
            catch { }
            // The int result is wrapped into the nullable field: a stored 3 gives 3, and a failed
            // parse leaves null.
            try { _timegroupid = Convert.ToInt32(dr["TimeGroupID"].ToString()); }
            catch { }
            try { _psw = (string)dr["Psw"]; }
            catch { }
            try { _haspsw = Convert.ToBoolean(dr["HasPsw"].ToString()); }
            catch { }
            try { _outnumberChargeCarType = Convert.ToInt32(dr["OutnumberChargeCarType"].ToString()); }
            catch { }
            try { _normalChargeCarType = Convert.ToInt32(dr["NormalChargeCarType"].ToString()); }
            catch { }
            // ToString form: a missing key throws NullReferenceException and is skipped, while
            // DBNull sets an empty string.
            try { _carTypeName = dr["CarTypeName"].ToString(); }
            catch { }
            // This step and the ones after it go through auto-property setters instead of backing
            // fields.
            try { UserID = Convert.ToInt32(dr["UserID"].ToString()); }
            catch { }
            try { AcssCounsGrantID = Convert.ToInt32(dr["AcssCounsGrantID"].ToString()); }
            catch { }
            try { AcssCounsGrantName = dr["AcssCounsGrantName"].ToString(); }
            catch { }
            try { AcssAllCounsGrant = Convert.ToBoolean(dr["AcssAllCounsGrant"].ToString()); }
            catch { }
            try { ParkLotName = dr["ParkLotName"].ToString(); }
            catch { }
            try { ClearReason = dr["ClearReason"].ToString(); }
            catch { }
            // Not wrapped in try. Only a missing key yields null here; DBNull is a non-null
            // object, so a DBNull UserRemark becomes "" through ToString.
            if (dr["UserRemark"] != null)
            {
                UserRemark = dr["UserRemark"].ToString();
            }

            try { EntrancePersonType = dr["EntrancePersonType"].ToString(); }
            catch { }

            // A failure here leaves FaceStrategyAllowID at its previous value, 0 on a fresh
            // instance.
            try { FaceStrategyAllowID = Convert.ToInt32(dr["FaceStrategyAllowID"].ToString()); }
            catch { }
            #endregion
        }

		#endregion		

		#region Public Properties			

        /// <summary>
        /// Pass-through properties over the backing fields. Getters return whatever the last
        /// ConvertEntity call or setter left in the field.
        /// </summary>
        public virtual string ElevCardTypeStr
		{
			get { return _elevcardtypestr; }
			set { _elevcardtypestr = value; }
		}

        public virtual bool DefGroup
		{
			get { return _defgroup; }
			set { _defgroup = value; }
		}

        public virtual int GrantID1
		{
			get { return _grantid1; }
			set { _grantid1 = value; }
		}

        public virtual int GrantID2
		{
			get { return _grantid2; }
			set { _grantid2 = value; }
		}

        public virtual int GrantID3
		{
			get { return _grantid3; }
			set { _grantid3 = value; }
		}

        public virtual int GrantID4
		{
			get { return _grantid4; }
			set { _grantid4 = value; }
		}

        public virtual int GrantID5
		{
			get { return _grantid5; }
			set { _grantid5 = value; }
		}

        public virtual int GrantID6
		{
			get { return _grantid6; }
			set { _grantid6 = value; }
		}

        public virtual int GrantID7
		{
			get { return _grantid7; }
			set { _grantid7 = value; }
		}

        public virtual int GrantID8
		{
			get { return _grantid8; }
			set { _grantid8 = value; }
		}

        /// <summary>
        /// Null when the column was absent, DBNull or unparsable at load time.
        /// </summary>
        public virtual DateTime? ElevStartDate
		{
			get { return _elevstartdate; }
			set { _elevstartdate = value; }
		}

        public virtual DateTime? ElevExpiryDate
		{
			get { return _elevexpirydate; }
			set { _elevexpirydate = value; }
		}

        public virtual int ElevCardTypeID
		{
			get { return _elevcardtypeid; }
			set { _elevcardtypeid = value; }
		}

        /// <summary>
        /// Int64, matching the unboxing cast in ConvertEntity.
        /// </summary>
        public virtual long AutoID
		{
			get { return _autoid; }
			set { _autoid = value; }
		}

        public virtual string CardID
		{
			get { return _cardid; }
			set { _cardid = value; }
		}

        public virtual string CardNo
		{
			get { return _cardno; }
			set { _cardno = value; }
		}

        public virtual string NumNo
		{
			get { return _numno; }
			set { _numno = value; }
		}

        public virtual string UserNo
		{
			get { return _userno; }
			set { _userno = value; }
		}

        public virtual string FstName
		{
			get { return _fstname; }
			set { _fstname = value; }
		}

        public virtual int CardStatus
		{
			get { return _cardstatus; }
			set { _cardstatus = value; }
		}

        public virtual string CardStatusStr
		{
			get { return _cardstatusstr; }
			set { _cardstatusstr = value; }
		}

        public virtual int ParkCardTypeID
		{
			get { return _parkcardtypeid; }
			set { _parkcardtypeid = value; }
		}

        public virtual string ParkCardTypeStr
		{
			get { return _parkcardtypestr; }
			set { _parkcardtypestr = value; }
		}

        public virtual DateTime? ExpiryDate
		{
			get { return _expirydate; }
			set { _expirydate = value; }
		}

        public virtual string Issuer
		{
			get { return _issuer; }
			set { _issuer = value; }
		}

        public virtual DateTime IssueDateTime
		{
			get { return _issuedatetime; }
			set { _issuedatetime = value; }
		}

        public virtual bool AllGrant
		{
			get { return _allgrant; }
			set { _allgrant = value; }
		}

        public virtual int GrantID
		{
			get { return _grantid; }
			set { _grantid = value; }
		}

        public virtual string RelateCardID
		{
			get { return _relatecardid; }
			set { _relatecardid = value; }
		}

        public virtual string RelateNumNo
		{
			get { return _relatenumno; }
			set { _relatenumno = value; }
		}

        public virtual int CardMaterial
		{
			get { return _cardmaterial; }
			set { _cardmaterial = value; }
		}

        public virtual string CardGroupTypeStr
		{
			get { return _cardgrouptypestr; }
			set { _cardgrouptypestr = value; }
		}

        public virtual string GroupName
		{
			get { return _groupname; }
			set { _groupname = value; }
		}

        public virtual string TariffName
		{
			get { return _tariffname; }
			set { _tariffname = value; }
		}

        public virtual string ParkingArea
		{
			get { return _parkingarea; }
			set { _parkingarea = value; }
		}

        public virtual string CardMaterialStr
		{
			get { return _cardmaterialstr; }
			set { _cardmaterialstr = value; }
		}

        public virtual bool HasBasement
		{
			get { return _hasbasement; }
			set { _hasbasement = value; }
		}

        public virtual DateTime? BasementExpiry
		{
			get { return _basementexpiry; }
			set { _basementexpiry = value; }
		}

        public virtual string ParkGrantName
		{
			get { return _parkgrantname; }
			set { _parkgrantname = value; }
		}

        /// <summary>
        /// Non-nullable, so an unloaded value reads as DateTime.MinValue rather than null, unlike
        /// ExpiryDate.
        /// </summary>
        public virtual DateTime AcssExpiryDate
		{
			get { return _acssexpirydate; }
			set { _acssexpirydate = value; }
		}

        public virtual bool AcssAllGrant
		{
			get { return _acssallgrant; }
			set { _acssallgrant = value; }
		}

        public virtual int AcssCardTypeID
		{
			get { return _acsscardtypeid; }
			set { _acsscardtypeid = value; }
		}

        public virtual int AcssGrantID
		{
			get { return _acssgrantid; }
			set { _acssgrantid = value; }
		}

        public virtual string AcssCardTypeStr
		{
			get { return _acsscardtypestr; }
			set { _acsscardtypestr = value; }
		}

        public virtual string AcssGrantName
		{
			get { return _acssgrantname; }
			set { _acssgrantname = value; }
		}

        /// <summary>
        /// Auto-property with no field above. ConvertEntity sets it from GateCardTypeID and gives 0
        /// when that column is absent.
        /// </summary>
        public virtual int GateCardTypeID { get; set; }

        public virtual string GateCardTypeStr { get; set; }

        public virtual DateTime GStartDate
		{
			get { return _gstartdate; }
			set { _gstartdate = value; }
		}

        public virtual DateTime GExpiryDate
		{
			get { return _gexpirydate; }
			set { _gexpirydate = value; }
		}

        public virtual bool GAllGrant
		{
			get { return _gallgrant; }
			set { _gallgrant = value; }
		}

        public virtual int GGrantID
		{
			get { return _ggrantid; }
			set { _ggrantid = value; }
		}

        public virtual string GGrantName
		{
			get { return _ggrantname; }
			set { _ggrantname = value; }
		}

        public virtual int DeptID
		{
			get { return _deptid; }
			set { _deptid = value; }
		}

        public virtual string SndName
		{
			get { return _sndname; }
			set { _sndname = value; }
		}

        public virtual int Gender
		{
			get { return _gender; }
			set { _gender = value; }
		}

        public virtual DateTime Birthday
		{
			get { return _birthday; }
			set { _birthday = value; }
		}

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

        public virtual int RoomID
		{
			get { return _roomid; }
			set { _roomid = value; }
		}

        public virtual string CarDot
		{
			get { return _cardot; }
			set { _cardot = value; }
		}

        public virtual string DeptName
		{
			get { return _deptname; }
			set { _deptname = value; }
		}

        public virtual string DutyName
		{
			get { return _dutyname; }
			set { _dutyname = value; }
		}

        public virtual string PostName
		{
			get { return _postname; }
			set { _postname = value; }
		}

        public virtual int FloorNo
		{
			get { return _floorno; }
			set { _floorno = value; }
		}

        public virtual string Room
		{
			get { return _room; }
			set { _room = value; }
		}

        public virtual int RoomNo
		{
			get { return _roomno; }
			set { _roomno = value; }
		}

        public virtual string DoorPlate
		{
			get { return _doorplate; }
			set { _doorplate = value; }
		}

        public virtual int CellID
		{
			get { return _cellid; }
			set { _cellid = value; }
		}

        public virtual DateTime StartDateTime
		{
			get { return _startdatetime; }
			set { _startdatetime = value; }
		}

        public virtual int CarID
		{
			get { return _carid; }
			set { _carid = value; }
		}

        public virtual string LicensePlateNo
		{
			get { return _licenseplateno; }
			set { _licenseplateno = value; }
		}

        public virtual string LicensePlateNo2
		{
			get { return _licenseplateno2; }
			set { _licenseplateno2 = value; }
		}

        public virtual int CarType
		{
			get { return _cartype; }
			set { _cartype = value; }
		}

        public virtual int BrandID
		{
			get { return _brandid; }
			set { _brandid = value; }
		}

        public virtual int ColorID
		{
			get { return _colorid; }
			set { _colorid = value; }
		}

        public virtual string RelateCardNo
		{
			get { return _relatecardno; }
			set { _relatecardno = value; }
		}

        public virtual int CardGroupType
		{
			get { return _cardgrouptype; }
			set { _cardgrouptype = value; }
		}

        /// <summary>
        /// Nullable, unlike the other ID properties: null when TimeGroupID was not loaded.
        /// </summary>
        public virtual int? TimeGroupID
		{
			get { return _timegroupid; }
			set { _timegroupid = value; }
		}

        public virtual string Psw
		{
			get { return _psw; }
			set { _psw = value; }
		}

        public virtual bool HasPsw
		{
			get { return _haspsw; }
			set { _haspsw = value; }
		}

        public virtual int OutnumberChargeCarType
        {
            get { return _outnumberChargeCarType; }
            set { _outnumberChargeCarType = value; }
        }

        public virtual int NormalChargeCarType
        {
            get { return _normalChargeCarType; }
            set { _normalChargeCarType = value; }
        }

        public virtual string CarTypeName
        {
            get { return _carTypeName; }
            set { _carTypeName = value; }
        }

        /// <summary>
        /// Loaded only if the AcssGrantStr key exists; otherwise stays null on a fresh instance.
        /// </summary>
        public virtual string AcssGrantStr
        {
            get { return _acssGrantStr; }
            set { _acssGrantStr = value; }
        }

        /// <summary>
        /// Not virtual, unlike its neighbours, so a subclass cannot override it.
        /// </summary>
        public int UserID { get; set; }

        public virtual int AcssCounsGrantID { get; set; }

        public virtual string AcssCounsGrantName { get; set; }

        public virtual bool AcssAllCounsGrant { get; set; }

        public virtual string ParkLotName { get; set; }

        public virtual string ClearReason { get; set; }

        /// <summary>
        /// Untouched by ConvertEntity when the key is absent. DBNull yields an empty string.
        /// </summary>
        public virtual string UserRemark { get; set; }

        /// <summary>
        /// 车卡人关系
        ///</summary>
        public string EntrancePersonType { get; set; }

        /// <summary>
        /// Loaded from FaceStrategyAllowID as the last step of ConvertEntity. Stays 0 when missing
        /// or not an integer string.
        /// </summary>
        public virtual int FaceStrategyAllowID { get; set; }
        /// <summary>
        /// Loaded early in ConvertEntity, right after GroupName, from the CounsGrantIDStr column
        /// via a plain string cast.
        /// </summary>
        public virtual string CounsGrantIDStr { get; set; }


        #endregion
    }
}
