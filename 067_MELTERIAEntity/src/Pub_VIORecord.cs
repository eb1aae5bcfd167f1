/*
 * Holds serializable data records and transfer objects for comparison results, operators, batch
 * enrolment, approval users, weekly time sections and abnormal parking events. Most of the records
 * are filled from database results. Pub_Operator copies named columns straight into its fields
 * through EntityExtension.To. Pub_ExamineUser, Acss_TimeSectD and VW_Park_AbnormalData first copy
 * an IDataReader row or each DataTable row into a Hashtable keyed by column name, then pass it to
 * one shared ConvertEntity that parses each field on its own. The remaining classes are plain
 * property bags that callers fill and read directly, and no type here depends on another's state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;


namespace MELTERIA.Entity
{
    #region Pub_VIORecord
    /// <summary>
    /// One comparison result per instance. No constructor reads data, so every value comes from
    /// callers setting properties.
    /// </summary>
    [Serializable]
    public class Pub_VIORecord
    {
        public Pub_VIORecord()
        {
        }

        /// <summary>
        /// Only ModuleType is set here. Every other member keeps its default: numbers are 0,
        /// strings and CardType are null, and CompareDateTime is null.
        /// </summary>
        public Pub_VIORecord(string moduleType)
        {
            this.ModuleType = moduleType;            
        }

        #region Model
        private long _autoid;
        private string _controllerno;
        private long _recordid;
        private short _comparetype;
        private string _uuid;
        private string _username;
        private string _fullname;
        private int? _cardtype;
        private string _cardid;
        private string _location;
        private string _capturedimg;
        private string _capturedimgfile;
        private string _compareimg;
        private string _compareimgfile;
        /// <summary>
        /// Similarity and Threshold are stored separately. Nothing in this class compares them or
        /// derives FaceContrast from them, so callers must keep the three consistent themselves.
        /// </summary>
        private decimal _similarity;
        private decimal _threshold;
        private bool _facecontrast;
        private DateTime? _comparedatetime;
        private string _modulestype;
        private string _bindControllerNo;
        private bool _isguest;

        public long AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }

        public string ControllerNo
        {
            set { _controllerno = value; }
            get { return _controllerno; }
        }

        public string FullName
        {
            set { _fullname = value; }
            get { return _fullname; }
        }

        public long RecordID
        {
            set { _recordid = value; }
            get { return _recordid; }
        }

        public short CompareType
        {
            set { _comparetype = value; }
            get { return _comparetype; }
        }

        /// <summary>
        /// Computed on every read from CompareType and never stored, so changing CompareType
        /// changes this text at once. Codes 0 and 1 share the same label, and codes 2 through 5
        /// each have their own. Any other code, such as 6 or -1, falls through every branch and
        /// returns string.Empty, so a display shows blank text rather than failing.
        /// </summary>
        public string CompareTypeDesc
        {
            get
            {
                string  str = string.Empty;
                if (CompareType == 0 || CompareType == 1)
                {
                   str = "人脸";
                }
                else if (CompareType == 2)
                {
                   str = "卡";
                }
                else if (CompareType == 3)
                {
                   str = "人脸+卡";
                }
                else if (CompareType == 4)
                {
                    str = "身份证";
                }
                else if (CompareType == 5)
                {
                    str = "人脸+身份证";
                }
                return str;
            }

        }

        public string UUID
        {
            set { _uuid = value; }
            get { return _uuid; }
        }

        public string UserName
        {
            set { _username = value; }
            get { return _username; }
        }

        public int? CardType
        {
            set { _cardtype = value; }
            get { return _cardtype; }
        }

        public string CardID
        {
            set { _cardid = value; }
            get { return _cardid; }
        }

        public string Location
        {
            set { _location = value; }
            get { return _location; }
        }

        public string CapturedImg
        {
            set { _capturedimg = value; }
            get { return _capturedimg; }
        }

        public string CapturedImgFile
        {
            set { _capturedimgfile = value; }
            get { return _capturedimgfile; }
        }

        public string CompareImg
        {
            set { _compareimg = value; }
            get { return _compareimg; }
        }

        public string CompareImgFile
        {
            set { _compareimgfile = value; }
            get { return _compareimgfile; }
        }

        public decimal Similarity
        {
            set { _similarity = value; }
            get { return _similarity; }
        }

        public string SimilarityFormat
        {
            // Read-only text with exactly two decimal places. For example, 87.456 gives "87.46"
            // and 90 gives "90.00". The decimal separator follows the current culture.
            get { return Similarity.ToString("0.00"); }
          
        }

        public decimal Threshold
        {
            set { _threshold = value; }
            get { return _threshold; }
        }

        public bool FaceContrast
        {
            set { _facecontrast = value; }
            get { return _facecontrast; }
        }

        public DateTime? CompareDateTime
        {
            set { _comparedatetime = value; }
            get { return _comparedatetime; }
        }
        /// <summary>
        /// 1-梯控;2-监控
        /// </summary>
        public string ModuleType
        {
            get { return _modulestype; }
            set { _modulestype = value; }
        }

        /// <summary>
        /// Kept apart from ControllerNo. The two are independent strings, and neither setter
        /// touches the other.
        /// </summary>
        public string BindControllerNo
        {
            get { return _bindControllerNo; }
            set { _bindControllerNo = value; }
        }

        public bool IsGuest
        {
            set { _isguest = value; }
            get { return _isguest; }
        }
        #endregion Model

    }

    #endregion
    #region Pub_Operator

    /// <summary>
    /// 操作员配置表：实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class Pub_Operator
    {

        /// <summary>
        /// Leaves every DateTime field at DateTime.MinValue and QueryAuthority null until
        /// properties are assigned.
        /// </summary>
        public Pub_Operator()
        {
        }

        /// <summary>
        /// 获取单个元组时候,将构造实例对象
        /// </summary>
        /// <param name="dr"></param>
        public Pub_Operator(IDataReader dr)
        {
            // The reads run in a fixed order inside one try with an empty catch. The first read or
            // conversion that throws silently ends the block, and that field and every later one
            // keep their defaults. For example, if the reader has no Status column, UserNo through
            // Psw are already filled, but Status, LoginRoleID and all fields after them stay 0,
            // null or DateTime.MinValue.
            try
            {
                this._userno = EntityExtension.To<string>(dr["UserNo"]);
                this._operid = EntityExtension.To<int>(dr["OperID"]);
                this._operno = EntityExtension.To<string>(dr["OperNo"]);
                this._opername = EntityExtension.To<string>(dr["OperName"]);
                this._psw = EntityExtension.To<string>(dr["Psw"]);
                this._status = EntityExtension.To<int>(dr["Status"]);
                this._loginroleid = EntityExtension.To<int>(dr["LoginRoleID"]);
                this._operdatetime = EntityExtension.To<DateTime>(dr["OperDateTime"]);
                this._langid = EntityExtension.To<int>(dr["LangID"]);
                this._loginmode = EntityExtension.To<int>(dr["LoginMode"]);
                this._remark = EntityExtension.To<string>(dr["Remark"]);
                this._coperid = EntityExtension.To<int>(dr["COperID"]);
                this._cdatetime = EntityExtension.To<DateTime>(dr["CDateTime"]);
                this._lmoperid = EntityExtension.To<int>(dr["LMOperID"]);
                this._lmdatetime = EntityExtension.To<DateTime>(dr["LMDateTime"]);
                this._cardid = EntityExtension.To<string>(dr["CardID"]);
                // QueryAuthority is the only column tested before it is read, so queries that do
                // not select it still fill the rest. The test scans all field names once per
                // constructed instance.
                if (ColumnExists(dr, "QueryAuthority"))
                    this._queryAuthority = EntityExtension.To<string>(dr["QueryAuthority"]);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Walks the fields from 0 to FieldCount - 1 and stops at the first name that matches under
        /// an invariant, case-insensitive comparison. So "queryauthority" matches "QueryAuthority".
        /// A reader with zero fields returns false. Because it is public and static, other code can
        /// call it with any reader.
        /// </summary>
        public static bool ColumnExists(IDataReader reader, string columnName)
        {
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (reader.GetName(i).Equals(columnName, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 获取单个元组时候,将构造实例对象
        /// </summary>
        /// <param name="dr"></param>
        public Pub_Operator(DataRow dr)
        {
            // Unlike the IDataReader overload, this one has no try/catch. A column absent from the
            // row's table makes the DataRow indexer throw ArgumentException, and any exception
            // from EntityExtension.To also reaches the caller, so no partially filled instance is
            // returned.
            this._userno = EntityExtension.To<string>(dr["UserNo"]);
            this._operid = EntityExtension.To<int>(dr["OperID"]);
            this._operno = EntityExtension.To<string>(dr["OperNo"]);
            this._opername = EntityExtension.To<string>(dr["OperName"]);
            this._psw = EntityExtension.To<string>(dr["Psw"]);
            this._status = EntityExtension.To<int>(dr["Status"]);
            this._loginroleid = EntityExtension.To<int>(dr["LoginRoleID"]);
            this._operdatetime = EntityExtension.To<DateTime>(dr["OperDateTime"]);
            this._langid = EntityExtension.To<int>(dr["LangID"]);
            this._loginmode = EntityExtension.To<int>(dr["LoginMode"]);
            this._remark = EntityExtension.To<string>(dr["Remark"]);
            this._coperid = EntityExtension.To<int>(dr["COperID"]);
            this._cdatetime = EntityExtension.To<DateTime>(dr["CDateTime"]);
            this._lmoperid = EntityExtension.To<int>(dr["LMOperID"]);
            this._lmdatetime = EntityExtension.To<DateTime>(dr["LMDateTime"]);
            this._cardid = EntityExtension.To<string>(dr["CardID"]);
            // The optional column is looked up in the row's table schema instead of scanning names
            // as ColumnExists does. When the column is absent, QueryAuthority stays null.
            if (dr.Table.Columns.Contains("QueryAuthority"))
                this._queryAuthority = EntityExtension.To<string>(dr["QueryAuthority"]);
        }

        #region Model
        private string _userno;
        private int _operid;
        private string _operno;
        private string _opername;
        private string _psw;
        private int _status;
        private int _loginroleid;
        private DateTime _operdatetime;
        private int _langid;
        private int _loginmode;
        private string _remark;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;
        private string _cardid;
        private string _queryAuthority;

        /// <summary>
        /// All properties are virtual, but both data constructors write the backing fields
        /// directly. An override in a derived class is therefore not run while an instance is being
        /// built from data.
        /// </summary>
        public virtual string UserNo
        {
            set { _userno = value; }
            get { return _userno; }
        }

        public virtual int OperID
        {
            set { _operid = value; }
            get { return _operid; }
        }

        public virtual string OperNo
        {
            set { _operno = value; }
            get { return _operno; }
        }

        public virtual string OperName
        {
            set { _opername = value; }
            get { return _opername; }
        }

        public virtual string Psw
        {
            set { _psw = value; }
            get { return _psw; }
        }

        public virtual int Status
        {
            set { _status = value; }
            get { return _status; }
        }

        public virtual int LoginRoleID
        {
            set { _loginroleid = value; }
            get { return _loginroleid; }
        }

        public virtual DateTime OperDateTime
        {
            set { _operdatetime = value; }
            get { return _operdatetime; }
        }

        public virtual int LangID
        {
            set { _langid = value; }
            get { return _langid; }
        }

        public virtual int LoginMode
        {
            set { _loginmode = value; }
            get { return _loginmode; }
        }

        public virtual string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }

        public virtual int COperID
        {
            set { _coperid = value; }
            get { return _coperid; }
        }

        public virtual DateTime CDateTime
        {
            set { _cdatetime = value; }
            get { return _cdatetime; }
        }

        public virtual int LMOperID
        {
            set { _lmoperid = value; }
            get { return _lmoperid; }
        }

        public virtual DateTime LMDateTime
        {
            set { _lmdatetime = value; }
            get { return _lmdatetime; }
        }

        public virtual string CardID
        {
            set { _cardid = value; }
            get { return _cardid; }
        }

        public virtual string QueryAuthority
        {
            set { _queryAuthority = value; }
            get { return _queryAuthority; }
        }
        #endregion Model

    }
    #endregion
    #region Acss_FaceEnrollBatchDto
    /// <summary>
    /// 批量注册人脸
    /// </summary>
    [Serializable]
    public class Acss_FaceEnrollBatchDto
    {
        /// <summary>
        /// One person per list item. FaceImgData carries the face image as a string. Grants is not
        /// initialised here and is null until a caller assigns a list.
        /// </summary>
        public string UserName { get; set; }
        public string FaceImgData { get; set; }

        /// <summary>
        /// 证件类型,1-正常,2-黑名单,3-VIP,4-胁迫
        /// </summary>
        public short CertificationType { get; set; }

        /// <summary>
        /// Nullable, so null means no gender was supplied, as distinct from any numeric code.
        /// </summary>
        public short? Gender { get; set; }
        /// <summary>
        /// 学生上课次数,开启后将计入学生出勤表
        /// </summary>
        public bool EnableStudentAttendanceTotal { get; set; }

        /// <summary>
        /// 下载至设备的控制器目录信息
        /// </summary>
        public List<Pub_FaceGrantViewDto> Grants { get; set; } 

    }
    #endregion
    #region Acss_FaceCardNoBatchDto
    /// <summary>
    /// Acss_FaceCardNo 批量添加
    /// </summary>
    [Serializable]
    public class Acss_FaceCardNoBatchDto
    {
        /// <summary>
        /// Mirrors Acss_FaceEnrollBatchDto with CardNo in place of the face image. Grants is
        /// likewise null until assigned.
        /// </summary>
        public string UserName { get; set; }
        public string CardNo { get; set; }

        /// <summary>
        /// 证件类型,1-正常,2-黑名单,3-VIP,4-胁迫
        /// </summary>
        public short CertificationType { get; set; }

        public short? Gender { get; set; }
        /// <summary>
        /// 下载至设备的控制器目录信息
        /// </summary>
        public List<Pub_FaceGrantViewDto> Grants { get; set; } 
        /// <summary>
        /// Same-named flag as in Acss_FaceEnrollBatchDto. It defaults to false when not set.
        /// </summary>
        public bool EnableStudentAttendanceTotal { get; set; }
    }
    #endregion
    
    #region Pub_ExamineUser

    /// <summary>
    /// 审批用户信息表实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class Pub_ExamineUser
    {

        public Pub_ExamineUser()
        {
        }

        /// <summary>
        /// Keys are matched with the Hashtable's default string equality, which is case-sensitive.
        /// A key such as "autoid" therefore does not fill AutoID.
        /// </summary>
        public Pub_ExamineUser(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// Copies the reader's current row only, so the reader must already be positioned on a row.
        /// Values go in unchanged, including DBNull. If two columns share a name, for example two
        /// AutoID columns from a join, Hashtable.Add throws ArgumentException before any field is
        /// set.
        /// </summary>
        public Pub_ExamineUser(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(ht);
        }
        /// <summary>
        /// Builds a fresh Hashtable per row so that each entity is independent. It looks up every
        /// cell by column name. An empty table yields an empty list, not null.
        /// </summary>
        public static IList<Pub_ExamineUser> GetList(DataTable dt)
        {
            IList<Pub_ExamineUser> result = new List<Pub_ExamineUser>();
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn column in dt.Columns)
                {
                    ht.Add(column.ColumnName, dt.Rows[j][column.ColumnName]);
                }
                result.Add(new Pub_ExamineUser(ht));
            }
            return result;
        }

        /// <summary>
        /// Each field has its own try, so a failure affects only that field. A missing key makes
        /// the Hashtable return null, and calling ToString on it throws, which leaves the field at
        /// its current value. DBNull.Value.ToString() gives "", so string fields become "" rather
        /// than null, while numeric and date parses of "" throw and keep the prior value. Because
        /// the method is public, calling it again on an existing instance overwrites only the keys
        /// that are present and parseable.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                // Integers are parsed from the value's text. "12" becomes 12. A numeric source
                // such as 12.5 turns into "12.5", which Convert.ToInt32 rejects, so AutoID keeps
                // its previous value.
                _autoid = System.Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch
            {
            }
            try
            {
                _identitytype = System.Convert.ToInt32(dr["IdentityType"].ToString());
            }
            catch
            {
            }
            try
            {
                _identityno = dr["IdentityNo"].ToString();
            }
            catch
            {
            }
            try
            {
                // IDPNo and EntrancePersonType are written through their property setters, unlike
                // the other direct field writes. An override of the virtual IDPNo in a derived
                // type therefore runs during conversion.
                this.IDPNo = dr["IDPNo"].ToString();
            }
            catch
            {
            }
            try
            {
                _username = dr["UserName"].ToString();
            }
            catch
            {
            }
            try
            {
                _gender = System.Convert.ToInt32(dr["Gender"].ToString());
            }
            catch
            {
            }
            try
            {
                _mobile = dr["Mobile"].ToString();
            }
            catch
            {
            }
            try
            {
                _homeaddr = dr["HomeAddr"].ToString();
            }
            catch
            {
            }
            try
            {
                _companyname = dr["CompanyName"].ToString();
            }
            catch
            {
            }
            try
            {
                _officephone = dr["OfficePhone"].ToString();
            }
            catch
            {
            }
            try
            {
                _companyaddr = dr["CompanyAddr"].ToString();
            }
            catch
            {
            }
            try
            {
                _companycode = dr["CompanyCode"].ToString();
            }
            catch
            {
            }
            try
            {
                _email = dr["Email"].ToString();
            }
            catch
            {
            }
            try
            {
                _photo = dr["Photo"].ToString();
            }
            catch
            {
            }
            try
            {
                _licenseplateno = dr["LicensePlateNo"].ToString();
            }
            catch
            {
            }
            try
            {
                _licenseplatenophotopath = dr["LicensePlateNoPhotoPath"].ToString();
            }
            catch
            {
            }
            try
            {
                _identityphotopath = dr["IdentityPhotoPath"].ToString();
            }
            catch
            {
            }
            try
            {
                _identityphotopath2 = dr["IdentityPhotoPath2"].ToString();
            }
            catch
            {
            }
            try
            {
                // The value goes through text in the current culture and back. The default
                // DateTime text has no fractional seconds, so 10:15:30.750 is stored as 10:15:30.
                // If the value is missing or unparseable, Indate stays DateTime.MinValue on a new
                // instance.
                _indate = System.Convert.ToDateTime(dr["Indate"].ToString());
            }
            catch
            {
            }
            try
            {
                _remark = dr["Remark"].ToString();
            }
            catch
            {
            }
            try
            {
                // Birthday is nullable, so a missing, DBNull or unparseable value leaves it null
                // on a new instance, whereas Indate falls back to DateTime.MinValue.
                _birthday = System.Convert.ToDateTime(dr["Birthday"].ToString());
            }
            catch
            {
            }
            try
            {
                _census = dr["Census"].ToString();
            }
            catch
            {
            }
            try
            {
                _employeetype = dr["EmployeeType"].ToString();
            }
            catch
            {
            }
            try
            {
                this.EntrancePersonType = dr["EntrancePersonType"].ToString();
            }
            catch
            {
            }
            try
            {
                _position = dr["Position"].ToString();
            }
            catch
            {
            }
            try
            {
                _otherid = dr["OtherID"].ToString();
            }
            catch
            {
            }
            try
            {
                // Parsed as an integer like the other numeric fields. If the source value were a
                // Boolean, its text "True" would be rejected by Convert.ToInt32 and IsEnable would
                // keep its previous value.
                _IsEnable = System.Convert.ToInt32(dr["IsEnable"].ToString());
            }
            catch
            {
            }

        }
        #region Model
        private int _autoid;
        private int _identitytype;
        private string _identityno;
        private string _idpno;
        private string _username;
        private int _gender;
        private string _mobile;
        private string _homeaddr;
        private string _companyname;
        private string _officephone;
        private string _companyaddr;
        private string _companycode;
        private string _email;
        private string _photo;
        private string _licenseplateno;
        private string _licenseplatenophotopath;
        private string _identityphotopath;
        private string _identityphotopath2;
        private DateTime _indate;
        private string _remark;
        private DateTime? _birthday;
        private string _census;
        private string _employeetype;
        private string _entrancepersontype;
        private string _position;
        private string _otherid;
        private int _IsEnable;

        public virtual int AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }

        public virtual int IdentityType
        {
            set { _identitytype = value; }
            get { return _identitytype; }
        }

        public virtual string IdentityNo
        {
            set { _identityno = value; }
            get { return _identityno; }
        }
        /// <summary>
        /// 人员编号
        /// </summary>
        public virtual string IDPNo
        {
            set { _idpno = value; }
            get { return _idpno; }
        }

        public virtual string UserName
        {
            set { _username = value; }
            get { return _username; }
        }

        public virtual int Gender
        {
            set { _gender = value; }
            get { return _gender; }
        }

        public virtual string Mobile
        {
            set { _mobile = value; }
            get { return _mobile; }
        }

        public virtual string HomeAddr
        {
            set { _homeaddr = value; }
            get { return _homeaddr; }
        }

        public virtual string CompanyName
        {
            set { _companyname = value; }
            get { return _companyname; }
        }

        public virtual string OfficePhone
        {
            set { _officephone = value; }
            get { return _officephone; }
        }

        public virtual string CompanyAddr
        {
            set { _companyaddr = value; }
            get { return _companyaddr; }
        }

        public virtual string CompanyCode
        {
            set { _companycode = value; }
            get { return _companycode; }
        }

        public virtual string Email
        {
            set { _email = value; }
            get { return _email; }
        }

        public virtual string Photo
        {
            set { _photo = value; }
            get { return _photo; }
        }

        public virtual string LicensePlateNo
        {
            set { _licenseplateno = value; }
            get { return _licenseplateno; }
        }

        public virtual string LicensePlateNoPhotoPath
        {
            set { _licenseplatenophotopath = value; }
            get { return _licenseplatenophotopath; }
        }

        public virtual string IdentityPhotoPath
        {
            set { _identityphotopath = value; }
            get { return _identityphotopath; }
        }

        public virtual string IdentityPhotoPath2
        {
            set { _identityphotopath2 = value; }
            get { return _identityphotopath2; }
        }

        public virtual DateTime Indate
        {
            set { _indate = value; }
            get { return _indate; }
        }

        public virtual string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }

        public DateTime? Birthday
        {
            set { _birthday = value; }
            get { return _birthday; }
        }

        public string Census
        {
            set { _census = value; }
            get { return _census; }
        }

        public string EmployeeType
        {
            set { _employeetype = value; }
            get { return _employeetype; }
        }

        public string EntrancePersonType
        {
            set { _entrancepersontype = value; }
            get { return _entrancepersontype; }
        }

        public string Position
        {
            set { _position = value; }
            get { return _position; }
        }

        public string OtherID
        {
            set { _otherid = value; }
            get { return _otherid; }
        }

        public int IsEnable
        {
            set { _IsEnable = value; }
            get { return _IsEnable; }
        }
        /// <summary>
        /// 人员编号
        /// </summary>
        public string UserNo
        {
            // The setter discards whatever is assigned. The getter derives the value from AutoID
            // on each read: AutoID 42 gives "42", and an unfilled instance gives "0".
            set{}
            get { return this.AutoID.ToString(); }
        }

        public string FstName
        {
            // Assignments are ignored here too. The getter returns UserName as is, so it is null
            // or "" whenever UserName is.
            set{}
            get { return this.UserName; }
        }
        #endregion Model

    }
    #endregion
    #region Acss_TimeSectD

    /// <summary>
    /// 时段组时段明细表：实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class Acss_TimeSectD
    {
        #region 构造体
        /// <summary>
        /// Acss_TimeSectD
        /// </summary>
        public Acss_TimeSectD()
        {
        }

        /// <summary>
        /// Goes through the same case-sensitive Hashtable path as every other source and fills
        /// fields only in ConvertEntity.
        /// </summary>
        public Acss_TimeSectD(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// Reads only the current row, which must already be positioned. Duplicate column names
        /// make Hashtable.Add throw before any field is assigned.
        /// </summary>
        public Acss_TimeSectD(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(ht);
        }

        /// <summary>
        /// Creates one Hashtable and one entity per row. A table with no rows returns an empty
        /// list.
        /// </summary>
        public static IList<Acss_TimeSectD> GetList(DataTable dt)
        {
            IList<Acss_TimeSectD> result = new List<Acss_TimeSectD>();
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn column in dt.Columns)
                {
                    ht.Add(column.ColumnName, dt.Rows[j][column.ColumnName]);
                }
                result.Add(new Acss_TimeSectD(ht));
            }
            return result;
        }

        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="dr"></param>
        public void ConvertEntity(Hashtable dr)
        {
            // Each of the six start/end pairs is parsed on its own. Any bound that is missing or
            // unparseable stays DateTime.MinValue on a new instance. No check ensures that a start
            // precedes its end or that the pairs are in order.
            try
            {
                _autoid = System.Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch
            {
            }
            try
            {
                _groupid = System.Convert.ToInt32(dr["GroupID"].ToString());
            }
            catch
            {
            }
            try
            {
                // WeekNo is stored exactly as parsed, with no range check on its value.
                _weekno = System.Convert.ToInt32(dr["WeekNo"].ToString());
            }
            catch
            {
            }
            try
            {
                // A source text holding only a time, such as "08:30:00", parses to that time on
                // the current date. Callers comparing these values should use TimeOfDay rather
                // than the full DateTime.
                _start1 = System.Convert.ToDateTime(dr["Start1"].ToString());
            }
            catch
            {
            }
            try
            {
                _end1 = System.Convert.ToDateTime(dr["End1"].ToString());
            }
            catch
            {
            }
            try
            {
                _start2 = System.Convert.ToDateTime(dr["Start2"].ToString());
            }
            catch
            {
            }
            try
            {
                _end2 = System.Convert.ToDateTime(dr["End2"].ToString());
            }
            catch
            {
            }
            try
            {
                _start3 = System.Convert.ToDateTime(dr["Start3"].ToString());
            }
            catch
            {
            }
            try
            {
                _end3 = System.Convert.ToDateTime(dr["End3"].ToString());
            }
            catch
            {
            }
            try
            {
                _start4 = System.Convert.ToDateTime(dr["Start4"].ToString());
            }
            catch
            {
            }
            try
            {
                _end4 = System.Convert.ToDateTime(dr["End4"].ToString());
            }
            catch
            {
            }
            try
            {
                _start5 = System.Convert.ToDateTime(dr["Start5"].ToString());
            }
            catch
            {
            }
            try
            {
                _end5 = System.Convert.ToDateTime(dr["End5"].ToString());
            }
            catch
            {
            }
            try
            {
                _start6 = System.Convert.ToDateTime(dr["Start6"].ToString());
            }
            catch
            {
            }
            try
            {
                _end6 = System.Convert.ToDateTime(dr["End6"].ToString());
            }
            catch
            {
            }
        }
        #endregion 构造体

        #region Model
        private int _autoid;
        private int _groupid;
        private int _weekno;
        private DateTime _start1;
        private DateTime _end1;
        private DateTime _start2;
        private DateTime _end2;
        private DateTime _start3;
        private DateTime _end3;
        private DateTime _start4;
        private DateTime _end4;
        private DateTime _start5;
        private DateTime _end5;
        private DateTime _start6;
        private DateTime _end6;

        public virtual int AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }

        public virtual int GroupID
        {
            set { _groupid = value; }
            get { return _groupid; }
        }

        public virtual int WeekNo
        {
            set { _weekno = value; }
            get { return _weekno; }
        }

        public virtual DateTime Start1
        {
            set { _start1 = value; }
            get { return _start1; }
        }

        public virtual DateTime End1
        {
            set { _end1 = value; }
            get { return _end1; }
        }

        public virtual DateTime Start2
        {
            set { _start2 = value; }
            get { return _start2; }
        }

        public virtual DateTime End2
        {
            set { _end2 = value; }
            get { return _end2; }
        }

        public virtual DateTime Start3
        {
            set { _start3 = value; }
            get { return _start3; }
        }

        public virtual DateTime End3
        {
            set { _end3 = value; }
            get { return _end3; }
        }

        public virtual DateTime Start4
        {
            set { _start4 = value; }
            get { return _start4; }
        }

        public virtual DateTime End4
        {
            set { _end4 = value; }
            get { return _end4; }
        }

        public virtual DateTime Start5
        {
            set { _start5 = value; }
            get { return _start5; }
        }

        public virtual DateTime End5
        {
            set { _end5 = value; }
            get { return _end5; }
        }

        public virtual DateTime Start6
        {
            set { _start6 = value; }
            get { return _start6; }
        }

        public virtual DateTime End6
        {
            set { _end6 = value; }
            get { return _end6; }
        }
        #endregion Model

    }
    #endregion
    #region VW_Park_AbnormalData

    /// <summary>
    /// 视图："VW_Park_AbnormalData,实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class VW_Park_AbnormalData
    {
        #region 构造体
        /// <summary>
        /// VW_Park_AbnormalData
        /// </summary>
        public VW_Park_AbnormalData()
        {
        }

        /// <summary>
        /// Fills fields only through ConvertEntity, whose keys are the exact, case-sensitive column
        /// names.
        /// </summary>
        public VW_Park_AbnormalData(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// Copies the positioned reader row into a Hashtable. Duplicate column names throw
        /// ArgumentException from Add.
        /// </summary>
        public VW_Park_AbnormalData(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(ht);
        }

        /// <summary>
        /// Creates one entity per DataTable row. An empty table gives an empty list, not null.
        /// </summary>
        public static IList<VW_Park_AbnormalData> GetList(DataTable dt)
        {
            IList<VW_Park_AbnormalData> result = new List<VW_Park_AbnormalData>();
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn column in dt.Columns)
                {
                    ht.Add(column.ColumnName, dt.Rows[j][column.ColumnName]);
                }
                result.Add(new VW_Park_AbnormalData(ht));
            }
            return result;
        }

        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="dr"></param>
        public void ConvertEntity(Hashtable dr)
        {
            // Fields are parsed independently, so AbnormalTypeName and AbnormalType can disagree.
            // A failure in one leaves the other untouched.
            try
            {
                _abnormaltypename = dr["AbnormalTypeName"].ToString();
            }
            catch
            {
            }
            try
            {
                // AutoID is parsed as Int64 here, so ids above int.MaxValue, such as 3000000000,
                // are kept. The Int32 AutoID parses elsewhere would reject such a value.
                _autoid = System.Convert.ToInt64(dr["AutoID"].ToString());
            }
            catch
            {
            }
            try
            {
                _workstationno = dr["WorkStationNo"].ToString();
            }
            catch
            {
            }
            try
            {
                // ControlAddr is parsed as Int32. Empty or DBNull input gives "", which fails to
                // parse and leaves ControlAddr at 0 on a new instance.
                _controladdr = System.Convert.ToInt32(dr["ControlAddr"].ToString());
            }
            catch
            {
            }
            try
            {
                // Parsed through current-culture text, which drops fractional seconds. If the
                // value is missing, the field stays DateTime.MinValue.
                _occurdatetime = System.Convert.ToDateTime(dr["OccurDateTime"].ToString());
            }
            catch
            {
            }
            try
            {
                _abnormaltype = System.Convert.ToInt32(dr["AbnormalType"].ToString());
            }
            catch
            {
            }
            try
            {
                // OperID and OperName are read separately, and nothing checks that the name
                // belongs to the id.
                _operid = System.Convert.ToInt32(dr["OperID"].ToString());
            }
            catch
            {
            }
            try
            {
                _photo = dr["Photo"].ToString();
            }
            catch
            {
            }
            try
            {
                _remark = dr["Remark"].ToString();
            }
            catch
            {
            }
            try
            {
                _controllerno = dr["ControllerNo"].ToString();
            }
            catch
            {
            }
            try
            {
                _opername = dr["OperName"].ToString();
            }
            catch
            {
            }

        }
        #endregion 构造体

        #region Model
        private string _abnormaltypename;
        private long _autoid;
        private string _workstationno;
        private int _controladdr;
        private DateTime _occurdatetime;
        private int _abnormaltype;
        private int _operid;
        private string _photo;
        private string _remark;
        private string _controllerno;
        private string _opername;

        public virtual string AbnormalTypeName
        {
            set { _abnormaltypename = value; }
            get { return _abnormaltypename; }
        }

        public virtual long AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }

        public virtual string WorkStationNo
        {
            set { _workstationno = value; }
            get { return _workstationno; }
        }

        public virtual int ControlAddr
        {
            set { _controladdr = value; }
            get { return _controladdr; }
        }

        public virtual DateTime OccurDateTime
        {
            set { _occurdatetime = value; }
            get { return _occurdatetime; }
        }

        public virtual int AbnormalType
        {
            set { _abnormaltype = value; }
            get { return _abnormaltype; }
        }

        public virtual int OperID
        {
            set { _operid = value; }
            get { return _operid; }
        }

        public virtual string Photo
        {
            set { _photo = value; }
            get { return _photo; }
        }

        public virtual string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }

        public virtual string ControllerNo
        {
            set { _controllerno = value; }
            get { return _controllerno; }
        }

        public virtual string OperName
        {
            set { _opername = value; }
            get { return _opername; }
        }
        #endregion Model

    }
    #endregion
}
