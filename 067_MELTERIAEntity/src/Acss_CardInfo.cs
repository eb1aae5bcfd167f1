/*
 * Carries one access-card record as a serializable object that is filled from a data row. The
 * IDataReader constructor and GetList both copy each column into a Hashtable keyed by column name
 * and pass it to ConvertEntity, which looks up the keys it knows one at a time. Each lookup sits
 * in its own try block, so a missing key, a DBNull or text that will not parse leaves that field
 * at its current value and the load carries on. After loading, callers read and write through the
 * virtual properties, which store values with no checks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;


namespace MELTERIA.Entity
{
    /// <summary>
    /// Value object for Acss_CardInfo
    /// </summary>
    [Serializable]
    public class Acss_CardInfo
    {
        #region Properties

        /// <summary>
        /// Hashtable lookups with string keys are case-sensitive, so this is filled only from a
        /// column named exactly CardNo.
        /// </summary>
        private String _cardno;
        private Int32 _cardtypeid;
        private Int32 _usergroupid;
        private Int32 _cardstatus;
        private Boolean _ismastercard;
        private Boolean _haspsw;
        private String _psw;
        private Int32 _holidaylevel;
        private Boolean _allgrant;
        private Int32 _grantid;
        /// <summary>
        /// The three dates are non-nullable, so a card whose row has no usable date keeps
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _startdate;
        private DateTime _expirydate;
        private DateTime _issuedatetime;
        private Int32 _lmoperid;
        private DateTime _lmdatetime;
        /// <summary>
        /// Loaded only when a GrantStr key exists in the map; otherwise it stays null.
        /// </summary>
        private String _grantStr;

        /// <summary>
        /// 智慧园区 咨询组授权
        /// </summary>
        private Int32 _counsGrantID;
        /// <summary>
        /// This field and the two after it are written in ConvertEntity through their virtual
        /// properties rather than directly.
        /// </summary>
        private Boolean _allCounsGrant;
        private Int32 _faceStrategyAllowID;
        private String _counsGrantIDStr;


        #endregion

        #region Constructors

        public Acss_CardInfo() { }

        /// <summary>
        /// Takes a column-name map that is already built; keys it lacks leave the matching fields
        /// at their defaults.
        /// </summary>
        public Acss_CardInfo(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// Copies the reader's current row, so the caller must already have moved the reader onto a
        /// row with Read.
        /// </summary>
        public Acss_CardInfo(System.Data.IDataReader dr)
        {
            Hashtable dic = new Hashtable();
            for (int i = 0, l = dr.FieldCount; i < l; i++)
            {
                // Hashtable.Add throws on a repeated key, so a result set with two columns of the
                // same name makes this constructor throw; DBNull values are stored as they are.
                dic.Add(dr.GetName(i), dr[i]);
            }

            ConvertEntity(dic);
        }

        #endregion

        #region Methods

        /// <summary>
        /// 从DataTable获取IList
        /// </summary>
        /// <param name="dt">dt</param>
        /// <returns>IList</returns>
        public static IList<Acss_CardInfo> GetList(DataTable dt)
		{
            // Builds one new object per row in row order; an empty table gives an empty list.
            IList<Acss_CardInfo> retList = new List<Acss_CardInfo>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable m = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Each row gets its own map, so a value from one row cannot carry over into
                    // the next.
                    m.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                retList.Add(new Acss_CardInfo(m));
            }
            return retList;
		}
        /// <summary>
        /// 从Hashtable取对象属性值
        /// </summary>
        /// <param name="dr">dr</param>
        public void ConvertEntity(Hashtable dr)
        {
            //卡号
            try
            {
                // A missing key makes the Hashtable return null, so ToString throws and the catch
                // leaves the field as it was; a DBNull value becomes an empty string instead.
                _cardno = dr["CardNo"].ToString();
            }
            catch { } //do nothing

            //卡类型ID
            try
            {
                // Numbers pass through their text form: a boxed 5 becomes "5" and parses back to
                // 5, while DBNull gives "" and Convert.ToInt32 throws, which keeps the old value.
                _cardtypeid = Convert.ToInt32(dr["CardTypeID"].ToString());
            }
            catch { } //do nothing

            //权限组ID(移动)
            try
            {
                _usergroupid = Convert.ToInt32(dr["UserGroupID"].ToString());
            }
            catch { } //do nothing

            //卡状态
            try
            {
                _cardstatus = Convert.ToInt32(dr["CardStatus"].ToString());
            }
            catch { } //do nothing

            //是否是主卡
            try
            {
                // Convert.ToBoolean on a string accepts only "True" or "False" in any letter case,
                // so a bit column boxed as bool loads, but a numeric 1 fails and a new object
                // keeps false.
                _ismastercard = Convert.ToBoolean(dr["IsMasterCard"].ToString());
            }
            catch { } //do nothing

            //是否有密码
            try
            {
                _haspsw = Convert.ToBoolean(dr["HasPsw"].ToString());
            }
            catch { } //do nothing

            try
            {
                // Follows the same rule as CardNo: a missing key leaves the field unchanged and
                // DBNull gives an empty string.
                _psw = dr["Psw"].ToString();
            }
            catch { } //do nothing

            //节假日级别
            try
            {
                _holidaylevel = Convert.ToInt32(dr["HolidayLevel"].ToString());
            }
            catch { } //do nothing

            //全部
            try
            {
                _allgrant = Convert.ToBoolean(dr["AllGrant"].ToString());
            }
            catch { } //do nothing

            //授权组ID
            try
            {
                // A call on an existing object overwrites only the fields whose keys are present
                // and parse; all other fields keep their earlier values.
                _grantid = Convert.ToInt32(dr["GrantID"].ToString());
            }
            catch { } //do nothing

            //开始日期
            try
            {
                // Dates are turned into text and parsed back, both under the current culture, so
                // the two steps must run with the same culture settings.
                _startdate = Convert.ToDateTime(dr["StartDate"].ToString());
            }
            catch { } //do nothing

            //过期日期
            try
            {
                _expirydate = Convert.ToDateTime(dr["ExpiryDate"].ToString());
            }
            catch { } //do nothing

            //拔卡日期
            try
            {
                _issuedatetime = Convert.ToDateTime(dr["IssueDateTime"].ToString());
            }
            catch { } //do nothing

            //LMOperID
            try
            {
                _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
            }
            catch { } //do nothing

            //LMDateTime
            try
            {
                _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
            }
            catch { } //do nothing

            //List Filed Of GrantID
            if (dr.ContainsKey("GrantStr"))
                _grantStr = dr["GrantStr"].ToString();

            // 智慧园区 咨询组授权
            try
            {
                // From here on, values go through the virtual setters, so an override in a derived
                // class runs during loading.
                this.CounsGrantID = Convert.ToInt32(dr["CounsGrantID"].ToString());
            }
            catch { } //do nothing

            // 智慧园区 咨询组授权
            try
            {
                // A DBNull here gives an empty string, not null.
                this.CounsGrantIDStr = dr["CounsGrantIDStr"].ToString();
            }
            catch { } //do nothing

            // 智慧园区 整合出门记录 授权策略权限
            try
            {
                this.FaceStrategyAllowID = Convert.ToInt32(dr["FaceStrategyAllowID"].ToString());
            }
            catch { } //do nothing

            // 智慧园区 咨询组授权 是否全选
            try
            {
                this.AllCounsGrant = Convert.ToBoolean(dr["AllCounsGrant"].ToString());
            }
            catch { } //do nothing
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// 卡号
        /// </summary>
        public virtual String CardNo
        {
            get { return _cardno; }
            set { _cardno = value; }
        }


        /// <summary>
        /// 卡类型ID
        /// </summary>
        public virtual Int32 CardTypeID
        {
            get { return _cardtypeid; }
            set { _cardtypeid = value; }
        }


        /// <summary>
        /// 权限组ID(移动)
        /// </summary>
        public virtual Int32 UserGroupID
        {
            get { return _usergroupid; }
            set { _usergroupid = value; }
        }


        /// <summary>
        /// 卡状态
        /// </summary>
        public virtual Int32 CardStatus
        {
            get { return _cardstatus; }
            set { _cardstatus = value; }
        }


        /// <summary>
        /// 是否是主卡
        /// </summary>
        public virtual Boolean IsMasterCard
        {
            get { return _ismastercard; }
            set { _ismastercard = value; }
        }


        /// <summary>
        /// 是否有密码
        /// </summary>
        public virtual Boolean HasPsw
        {
            get { return _haspsw; }
            set { _haspsw = value; }
        }


        public virtual String Psw
        {
            // Returns the Psw column's text exactly as ConvertEntity copied it.
            get { return _psw; }
            set { _psw = value; }
        }


        /// <summary>
        /// 节假日级别
        /// </summary>
        public virtual Int32 HolidayLevel
        {
            get { return _holidaylevel; }
            set { _holidaylevel = value; }
        }


        /// <summary>
        /// 全部
        /// </summary>
        public virtual Boolean AllGrant
        {
            get { return _allgrant; }
            set { _allgrant = value; }
        }


        /// <summary>
        /// 授权组ID
        /// </summary>
        public virtual Int32 GrantID
        {
            get { return _grantid; }
            set { _grantid = value; }
        }


        /// <summary>
        /// 开始日期
        /// </summary>
        public virtual DateTime StartDate
        {
            // Reads DateTime.MinValue when no usable StartDate was loaded.
            get { return _startdate; }
            set { _startdate = value; }
        }


        /// <summary>
        /// 过期日期
        /// </summary>
        public virtual DateTime ExpiryDate
        {
            // Reads DateTime.MinValue when no usable ExpiryDate was loaded.
            get { return _expirydate; }
            set { _expirydate = value; }
        }


        /// <summary>
        /// 拔卡日期
        /// </summary>
        public virtual DateTime IssueDateTime
        {
            get { return _issuedatetime; }
            set { _issuedatetime = value; }
        }


        /// <summary>
        /// LMOperID
        /// </summary>
        public virtual Int32 LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }


        /// <summary>
        /// LMDateTime
        /// </summary>
        public virtual DateTime LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }


        /// <summary>
        /// 授权组名称
        /// </summary>
        public virtual String GrantStr
        {
            // Null unless a GrantStr key was present when loading; an empty string if that value
            // was DBNull.
            get { return this._grantStr; }
            set { this._grantStr = value; }
        }

        /// <summary>
        /// 咨询组授权
        /// </summary>
        public virtual Int32 CounsGrantID
        {
            get { return this._counsGrantID; }
            set { this._counsGrantID = value; }
        }

        /// <summary>
        /// 是否允许全选
        /// </summary>
        public virtual Boolean AllCounsGrant
        {
            get { return this._allCounsGrant; }
            set { this._allCounsGrant = value; }
        }

        /// <summary>
        /// 授权策略权限
        /// </summary>
        public virtual Int32 FaceStrategyAllowID
        {
            get { return this._faceStrategyAllowID; }
            set { this._faceStrategyAllowID = value; }
        }

        /// <summary>
        /// 咨询组授权列表
        /// </summary>
        public virtual String CounsGrantIDStr
        {
            // Holds the CounsGrantIDStr text as it was loaded, with no splitting or parsing done
            // here.
            get { return this._counsGrantIDStr; }
            set { this._counsGrantIDStr = value; }
        }
        #endregion
    }
}
