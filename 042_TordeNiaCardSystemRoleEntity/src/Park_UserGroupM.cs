/*
 * Maps one user-group row onto typed fields. The row can come from a Hashtable keyed by column
 * name, from the current row of an IDataReader, or from every row of a DataTable. The reader
 * constructor and GetList copy each row into a new Hashtable and pass it to ConvertEntity, which
 * does all the conversion. ConvertEntity converts each column on its own and, except for
 * ReserveCount, swallows that column's error. A missing, DBNull or malformed value therefore
 * leaves the field as it was. The properties afterwards are plain read-write values with no
 * checks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
namespace TordeNia.CardSystem.Role.Entity
{
    /// <summary>
    /// Serialization covers every private field listed below, the two nullable ones included.
    /// </summary>
    [Serializable]
    public class Park_UserGroupM
    {
        #region Member Variables
        private int _groupid;
        private string _groupname;
        private int _grouptypeid;
        private int _groupberth;
        private int _reserveCount;
        private bool _masterslave;
        private string _remark;
        private int _coperid;
        private DateTime _cdatetime;
        /// <summary>
        /// Unlike COperID this is nullable, so an absent, DBNull or non-integer LMOperID leaves
        /// null rather than 0.
        /// </summary>
        private Nullable<int> _lmoperid;
        /// <summary>
        /// Stays null unless LMDateTime arrives as a boxed DateTime; see ConvertEntity.
        /// </summary>
        private Nullable<DateTime> _lmdatetime;
        private int _outnumberChargeCarType;
        private int _normalChargeCarType;
        private int _teamChargeByGroup;
        private int _maxChargeOfMonth;
        #endregion
        #region Constructors
        /// <summary>
        /// Leaves every field at its default: 0, false, null strings, null nullables and
        /// DateTime.MinValue for CDateTime.
        /// </summary>
        public Park_UserGroupM()
        { }

        public Park_UserGroupM(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// Reads only the reader's current row, so Read must already have returned true.
        /// Hashtable.Add throws ArgumentException if two columns share a name, and that escapes the
        /// constructor. The default Hashtable is case-sensitive, so a column returned as "groupid"
        /// is not found and GroupID stays 0.
        /// </summary>
        public Park_UserGroupM(System.Data.IDataReader dr)
        {

            System.Collections.Hashtable _ht = new System.Collections.Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                _ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(_ht);

        }
        /// <summary>
        /// convert datatable to entity
        /// </summary>
        public static IList<Park_UserGroupM> GetList(DataTable dt)
        {
            // A table with no rows gives an empty list, not null, and each row gets its own
            // Hashtable.
            IList<Park_UserGroupM> _entitylist = new List<Park_UserGroupM>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                System.Collections.Hashtable _ht = new System.Collections.Hashtable();
                foreach (DataColumn _dt in dt.Columns)
                {
                    _ht.Add(_dt.ColumnName, dt.Rows[i][_dt.ColumnName]);
                }
                _entitylist.Add(new Park_UserGroupM(_ht));
            }
            return _entitylist;

        }
        /// <summary>
        /// Public, so it can run again on an existing object. A column that converts overwrites its
        /// field, and one that fails keeps the earlier value. Integer columns go through ToString
        /// and then Convert.ToInt32. A missing key yields null and throws NullReferenceException,
        /// while DBNull yields "" and throws FormatException. Both are caught, so a DBNull
        /// GroupBerth leaves 0 on a new object.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                _groupid = Convert.ToInt32(dr["GroupID"].ToString());
            }
            catch { }
            try
            {
                // Direct cast: DBNull or a non-string column throws InvalidCastException, which is
                // caught and leaves the name null.
                _groupname = (String)dr["GroupName"];
            }
            catch { }
            try
            {
                _grouptypeid = Convert.ToInt32(dr["GroupTypeID"].ToString());
            }
            catch { }
            try
            {
                _groupberth = Convert.ToInt32(dr["GroupBerth"].ToString());
            }
            catch { }
            // The only column without a try. Convert.ToString turns a missing key or DBNull into
            // "", so TryParse fails and the field becomes 0, even on a reused object. "12" gives
            // 12; "12.5" or "" gives 0.
            _reserveCount = int.TryParse(Convert.ToString(dr["ReserveCount"]), out _reserveCount) ? _reserveCount : 0;
            try
            {
                // Convert.ToBoolean on a string accepts only "True" or "False" in any case. A bool
                // column gives "True", but an integer column giving "1" throws FormatException and
                // leaves the flag false.
                _masterslave = Convert.ToBoolean(dr["MasterSlave"].ToString());
            }
            catch { }
            try
            {
                _remark = (String)dr["Remark"];
            }
            catch { }
            try
            {
                _coperid = Convert.ToInt32(dr["COperID"].ToString());
            }
            catch { }
            try
            {
                // Passes the object, not its string. A missing key gives DateTime.MinValue without
                // throwing, and a boxed DateTime passes through. DBNull throws
                // InvalidCastException, which is caught.
                _cdatetime = Convert.ToDateTime(dr["CDateTime"]);
            }
            catch { }
            try
            {
                // Assigned only when parsing succeeds, so DBNull or a missing column keeps the
                // null set at construction.
                _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
            }
            catch { }
            try
            {
                // Unboxing cast, so only a boxed DateTime succeeds. A missing key (null) or DBNull
                // throws and is caught. A date held as a string also fails here, unlike CDateTime.
                _lmdatetime = (DateTime)dr["LMDateTime"];
            }
            catch { }
            try
            {
                _outnumberChargeCarType = Convert.ToInt32(dr["OutnumberChargeCarType"].ToString());
            }
            catch { }
            try
            {
                _normalChargeCarType = Convert.ToInt32(dr["NormalChargeCarType"].ToString());
            }
            catch { }
            try
            {
                _teamChargeByGroup = Convert.ToInt32(dr["TeamChargeByGroup"].ToString());
            }
            catch { }
            try
            {
                // The last four integer columns follow the same rule: anything that is not an
                // integer string leaves 0 on a new object.
                _maxChargeOfMonth = Convert.ToInt32(dr["MaxChargeOfMonth"].ToString());
            }
            catch { }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// GroupID
        /// </summary>		
        public virtual int GroupID
        {
            get { return _groupid; }
            set { _groupid = value; }
        }
        /// <summary>
        /// GroupName
        /// </summary>		
        public virtual string GroupName
        {
            get { return _groupname; }
            set { _groupname = value; }
        }
        /// <summary>
        /// GroupTypeID
        /// </summary>		
        public virtual int GroupTypeID
        {
            get { return _grouptypeid; }
            set { _grouptypeid = value; }
        }
        /// <summary>
        /// GroupBerth
        /// </summary>		
        public virtual int GroupBerth
        {
            get { return _groupberth; }
            set { _groupberth = value; }
        }
        /// <summary>
        /// 预约车位数
        /// </summary>		
        public virtual int ReserveCount
        {
            get { return _reserveCount; }
            set { _reserveCount = value; }
        }
        /// <summary>
        /// 主子账户
        /// </summary>		
        public virtual bool MasterSlave
        {
            get { return _masterslave; }
            set { _masterslave = value; }
        }
        /// <summary>
        /// Remark
        /// </summary>		
        public virtual string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        /// <summary>
        /// COperID
        /// </summary>		
        public virtual int COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }
        /// <summary>
        /// CDateTime
        /// </summary>		
        public virtual DateTime CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }
        /// <summary>
        /// LMOperID
        /// </summary>		
        public virtual Nullable<int> LMOperID
        {
            // Null means the row had no usable LMOperID, which is distinct from operator 0.
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }
        /// <summary>
        /// LMDateTime
        /// </summary>		
        public virtual Nullable<DateTime> LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }
        /// <summary>
        /// 超位停放车型
        /// </summary>
        public int OutnumberChargeCarType
        {
            get { return _outnumberChargeCarType; }
            set { _outnumberChargeCarType = value; }
        }
        /// <summary>
        /// 正常停放车型
        /// </summary>
        public int NormalChargeCarType
        {
            get { return _normalChargeCarType; }
            set { _normalChargeCarType = value; }
        }
        /// <summary>
        /// 团体车辆
        /// </summary>
        public int TeamChargeByGroup
        {
            get { return _teamChargeByGroup; }
            set { _teamChargeByGroup = value; }
        }
        /// <summary>
        /// 足月包月
        /// </summary>
        public int MaxChargeOfMonth
        {
            get { return _maxChargeOfMonth; }
            set { _maxChargeOfMonth = value; }
        }
        #endregion
    }
}
