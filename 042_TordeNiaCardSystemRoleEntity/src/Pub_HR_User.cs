/*
 * Builds user records from database rows. GetList copies each DataTable row into a Hashtable keyed
 * by column name, and the IDataReader constructor does the same for the reader's current row. Both
 * hand that table to ConvertEntity, which fills one field per column. ConvertEntity wraps nearly
 * every column in its own try/catch, so a missing column, a DBNull or a value that will not
 * convert leaves that field as it was instead of failing the whole record. The properties are
 * plain get/set pairs over those fields. No code here sets DeptName.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;

namespace TordeNia.CardSystem.Role.Entity
{
    /// <summary>
    /// 内部用户信息
    /// </summary>
    [Serializable]
    public class Pub_HR_User
    {
        /// <summary>
        /// Leaves every field at its type default: 0 for the integers, null for the strings,
        /// Birthday and Photo, and DateTime.MinValue for the non-nullable dates.
        /// </summary>
        public Pub_HR_User()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dr"></param>
        public Pub_HR_User(Hashtable dr)
        {
            // ConvertEntity asks for keys by exact column name. Reading a key the table lacks
            // returns null from the Hashtable indexer, and ConvertEntity handles that per field.
            ConvertEntity(dr);
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dr"></param>
        public Pub_HR_User(IDataReader dr)
        {
            // The Hashtable uses its default comparer, so string keys are matched
            // case-sensitively. A column returned as "autoid" would not fill AutoID.
            Hashtable dtHastable = new Hashtable();
            // Copies only the row the reader is positioned on. This constructor never calls Read,
            // so moving the reader is the caller's job.
            for (int i = 0; i < dr.FieldCount; i++)
            {
                // Add throws ArgumentException if two result columns share a name, and nothing
                // here catches it. A query that returns equal column names from joined tables
                // needs aliases. NULL values are stored as DBNull.Value, not as null.
                dtHastable.Add(dr.GetName(i), dr[i]);
            }
            // Because NULL columns arrive as DBNull.Value, the != null checks inside ConvertEntity
            // do not filter them out.
            ConvertEntity(dtHastable);
        }

        /// <summary>
        /// 将DataTable转换成实体类
        /// </summary>
        /// <param name="dt">数据表</param>
        /// <returns>实体类</returns>
        public static IList<Pub_HR_User> GetList(DataTable dt)
        {
            // An empty table yields an empty list, never null.
            IList<Pub_HR_User> tEntity = new List<Pub_HR_User>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Each row gets a fresh Hashtable, so a column value from one row cannot carry
                // over into the next entity.
                Hashtable dtHastable = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Each value is fetched by column name and stored under that same name. This
                    // is the key ConvertEntity will later look up.
                    dtHastable.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                // Every row goes through the Hashtable constructor, so the same per-field
                // fallbacks apply as for a reader row.
                tEntity.Add(new Pub_HR_User(dtHastable));
            }
            return tEntity;
        }

        /// <summary>
        /// 转换成实体类
        /// </summary>
        /// <param name="dr">数据库结构的hashtable</param>
        public void ConvertEntity(Hashtable dr)
        {
            // Each assignment has its own try/catch, so one bad column cannot stop the rest.
            // Numeric and date columns go through ToString and then Convert. A missing key gives
            // null and ToString throws; a DBNull gives "" and Convert throws FormatException.
            // Either way the field keeps its previous value. For example, a DBNull AutoID leaves
            // _autoid at 0 on a new object, but at its old value when ConvertEntity is called
            // again on an existing one.
            try
            {
                _autoid = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch { }
            try
            {
                // A direct string cast treats the two empty cases differently. An absent key casts
                // null to null and overwrites _userno, while a DBNull throws InvalidCastException
                // and leaves the old value. The other string fields cast this way below follow the
                // same rule.
                _userno = (string)dr["UserNo"];
            }
            catch { }
            //增加OrgID变量
            int _OrgID = 0;
            // Unlike its neighbours, OrgID is reset rather than kept. No OrgID key, or text that
            // is not an integer, gives 0: for example "" from a DBNull, or "3.5".
            OrgID = dr.ContainsKey("OrgID") ? (int.TryParse(dr["OrgID"].ToString(), out _OrgID) ? _OrgID : 0) : 0;
            try
            {
                _deptid = Convert.ToInt32(dr["DeptID"].ToString());
            }
            catch { }
            try
            {
                _fstname = (string)dr["FstName"];
            }
            catch { }
            try
            {
                _sndname = (string)dr["SndName"];
            }
            catch { }
            try
            {
                // Parsing the text means a decimal-typed column fails. A value of 2.0m becomes
                // "2.0", which Convert.ToInt32 rejects, so Gender stays unchanged. The same holds
                // for every ToString-based integer field in this method.
                _gender = Convert.ToInt32(dr["Gender"].ToString());
            }
            catch { }
            try
            {
                // ToString and Convert.ToDateTime both use the current culture, so a DateTime
                // value survives the trip through text. A DBNull gives "" and fails, so on a new
                // object Birthday stays null, while the non-nullable dates below stay
                // DateTime.MinValue.
                _birthday = Convert.ToDateTime(dr["Birthday"].ToString());
            }
            catch { }
            try
            {
                // A text value such as " 1 " still parses, because the integer parse allows
                // surrounding spaces. A value like "1a" fails and keeps the old IdentityType.
                _identitytype = Convert.ToInt32(dr["IdentityType"].ToString());
            }
            catch { }
            try
            {
                _identityno = (string)dr["IdentityNo"];
            }
            catch { }
            try
            {
                _dutyid = Convert.ToInt32(dr["DutyID"].ToString());
            }
            catch { }
            try
            {
                _postid = Convert.ToInt32(dr["PostID"].ToString());
            }
            catch { }
            try
            {
                _homephone = (string)dr["HomePhone"];
            }
            catch { }
            try
            {
                _mobile = (string)dr["Mobile"];
            }
            catch { }
            try
            {
                _homeaddr = (string)dr["HomeAddr"];
            }
            catch { }
            try
            {
                _homepcode = (string)dr["HomePCode"];
            }
            catch { }
            try
            {
                _companyname = (string)dr["CompanyName"];
            }
            catch { }
            try
            {
                _officephone = (string)dr["OfficePhone"];
            }
            catch { }
            try
            {
                _companyaddr = (string)dr["CompanyAddr"];
            }
            catch { }
            try
            {
                _companypcode = (string)dr["CompanyPCode"];
            }
            catch { }
            try
            {
                _email = (string)dr["Email"];
            }
            catch { }
            try
            {
                _sosname = (string)dr["SOSName"];
            }
            catch { }
            try
            {
                _sosphone = (string)dr["SOSPhone"];
            }
            catch { }
            try
            {
                _sosaddr = (string)dr["SOSAddr"];
            }
            catch { }
            try
            {
                _bankid = Convert.ToInt32(dr["BankID"].ToString());
            }
            catch { }
            try
            {
                _account = (string)dr["Account"];
            }
            catch { }
            try
            {
                _userstatus = Convert.ToInt32(dr["UserStatus"].ToString());
            }
            catch { }
            try
            {
                _psw = (string)dr["Psw"];
            }
            catch { }
            try
            {
                // OperDateTime, CDateTime and LMDateTime follow the same text round trip as
                // Birthday. Because their fields are not nullable, a failure leaves
                // DateTime.MinValue rather than null.
                _operdatetime = Convert.ToDateTime(dr["OperDateTime"].ToString());
            }
            catch { }
            try
            {
                _remark = (string)dr["Remark"];
            }
            catch { }
            try
            {
                _coperid = Convert.ToInt32(dr["COperID"].ToString());
            }
            catch { }
            try
            {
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
            try
            {
                // The cast succeeds only if the column value already is a byte array. A DBNull
                // throws and leaves _photo unchanged, while an absent key sets it to null.
                _photo = (byte[])dr["Photo"];
            }
            catch { }
            try
            {
                _roomid = Convert.ToInt32(dr["RoomID"].ToString());
            }
            catch { }
            try
            {
                // CarDot follows the plain string-cast rule: an absent key gives null, and a
                // DBNull keeps the earlier value.
                _cardot = (string)dr["CarDot"];
            }
            catch { }
            try
            {
                _CitizenType = Convert.ToInt32(dr["CitizenType"].ToString());
            }
            catch { }
            try
            {
                _Census = (string)dr["Census"];
            }
            catch { }
            try
            {
                _EmployeeType = (string)dr["EmployeeType"];
            }
            catch { }
            try
            {
                _PropertyName = (string)dr["PropertyName"];
            }
            catch { }
            try
            {
                _PropertyId = (string)dr["PropertyId"];
            }
            catch { }
            try
            {
                _IdentityCategories = Convert.ToInt32(dr["IdentityCategories"].ToString());
            }
            catch { }
            try
            {
                // From here on the checks test for null, which catches only an absent key. A
                // DBNull passes the check, then makes Convert.ToInt32(object) throw
                // InvalidCastException. The catch absorbs that and leaves NationID unchanged.
                if (dr["NationID"] != null)
                {
                    // Converting the object itself, not its text, accepts boxed long or decimal
                    // values; decimals are rounded. A value outside the int range throws
                    // OverflowException, which is swallowed.
                    NationID = Convert.ToInt32(dr["NationID"]);
                }
            }
            catch { }
            try
            {
                if (dr["PhotoCollectType"] != null)
                {
                    PhotoCollectType = Convert.ToInt32(dr["PhotoCollectType"]);
                }
            }
            catch { }
            try
            {
                if (dr["IdentityExpireDate"] != null)
                {
                    // Convert.ToDateTime(object) passes a boxed DateTime through unchanged and
                    // parses a string with the current culture.
                    IdentityExpireDate = Convert.ToDateTime(dr["IdentityExpireDate"]);
                }
            }
            catch { }
            try
            {
                if (dr["CompanyCode"] != null)
                {
                    // ToString on a DBNull yields "". A NULL column therefore sets CompanyCode to
                    // an empty string instead of leaving it unchanged. IdLabel below behaves the
                    // same way.
                    CompanyCode = dr["CompanyCode"].ToString();
                }
            }
            catch { }
            try
            {
                if (dr["Country"] != null)
                {
                    // Country gets the same object conversion as NationID, so a NULL column keeps
                    // the previous value.
                    Country = Convert.ToInt32(dr["Country"]);
                }
            }
            catch { }
            try
            {
                if (dr["IdLabel"] != null)
                {
                    IdLabel = dr["IdLabel"].ToString();
                }
            }
            catch { }
            try
            {
                if (dr["SynchronousStatus"] != null)
                {
                    SynchronousStatus = Convert.ToInt32(dr["SynchronousStatus"]);
                }
            }
            catch { }
            //增加人员类型属性的绑定
            try
            {
                // There is no null check here. An absent key throws on ToString and is swallowed,
                // leaving the property unchanged, while a DBNull becomes "".
                this.EntrancePersonType = dr["EntrancePersonType"].ToString();
            }
            catch { }
        }

        /// <summary>
        /// ConvertEntity and the properties below share these backing fields. OrgID and the members
        /// after IdentityCategories are auto-properties with no field here.
        /// </summary>
        private int _autoid;

        private string _userno;
        //增加OrgID属性
        public int OrgID { get; set; }
        private int _deptid;
        private string _fstname;
        private string _sndname;
        private int _gender;
        /// <summary>
        /// This is the only nullable field, so Birthday reports null when no date was read. The
        /// other dates show DateTime.MinValue instead.
        /// </summary>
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
        private string _psw;
        private DateTime _operdatetime;
        private string _remark;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;
        private byte[] _photo;
        private int _roomid;
        private string _cardot;
        private int _CitizenType;
        private string _Census;
        private string _EmployeeType;
        private string _PropertyName;
        private string _PropertyId;
        private int _IdentityCategories;
        #region 属性

        /// <summary>
        /// 用户内部编号，[AutoID]
        /// </summary>
        public virtual int AutoID
        {
            // The setters do no checking. Setting a property after ConvertEntity simply replaces
            // the converted value.
            get { return _autoid; }
            set { _autoid = value; }
        }

        /// <summary>
        /// 用户编号，[UserNo]
        /// </summary>
        public virtual string UserNo
        {
            get { return _userno; }
            set { _userno = value; }
        }

        /// <summary>
        /// 部门编号，[DeptID]
        /// </summary>
        public virtual int DeptID
        {
            get { return _deptid; }
            set { _deptid = value; }
        }

        /// <summary>
        /// 姓，[FstName]
        /// </summary>
        public virtual string FstName
        {
            get { return _fstname; }
            set { _fstname = value; }
        }

        /// <summary>
        /// 名，[SndName]
        /// </summary>
        public virtual string SndName
        {
            get { return _sndname; }
            set { _sndname = value; }
        }

        /// <summary>
        /// 性别，[1-男，2-女]，[Gender]
        /// </summary>
        public virtual int Gender
        {
            get { return _gender; }
            set { _gender = value; }
        }

        /// <summary>
        /// 出生日期，[Birthday]
        /// </summary>
        public virtual DateTime? Birthday
        {
            // Returns null when no birthday was read, so callers need HasValue before using the
            // date.
            get { return _birthday; }
            set { _birthday = value; }
        }

        /// <summary>
        /// 证件类型，[1-身份证，9-其他]，[IdentityType]
        /// </summary>
        public virtual int IdentityType
        {
            get { return _identitytype; }
            set { _identitytype = value; }
        }

        /// <summary>
        /// 证件号码，[IdentityNo]
        /// </summary>
        public virtual string IdentityNo
        {
            get { return _identityno; }
            set { _identityno = value; }
        }

        /// <summary>
        /// 职务编号，[DutyID]
        /// </summary>
        public virtual int DutyID
        {
            get { return _dutyid; }
            set { _dutyid = value; }
        }

        /// <summary>
        /// 职位编号，[PostID]
        /// </summary>
        public virtual int PostID
        {
            get { return _postid; }
            set { _postid = value; }
        }

        /// <summary>
        /// 家庭电话，[HomePhone]
        /// </summary>
        public virtual string HomePhone
        {
            get { return _homephone; }
            set { _homephone = value; }
        }

        /// <summary>
        /// 手机，[Mobile]
        /// </summary>
        public virtual string Mobile
        {
            get { return _mobile; }
            set { _mobile = value; }
        }

        /// <summary>
        /// 家庭地址，[HomeAddr]
        /// </summary>
        public virtual string HomeAddr
        {
            get { return _homeaddr; }
            set { _homeaddr = value; }
        }

        /// <summary>
        /// 家庭邮编，[HomePCode]
        /// </summary>
        public virtual string HomePCode
        {
            get { return _homepcode; }
            set { _homepcode = value; }
        }

        /// <summary>
        /// 单位名称，[CompanyName]
        /// </summary>
        public virtual string CompanyName
        {
            get { return _companyname; }
            set { _companyname = value; }
        }

        /// <summary>
        /// 单位电话，[OfficePhone]
        /// </summary>
        public virtual string OfficePhone
        {
            get { return _officephone; }
            set { _officephone = value; }
        }

        /// <summary>
        /// 单位地址，[CompanyAddr]
        /// </summary>
        public virtual string CompanyAddr
        {
            get { return _companyaddr; }
            set { _companyaddr = value; }
        }

        /// <summary>
        /// 单位邮编，[CompanyPCode]
        /// </summary>
        public virtual string CompanyPCode
        {
            get { return _companypcode; }
            set { _companypcode = value; }
        }

        /// <summary>
        /// 电子邮件，[Email]
        /// </summary>
        public virtual string Email
        {
            get { return _email; }
            set { _email = value; }
        }

        /// <summary>
        /// 紧急情况联系人姓名，[SOSName]
        /// </summary>
        public virtual string SOSName
        {
            get { return _sosname; }
            set { _sosname = value; }
        }

        /// <summary>
        /// 紧急情况联系人电话，[SOSPhone]
        /// </summary>
        public virtual string SOSPhone
        {
            get { return _sosphone; }
            set { _sosphone = value; }
        }

        /// <summary>
        /// 紧急情况联系人地址，[SOSAddr]
        /// </summary>
        public virtual string SOSAddr
        {
            get { return _sosaddr; }
            set { _sosaddr = value; }
        }

        /// <summary>
        /// 银行编号，[BankID]
        /// </summary>
        public virtual int BankID
        {
            get { return _bankid; }
            set { _bankid = value; }
        }

        /// <summary>
        /// 帐号，[Account]
        /// </summary>
        public virtual string Account
        {
            get { return _account; }
            set { _account = value; }
        }

        /// <summary>
        /// 用户状态，[0-在职 9-下岗]，[UserStatus]
        /// </summary>
        public virtual int UserStatus
        {
            get { return _userstatus; }
            set { _userstatus = value; }
        }

        /// <summary>
        /// 登录密码，[Psw]
        /// </summary>
        public virtual string Psw
        {
            get { return _psw; }
            set { _psw = value; }
        }

        /// <summary>
        /// 操作时间，[OperDateTime]
        /// </summary>
        public virtual DateTime OperDateTime
        {
            get { return _operdatetime; }
            set { _operdatetime = value; }
        }

        /// <summary>
        /// 备注，[Remark]
        /// </summary>
        public virtual string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        /// <summary>
        /// 创建人编号，[COperID]
        /// </summary>
        public virtual int COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }

        /// <summary>
        /// 创建时间，[CDateTime]
        /// </summary>
        public virtual DateTime CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }

        /// <summary>
        /// 修改人编号，[LMOperID]
        /// </summary>
        public virtual int LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }

        /// <summary>
        /// 修改时间，[LMDateTime]
        /// </summary>
        public virtual DateTime LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }

        /// <summary>
        /// 用户照片，[Photo]
        /// </summary>
        public virtual byte[] Photo
        {
            get { return _photo; }
            set { _photo = value; }
        }

        /// <summary>
        /// 宿舍编号，[RoomID]
        /// </summary>
        public virtual int RoomID
        {
            get { return _roomid; }
            set { _roomid = value; }
        }
        /// <summary>
        /// Ukey串号  
        /// </summary>
        public virtual string CarDot
        {
            get { return _cardot; }
            set { _cardot = value; }
        }

        /// <summary>
        /// 市民类型
        /// </summary>
        public virtual int CitizenType
        {
            get { return _CitizenType; }
            set { _CitizenType = value; }
        }

        /// <summary>
        /// 户籍情况
        /// </summary>
        public virtual string Census
        {
            get { return _Census; }
            set { _Census = value; }
        }

        /// <summary>
        /// 人员类别
        /// </summary>
        public virtual string EmployeeType
        {
            get { return _EmployeeType; }
            set { _EmployeeType = value; }
        }
        /// <summary>
        /// 单位名称
        /// </summary>
        public string PropertyName { get { return _PropertyName; } set { _PropertyName = value; } }
        /// <summary>
        /// 单位ID编码
        /// </summary>
        public string PropertyId { get { return _PropertyId; } set { _PropertyId = value; } }
        /// <summary>
        /// 人员类型
        /// </summary>
        public int IdentityCategories { get { return _IdentityCategories; } set { _IdentityCategories = value; } }
        /// <summary>
        /// 民族编码
        /// </summary>
        public int NationID { get; set; }

        /// <summary>
        /// Filled only when a PhotoCollectType key exists and converts; otherwise it is 0 on a new
        /// object.
        /// </summary>
        public int PhotoCollectType { get; set; }

        /// <summary>
        /// Not nullable, so on a new object DateTime.MinValue means the expiry date was absent or
        /// unconvertible.
        /// </summary>
        public DateTime IdentityExpireDate { get; set; }
        /// <summary>
        /// 单位代码
        /// </summary>
        public string CompanyCode { get; set; }
        /// <summary>
        /// 国家或地区代码
        /// </summary>
        public int Country { get; set; }
        /// <summary>
        /// 卡识别号
        /// </summary>
        public string IdLabel { get; set; }

        /// <summary>
        /// 部门名称
        /// </summary>
        public string DeptName { get; set; }
        /// <summary>
        /// 数据同步状态
        /// </summary>
        public int SynchronousStatus { get; set; }
        /// <summary>
        /// 人员类型(长期人员 或者 临时人员)
        /// </summary>
        public String EntrancePersonType { get; set; }
        #endregion
    }
}
