/*
 * Maps one database row onto a deposit record for a card: the card number and id, the pay time and
 * operator, the deposit, the refund time, operator and amount, a currency id and a remark. Rows
 * enter as a Hashtable, the current row of an IDataReader, or each row of a DataTable. The last
 * two build a Hashtable from column names and hand it to ConvertEntity, as the first does
 * directly. ConvertEntity converts each column through its text form inside its own try block, so
 * a missing or unconvertible value leaves that field unchanged.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Data;

#endregion

namespace MELTERIA.Entity
{
    [Serializable]
    public class Pub_Foregift
    {
        #region Constructor

        public Pub_Foregift() { }

        public Pub_Foregift(System.Collections.Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// The reader must be on a row already. Duplicate column names make Hashtable.Add throw out
        /// of the constructor.
        /// </summary>
        public Pub_Foregift(IDataReader dr)
        {
            var dictionary = new System.Collections.Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                dictionary.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(dictionary);
        }

        /// <summary>
        /// One entity per row, in row order. An empty table gives an empty list.
        /// </summary>
        public static IList<Pub_Foregift> GetList(DataTable dt)
        {
            IList<Pub_Foregift> list = new List<Pub_Foregift>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                var dictionary = new System.Collections.Hashtable();
                foreach (DataColumn colum in dt.Columns)
                {
                    dictionary.Add(colum.ColumnName, dt.Rows[i][colum.ColumnName]);
                }
                list.Add(new Pub_Foregift(dictionary));
            }
            return list;
        }

        public void ConvertEntity(System.Collections.Hashtable dr)
        {

            // A NULL card number is stored as an empty string, while a missing CardNo key leaves
            // null.
            try { _cardno = dr["CardNo"].ToString(); }
            catch { }

            // The default DateTime text drops fractional seconds, so the stored pay time is
            // truncated to the whole second.
            try { _paydatetime = Convert.ToDateTime(dr["PayDateTime"].ToString()); }
            catch { }

            try { _tolloperid = Convert.ToInt32(dr["TollOperID"].ToString()); }
            catch { }

            // Parsed with the current culture from the decimal's own ToString, so 12.50
            // round-trips on the same machine. A NULL column fails and leaves 0.
            try { _foregift = Convert.ToDecimal(dr["Foregift"].ToString()); }
            catch { }

            // The field is nullable, so a NULL refund time stays null: DBNull becomes an empty
            // string, Convert.ToDateTime throws, and nothing is assigned. Null therefore means the
            // column was NULL, missing or unparseable.
            try { _refunddatetime = Convert.ToDateTime(dr["RefundDateTime"].ToString()); }
            catch { }

            try { _backoperid = Convert.ToInt32(dr["BackOperID"].ToString()); }
            catch { }

            // Like Foregift, a NULL refund amount leaves 0, so 0 cannot tell "no refund" from
            // "refund of zero".
            try { _refundamount = Convert.ToDecimal(dr["RefundAmount"].ToString()); }
            catch { }

            // Failure leaves 0.
            try { _currencyid = Convert.ToInt32(dr["CurrencyID"].ToString()); }
            catch { }

            try { _remark = dr["Remark"].ToString(); }
            catch { }

            try { _cardid = dr["CardID"].ToString(); }
            catch { }

        }

        #endregion Constructor

        #region Private variables and properties

        private String _cardno;  //卡号(调用框架生成4位数为0卡号，最大位数:10)
        private DateTime _paydatetime;  //收费时间
        private Int32 _tolloperid;  //收费员
        private Decimal _foregift;  //押金金额
        /// <summary>
        /// The only nullable field in the class. The other DateTime fields fall back to
        /// DateTime.MinValue when their column fails.
        /// </summary>
        private DateTime? _refunddatetime;  //取款时间
        private Int32 _backoperid;  //取款人
        private Decimal _refundamount;  //取款金额
        private Int32 _currencyid;  //币别
        private String _remark;  //备注
        private String _cardid;  //卡片ID(和卡号相对应,是为了库存功能,暂时按条件判断,有些卡号是可以取值的,设置存储过程自动增1，最大位数:10)
        public virtual String CardNo { get { return _cardno; } set { _cardno = value; } }
        public virtual DateTime PayDateTime { get { return _paydatetime; } set { _paydatetime = value; } }
        public virtual Int32 TollOperID { get { return _tolloperid; } set { _tolloperid = value; } }
        public virtual Decimal Foregift { get { return _foregift; } set { _foregift = value; } }
        public virtual DateTime? RefundDateTime { get { return _refunddatetime; } set { _refunddatetime = value; } }
        public virtual Int32 BackOperID { get { return _backoperid; } set { _backoperid = value; } }
        public virtual Decimal RefundAmount { get { return _refundamount; } set { _refundamount = value; } }
        public virtual Int32 CurrencyID { get { return _currencyid; } set { _currencyid = value; } }
        public virtual String Remark { get { return _remark; } set { _remark = value; } }
        public virtual String CardID { get { return _cardid; } set { _cardid = value; } }


        #endregion Private variables and properties

    }
}
