/*
 * Turns one row of card data, given as a Hashtable, an IDataReader or each row of a DataTable,
 * into a serializable object with one field per column. The two non-default constructors and
 * GetList all end in ConvertEntity. ConvertEntity reads each known column inside its own
 * try/catch, so a missing column, a DBNull or a value that will not convert only skips that field.
 * The four date columns are the exception: they never end up earlier than 1990-01-01, and a failed
 * read sets them to that date. The properties are plain virtual get/set wrappers with no checks.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 实体类Pub_CardInfo 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class Pub_CardInfo
    {
        public Pub_CardInfo()
        { }
        #region Model
        public Pub_CardInfo(Hashtable dr)
        {
            // Runs on a freshly built object, so any column that fails to convert keeps its type's
            // default (0, null, false).
            ConvertEntity(dr);
        }
        /// <summary>
        /// 创建实体类对象  
        /// </summary>
        public Pub_CardInfo(IDataReader dr)
        {
            // Hashtable keys compare case-sensitively by default, so a reader column named
            // "autoid" would not match the "AutoID" lookup in ConvertEntity.
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                // Hashtable.Add throws on a duplicate key, so a result set with two columns of the
                // same name fails here before any field is set.
                ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(ht);           
        }
        #region DataTable转换成List
        /// <summary>
        /// Returns one entity per row, in row order; a table with no rows gives an empty list, not
        /// null.
        /// </summary>
        public static IList<Pub_CardInfo> GetList(DataTable dt)
        {
            IList<Pub_CardInfo> list = new List<Pub_CardInfo>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable drtable = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Copies every column of the row, including ones ConvertEntity never reads;
                    // extra columns are simply ignored there.
                    drtable.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                list.Add(new Pub_CardInfo(drtable));
            }
            return list;
        }
        #endregion
        /// <summary>
        /// 从创建的对象进行转换
        /// </summary>
        /// <param name="dr"></param>
        public void ConvertEntity(Hashtable dr)
        {
            // A direct unbox works only when the stored value is a boxed long; any other type,
            // including an Int32, throws, is swallowed, and leaves AutoID as it was.
            try { _autoid = (long)dr["AutoID"]; }
            catch { }
            // A missing key yields null and the cast stores null; a DBNull makes the cast throw,
            // so the field keeps its previous value.
            try { _cardno = (string)dr["CardNo"]; }
            catch { }
            try { _cardid = (string)dr["CardID"]; }
            catch { }
            try { _numno = (string)dr["NumNo"]; }
            catch { }
            try { _userno = (string)dr["UserNo"]; }
            catch { }
            // Going through ToString turns DBNull into an empty string, which fails to parse and
            // leaves the field unchanged; a stored 3 or "3" both give 3.
            try { _cardmaterial = Convert.ToInt32(dr["CardMaterial"].ToString()); }
            catch { }
            try { _cardtype = Convert.ToInt32(dr["CardType"].ToString()); }
            catch { }
            try { _cardstatus = Convert.ToInt32(dr["CardStatus"].ToString()); }
            catch { }
            try { _cntbalance = Convert.ToDecimal(dr["CntBalance"].ToString()); }
            catch { }
            try
            {
                // The value is converted through its text form, so a DateTime or a parsable string
                // both work; a DBNull gives an empty string and falls into the catch below.
                _issuedatetime = Convert.ToDateTime(dr["IssueDateTime"].ToString());
                //为了适应数据库通讯服务器时间作出的时间修正
                if (_issuedatetime < Convert.ToDateTime("1990-01-01"))
                {
                    _issuedatetime = Convert.ToDateTime("1990-01-01");
                }              
            }
            catch { _issuedatetime = Convert.ToDateTime("1990-01-01"); }
            // Same rule as IssueDateTime: the date is raised to 1990-01-01 if earlier, and set to
            // 1990-01-01 if missing or unparsable.
            try
            {
                _startdatetime = Convert.ToDateTime(dr["StartDateTime"].ToString());
                if (_startdatetime < Convert.ToDateTime("1990-01-01"))
                {
                    _startdatetime = Convert.ToDateTime("1990-01-01");
                }
            }
            catch { _startdatetime = Convert.ToDateTime("1990-01-01"); }
            try
            {
                _expirydatetime = Convert.ToDateTime(dr["ExpiryDateTime"].ToString());
                if (_expirydatetime < Convert.ToDateTime("1990-01-01"))
                {
                    _expirydatetime = Convert.ToDateTime("1990-01-01");
                }
            }
            catch { _expirydatetime = Convert.ToDateTime("1990-01-01"); }
            try
            {
                _changedatetime = Convert.ToDateTime(dr["ChangeDateTime"].ToString());
                if (_changedatetime < Convert.ToDateTime("1990-01-01"))
                {
                    _changedatetime = Convert.ToDateTime("1990-01-01");
                }
            }
            catch { _changedatetime = Convert.ToDateTime("1990-01-01"); }
            // Convert.ToBoolean on text accepts only "True" or "False" in any case; a bit column
            // boxed as bool prints as "True"/"False" and works, but a numeric 1 gives "1" and is
            // skipped.
            try { _webdel = Convert.ToBoolean(dr["WebDel"].ToString()); }
            catch { }
            try { _webupdate = Convert.ToBoolean(dr["WebUpdate"].ToString()); }
            catch { }
            try { _issueoperid = Convert.ToInt32(dr["IssueOperID"].ToString()); }
            catch { }
            try { _remark = (string)dr["Remark"]; }
            catch { }
            try { _relatecardid = (string)dr["RelateCardID"]; }
            catch { }
            try { _relatecardno = (string)dr["RelateCardNo"]; }
            catch { }
            try { _elevatorcardno = (string)dr["ElevatorCardNo"]; }
            catch { }
            // Convert.ToString returns an empty string for both DBNull and null, so after
            // conversion SendFlag is never null, unlike the cast string fields above.
            try { _sendFlag = Convert.ToString(dr["SendFlag"]); }
            catch { }
        }
        #endregion

        #region 属性
        /// <summary>
        /// The fields start at their type defaults until ConvertEntity or a setter writes them.
        /// </summary>
        private long _autoid;
		private string _cardno;
        private string _cardid;
        private string _numno;
        private string _userno;
        private int _cardmaterial;
		private int _cardtype;
		private int _cardstatus;
		private decimal _cntbalance;
		/// <summary>
		/// Once ConvertEntity has run, these four dates are never earlier than 1990-01-01. Direct
		/// assignment through the setters has no such floor.
		/// </summary>
		private DateTime _issuedatetime;
		private DateTime _startdatetime;
		private DateTime _expirydatetime;
		private DateTime _changedatetime;
		private bool _webdel;
		private bool _webupdate;
		private int _issueoperid;
		private string _remark;
        private string _relatecardid;
        private string _relatecardno;
        private string _elevatorcardno;

        public virtual long AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }
        public virtual string CardNo
        {
            set { _cardno = value; }
            get { return _cardno; }
        }
        public virtual string CardID
        {
            set { _cardid = value; }
            get { return _cardid; }
        }
        public virtual string NumNo
        {
            set { _numno = value; }
            get { return _numno; }
        }
        public virtual string UserNo
        {
            set { _userno = value; }
            get { return _userno; }
        }
        public virtual int CardMaterial
        {
            set { _cardmaterial = value; }
            get { return _cardmaterial; }
        }
        public virtual int CardType
        {
            set { _cardtype = value; }
            get { return _cardtype; }
        }
        public virtual int CardStatus
        {
            set { _cardstatus = value; }
            get { return _cardstatus; }
        }
        public virtual decimal CntBalance
        {
            set { _cntbalance = value; }
            get { return _cntbalance; }
        }
        /// <summary>
        /// The setter does not apply the 1990-01-01 floor; only ConvertEntity does.
        /// </summary>
        public virtual DateTime IssueDateTime
        {
            set { _issuedatetime = value; }
            get { return _issuedatetime; }
        }
        public virtual DateTime StartDateTime
        {
            set { _startdatetime = value; }
            get { return _startdatetime; }
        }
        public virtual DateTime ExpiryDateTime
        {
            set { _expirydatetime = value; }
            get { return _expirydatetime; }
        }
        public virtual DateTime ChangeDateTime
        {
            set { _changedatetime = value; }
            get { return _changedatetime; }
        }
        public virtual bool WebDel
        {
            set { _webdel = value; }
            get { return _webdel; }
        }
        public virtual bool WebUpdate
        {
            set { _webupdate = value; }
            get { return _webupdate; }
        }
        public virtual int IssueOperID
        {
            set { _issueoperid = value; }
            get { return _issueoperid; }
        }
        public virtual string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
        /// <summary>
        /// 相关卡流驱动器代号
        /// </summary>
        public virtual string RelateCardID
        {
            set { _relatecardid = value; }
            get { return _relatecardid; }
        }
        /// <summary>
        /// 相关卡物理地址号
        /// </summary>
        public virtual string RelateCardNo
        {
            set { _relatecardno = value; }
            get { return _relatecardno; }
        }
        /// <summary>
        /// 梯控卡物理地址号
        /// </summary>
        public virtual string ElevatorCardNo
        {
            set { _elevatorcardno = value; }
            get { return _elevatorcardno; }
        }
        /// <summary>
        /// Declared after the other fields but used the same way, as the backing store of SendFlag.
        /// </summary>
        string _sendFlag;
        public virtual string SendFlag
        {
            set { _sendFlag = value; }
            get { return _sendFlag; }
        }

        #endregion
    }
}
