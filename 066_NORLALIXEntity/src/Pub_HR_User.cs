/*
 * Holds a user record of thirty-nine fields and builds it from tabular data. The fields range from
 * text and integer codes to a nullable Birthday and a byte[] Photo. The Hashtable and IDataReader
 * constructors and the static GetList helper all end in ConvertEntity, which treats each column on
 * its own and swallows any failure, so a missing or unconvertible column leaves its field as it
 * was. The class is marked Serializable and every property is virtual, so instances can be
 * serialized and subclasses may override the accessors.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace NORLALIX.Entity
{
    /// <summary>
    /// 实体类Pub_HR_User
    /// </summary>
    [Serializable]
    public class Pub_HR_User
    {
        #region Model
        private int _autoid;
        private string _userno;
        private int _deptid;
        private string _fstname;
        private string _sndname;
        private int _gender;
        /// <summary>
        /// Nullable, unlike the other dates, so a missing or unconvertible Birthday stays null
        /// instead of becoming DateTime.MinValue.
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
        /// <summary>
        /// Filled by a direct byte[] cast in ConvertEntity, so a DBNull photo fails the cast and
        /// this field stays null.
        /// </summary>
        private byte[] _photo;
        private int _roomid;
        private string _cardot;
        private int _CitizenType;
        private string _Census;
        private string _EmployeeType;
        /// <summary>
        /// All fields stay at their defaults: null for the strings and Photo, 0 for the integers,
        /// null for Birthday and DateTime.MinValue for the other dates.
        /// </summary>
        public Pub_HR_User()
        { }
        public Pub_HR_User(Hashtable dr)
        {
            this.ConvertEntity(dr);
        }
        /// <summary>
        /// Reads only the current row, so Read must already have returned true. Duplicate column
        /// names make Hashtable.Add throw ArgumentException before ConvertEntity runs, and that
        /// exception reaches the caller.
        /// </summary>
        public Pub_HR_User(System.Data.IDataReader dr)
        {
            Hashtable hRow = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i += 1)
            {
                hRow.Add(dr.GetName(i), dr[i]);
            }
            this.ConvertEntity(hRow);
        }
        /// <summary>
        /// Converts each row of the table by copying all its columns into a fresh Hashtable keyed
        /// by column name and passing it to the Hashtable constructor. The result has one user per
        /// row, in row order. An empty table gives an empty list, and fields whose columns the
        /// table lacks stay at their defaults.
        /// </summary>
        public static IList<Pub_HR_User> GetList(System.Data.DataTable dt)
        {
            IList<Pub_HR_User> UserList = new List<Pub_HR_User>();
            for (int i = 0; i < dt.Rows.Count; i += 1)
            {
                Hashtable hRow = new Hashtable();
                foreach (System.Data.DataColumn dr in dt.Columns)
                {
                    // The row value is copied as it is, DBNull included, and ConvertEntity decides
                    // what to do with it.
                    hRow.Add(dr.ColumnName, dt.Rows[i][dr.ColumnName]);
                }
                // Each row gets its own Hashtable: reusing one would make Add throw on the first
                // column of the second row, because that key would already exist.
                UserList.Add(new Pub_HR_User(hRow));
            }           
            return UserList;
        }
        /// <summary>
        /// Two conversion styles are used. Integer and DateTime fields go through ToString and
        /// Convert, so a missing key throws NullReferenceException and DBNull throws
        /// FormatException, and both are caught. String and byte[] fields use a direct cast, where
        /// a missing key gives null with no exception. There, DBNull or a value of another type,
        /// such as a numeric UserNo, throws InvalidCastException, which is caught and leaves the
        /// field untouched.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            // Fields are assigned directly, not through the virtual setters, so a subclass's
            // override of a property setter is not called during loading.
            try
            {
                _autoid = Convert.ToInt32(dr["AutoID"].ToString());

            }
            catch { }
            try
            {
                _userno = (string)dr["UserNo"];

            }
            catch { }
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
                _gender = Convert.ToInt32(dr["Gender"].ToString());

            }
            catch { }
            try
            {
                // On failure Birthday keeps its previous value, which is null on a new object.
                // Called again on an existing object, ConvertEntity therefore overwrites only the
                // fields whose columns convert.
                _birthday = Convert.ToDateTime(dr["Birthday"].ToString());

            }
            catch { }
            try
            {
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
                // OperDateTime, CDateTime and LMDateTime are plain DateTime, so a null column
                // leaves them at DateTime.MinValue on a new object.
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
                // The cast succeeds only when the column holds a byte array. It does not copy the
                // array, so the field refers to the same array object that the Hashtable holds.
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
                _cardot = (string)dr["CarDot"];

            }
            catch { }

            // CitizenType is read as an integer code, while Census and EmployeeType are read as
            // text, so an EmployeeType column stored as a number fails the string cast and stays
            // null.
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

        }
        /// <summary>
        /// Each property only passes its value to or from the backing field, and nothing set
        /// through it is checked.
        /// </summary>
        public virtual int AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }
        public virtual string UserNo
        {
            set { _userno = value; }
            get { return _userno; }
        }
        public virtual int DeptID
        {
            set { _deptid = value; }
            get { return _deptid; }
        }
        public virtual string FstName
        {
            set { _fstname = value; }
            get { return _fstname; }
        }
        public virtual string SndName
        {
            set { _sndname = value; }
            get { return _sndname; }
        }
        public virtual int Gender
        {
            set { _gender = value; }
            get { return _gender; }
        }
        public virtual DateTime? Birthday
        {
            set { _birthday = value; }
            get { return _birthday; }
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
        public virtual int DutyID
        {
            set { _dutyid = value; }
            get { return _dutyid; }
        }
        public virtual int PostID
        {
            set { _postid = value; }
            get { return _postid; }
        }
        public virtual string HomePhone
        {
            set { _homephone = value; }
            get { return _homephone; }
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
        public virtual string HomePCode
        {
            set { _homepcode = value; }
            get { return _homepcode; }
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
        public virtual string CompanyPCode
        {
            set { _companypcode = value; }
            get { return _companypcode; }
        }
        public virtual string Email
        {
            set { _email = value; }
            get { return _email; }
        }
        public virtual string SOSName
        {
            set { _sosname = value; }
            get { return _sosname; }
        }
        public virtual string SOSPhone
        {
            set { _sosphone = value; }
            get { return _sosphone; }
        }
        public virtual string SOSAddr
        {
            set { _sosaddr = value; }
            get { return _sosaddr; }
        }
        public virtual int BankID
        {
            set { _bankid = value; }
            get { return _bankid; }
        }
        public virtual string Account
        {
            set { _account = value; }
            get { return _account; }
        }
        public virtual int UserStatus
        {
            set { _userstatus = value; }
            get { return _userstatus; }
        }
        public virtual string Psw
        {
            set { _psw = value; }
            get { return _psw; }
        }
        public virtual DateTime OperDateTime
        {
            set { _operdatetime = value; }
            get { return _operdatetime; }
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
        /// <summary>
        /// Returns the stored array itself, so changes a caller makes to its bytes are seen by this
        /// object.
        /// </summary>
        public virtual byte[] Photo
        {
            set { _photo = value; }
            get { return _photo; }
        }
        public virtual int RoomID
        {
            set { _roomid = value; }
            get { return _roomid; }
        }
        public virtual string CarDot
        {
            set { _cardot = value; }
            get { return _cardot; }
        }

        public virtual int CitizenType
        {
            set { _CitizenType = value; }
            get { return _CitizenType; }
        }

        public virtual string Census
        {
            set { _Census = value; }
            get { return _Census; }
        }

        public virtual string EmployeeType
        {
            set { _EmployeeType = value; }
            get { return _EmployeeType; }
        }
        #endregion Model

    }
}
