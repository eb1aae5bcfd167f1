/*
 * Loads a discount-type setting from one row of results into a serializable object. The
 * constructors and GetList gather the row into a Hashtable keyed by column name and pass it to
 * ConvertEntity. Most fields go through ToString and a Convert call inside a try/catch and keep
 * their old value on failure. The last three fields instead use ContainsKey and TryParse, which
 * store zero when parsing fails. The two kinds of field therefore react differently to the same
 * bad input.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
namespace PELVOTO.Entity
{
    /// <summary>
    /// 优惠类型设置
    /// </summary>
    [Serializable]
    public class Park_BusinessSet
    {
        public Park_BusinessSet()
        {
        }

        public Park_BusinessSet(Hashtable dr)
        {
            this.ConvertEntity(dr);
        }

        /// <summary>
        /// The reader must already be on a row, and a result set with a repeated column name makes
        /// Hashtable.Add throw.
        /// </summary>
        public Park_BusinessSet(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            this.ConvertEntity(ht);
        }

        /// <summary>
        /// One entity per row, in row order; an empty table gives an empty list.
        /// </summary>
        public static IList<Park_BusinessSet> GetList(DataTable dt)
        {
            IList<Park_BusinessSet> list = new List<Park_BusinessSet>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                list.Add(new Park_BusinessSet(ht));
            }
            return list;
        }

        /// <summary>
        /// Failures in the try/catch fields are swallowed. Calling this on an existing object
        /// therefore updates only the columns that convert and leaves the rest as they were.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                this._businessid = Convert.ToInt32(dr["BusinessID"].ToString());
            }
            catch { }
            try
            {
                // BusinessName and Remark are cast rather than converted. A DBNull cell throws and
                // is caught, leaving the field unchanged. A missing key casts null and sets the
                // field to null.
                this._businessname = (string)dr["BusinessName"];
            }
            catch { }
            try
            {
                // Only the text "True" or "False", in any case, parses. A boxed bool formats that
                // way, but a numeric flag such as 1 leaves the field unchanged.
                this._ifconsume = Convert.ToBoolean(dr["IfConsume"].ToString());
            }
            catch { }
            try
            {
                this._ifscore = Convert.ToBoolean(dr["IfScore"].ToString());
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
                // DiscountPeriodBegin and DiscountPeriodEnd are formatted and reparsed with the
                // current culture. A DBNull cell gives an empty string, fails, and keeps the old
                // date.
                this._discountPeriodBegin = Convert.ToDateTime(dr["DiscountPeriodBegin"].ToString());
            }
            catch { }
            try
            {
                this._discountPeriodEnd = Convert.ToDateTime(dr["DiscountPeriodEnd"].ToString());
            }
            catch { }
            try
            {
                // A balance with a fractional part, such as 12.5, does not parse as an integer, so
                // DiscountAmountBalance keeps its previous value.
                this._discountAmountBalance = Convert.ToInt32(dr["DiscountAmountBalance"].ToString());
            }
            catch { }
            try
            {
                this._needPurchaseDiscount = Convert.ToBoolean(dr["NeedPurchaseDiscount"].ToString());
            }
            catch { }
            try
            {
                this._discountTimeBalance = Convert.ToInt32(dr["DiscountTimeBalance"].ToString());
            }
            catch { }
            try
            {
                // Goes through the virtual ResetCycle setter rather than the field, so if a
                // subclass overrides that setter, the override runs here, even during
                // construction. A DBNull cell becomes an empty string, not null.
                this.ResetCycle = dr["ResetCycle"].ToString();
            }
            catch { }
            try
            {
                // Also uses the virtual ResetData setter; an empty or non-integer value throws,
                // the exception is caught, and the property is not set.
                this.ResetData = Convert.ToInt32(dr["ResetData"].ToString());
            }
            catch { }
            // DBNull.Value is not null, so a DBNull cell passes this check. Its empty text then
            // fails byte.TryParse. TryParse always assigns its out argument, so a present but
            // invalid value sets the field to 0; "300" is above the byte range and also gives 0.
            // Only a missing key or a real null leaves the field untouched.
            if (dr.ContainsKey("ResetFlag") && dr["ResetFlag"] != null)
            {
                byte.TryParse(dr["ResetFlag"].ToString(), out this._resetFlag);
            }
            if (dr.ContainsKey("ResetTimeValue") && dr["ResetTimeValue"] != null)
            {
                // Same pattern as ResetFlag: "15" gives 15, while an empty or non-integer value
                // overwrites the field with 0.
                int.TryParse(dr["ResetTimeValue"].ToString(), out this._resetTimeValue);
            }
            if (dr.ContainsKey("ResetMoneyValue") && dr["ResetMoneyValue"] != null)
            {
                int.TryParse(dr["ResetMoneyValue"].ToString(), out this._resetMoneyValue);
            }
        }

        #region Public Properties

        //Private members for public properties

        private int _businessid;
        private string _businessname;
        private bool _ifconsume;
        private bool _ifscore;
        private string _remark;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;
        private DateTime _discountPeriodBegin;
        private DateTime _discountPeriodEnd;
        private int _discountAmountBalance;
        private bool _needPurchaseDiscount;
        private int _discountTimeBalance;
        /// <summary>
        /// A byte, so ResetFlag ranges from 0 to 255; larger text fails to parse and the field
        /// becomes 0.
        /// </summary>
        private byte _resetFlag;
        private int _resetMoneyValue;
        private int _resetTimeValue;

        #region Persistent properties

        /// <summary>
        /// 优惠号
        /// </summary>
        public virtual int BusinessID
        {
            get { return _businessid; }
            set { _businessid = value; }
        }

        /// <summary>
        /// 优惠名称
        /// </summary>
        public virtual string BusinessName
        {
            get { return _businessname; }
            set { _businessname = value; }
        }

        /// <summary>
        /// 是否系统消费
        /// </summary>
        public virtual bool IfConsume
        {
            get { return _ifconsume; }
            set { _ifconsume = value; }
        }

        /// <summary>
        /// 是否计积分
        /// </summary>
        public virtual bool IfScore
        {
            get { return _ifscore; }
            set { _ifscore = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        /// <summary>
        /// 建档人
        /// </summary>
        public virtual int COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }

        /// <summary>
        /// 建档时间
        /// </summary>
        public virtual DateTime CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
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

        /// <summary>
        /// 优惠计费起始时间
        /// </summary>
        public virtual DateTime DiscountPeriodBegin
        {
            get { return _discountPeriodBegin; }
            set { _discountPeriodBegin = value; }
        }

        /// <summary>
        /// 优惠计费截止时间
        /// </summary>
        public virtual DateTime DiscountPeriodEnd
        {
            get { return _discountPeriodEnd; }
            set { _discountPeriodEnd = value; }
        }

        /// <summary>
        /// 优惠金额余额
        /// </summary>
        public virtual int DiscountAmountBalance
        {
            get { return _discountAmountBalance; }
            set { _discountAmountBalance = value; }
        }

        /// <summary>
        /// 优惠时必须购买优惠
        /// </summary>
        public virtual bool NeedPurchaseDiscount
        {
            get { return _needPurchaseDiscount; }
            set { _needPurchaseDiscount = value; }
        }

        /// <summary>
        /// 优惠时间余额
        /// </summary>
        public virtual int DiscountTimeBalance
        {
            get { return _discountTimeBalance; }
            set { _discountTimeBalance = value; }
        }

        /// <summary>
        /// 重新计费
        /// </summary>
        public virtual byte ResetFlag
        {
            get { return _resetFlag; }
            set { _resetFlag = value; }
        }

        /// <summary>
        /// 重新计费金额参数
        /// </summary>
        public virtual int ResetMoneyValue
        {
            get { return _resetMoneyValue; }
            set { _resetMoneyValue = value; }
        }

        /// <summary>
        /// 重新计费时间参数
        /// </summary>
        public virtual int ResetTimeValue
        {
            get { return _resetTimeValue; }
            set { _resetTimeValue = value; }
        }

        /// <summary>
        /// 重复计费周期
        /// </summary>
        private string _resetCycle;
        /// <summary>
        /// 重复计费周期
        /// </summary>
        public virtual string ResetCycle
        {
            get { return _resetCycle; }
            set { _resetCycle = value; }
        }

        /// <summary>
        /// 重复收费允许次数
        /// </summary>
        private int _resetData;
        /// <summary>
        /// 重复收费允许次数
        /// </summary>
        public virtual int ResetData
        {
            get { return _resetData; }
            set { _resetData = value; }
        }

        #endregion

        #endregion
    }
}
