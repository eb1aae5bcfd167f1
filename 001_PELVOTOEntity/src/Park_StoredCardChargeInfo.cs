/*
 * Carries one card charge record: licence plate, card number, card entry id, the charge, the
 * credit before and after, the paid amount, a running credit, entry and charge times, and remarks.
 * A record can be built from a Hashtable of column name to value, from the current row of an
 * IDataReader, or in bulk from a DataTable through GetList. The reader and table routes first copy
 * each row into a Hashtable, and every route ends in ConvertEntity. Extra Start/End properties
 * exist for the year-month and the two times, and the conversion never fills them.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;

namespace PELVOTO.Entity
{
    [Serializable]
    public class Park_StoredCardChargeInfo
    {
        public Park_StoredCardChargeInfo()
        { }

        public Park_StoredCardChargeInfo(Hashtable dr)
        {
            ConvertEntity(dr);

        }

        /// <summary>
        /// Every field of the current row is copied under its column name. Hashtable.Add throws
        /// ArgumentException if two columns share a name, and that exception is not caught here.
        /// Keys are compared case-sensitively, so a column named autoid would not match AutoID in
        /// ConvertEntity.
        /// </summary>
        public Park_StoredCardChargeInfo(IDataReader dr)
        {
            Hashtable _dr = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                _dr.Add(dr.GetName(i), dr[i]);

            }
            ConvertEntity(_dr);
        }
        #region 实体方法
        /// <summary>
        /// 将行记录集转为实体列表
        /// </summary>
        public static IList<Park_StoredCardChargeInfo> GetList(System.Data.DataTable dt)
        {
            IList<Park_StoredCardChargeInfo> tempList = new List<Park_StoredCardChargeInfo>();

            // One entity per row, in row order; a table with no rows yields an empty list, never
            // null.
            for (int iRecord = 0; iRecord < dt.Rows.Count; iRecord++)
            {
                Hashtable _ht = new Hashtable();
                foreach (System.Data.DataColumn _dc in dt.Columns)
                {
                    _ht.Add(_dc.ColumnName, dt.Rows[iRecord][_dc.ColumnName]);
                }
                tempList.Add((Park_StoredCardChargeInfo)new Park_StoredCardChargeInfo(_ht));
            }
            return tempList;
        }

        /// <summary>
        /// Each property is set in its own try/catch. A key absent from the table makes the indexer
        /// return null, and calling ToString on it throws NullReferenceException, which is
        /// swallowed. A DBNull becomes an empty string, which Convert rejects. Either way the
        /// property keeps whatever value it had, so calling this on an existing object only
        /// overwrites the fields that convert.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                this.AutoID = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch
            { }
            try
            {
                // Unlike the other fields, this is a direct cast. A missing key yields null
                // without an exception, while DBNull or a non-string value such as an integer
                // throws InvalidCastException and leaves YearMonth unchanged.
                this.YearMonth = (string)dr["YearMonth"];
            }
            catch
            { }
            try
            {
                this.LicenseNo = dr["LicenseNo"].ToString();
            }
            catch
            { }
            try
            {
                this.CardNo = dr["CardNo"].ToString();
            }
            catch
            { }
            try
            {
                this.CardInId = Convert.ToInt64(dr["CardInId"].ToString());
            }
            catch
            { }
            try
            {
                this.Amount = Convert.ToDecimal(dr["Amount"].ToString());
            }
            catch
            { }
            try
            {
                this.Credit = Convert.ToDecimal(dr["Credit"].ToString());
            }
            catch
            { }
            try
            {
                this.BeforeCredit = Convert.ToDecimal(dr["BeforeCredit"].ToString());
            }
            catch
            { }
            try
            {
                this.PayAmount = Convert.ToDecimal(dr["PayAmount"].ToString());
            }
            catch
            { }
            try
            {
                this.AfterCredit = Convert.ToDecimal(dr["AfterCredit"].ToString());
            }
            catch
            { }
            try
            {
                // The date text is parsed back with the current culture, which drops any
                // sub-second part. An empty or unparsable value leaves InDateTime at
                // DateTime.MinValue on a new object.
                this.InDateTime = Convert.ToDateTime(dr["InDateTime"].ToString());
            }
            catch
            { }
            try
            {
                this.ChargeDateTime = Convert.ToDateTime(dr["ChargeDateTime"].ToString());
            }
            catch
            { }
            try
            {
                this.Remarks = Convert.ToString(dr["Remarks"].ToString());
            }
            catch
            { }
        }
        #endregion 实体方法

        #region 实体属性

        public virtual int AutoID
        {
            set;
            get;
        }
        public virtual string YearMonth
        {
            set; get;
        }
        /// <summary>
        /// 车牌号
        /// </summary>
        public virtual string LicenseNo
        {
            set;
            get;
        }
        /// <summary>
        /// 卡号
        /// </summary>
        public virtual string CardNo
        {
            set;
            get;
        }
        public virtual long CardInId
        {
            set;
            get;
        }
        /// <summary>
        /// 本次计费
        /// </summary>
        public virtual decimal Amount
        {
            set;
            get;
        }
        /// <summary>
        /// 本次计费前余额
        /// </summary>
        public virtual decimal BeforeCredit
        {
            set;
            get;
        }

        /// <summary>
        /// 缴费金额
        /// </summary>
        public virtual decimal PayAmount
        {
            set;
            get;
        }
        /// <summary>
        /// 本次计费后余额
        /// </summary>
        public virtual decimal AfterCredit
        {
            set;
            get;
        }
        /// <summary>
        /// 入库时间
        /// </summary>
        public virtual DateTime InDateTime
        {
            set;
            get;
        }
        /// <summary>
        /// 统计时间，指的是系统在运行统计的时间
        /// </summary>
        public virtual DateTime ChargeDateTime
        {
            set;
            get;
        }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Remarks
        {
            set;
            get;
        }
        /// <summary>
        /// ConvertEntity never sets YearMonthStart, YearMonthEnd or the four date Start/End
        /// properties; they hold only what a caller assigns.
        /// </summary>
        public virtual string YearMonthStart
        {
            set;
            get;
        }
        public virtual string YearMonthEnd
        {
            set;
            get;
        }
        public virtual DateTime InDateTimeStart
        {
            set;
            get;
        }
        public virtual DateTime InDateTimeEnd
        {
            set;
            get;
        }
        public virtual DateTime ChargeDateTimeStart
        {
            set;
            get;
        }
        public virtual DateTime ChargeDateTimeEnd
        {
            set;
            get;
        }
        /// <summary>
        /// 累计计费(新增)
        /// </summary>
        public virtual decimal Credit
        {
            set;
            get;
        }
        #endregion 实体属性
    }
}
