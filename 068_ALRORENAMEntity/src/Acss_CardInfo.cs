/*
 * Maps one row of card data onto an Acss_CardInfo object that exposes each column as a property.
 * Rows come from a Hashtable, from the current row of an IDataReader, or from every row of a
 * DataTable through GetList. The last two first copy the row into a Hashtable keyed by column
 * name. ConvertEntity then fills the fields column by column and ignores any column that is
 * missing or fails to convert. GrantStr differs: it is checked with ContainsKey instead of a try
 * block.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;
namespace ALROREN.AM.Entity
{
    /// <summary>
    /// 卡表
    /// </summary>
    [Serializable]
    public class Acss_CardInfo
    {
        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Acss_CardInfo()
        {
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public Acss_CardInfo(Hashtable dr)
        {
            this.ConvertEntity(dr);
        }

        /// <summary>
        /// 从IDataReader到实体
        /// </summary>
        public Acss_CardInfo(IDataReader dr)
        {
            // Reads only the reader's current row. Duplicate column names in the result make
            // Hashtable.Add throw ArgumentException, and nothing here catches it.
            Hashtable hashTable = new Hashtable();
            for (int I = 0; I < dr.FieldCount; I++)
            {
                hashTable.Add(dr.GetName(I), dr[I]);
            }
            this.ConvertEntity(hashTable);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// 将DataTable转换为List
        /// </summary>
        public static IList<Acss_CardInfo> GetList(DataTable dt)
        {
            IList<Acss_CardInfo> listReturn = new List<Acss_CardInfo>();
            // Builds one entity per row, in row order. An empty table gives an empty list, never
            // null.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable hTable = new Hashtable();
                foreach (DataColumn dataColumn in dt.Columns)
                {
                    hTable.Add(dataColumn.ColumnName, dt.Rows[i][dataColumn.ColumnName]);
                }
                listReturn.Add(new Acss_CardInfo(hTable));
            }
            return listReturn;
        }

        /// <summary>
        /// 将dr转化为实体
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            // Each column is converted in its own try. A missing key gives null, whose ToString
            // throws, and DBNull gives an empty string, which Convert rejects. Both are swallowed,
            // so the field keeps its previous value.
            try
            {
                this._cardno = dr["CardNo"].ToString();
            }
            catch { }
            try
            {
                this._cardtypeid = Convert.ToInt32(dr["CardTypeID"].ToString());
            }
            catch { }
            try
            {
                this._usergroupid = Convert.ToInt32(dr["UserGroupID"].ToString());
            }
            catch { }
            try
            {
                this._cardstatus = Convert.ToInt32(dr["CardStatus"].ToString());
            }
            catch { }
            try
            {
                // A bit column arrives as a bool and prints as "True" or "False", which parses. A
                // numeric 1 or 0 prints as "1" or "0", which Convert.ToBoolean(string) rejects, so
                // the flag stays false.
                this._ismastercard = Convert.ToBoolean(dr["IsMasterCard"].ToString());
            }
            catch { }
            try
            {
                this._haspsw = Convert.ToBoolean(dr["HasPsw"].ToString());
            }
            catch { }
            try
            {
                // Kept as plain text. A DBNull column yields an empty string rather than null.
                this._psw = dr["Psw"].ToString();
            }
            catch { }
            try
            {
                this._holidaylevel = Convert.ToInt32(dr["HolidayLevel"].ToString());
            }
            catch { }
            try
            {
                this._allgrant = Convert.ToBoolean(dr["AllGrant"].ToString());
            }
            catch { }
            try
            {
                this._grantid = Convert.ToInt32(dr["GrantID"].ToString());
            }
            catch { }
            try
            {
                // Dates go through ToString and then ToDateTime under the current culture, so both
                // conversions must use the same culture settings.
                this._startdate = Convert.ToDateTime(dr["StartDate"].ToString());
            }
            catch { }
            try
            {
                this._expirydate = Convert.ToDateTime(dr["ExpiryDate"].ToString());
            }
            catch { }
            try
            {
                this._issuedatetime = Convert.ToDateTime(dr["IssueDateTime"].ToString());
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

            // Unlike the other columns, GrantStr is guarded by ContainsKey. A result set without
            // that column leaves _grantStr unchanged, and a DBNull value becomes an empty string.
            if (dr.ContainsKey("GrantStr"))
            {
                this._grantStr = dr["GrantStr"].ToString();
            }

            try
            {
                // These two columns are assigned through the virtual properties instead of the
                // fields, so a subclass that overrides CounsGrantID or AllCounsGrant sees the
                // assignment. The other columns bypass the setters.
                this.CounsGrantID = Convert.ToInt32(dr["CounsGrantID"].ToString());
            }
            catch { }
            try
            {
                this.AllCounsGrant = Convert.ToBoolean(dr["AllCounsGrant"].ToString());
            }
            catch { }
        }
        #endregion


        #region private Member Variables
        private string _cardno;
        private int _cardtypeid;
        private int _usergroupid;
        private int _cardstatus;
        private bool _ismastercard;
        private bool _haspsw;
        private string _psw;
        private int _holidaylevel;
        private bool _allgrant;
        private int _grantid;
        private DateTime _startdate;
        private DateTime _expirydate;
        private DateTime _issuedatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;
        private string _grantStr;
        private int _counsgrantid;//梯控通行组
        #endregion
        #region Public Properties

        /// <summary>
        /// 卡号
        /// </summary>
        public virtual string CardNo
        {
            get { return _cardno; }
            set { _cardno = value; }
        }

        public virtual int CardTypeID
        {
            get { return _cardtypeid; }
            set { _cardtypeid = value; }
        }

        public virtual int UserGroupID
        {
            get { return _usergroupid; }
            set { _usergroupid = value; }
        }

        /// <summary>
        /// 卡状态
        /// </summary>
        public virtual int CardStatus
        {
            get { return _cardstatus; }
            set { _cardstatus = value; }
        }

        public virtual bool IsMasterCard
        {
            get { return _ismastercard; }
            set { _ismastercard = value; }
        }

        public virtual bool HasPsw
        {
            get { return _haspsw; }
            set { _haspsw = value; }
        }

        /// <summary>
        /// 密码
        /// </summary>
        public virtual string Psw
        {
            get { return _psw; }
            set { _psw = value; }
        }

        /// <summary>
        /// 节假日权限级别
        /// </summary>
        public virtual int HolidayLevel
        {
            get { return _holidaylevel; }
            set { _holidaylevel = value; }
        }

        public virtual bool AllGrant
        {
            get { return _allgrant; }
            set { _allgrant = value; }
        }

        /// <summary>
        /// 指定权限标识
        /// </summary>
        public virtual int GrantID
        {
            get { return _grantid; }
            set { _grantid = value; }
        }

        /// <summary>
        /// 有效起始日期
        /// </summary>
        public virtual DateTime StartDate
        {
            get { return _startdate; }
            set { _startdate = value; }
        }

        /// <summary>
        /// 有效期截止日期
        /// </summary>
        public virtual DateTime ExpiryDate
        {
            get { return _expirydate; }
            set { _expirydate = value; }
        }

        /// <summary>
        /// 发行日期时间
        /// </summary>
        public virtual DateTime IssueDateTime
        {
            get { return _issuedatetime; }
            set { _issuedatetime = value; }
        }

        public virtual int LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }

        public virtual DateTime LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }

        /// <summary>
        /// Holds the GrantStr column text only when the source row carries that column. Otherwise
        /// it stays null on a new object.
        /// </summary>
        public virtual string GrantStr
        {
            get { return _grantStr; }
            set { _grantStr = value; }
        }

        /// <summary>
        /// 梯控通行组
        /// </summary>
        public virtual int CounsGrantID
        {
            get { return _counsgrantid; }
            set { _counsgrantid = value; }
        }

        /// <summary>
        /// Backing field for AllCounsGrant, declared here among the properties rather than with the
        /// other fields. ConvertEntity fills it through the property setter.
        /// </summary>
        private bool _allcounsgrant;

        /// <summary>
        /// 梯控正常通行
        /// </summary>
        public virtual bool AllCounsGrant
        {
            get
            {
                return _allcounsgrant;
            }
            set
            {
                _allcounsgrant = value;
            }
        }
        #endregion
    }
}
