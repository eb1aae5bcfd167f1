/*
 * Stores, reads and deletes the goods lines of an electronic invoice in Pay_EInvoiceGoods, keyed
 * by EInvoiceID. Reads go through SQL_GET and ProcessResultSet. AddEInvoiceGoods builds one
 * parenthesised value list that follows SQL_INSERT's VALUES keyword. The MySql subclass inherits
 * every member unchanged, so it sends the same SQL text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using tordenia.os.Util;
using System.Data;
using System.Globalization;

namespace tordenia.os.Park.Invoice
{
	/// <summary>
	/// 电子发票商品表
	/// Class EInvoiceGoodsDao.
	/// </summary>
    public class EInvoiceGoodsDaoSqlServer : DaoBase, EInvoiceGoodsDao, DBResultSetProcessor
	{
		#region SQL定义

		/// <summary>
		/// The SQL get
		/// </summary>
        private const string SQL_GET = @"
            SELECT a.EInvoiceID,a.OrderNo,a.Code,a.Name,a.Model,a.Amount,a.TaxRate,a.TaxAmount
              FROM Pay_EInvoiceGoods a";

		/// <summary>
		/// The SQL insert
		/// </summary>
		private const string SQL_INSERT = @"
            INSERT INTO Pay_EInvoiceGoods(EInvoiceID,OrderNo,Code,Name,Model,Amount,TaxRate,TaxAmount)
            VALUES";
		#endregion

		/// <summary>
		/// The db result set processor method.
		/// </summary>
		/// <param name="row">The row <see cref="DataRow" />
		/// </param>
		/// <returns>.</returns>
		public object ProcessResultSet(DataRow row)
		{
            // EInvoiceID is converted without a DBNull check. The string columns become an empty
            // string when NULL, and the three decimal columns keep the model's defaults.
            EInvoiceGoodsModel model = new EInvoiceGoodsModel();

            model.EInvoiceID = Convert.ToInt64(row["EInvoiceID"]);
            model.OrderNo = Convert.ToString(row["OrderNo"]);
            model.Code = Convert.ToString(row["Code"]);
            model.Name = Convert.ToString(row["Name"]);
            model.Model = Convert.ToString(row["Model"]);
            if (DBNull.Value != row["Amount"])
			{
                model.Amount = Convert.ToDecimal(row["Amount"]);
			}
            if (DBNull.Value != row["TaxRate"])
            {
                model.TaxRate = Convert.ToDecimal(row["TaxRate"]);
            }
            if (DBNull.Value != row["TaxAmount"])
            {
                model.TaxAmount = Convert.ToDecimal(row["TaxAmount"]);
            }

			return model;
		}


        public List<EInvoiceGoodsModel> GetEInvoiceGoodsList(long einvoiceId)
        {
            // einvoiceId is a long, so it is formatted straight into the WHERE clause without
            // quotes.
            string sql = string.Format("{0} where EInvoiceID={1}", SQL_GET, einvoiceId);
            return DBAccessor.Query<EInvoiceGoodsModel>(sql, this, 0);
        }

        public bool AddEInvoiceGoods(EInvoiceGoodsModel einvoiceGoods)
        {
            // Builds the tuple in SQL_INSERT's column order. For example, EInvoiceID 7, OrderNo
            // A1, Code C, Name N, Model M, Amount 12.5, TaxRate 0.13 and TaxAmount 1.63 give
            // (7,'A1','C','N','M',12.5,0.13,1.63), provided GetFieldValueSql leaves those strings
            // as they are.
            StringBuilder values = new StringBuilder("(");
            values.Append(einvoiceGoods.EInvoiceID).Append(",");
            values.Append("'").Append(GetFieldValueSql(einvoiceGoods.OrderNo)).Append("',");
            values.Append("'").Append(GetFieldValueSql(einvoiceGoods.Code)).Append("',");
            values.Append("'").Append(GetFieldValueSql(einvoiceGoods.Name)).Append("',");
            values.Append("'").Append(GetFieldValueSql(einvoiceGoods.Model)).Append("',");
            // Decimals are formatted with the invariant culture before they are appended.
            values.Append(Convert.ToString(einvoiceGoods.Amount, CultureInfo.InvariantCulture)).Append(",");
            // A culture that writes 12,5 would add an extra comma and break the value list; the
            // invariant format always writes 12.5.
            values.Append(Convert.ToString(einvoiceGoods.TaxRate, CultureInfo.InvariantCulture)).Append(",");
            values.Append(Convert.ToString(einvoiceGoods.TaxAmount, CultureInfo.InvariantCulture)).Append(")");
            int result = DBAccessor.ExecuteNonQuery(string.Format("{0} {1}", SQL_INSERT, values.ToString()));
            // True when the count DBAccessor.ExecuteNonQuery returns is above zero.
            return result > 0;
        }

        public bool DeleteEInvoiceGoods(long einvoiceId)
        {
            int result = DBAccessor.ExecuteNonQuery(string.Format("DELETE FROM Pay_EInvoiceGoods WHERE EInvoiceID={0}",einvoiceId));
            // False when no goods line had this EInvoiceID, so deleting an invoice that has no
            // lines reports false rather than throwing.
            return result >0;
        }
	}

    public class EInvoiceGoodsDaoMySql : EInvoiceGoodsDaoSqlServer
    {
    }
}
