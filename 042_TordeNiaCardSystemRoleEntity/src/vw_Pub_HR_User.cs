/*
 * Turns database query results into plain serializable user records. vw_Pub_HR_User can take a
 * Hashtable, the current IDataReader row or a whole DataTable; each route first builds a Hashtable
 * keyed by column name. ConvertEntity then copies each known key into a field, each inside its own
 * try/catch, so an absent column, a DBNull or text that won't parse leaves that field as it was
 * instead of failing. Pub_HR_User_Report holds a smaller set of those columns plus Census. It is
 * filled either the same tolerant way or from a DataRow, where DBNull is checked explicitly and
 * other errors are thrown.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
namespace TordeNia.CardSystem.Role.Entity
{
    /// <summary>
    /// vw_Pub_HR_User 实体类。
    /// </summary>
    [Serializable]
    public class vw_Pub_HR_User
    {
        #region Constructor
        /// <summary>
        /// Leaves every field at its default: ints are 0, strings, Birthday and Photo are null, and
        /// the other DateTime fields are DateTime.MinValue, so callers can set the properties by
        /// hand.
        /// </summary>
        public vw_Pub_HR_User()
        {
        }

        /// <summary>
        /// Fills the entity from a map of column names to values. With a default Hashtable the
        /// lookups are case-sensitive, so a key spelled "autoid" would not set AutoID.
        /// </summary>
        public vw_Pub_HR_User(System.Collections.Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// Copies only the reader's current row, so Read must already have returned true. The
        /// reader is neither advanced nor closed here.
        /// </summary>
        public vw_Pub_HR_User(System.Data.IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                // Hashtable.Add throws ArgumentException on a repeated key. A result set with two
                // columns of the same name, for example from a join, therefore fails here before
                // any field is set.
                ht.Add(dr.GetName(i), dr[i]);
            }
            // Every column the reader returns is passed on, but ConvertEntity reads only the names
            // it knows, so extra columns are ignored.
            ConvertEntity(ht);
        }

        /// <summary>
        /// DataTable转换为实体模型  
        /// </summary>
        /// <param name="dt">实体集合</param>
        /// <returns></returns>
        public static IList<vw_Pub_HR_User> GetList(DataTable dt)
        {
            // Builds one entity per row, in row order. An empty table gives an empty list rather
            // than null.
            IList<vw_Pub_HR_User> arrList = new List<vw_Pub_HR_User>();

            for (int l = 0; l < dt.Rows.Count; l++)
            {
                // A new map for each row, so values from one row never carry over into the next.
                Hashtable ht = new Hashtable();
                // A DataTable does not allow duplicate column names, so these Add calls cannot hit
                // the duplicate-key exception that the reader path can.
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[l][dc.ColumnName]);
                }
                // Goes through the Hashtable constructor, so each row gets the same tolerant
                // conversion as the reader path. DBNull cells stay in the map as DBNull values.
                vw_Pub_HR_User model = new vw_Pub_HR_User(ht);
                arrList.Add(model);
            }
            return arrList;
        }

        /// <summary>
        /// 关联实体转换器
        /// </summary>
        /// <param name="dr"></param>
        public void ConvertEntity(System.Collections.Hashtable dr)
        {
            // For int and DateTime fields, a missing key makes ToString throw on null, and DBNull
            // gives empty text that fails to parse, so the field keeps its previous value. For
            // string fields, a missing key casts to null and overwrites the field, while DBNull
            // fails the cast and leaves the field unchanged.
            try
            {
                // Parsing goes through text. A value of 42 becomes "42" and then 42, but a decimal
                // 2.0 becomes text with a fractional part, which Convert.ToInt32 rejects, so
                // AutoID stays as it was.
                this._autoid = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch { }
            try
            {
                // A direct cast, so the column must already hold a string. A number or DBNull here
                // throws, the catch skips it, and UserNo is left unchanged.
                this._userno = (string)dr["UserNo"];
            }
            catch { }
            try
            {
                this._deptid = Convert.ToInt32(dr["DeptID"].ToString());
            }
            catch { }
            try
            {
                this._fstname = (string)dr["FstName"];
            }
            catch { }
            try
            {
                this._sndname = (string)dr["SndName"];
            }
            catch { }
            try
            {
                this._gender = Convert.ToInt32(dr["Gender"].ToString());
            }
            catch { }
            try
            {
                // Convert.ToDateTime(string) parses with the current culture, so the same text can
                // give different dates, or fail, under different regional settings. On failure
                // Birthday stays as it was, which is null for a new entity.
                this._birthday = Convert.ToDateTime(dr["Birthday"].ToString());
            }
            catch { }
            try
            {
                this._identitytype = Convert.ToInt32(dr["IdentityType"].ToString());
            }
            catch { }
            try
            {
                this._identityno = (string)dr["IdentityNo"];
            }
            catch { }
            try
            {
                this._dutyid = Convert.ToInt32(dr["DutyID"].ToString());
            }
            catch { }
            try
            {
                this._postid = Convert.ToInt32(dr["PostID"].ToString());
            }
            catch { }
            try
            {
                this._homephone = (string)dr["HomePhone"];
            }
            catch { }
            try
            {
                this._mobile = (string)dr["Mobile"];
            }
            catch { }
            try
            {
                this._homeaddr = (string)dr["HomeAddr"];
            }
            catch { }
            try
            {
                this._homepcode = (string)dr["HomePCode"];
            }
            catch { }
            try
            {
                this._companyname = (string)dr["CompanyName"];
            }
            catch { }
            try
            {
                this._officephone = (string)dr["OfficePhone"];
            }
            catch { }
            try
            {
                this._companyaddr = (string)dr["CompanyAddr"];
            }
            catch { }
            try
            {
                this._companypcode = (string)dr["CompanyPCode"];
            }
            catch { }
            try
            {
                this._email = (string)dr["Email"];
            }
            catch { }
            try
            {
                this._sosname = (string)dr["SOSName"];
            }
            catch { }
            try
            {
                this._sosphone = (string)dr["SOSPhone"];
            }
            catch { }
            try
            {
                this._sosaddr = (string)dr["SOSAddr"];
            }
            catch { }
            try
            {
                this._bankid = Convert.ToInt32(dr["BankID"].ToString());
            }
            catch { }
            try
            {
                this._account = (string)dr["Account"];
            }
            catch { }
            try
            {
                this._userstatus = Convert.ToInt32(dr["UserStatus"].ToString());
            }
            catch { }
            try
            {
                this._psw = (string)dr["Psw"];
            }
            catch { }
            try
            {
                // Unlike Birthday this field is not nullable, so an absent or DBNull value leaves
                // it at DateTime.MinValue on a new entity.
                this._operdatetime = Convert.ToDateTime(dr["OperDateTime"].ToString());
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
                // The cell must already be a byte array. Any other type, or DBNull, fails the
                // cast, and Photo stays null on a new entity.
                this._photo = (byte[])dr["Photo"];
            }
            catch { }
            try
            {
                this._roomid = Convert.ToInt32(dr["RoomID"].ToString());
            }
            catch { }
            try
            {
                this._cardot = (string)dr["CarDot"];
            }
            catch { }
            try
            {
                this._deptname = (string)dr["DeptName"];
            }
            catch { }
            try
            {
                this._dutyname = (string)dr["DutyName"];
            }
            catch { }
            try
            {
                this._postname = (string)dr["PostName"];
            }
            catch { }
            try
            {
                // RoomNo is parsed from text, so a value such as "12A" fails and RoomNo stays 0 on
                // a new entity.
                this._roomno = Convert.ToInt32(dr["RoomNo"].ToString());
            }
            catch { }
            try
            {
                this._room = (string)dr["Room"];
            }
            catch { }
            try
            {
                this._floorno = Convert.ToInt32(dr["FloorNo"].ToString());
            }
            catch { }
            try
            {
                this._doorplate = (string)dr["DoorPlate"];
            }
            catch { }
            try
            {
                this._cellid = Convert.ToInt32(dr["CellID"].ToString());
            }
            catch { }
            try
            {
                // Unlike the other string fields this uses ToString, so numbers and other types
                // are accepted as text, and DBNull becomes an empty string instead of failing.
                // Only a missing key, which makes ToString throw on null, leaves IdLabel
                // unchanged.
                this._idLabel = dr["IdLabel"].ToString();
            }
            catch
            {
            }
            try
            {
                // Same ToString rule as IdLabel. This is the one value ConvertEntity assigns
                // through a property instead of a backing field.
                this.EntrancePersonType = dr["EntrancePersonType"].ToString();
            }
            catch
            { }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// AutoID
        /// </summary>		
        private int _autoid;
        /// <summary>
        /// The properties are virtual get/set wrappers over the fields, but ConvertEntity writes
        /// those fields directly, so a setter overridden in a subclass is not called during
        /// conversion.
        /// </summary>
        public virtual int AutoID
        {
            get { return this._autoid; }
            set { this._autoid = value; }
        }
        /// <summary>
        /// UserNo
        /// </summary>		
        private string _userno;
        public virtual string UserNo
        {
            get { return this._userno; }
            set { this._userno = value; }
        }
        /// <summary>
        /// DeptID
        /// </summary>		
        private int _deptid;
        public virtual int DeptID
        {
            get { return this._deptid; }
            set { this._deptid = value; }
        }
        /// <summary>
        /// FstName
        /// </summary>		
        private string _fstname;
        public virtual string FstName
        {
            get { return this._fstname; }
            set { this._fstname = value; }
        }
        /// <summary>
        /// SndName
        /// </summary>		
        private string _sndname;
        public virtual string SndName
        {
            get { return this._sndname; }
            set { this._sndname = value; }
        }
        /// <summary>
        /// Gender
        /// </summary>		
        private int _gender;
        public virtual int Gender
        {
            get { return this._gender; }
            set { this._gender = value; }
        }
        /// <summary>
        /// Birthday
        /// </summary>		
        private DateTime? _birthday;
        /// <summary>
        /// Nullable, so an entity built from a row with no usable Birthday reports null rather than
        /// a placeholder date.
        /// </summary>
        public virtual DateTime? Birthday
        {
            get { return this._birthday; }
            set { this._birthday = value; }
        }
        /// <summary>
        /// IdentityType
        /// </summary>		
        private int _identitytype;
        public virtual int IdentityType
        {
            get { return this._identitytype; }
            set { this._identitytype = value; }
        }
        /// <summary>
        /// IdentityNo
        /// </summary>		
        private string _identityno;
        public virtual string IdentityNo
        {
            get { return this._identityno; }
            set { this._identityno = value; }
        }
        /// <summary>
        /// DutyID
        /// </summary>		
        private int _dutyid;
        public virtual int DutyID
        {
            get { return this._dutyid; }
            set { this._dutyid = value; }
        }
        /// <summary>
        /// PostID
        /// </summary>		
        private int _postid;
        public virtual int PostID
        {
            get { return this._postid; }
            set { this._postid = value; }
        }
        /// <summary>
        /// HomePhone
        /// </summary>		
        private string _homephone;
        public virtual string HomePhone
        {
            get { return this._homephone; }
            set { this._homephone = value; }
        }
        /// <summary>
        /// Mobile
        /// </summary>		
        private string _mobile;
        public virtual string Mobile
        {
            get { return this._mobile; }
            set { this._mobile = value; }
        }
        /// <summary>
        /// HomeAddr
        /// </summary>		
        private string _homeaddr;
        public virtual string HomeAddr
        {
            get { return this._homeaddr; }
            set { this._homeaddr = value; }
        }
        /// <summary>
        /// HomePCode
        /// </summary>		
        private string _homepcode;
        public virtual string HomePCode
        {
            get { return this._homepcode; }
            set { this._homepcode = value; }
        }
        /// <summary>
        /// CompanyName
        /// </summary>		
        private string _companyname;
        public virtual string CompanyName
        {
            get { return this._companyname; }
            set { this._companyname = value; }
        }
        /// <summary>
        /// OfficePhone
        /// </summary>		
        private string _officephone;
        public virtual string OfficePhone
        {
            get { return this._officephone; }
            set { this._officephone = value; }
        }
        /// <summary>
        /// CompanyAddr
        /// </summary>		
        private string _companyaddr;
        public virtual string CompanyAddr
        {
            get { return this._companyaddr; }
            set { this._companyaddr = value; }
        }
        /// <summary>
        /// CompanyPCode
        /// </summary>		
        private string _companypcode;
        public virtual string CompanyPCode
        {
            get { return this._companypcode; }
            set { this._companypcode = value; }
        }
        /// <summary>
        /// Email
        /// </summary>		
        private string _email;
        public virtual string Email
        {
            get { return this._email; }
            set { this._email = value; }
        }
        /// <summary>
        /// SOSName
        /// </summary>		
        private string _sosname;
        public virtual string SOSName
        {
            get { return this._sosname; }
            set { this._sosname = value; }
        }
        /// <summary>
        /// SOSPhone
        /// </summary>		
        private string _sosphone;
        public virtual string SOSPhone
        {
            get { return this._sosphone; }
            set { this._sosphone = value; }
        }
        /// <summary>
        /// SOSAddr
        /// </summary>		
        private string _sosaddr;
        public virtual string SOSAddr
        {
            get { return this._sosaddr; }
            set { this._sosaddr = value; }
        }
        /// <summary>
        /// BankID
        /// </summary>		
        private int _bankid;
        public virtual int BankID
        {
            get { return this._bankid; }
            set { this._bankid = value; }
        }
        /// <summary>
        /// Account
        /// </summary>		
        private string _account;
        public virtual string Account
        {
            get { return this._account; }
            set { this._account = value; }
        }
        /// <summary>
        /// UserStatus
        /// </summary>		
        private int _userstatus;
        public virtual int UserStatus
        {
            get { return this._userstatus; }
            set { this._userstatus = value; }
        }
        /// <summary>
        /// Psw
        /// </summary>		
        private string _psw;
        public virtual string Psw
        {
            get { return this._psw; }
            set { this._psw = value; }
        }
        /// <summary>
        /// OperDateTime
        /// </summary>		
        private DateTime _operdatetime;
        public virtual DateTime OperDateTime
        {
            get { return this._operdatetime; }
            set { this._operdatetime = value; }
        }
        /// <summary>
        /// Remark
        /// </summary>		
        private string _remark;
        public virtual string Remark
        {
            get { return this._remark; }
            set { this._remark = value; }
        }
        /// <summary>
        /// COperID
        /// </summary>		
        private int _coperid;
        public virtual int COperID
        {
            get { return this._coperid; }
            set { this._coperid = value; }
        }
        /// <summary>
        /// CDateTime
        /// </summary>		
        private DateTime _cdatetime;
        public virtual DateTime CDateTime
        {
            get { return this._cdatetime; }
            set { this._cdatetime = value; }
        }
        /// <summary>
        /// LMOperID
        /// </summary>		
        private int _lmoperid;
        public virtual int LMOperID
        {
            get { return this._lmoperid; }
            set { this._lmoperid = value; }
        }
        /// <summary>
        /// LMDateTime
        /// </summary>		
        private DateTime _lmdatetime;
        public virtual DateTime LMDateTime
        {
            get { return this._lmdatetime; }
            set { this._lmdatetime = value; }
        }
        /// <summary>
        /// Photo
        /// </summary>		
        private byte[] _photo;
        /// <summary>
        /// The getter and setter pass the array reference through without copying, so changing the
        /// returned array changes the entity's photo.
        /// </summary>
        public virtual byte[] Photo
        {
            get { return this._photo; }
            set { this._photo = value; }
        }
        /// <summary>
        /// RoomID
        /// </summary>		
        private int _roomid;
        public virtual int RoomID
        {
            get { return this._roomid; }
            set { this._roomid = value; }
        }
        /// <summary>
        /// CarDot
        /// </summary>		
        private string _cardot;
        public virtual string CarDot
        {
            get { return this._cardot; }
            set { this._cardot = value; }
        }
        /// <summary>
        /// DeptName
        /// </summary>		
        private string _deptname;
        public virtual string DeptName
        {
            get { return this._deptname; }
            set { this._deptname = value; }
        }
        /// <summary>
        /// DutyName
        /// </summary>		
        private string _dutyname;
        public virtual string DutyName
        {
            get { return this._dutyname; }
            set { this._dutyname = value; }
        }
        /// <summary>
        /// PostName
        /// </summary>		
        private string _postname;
        public virtual string PostName
        {
            get { return this._postname; }
            set { this._postname = value; }
        }
        /// <summary>
        /// RoomNo
        /// </summary>		
        private int _roomno;
        public virtual int RoomNo
        {
            get { return this._roomno; }
            set { this._roomno = value; }
        }
        /// <summary>
        /// Room
        /// </summary>		
        private string _room;
        public virtual string Room
        {
            get { return this._room; }
            set { this._room = value; }
        }
        /// <summary>
        /// FloorNo
        /// </summary>		
        private int _floorno;
        public virtual int FloorNo
        {
            get { return this._floorno; }
            set { this._floorno = value; }
        }
        /// <summary>
        /// DoorPlate
        /// </summary>		
        private string _doorplate;
        public virtual string DoorPlate
        {
            get { return this._doorplate; }
            set { this._doorplate = value; }
        }
        /// <summary>
        /// CellID
        /// </summary>		
        private int _cellid;
        public virtual int CellID
        {
            get { return this._cellid; }
            set { this._cellid = value; }
        }
        /// <summary>
        /// IdLabel
        /// </summary>		
        private string _idLabel;
        public virtual string IdLabel
        {
            get { return this._idLabel; }
            set { this._idLabel = value; }
        }

        /// <summary>
        /// 人员类型（1:本楼 2：租客）
        /// </summary>		
        public string EntrancePersonType { get; set; }
        #endregion
    }


    /// <summary>
    /// 员工信息统计
    /// </summary>
    [Serializable]
    public class Pub_HR_User_Report
    {
        /// <summary>
        /// Leaves every property at its default: Birthday and the strings are null, and AutoID and
        /// Gender are 0.
        /// </summary>
        public Pub_HR_User_Report()
        {
        }

        /// <summary>
        /// Same tolerant, Hashtable-based filling as vw_Pub_HR_User, but only for the report's
        /// twelve columns, Census included.
        /// </summary>
        public Pub_HR_User_Report(System.Collections.Hashtable dr)
        {
            ConvertEntity(dr);

        }

        /// <summary>
        /// Uses the DataRow path, which checks DBNull explicitly and lets any other error escape
        /// the constructor.
        /// </summary>
        public Pub_HR_User_Report(DataRow row)
        {
            ConvertPubHrUserReport(row);
        }

        /// <summary>
        /// Same rules as the reader constructor of vw_Pub_HR_User: only the current row is read,
        /// and two columns with one name make Hashtable.Add throw.
        /// </summary>
        public Pub_HR_User_Report(System.Data.IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(ht);
        }


        public void ConvertEntity(System.Collections.Hashtable dr)
        {
            try
            {
                // Assigns through the auto-properties. The failure rules match
                // vw_Pub_HR_User.ConvertEntity, so a missing key or DBNull in a numeric or date
                // column leaves the property unchanged.
                this.AutoID = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch { }


            try
            {
                // Direct string cast: a missing key sets FstName to null, while DBNull or a
                // non-string value throws and is skipped.
                this.FstName = (string)dr["FstName"];
            }
            catch { }

            try
            {
                this.Gender = Convert.ToInt32(dr["Gender"].ToString());
            }
            catch { }
            try
            {
                this.Birthday = Convert.ToDateTime(dr["Birthday"].ToString());
            }
            catch { }

            try
            {
                this.HomePhone = (string)dr["HomePhone"];
            }
            catch { }

            try
            {
                this.Mobile = (string)dr["Mobile"];
            }
            catch { }

            try
            {
                this.HomeAddr = (string)dr["HomeAddr"];
            }
            catch { }
            try
            {
                this.HomePCode = (string)dr["HomePCode"];
            }
            catch { }
            try
            {
                // The null test skips only a missing key. DBNull is not null, so a DBNull cell
                // gets through and becomes an empty string via ToString, and any other type is
                // stored as its text.
                if (dr["DeptName"] != null)
                {
                    DeptName = dr["DeptName"].ToString();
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
                if (dr["IdentityNo"] != null)
                {
                    IdentityNo = dr["IdentityNo"].ToString();
                }
            }
            catch { }
            try
            {
                if (dr["Census"] != null)
                {
                    Census = dr["Census"].ToString();
                }
            }
            catch { }

        }



        /// <summary>
        /// 根据数据源给对象赋值
        /// </summary>
        /// <param name="row"></param>
        public void ConvertPubHrUserReport(DataRow row)
        {
            // Nothing in this method is caught. Every column named here must exist in the row's
            // table, or the DataRow indexer throws ArgumentException and construction fails. A
            // DBNull cell is skipped, so its property keeps its default.
            if (DBNull.Value != row["AutoID"])
            {
                this.AutoID = Convert.ToInt32(row["AutoID"].ToString());
            }
            if (DBNull.Value != row["FstName"])
            {
                // ToString accepts any non-DBNull cell type, so a numeric cell is stored as its
                // text.
                FstName = row["FstName"].ToString();
            }
            if (DBNull.Value != row["Mobile"])
            {
                Mobile = row["Mobile"].ToString();
            }
            if (DBNull.Value != row["Gender"])
            {
                // Converts the cell object itself rather than its text, so a decimal 2.0 becomes 2
                // here, where the text route used for AutoID would reject it. A string such as "1"
                // is parsed, and a value outside the int range throws OverflowException.
                Gender = Convert.ToInt32(row["Gender"]);
            }
            if (DBNull.Value != row["Birthday"])
            {
                // Goes through text and the current culture, so a cell that doesn't parse throws
                // FormatException out of the constructor rather than being skipped.
                Birthday = Convert.ToDateTime(row["Birthday"].ToString());
            }
            if (DBNull.Value != row["HomePCode"])
            {
                HomePCode = row["HomePCode"].ToString();
            }
            if (DBNull.Value != row["HomeAddr"])
            {
                HomeAddr = row["HomeAddr"].ToString();
            }
            if (DBNull.Value != row["HomePhone"])
            {
                HomePhone = row["HomePhone"].ToString();
            }
            if (DBNull.Value != row["IdLabel"])
            {
                IdLabel = row["IdLabel"].ToString();
            }
            if (DBNull.Value != row["DeptName"])
            {
                DeptName = row["DeptName"].ToString();
            }
            if (DBNull.Value != row["IdentityNo"])
            {
                IdentityNo = row["IdentityNo"].ToString();
            }
            if (DBNull.Value != row["Census"])
            {
                Census = row["Census"].ToString();
            }
        }

        public int AutoID { get; set; }

        public string FstName { get; set; }
        public string Mobile { get; set; }
        public int Gender { get; set; }
        /// <summary>
        /// Nullable, so it stays null whenever neither conversion route sets it, for example when
        /// the cell is DBNull.
        /// </summary>
        public DateTime? Birthday { get; set; }
        public string HomePCode { get; set; }
        public string HomeAddr { get; set; }
        public string HomePhone { get; set; }
        public string IdLabel { get; set; }
        public string DeptName { get; set; }
        public string IdentityNo { get; set; }

        /// <summary>
        /// 户籍
        /// </summary>
        public string Census { get; set; }
    }
}
