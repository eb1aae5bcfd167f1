/*
 * Reuses the SQL Server invoice DAO and overrides only the paged list query, using MySQL's LIMIT
 * offset,count syntax.
 */
using tordenia.os.Util;

namespace tordenia.os.Park.Invoice
{
    public class EInvoiceDaoMySql : EInvoiceDaoSqlServer
    {
        public override DBQueryResult<EInvoiceModel> GetEInvoiceList(EInvoiceModel condition, DBQueryFormat queryFormat)
        {
            string condClause = GetWhere(condition);
            string countSql = string.Format("SELECT COUNT(1) AS rownum FROM Pay_EInvoice a {0}", condClause);

            // With RowIndex 20 and MaxRowCount 10 this ends in limit 20,10, which skips 20 rows
            // and returns up to 10. ORDER BY a.UpdateTime needs SQL_GET to use the alias a, as the
            // count query does.
            string sql = string.Format("{0} {1} ORDER BY a.UpdateTime DESC limit {2},{3}", SQL_GET, condClause, queryFormat.RowIndex, queryFormat.MaxRowCount);
            return DBAccessor.QueryWithFormat<EInvoiceModel>(countSql, sql, this, null);
        }
    }
}
