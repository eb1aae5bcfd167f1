/*
 * Holds one purchase-coupon record as private fields behind virtual properties and loads it from a
 * data row. The Hashtable constructor, the IDataReader constructor and GetList for a whole
 * DataTable all turn a row into a Hashtable keyed by column name and pass it to ConvertEntity.
 * ConvertEntity sets every field in its own try block. A column that is absent, or whose text will
 * not convert, leaves only that field at its prior value (the type default on a new instance), and
 * the other fields still load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace PELVOTO.Entity
{
    /// <summary>
    /// 数据库表对应实体类
    /// </summary>
    [Serializable]
    public class Park_PurchaseCoupon
    {
        #region \\\'/// 属性申明

        private long _autoID;

        /// <summary>
        /// ID
        /// </summary>
        public virtual long AutoID
        {
            get { return _autoID; }
            set { _autoID = value; }
        }

        private int _businessID;

        /// <summary>
        /// 业务ID
        /// </summary>
        public virtual int BusinessID
        {
            get { return _businessID; }
            set { _businessID = value; }
        }

        /// <summary>
        /// ConvertEntity copies whatever integer the row holds; nothing here limits it to the two
        /// listed codes.
        /// </summary>
        private int _presentType;
        /// <summary>
        /// 赠送类别 0-时间;1-金额
        /// </summary>
        public virtual int PresentType
        {
            get { return _presentType; }
            set { _presentType = value; }
        }

        /// <summary>
        /// Loaded by parsing the value's text with Convert.ToInt32, so only whole-number text
        /// loads: a stored 85 becomes "85" and then 85, while text such as "8.5" throws and leaves
        /// the field as it was.
        /// </summary>
        private int _discountRate;
        /// <summary>
        /// 折扣比
        /// </summary>
        public virtual int DiscountRate
        {
            get { return _discountRate; }
            set { _discountRate = value; }
        }

        private DateTime _expireTime;

        /// <summary>
        /// 失效时间
        /// </summary>
        public virtual DateTime ExpireTime
        {
            get { return _expireTime; }
            set { _expireTime = value; }
        }

        private int _beforePurchaseTime;

        /// <summary>
        /// 满足条件前所需时间
        /// </summary>
        public virtual int BeforePurchaseTime
        {
            get { return _beforePurchaseTime; }
            set { _beforePurchaseTime = value; }
        }

        private int _beforePurchaseMoney;

        /// <summary>
        /// 满足条件前所需金额
        /// </summary>
        public virtual int BeforePurchaseMoney
        {
            get { return _beforePurchaseMoney; }
            set { _beforePurchaseMoney = value; }
        }

        private int _afterPurchaseTime;

        /// <summary>
        /// 满足条件后所需时间
        /// </summary>
        public virtual int AfterPurchaseTime
        {
            get { return _afterPurchaseTime; }
            set { _afterPurchaseTime = value; }
        }

        private int _afterPurchaseMoney;

        /// <summary>
        /// 满足条件后所需金额
        /// </summary>
        public virtual int AfterPurchaseMoney
        {
            get { return _afterPurchaseMoney; }
            set { _afterPurchaseMoney = value; }
        }

        private int _cOperID;

        /// <summary>
        /// 登记人ID
        /// </summary>
        public virtual int COperID
        {
            get { return _cOperID; }
            set { _cOperID = value; }
        }

        private DateTime _cDateTime;

        /// <summary>
        /// 登记时间
        /// </summary>
        public virtual DateTime CDateTime
        {
            get { return _cDateTime; }
            set { _cDateTime = value; }
        }

        private int _lMOperID;

        /// <summary>
        /// 修改人ID
        /// </summary>
        public virtual int LMOperID
        {
            get { return _lMOperID; }
            set { _lMOperID = value; }
        }

        private DateTime _lMDateTime;

        /// <summary>
        /// 修改时间
        /// </summary>
        public virtual DateTime LMDateTime
        {
            get { return _lMDateTime; }
            set { _lMDateTime = value; }
        }

        private string _remark;

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        
        private string _businessName;
        /// <summary>
        /// 业务名称
        /// </summary>
        public virtual string BusinessName
        {
            get { return _businessName; }
            set { _businessName = value; }
        }

        private string _presentTypeName;
        /// <summary>
        /// 赠送名称
        /// </summary>
        public virtual string PresentTypeName
        {
            get { return _presentTypeName; }
            set { _presentTypeName = value; }
        }
        #endregion

        public Park_PurchaseCoupon()
        {
        }

        /// <summary>
        /// The keys must match the column names that ConvertEntity looks up exactly, because a
        /// default Hashtable compares keys case-sensitively; a key "autoid" would leave AutoID at
        /// 0.
        /// </summary>
        public Park_PurchaseCoupon(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// Copies only the reader's current row, so Read() must already have returned true; two
        /// result columns with the same name make Hashtable.Add throw, and that exception is not
        /// caught here.
        /// </summary>
        public Park_PurchaseCoupon(IDataReader dr)
        {
            Hashtable dict = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                dict.Add(dr.GetName(i), ((IDataRecord)dr)[i]);
            }
            ConvertEntity(dict);
        }

        /// <summary>
        /// Builds one entity per DataRow, in table order, each through the Hashtable constructor;
        /// an empty table gives an empty list.
        /// </summary>
        public static IList<Park_PurchaseCoupon> GetList(DataTable dt)
        {

            IList<Park_PurchaseCoupon> list = new List<Park_PurchaseCoupon>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable dict = new Hashtable();
                foreach (DataColumn dr in dt.Columns)
                {
                    dict.Add(dr.ColumnName, dt.Rows[i][dr.ColumnName]);
                }
                list.Add(new Park_PurchaseCoupon(dict));
            }
            return list;
        }

        /// <summary>
        /// Can also apply a row to an existing instance: fields whose column is missing or does not
        /// convert keep their current values instead of being reset.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            // Parsed from the value's text, e.g. a bigint 1024 gives "1024" and then 1024; a
            // DBNull's text does not parse, so the exception is swallowed and the field stays as
            // it was.
            try { _autoID = long.Parse(dr["AutoID"].ToString()); }
            catch { }
            try { _businessID = Convert.ToInt32(dr["BusinessID"].ToString()); }
            catch { }
            try { _presentType = Convert.ToInt32(dr["PresentType"].ToString()); }
            catch { }
            try { _discountRate = Convert.ToInt32(dr["DiscountRate"].ToString()); }
            catch { }
            // The DateTime goes to text and back using the current culture. The default ToString
            // format has no fraction of a second, so milliseconds are dropped in this round trip.
            // The same holds for CDateTime and LMDateTime.
            try { _expireTime = Convert.ToDateTime(dr["ExpireTime"].ToString()); }
            catch { }
            try { _beforePurchaseTime = Convert.ToInt32(dr["BeforePurchaseTime"].ToString()); }
            catch { }
            try { _beforePurchaseMoney = Convert.ToInt32(dr["BeforePurchaseMoney"].ToString()); }
            catch { }
            try { _afterPurchaseTime = Convert.ToInt32(dr["AfterPurchaseTime"].ToString()); }
            catch { }
            try { _afterPurchaseMoney = Convert.ToInt32(dr["AfterPurchaseMoney"].ToString()); }
            catch { }
            try { _cOperID = Convert.ToInt32(dr["COperID"].ToString()); }
            catch { }
            try { _cDateTime = Convert.ToDateTime(dr["CDateTime"].ToString()); }
            catch { }
            try { _lMOperID = Convert.ToInt32(dr["LMOperID"].ToString()); }
            catch { }
            try { _lMDateTime = Convert.ToDateTime(dr["LMDateTime"].ToString()); }
            catch { }
            // Unlike the numeric fields, a DBNull here does not throw, because its ToString gives
            // an empty string. The field becomes empty rather than staying null; only a missing
            // column, whose lookup returns null, leaves it unchanged.
            try { _businessName = dr["BusinessName"].ToString(); }
            catch { }
            try { _remark = dr["Remark"].ToString(); }
            catch { }
            try { _presentTypeName = dr["PresentTypeName"].ToString(); }
            catch { }
        }
    }
}
