/*
 * Changes only the list query for MySQL and inherits all other SQL Server behaviour. It builds the
 * same WHERE clause and count query as the base class, but sorts the plain SQL_GET select by
 * b.Name instead of wrapping it in ROW_NUMBER().
 */
using System.Data.SqlTypes;

using tordenia.os.Util;
using tordenia.os.CATone.SubSystemState;
namespace tordenia.os.CATone.SubSystemState
{
    /// <summary>
    /// 子系统状态Dao实现-MySql数据库
    /// </summary>
    public class SubSystemStateDaoMySql : SubSystemStateDaoSqlServer
    {
        /// <summary>
        /// 获取满足条件的数据记录
        /// </summary>
        public override DBQueryResult<SubSystemStateModel> GetSubSystemStateList(SubSystemStateModel condition, DBQueryFormat queryFormat = null)
        {
            string whereSql = GetWhere(condition);
            string sqlCount = string.Format(@"SELECT COUNT(1) AS rownum FROM Cat_SubSystemInfo b left join Cat_SubSystemState a on a.SysID=b.AutoID {0}"
                                , whereSql);
            // The select is not wrapped in a derived table, so the rows come back ordered by
            // b.Name straight from SQL_GET.
            string sqlGet = string.Format(@"{0} {1} ORDER BY b.Name", SQL_GET, whereSql);
            return DBAccessor.QueryWithFormat<SubSystemStateModel>(sqlCount, sqlGet, this, queryFormat);
        }
    }
}
