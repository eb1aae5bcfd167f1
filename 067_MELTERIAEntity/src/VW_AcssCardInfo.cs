/*
 * Maps one row of card, cardholder and grant data into a flat serializable object. The IDataReader
 * constructor and GetList turn each row into a Hashtable keyed by column name, replacing DBNull
 * with null, and ConvertEntity reads that table. Because a missing key also reads as null, each
 * plain null check covers both an absent column and a database null, substituting an empty string,
 * 0, false or, for the three card dates, the current time. Only CounsGrantID, CounsGrantName and
 * AllCounsGrant are set inside try/catch; any other conversion failure throws out of ConvertEntity
 * and its caller.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
namespace MELTERIA.Entity
{
    /// <summary>
    /// 空间对象: VW_AcssCardInfo
    /// 数据库视图：VW_AcssCardInfo
    /// </summary>
    [Serializable]
    public class VW_AcssCardInfo
    {
        // Door of the grant row (-1: every door), read by ALROREN.Monitor.
        public virtual int DoorNo { get; set; }

        /// <summary>
        /// All fields keep type defaults: null strings, 0, false, DateTime.MinValue and a null
        /// Birthday; no empty-string or current-time substitution happens here.
        /// </summary>
        public VW_AcssCardInfo()
        {

        }

        /// <summary>
        /// The table must already hold null instead of DBNull: a DBNull passes the null checks, so
        /// a numeric or boolean column holding it makes Convert throw InvalidCastException, while
        /// string columns become "". Keys are matched case-sensitively, so a column named cardno
        /// would read as null.
        /// </summary>
        public VW_AcssCardInfo(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// Reads only the row the reader is currently on; Read must have been called first.
        /// </summary>
        public VW_AcssCardInfo(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                object value = dr[i];
                // Mapping DBNull to null here lets ConvertEntity's == null tests treat a database
                // null like an absent column; a repeated column name makes Add throw.
                ht.Add(dr.GetName(i), value == DBNull.Value ? null : value);
            }
            ConvertEntity(ht);
        }

        /// <summary>
        /// Builds one object per row in row order with the same DBNull-to-null mapping; an empty
        /// table returns an empty list, and a row that fails conversion aborts the whole call.
        /// </summary>
        public static IList<VW_AcssCardInfo> GetList(DataTable dt)
        {
            IList<VW_AcssCardInfo> list = new List<VW_AcssCardInfo>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn column in dt.Columns)
                {
                    object value = dt.Rows[i][column.ColumnName];
                    ht.Add(column.ColumnName, value == DBNull.Value ? null : value);
                }
                list.Add(new VW_AcssCardInfo(ht));
            }
            return list;
        }

        /// <summary>
        /// Each listed field is reassigned on every call except Birthday and the three CounsGrant
        /// values, which keep their earlier values when the column is null or fails to convert, so
        /// calling this again on a used object can leave those from the earlier data.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            #region 私有成员赋值
            // A missing or null column gives ""; any other value is stored as its ToString text,
            // so a numeric CardNo of 1001 becomes "1001".
            _cardno = dr["CardNo"] == null ? string.Empty : dr["CardNo"].ToString();
            _cardid = dr["CardID"] == null ? string.Empty : dr["CardID"].ToString();
            _numno = dr["NumNo"] == null ? string.Empty : dr["NumNo"].ToString();
            _fstname = dr["FstName"] == null ? string.Empty : dr["FstName"].ToString();
            _sndname = dr["SndName"] == null ? string.Empty : dr["SndName"].ToString();
            _cardmaterialname = dr["CardMaterialName"] == null ? string.Empty : dr["CardMaterialName"].ToString();
            // Convert.ToInt32 accepts numeric types and numeric text; a decimal is rounded to
            // even, so 2.5 gives 2, while text such as "abc" throws FormatException, which is not
            // caught.
            _cardstatus = dr["CardStatus"] == null ? 0 : Convert.ToInt32(dr["CardStatus"]);
            _cardtypename = dr["CardTypeName"] == null ? string.Empty : dr["CardTypeName"].ToString();
            _cardstatusname = dr["CardStatusName"] == null ? string.Empty : dr["CardStatusName"].ToString();
            // Convert.ToString turns null into "", so a missing, null or whitespace-only
            // IssueDateTime becomes DateTime.Now at conversion time; any other value must be a
            // DateTime or date text, or Convert.ToDateTime throws.
            _issuedatetime = (string.IsNullOrWhiteSpace(Convert.ToString(dr["IssueDateTime"])) == true ? DateTime.Now : Convert.ToDateTime(dr["IssueDateTime"]));
            // StartDateTime and ExpiryDate follow the IssueDateTime rule; each reads DateTime.Now
            // separately, so defaulted values can differ by a few ticks.
            _startdatetime = (string.IsNullOrWhiteSpace(Convert.ToString(dr["StartDateTime"])) == true ? DateTime.Now : Convert.ToDateTime(dr["StartDateTime"]));
            // CardMaterial and the other int columns default to 0 when null, so a 0 here cannot
            // tell a null column from a stored 0.
            _cardmaterial = dr["CardMaterial"] == null ? 0 : Convert.ToInt32(dr["CardMaterial"]);
            _cardtypeid = dr["CardTypeID"] == null ? 0 : Convert.ToInt32(dr["CardTypeID"]);
            _expirydate = (string.IsNullOrWhiteSpace(Convert.ToString(dr["ExpiryDate"])) == true ? DateTime.Now : Convert.ToDateTime(dr["ExpiryDate"]));
            _grantid = dr["GrantID"] == null ? 0 : Convert.ToInt32(dr["GrantID"]);
            _grantStr = dr["GrantStr"] == null ? string.Empty : dr["GrantStr"].ToString();
            _grantname = dr["GrantName"] == null ? string.Empty : dr["GrantName"].ToString();
            // Convert.ToBoolean(object) takes a bool, a number (nonzero is true, so 1 gives true)
            // or the text "True"/"False"; other text throws.
            _allgrant = dr["AllGrant"] == null ? false : Convert.ToBoolean(dr["AllGrant"]);
            _usergroupid = dr["UserGroupID"] == null ? 0 : Convert.ToInt32(dr["UserGroupID"]);
            _holidaylevel = dr["HolidayLevel"] == null ? 0 : Convert.ToInt32(dr["HolidayLevel"]);
            // HasPsw goes through ToString first, so a numeric 1 becomes "1" and throws
            // FormatException, while a bool true becomes "True" and parses; AllGrant and
            // IsMasterCard accept numbers because they convert the object directly.
            _haspsw = dr["HasPsw"] == null ? false : Convert.ToBoolean(dr["HasPsw"].ToString());
            _psw = dr["Psw"] == null ? string.Empty : dr["Psw"].ToString();
            _controllerno = dr["ControllerNo"] == null ? string.Empty : dr["ControllerNo"].ToString();
            _ismastercard = dr["IsMasterCard"] == null ? false : Convert.ToBoolean(dr["IsMasterCard"]);
            _deptid = dr["DeptID"] == null ? 0 : Convert.ToInt32(dr["DeptID"]);
            _gender = dr["Gender"] == null ? 0 : Convert.ToInt32(dr["Gender"]);
            // Birthday is only assigned when a value is present; otherwise it keeps its current
            // value, null on a new object, rather than getting a default.
            if (dr["Birthday"] != null)
            {
                // The value goes through text, so its ToString output is parsed with the current
                // culture's date format.
                this._birthday = Convert.ToDateTime(dr["Birthday"].ToString());
            }
            _identitytype = dr["IdentityType"] == null ? 0 : Convert.ToInt32(dr["IdentityType"]);
            _identityno = dr["IdentityNo"] == null ? string.Empty : dr["IdentityNo"].ToString();
            _dutyid = dr["DutyID"] == null ? 0 : Convert.ToInt32(dr["DutyID"]);
            _postid = dr["PostID"] == null ? 0 : Convert.ToInt32(dr["PostID"]);
            _homephone = dr["HomePhone"] == null ? string.Empty : dr["HomePhone"].ToString();
            _mobile = dr["Mobile"] == null ? string.Empty : dr["Mobile"].ToString();
            _homeaddr = dr["HomeAddr"] == null ? string.Empty : dr["HomeAddr"].ToString();
            _homepcode = dr["HomePCode"] == null ? string.Empty : dr["HomePCode"].ToString();
            _companyname = dr["CompanyName"] == null ? string.Empty : dr["CompanyName"].ToString();
            _officephone = dr["OfficePhone"] == null ? string.Empty : dr["OfficePhone"].ToString();
            _companyaddr = dr["CompanyAddr"] == null ? string.Empty : dr["CompanyAddr"].ToString();
            _companypcode = dr["CompanyPCode"] == null ? string.Empty : dr["CompanyPCode"].ToString();
            _email = dr["Email"] == null ? string.Empty : dr["Email"].ToString();
            _sosname = dr["SOSName"] == null ? string.Empty : dr["SOSName"].ToString();
            _sosphone = dr["SOSPhone"] == null ? string.Empty : dr["SOSPhone"].ToString();
            _sosaddr = dr["SOSAddr"] == null ? string.Empty : dr["SOSAddr"].ToString();
            // BankID is parsed from text, so a value such as decimal 3.0 (text "3.0") throws
            // instead of converting.
            _bankid = dr["BankID"] == null ? 0 : Convert.ToInt32(dr["BankID"].ToString());
            _account = dr["Account"] == null ? string.Empty : dr["Account"].ToString();
            _userstatus = dr["UserStatus"] == null ? 0 : Convert.ToInt32(dr["UserStatus"]);
            _expr1 = dr["Expr1"] == null ? string.Empty : dr["Expr1"].ToString();
            _cardot = dr["CarDot"] == null ? string.Empty : dr["CarDot"].ToString();
            _roomid = dr["RoomID"] == null ? 0 : Convert.ToInt32(dr["RoomID"]);
            _userno = dr["UserNo"] == null ? string.Empty : dr["UserNo"].ToString();
            // A missing or null DoorNo becomes 0, not -1.
            DoorNo = dr["DoorNo"] == null ? 0 : Convert.ToInt32(dr["DoorNo"]);
            // CounsGrantIDStr has only a null check and no try/catch; any non-null value is stored
            // as its text.
            CounsGrantIDStr = dr["CounsGrantIDStr"] == null ? string.Empty : dr["CounsGrantIDStr"].ToString();
            try
            {
                // A null value (missing or DBNull) makes ToString throw NullReferenceException,
                // and non-integer text throws FormatException; both are swallowed, so CounsGrantID
                // keeps its previous value, 0 on a new object.
                CounsGrantID = Convert.ToInt32(dr["CounsGrantID"].ToString());
            }
            catch (Exception ex)
            {
            }
            try
            {
                // The same rule applies to CounsGrantName: null leaves the previous name, which is
                // null on a new object, not "" as with the other strings.
                CounsGrantName = dr["CounsGrantName"].ToString();
            }
            catch (Exception ex)
            {
            }
            try
            {
                // AllCounsGrant parses the text as HasPsw does, so only "True"/"False" work;
                // anything else, including null, keeps the previous flag.
                AllCounsGrant = Convert.ToBoolean(dr["AllCounsGrant"].ToString());
            }
            catch (Exception ex)
            {
            }
            #endregion
        }
        #region 属性
        #region CardNo
        /// <summary>
        /// CardNo:
        /// </summary>		
        private string _cardno;
        public virtual string CardNo
        {
            get { return _cardno; }
            set { _cardno = value; }
        }
        #endregion
        #region CardID
        /// <summary>
        /// CardID:
        /// </summary>		
        private string _cardid;
        public virtual string CardID
        {
            get { return _cardid; }
            set { _cardid = value; }
        }
        #endregion
        #region NumNo
        /// <summary>
        /// NumNo:
        /// </summary>		
        private string _numno;
        public virtual string NumNo
        {
            get { return _numno; }
            set { _numno = value; }
        }
        #endregion
        #region FstName
        /// <summary>
        /// FstName:
        /// </summary>		
        private string _fstname;
        public virtual string FstName
        {
            get { return _fstname; }
            set { _fstname = value; }
        }
        #endregion
        #region SndName
        /// <summary>
        /// SndName:
        /// </summary>		
        private string _sndname;
        public virtual string SndName
        {
            get { return _sndname; }
            set { _sndname = value; }
        }
        #endregion
        #region CardMaterialName
        /// <summary>
        /// CardMaterialName:
        /// </summary>		
        private string _cardmaterialname;
        public virtual string CardMaterialName
        {
            get { return _cardmaterialname; }
            set { _cardmaterialname = value; }
        }
        #endregion
        #region CardStatus
        /// <summary>
        /// CardStatus:
        /// </summary>		
        private int _cardstatus;
        public virtual int CardStatus
        {
            get { return _cardstatus; }
            set { _cardstatus = value; }
        }
        #endregion
        #region CardTypeName
        /// <summary>
        /// CardTypeName:
        /// </summary>		
        private string _cardtypename;
        public virtual string CardTypeName
        {
            get { return _cardtypename; }
            set { _cardtypename = value; }
        }
        #endregion
        #region CardStatusName
        /// <summary>
        /// CardStatusName:
        /// </summary>		
        private string _cardstatusname;
        public virtual string CardStatusName
        {
            get { return _cardstatusname; }
            set { _cardstatusname = value; }
        }
        #endregion
        #region IssueDateTime
        /// <summary>
        /// IssueDateTime:
        /// </summary>		
        private DateTime _issuedatetime;
        public virtual DateTime IssueDateTime
        {
            get { return _issuedatetime; }
            set { _issuedatetime = value; }
        }
        #endregion
        #region StartDateTime
        /// <summary>
        /// StartDateTime:
        /// </summary>		
        private DateTime _startdatetime;
        public virtual DateTime StartDateTime
        {
            get { return _startdatetime; }
            set { _startdatetime = value; }
        }
        #endregion
        #region CardMaterial
        /// <summary>
        /// CardMaterial:
        /// </summary>		
        private int _cardmaterial;
        public virtual int CardMaterial
        {
            get { return _cardmaterial; }
            set { _cardmaterial = value; }
        }
        #endregion
        #region CardTypeID
        /// <summary>
        /// CardTypeID:
        /// </summary>		
        private int _cardtypeid;
        public virtual int CardTypeID
        {
            get { return _cardtypeid; }
            set { _cardtypeid = value; }
        }
        #endregion
        #region Expirydate
        /// <summary>
        /// Expirydate:
        /// </summary>		
        private DateTime _expirydate;
        public virtual DateTime ExpiryDate
        {
            get { return _expirydate; }
            set { _expirydate = value; }
        }
        #endregion
        #region GrantID
        /// <summary>
        /// GrantID:
        /// </summary>		
        private int _grantid;
        public virtual int GrantID
        {
            get { return _grantid; }
            set { _grantid = value; }
        }
        public virtual int CounsGrantID { get; set; }
        #endregion
        #region GrantName
        /// <summary>
        /// GrantName:
        /// </summary>		
        private string _grantname;
        public virtual string GrantName
        {
            get { return _grantname; }
            set { _grantname = value; }
        }
        public virtual string CounsGrantName { get; set; }
        #endregion
        #region AllGrant
        /// <summary>
        /// AllGrant:
        /// </summary>		
        private bool _allgrant;
        public virtual bool AllGrant
        {
            get { return _allgrant; }
            set { _allgrant = value; }
        }
        public virtual bool AllCounsGrant { get; set; }
        #endregion
        #region UserGroupID
        /// <summary>
        /// UserGroupID:
        /// </summary>		
        private int _usergroupid;
        public virtual int UserGroupID
        {
            get { return _usergroupid; }
            set { _usergroupid = value; }
        }
        #endregion
        #region HolidayLevel
        /// <summary>
        /// HolidayLevel:
        /// </summary>		
        private int _holidaylevel;
        public virtual int HolidayLevel
        {
            get { return _holidaylevel; }
            set { _holidaylevel = value; }
        }
        #endregion
        #region HasPsw
        /// <summary>
        /// HasPsw:
        /// </summary>		
        private bool _haspsw;
        public virtual bool HasPsw
        {
            get { return _haspsw; }
            set { _haspsw = value; }
        }
        #endregion
        #region Psw
        /// <summary>
        /// Psw:
        /// </summary>		
        private string _psw;
        public virtual string Psw
        {
            get { return _psw; }
            set { _psw = value; }
        }
        #endregion
        #region ControllerNo
        /// <summary>
        /// ControllerNo:
        /// </summary>		
        private string _controllerno;
        public virtual string ControllerNo
        {
            get { return _controllerno; }
            set { _controllerno = value; }
        }
        #endregion
        #region IsMasterCard
        /// <summary>
        /// IsMasterCard:
        /// </summary>		
        private bool _ismastercard;
        public virtual bool IsMasterCard
        {
            get { return _ismastercard; }
            set { _ismastercard = value; }
        }
        #endregion
        #region DeptID
        /// <summary>
        /// DeptID:
        /// </summary>		
        private int _deptid;
        public virtual int DeptID
        {
            get { return _deptid; }
            set { _deptid = value; }
        }
        #endregion
        #region Gender
        /// <summary>
        /// Gender:
        /// </summary>		
        private int _gender;
        public virtual int Gender
        {
            get { return _gender; }
            set { _gender = value; }
        }
        #endregion
        #region Birthday
        /// <summary>
        /// Birthday:
        /// </summary>		
        private DateTime? _birthday;
        public virtual DateTime? Birthday
        {
            get { return _birthday; }
            set { _birthday = value; }
        }
        #endregion
        #region IdentityType
        /// <summary>
        /// IdentityType:
        /// </summary>		
        private int _identitytype;
        public virtual int IdentityType
        {
            get { return _identitytype; }
            set { _identitytype = value; }
        }
        #endregion
        #region IdentityNo
        /// <summary>
        /// IdentityNo:
        /// </summary>		
        private string _identityno;
        public virtual string IdentityNo
        {
            get { return _identityno; }
            set { _identityno = value; }
        }
        #endregion
        #region DutyID
        /// <summary>
        /// DutyID:
        /// </summary>		
        private int _dutyid;
        public virtual int DutyID
        {
            get { return _dutyid; }
            set { _dutyid = value; }
        }
        #endregion
        #region PostID
        /// <summary>
        /// PostID:
        /// </summary>		
        private int _postid;
        public virtual int PostID
        {
            get { return _postid; }
            set { _postid = value; }
        }
        #endregion
        #region HomePhone
        /// <summary>
        /// HomePhone:
        /// </summary>		
        private string _homephone;
        public virtual string HomePhone
        {
            get { return _homephone; }
            set { _homephone = value; }
        }
        #endregion
        #region Mobile
        /// <summary>
        /// Mobile:
        /// </summary>		
        private string _mobile;
        public virtual string Mobile
        {
            get { return _mobile; }
            set { _mobile = value; }
        }
        #endregion
        #region HomeAddr
        /// <summary>
        /// HomeAddr:
        /// </summary>		
        private string _homeaddr;
        public virtual string HomeAddr
        {
            get { return _homeaddr; }
            set { _homeaddr = value; }
        }
        #endregion
        #region HomePCode
        /// <summary>
        /// HomePCode:
        /// </summary>		
        private string _homepcode;
        public virtual string HomePCode
        {
            get { return _homepcode; }
            set { _homepcode = value; }
        }
        #endregion
        #region CompanyName
        /// <summary>
        /// CompanyName:
        /// </summary>		
        private string _companyname;
        public virtual string CompanyName
        {
            get { return _companyname; }
            set { _companyname = value; }
        }
        #endregion
        #region OfficePhone
        /// <summary>
        /// OfficePhone:
        /// </summary>		
        private string _officephone;
        public virtual string OfficePhone
        {
            get { return _officephone; }
            set { _officephone = value; }
        }
        #endregion
        #region CompanyAddr
        /// <summary>
        /// CompanyAddr:
        /// </summary>		
        private string _companyaddr;
        public virtual string CompanyAddr
        {
            get { return _companyaddr; }
            set { _companyaddr = value; }
        }
        #endregion
        #region CompanyPCode
        /// <summary>
        /// CompanyPCode:
        /// </summary>		
        private string _companypcode;
        public virtual string CompanyPCode
        {
            get { return _companypcode; }
            set { _companypcode = value; }
        }
        #endregion
        #region Email
        /// <summary>
        /// Email:
        /// </summary>		
        private string _email;
        public virtual string Email
        {
            get { return _email; }
            set { _email = value; }
        }
        #endregion
        #region SOSName
        /// <summary>
        /// SOSName:
        /// </summary>		
        private string _sosname;
        public virtual string SOSName
        {
            get { return _sosname; }
            set { _sosname = value; }
        }
        #endregion
        #region SOSPhone
        /// <summary>
        /// SOSPhone:
        /// </summary>		
        private string _sosphone;
        public virtual string SOSPhone
        {
            get { return _sosphone; }
            set { _sosphone = value; }
        }
        #endregion
        #region SOSAddr
        /// <summary>
        /// SOSAddr:
        /// </summary>		
        private string _sosaddr;
        public virtual string SOSAddr
        {
            get { return _sosaddr; }
            set { _sosaddr = value; }
        }
        #endregion
        #region BankID
        /// <summary>
        /// BankID:
        /// </summary>		
        private int _bankid;
        public virtual int BankID
        {
            get { return _bankid; }
            set { _bankid = value; }
        }
        #endregion
        #region Account
        /// <summary>
        /// Account:
        /// </summary>		
        private string _account;
        public virtual string Account
        {
            get { return _account; }
            set { _account = value; }
        }
        #endregion
        #region UserStatus
        /// <summary>
        /// UserStatus:
        /// </summary>		
        private int _userstatus;
        public virtual int UserStatus
        {
            get { return _userstatus; }
            set { _userstatus = value; }
        }
        #endregion
        #region Expr1
        /// <summary>
        /// Expr1:
        /// </summary>		
        private string _expr1;
        public virtual string Expr1
        {
            get { return _expr1; }
            set { _expr1 = value; }
        }
        #endregion
        #region CarDot
        /// <summary>
        /// CarDot:
        /// </summary>		
        private string _cardot;
        public virtual string CarDot
        {
            get { return _cardot; }
            set { _cardot = value; }
        }
        #endregion
        #region RoomID
        /// <summary>
        /// RoomID:
        /// </summary>		
        private int _roomid;
        public virtual int RoomID
        {
            get { return _roomid; }
            set { _roomid = value; }
        }
        #endregion
        #region StateInfo
        /// <summary>
        /// StateInfo:
        /// </summary>		
        public string StateInfo { get; set; }

        #endregion
        #region UserNo
        /// <summary>
        /// UserNo:
        /// </summary>		
        private string _userno;
        public virtual string UserNo
        {
            get { return _userno; }
            set { _userno = value; }
        }
        #endregion
        #region GrantStr
        /// <summary>
        /// GrantStr:
        /// </summary>		
        private string _grantStr;
        public virtual string GrantStr
        {
            get { return _grantStr; }
            set { _grantStr = value; }
        }

        /// <summary>
        /// Set from the CounsGrantIDStr column text, or "" when that column is null; unlike
        /// CounsGrantID, it is reset on every ConvertEntity call.
        /// </summary>
        public virtual string CounsGrantIDStr { get; set; }
        #endregion
        #endregion
    }
}
