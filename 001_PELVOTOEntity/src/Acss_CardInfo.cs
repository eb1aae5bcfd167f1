/*
 * Builds a serializable card-account object from one row of query results and exposes each column
 * as a read/write property. The Hashtable and IDataReader constructors, and GetList for a whole
 * DataTable, all put the row into a Hashtable keyed by column name and pass it to ConvertEntity,
 * which fills the private fields. Each column is converted inside its own try/catch. A missing,
 * null or unparseable column therefore leaves only that field at its current value, and the other
 * fields still load.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
namespace PELVOTO.Entity
{
    /// <summary>
    /// 卡片账户
    /// </summary>
    [Serializable]
    public class Acss_CardInfo
    {
        /// <summary>
        /// Leaves every field at its default: null strings, zero numbers, false flags and
        /// DateTime.MinValue dates.
        /// </summary>
        public Acss_CardInfo()
        {
        }

        /// <summary>
        /// Keys are matched exactly, and with the default Hashtable comparer a key of "cardno" does
        /// not match "CardNo".
        /// </summary>
        public Acss_CardInfo(Hashtable dr)
        {
            this.ConvertEntity(dr);
        }

        /// <summary>
        /// Copies only the row the reader is on now, so the caller must already have called Read;
        /// this constructor neither advances nor closes the reader.
        /// </summary>
        public Acss_CardInfo(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                // Hashtable.Add throws ArgumentException on a repeated key, so a result set with
                // two columns of the same name makes the whole constructor fail.
                ht.Add(dr.GetName(i), dr[i]);
            }
            this.ConvertEntity(ht);
        }

        /// <summary>
        /// Builds one entity per row, in row order, from a fresh Hashtable each time; an empty
        /// table returns an empty list, not null.
        /// </summary>
        public static IList<Acss_CardInfo> GetList(DataTable dt)
        {
            IList<Acss_CardInfo> list = new List<Acss_CardInfo>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    // A null cell arrives as DBNull.Value rather than null, and ConvertEntity then
                    // handles it as text.
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                list.Add(new Acss_CardInfo(ht));
            }
            return list;
        }

        /// <summary>
        /// Public and reusable on an existing object: a field whose key is absent or whose value
        /// fails to convert is not reset, so it keeps what an earlier call or setter stored. Each
        /// value goes through ToString first. DBNull becomes an empty string, which every numeric,
        /// bool and DateTime conversion rejects. A missing key gives null and a
        /// NullReferenceException. Both exceptions are swallowed.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                // Unlike the converted fields, a DBNull card number does not fail here; it is
                // stored as an empty string, not null.
                this._cardno = dr["CardNo"].ToString();
            }
            catch { }
            try
            {
                // An integer cell of 12 formats as "12" and parses back to 12. A value with a
                // fractional part, such as 3.5, fails Convert.ToInt32, and the field keeps its
                // value.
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
                // Convert.ToBoolean accepts only the text "True" or "False", in any case. A boxed
                // bool formats that way, but a numeric 1 gives "1" and leaves the field unchanged.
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
                // As with CardNo, a DBNull password is stored as an empty string.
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
                // Dates are formatted with the current culture and then parsed back with it, so
                // the round trip relies on both steps running under the same culture settings.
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
        }

        #region Public Properties

        //Private members for public properties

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

        #region Persistent properties

        /// <summary>
        /// 卡号
        /// </summary>
        public virtual string CardNo
        {
            get { return _cardno; }
            set { _cardno = value; }
        }

        /// <summary>
        /// 卡类型
        /// </summary>
        public virtual int CardTypeID
        {
            get { return _cardtypeid; }
            set { _cardtypeid = value; }
        }

        /// <summary>
        /// 用户组
        /// </summary>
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

        /// <summary>
        /// 主卡
        /// </summary>
        public virtual bool IsMasterCard
        {
            get { return _ismastercard; }
            set { _ismastercard = value; }
        }

        /// <summary>
        /// 有密码
        /// </summary>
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
        /// 节假日权值
        /// </summary>
        public virtual int HolidayLevel
        {
            get { return _holidaylevel; }
            set { _holidaylevel = value; }
        }

        /// <summary>
        /// 授权方式
        /// </summary>
        public virtual bool AllGrant
        {
            get { return _allgrant; }
            set { _allgrant = value; }
        }

        /// <summary>
        /// 授权号
        /// </summary>
        public virtual int GrantID
        {
            get { return _grantid; }
            set { _grantid = value; }
        }

        /// <summary>
        /// 起始日期
        /// </summary>
        public virtual DateTime StartDate
        {
            get { return _startdate; }
            set { _startdate = value; }
        }

        /// <summary>
        /// 截止日期
        /// </summary>
        public virtual DateTime ExpiryDate
        {
            get { return _expirydate; }
            set { _expirydate = value; }
        }

        /// <summary>
        /// 发行时间
        /// </summary>
        public virtual DateTime IssueDateTime
        {
            get { return _issuedatetime; }
            set { _issuedatetime = value; }
        }

        /// <summary>
        /// 编辑人
        /// </summary>
        public virtual int LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }

        /// <summary>
        /// 编辑时间
        /// </summary>
        public virtual DateTime LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }



        #endregion

        #endregion
    }
}
