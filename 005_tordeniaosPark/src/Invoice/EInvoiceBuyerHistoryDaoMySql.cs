/*
 * Runs the paged query of e-invoice buyer history with MySql paging. The filter comes from the
 * inherited GetWhere, and the select comes from SQL_GET. The same filter drives both the count
 * query and the page query.
 */
using tordenia.os.Util;

namespace tordenia.os.Park.Invoice
{
    /// <summary>
    /// 电子发票购方历史信息操作实现类[MySql]
    /// </summary>
    public class EInvoiceBuyerHistoryDaoMySql : EInvoiceBuyerHistoryDaoSqlServer
    {

        /// <summary>
        /// 根据查询条件，查询电子发票购方历史信息
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="queryFormat">查询范围</param>
        /// <returns>数据集</returns>
        public override DBQueryResult<EInvoiceBuyerHistoryModel> GetEInvoiceBuyerHistoryList(EInvoiceBuyerHistoryModel condition,
            DBQueryFormat queryFormat)
        {
            string where = GetWhere(condition);

            string sqlCount = string.Format("SELECT COUNT(1) AS rownum FROM Pay_EInvoiceBuyerHistory a {0}", where);
            // RowIndex fills the offset slot and MaxRowCount the count slot, so 20 and 10 skip 20
            // rows and return the next 10. Ordering by AutoID keeps pages in a fixed order between
            // calls.
            string sql = string.Format("{0} {1} ORDER BY a.AutoID limit {2},{3}", SQL_GET, where, queryFormat.RowIndex, queryFormat.MaxRowCount);

            return DBAccessor.QueryWithFormat<EInvoiceBuyerHistoryModel>(sqlCount, sql, this, queryFormat);
        }

    }
}
