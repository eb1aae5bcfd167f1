/*
 * MySQL variant of the sub-system DAO. It overrides only the list query: it sorts by Name directly
 * instead of wrapping the query in ROW_NUMBER, and hands the count SQL and the ordered select to
 * QueryWithFormat.
 */
using tordenia.os.Util;
using System.Collections.Generic;

namespace tordenia.os.CATone.SubSystemInfo
{
    public class SubSystemInfoDaoMySql
        : SubSystemInfoDaoSqlServer
    {
        #region 自定义方法

        public override DBQueryResult<SubSystemInfoModel> GetSubSystemInfoList(SubSystemInfoModel condition, DBQueryFormat queryFormat = null)
        {
            string sqlWhere = GetWhere(condition);
            // The count uses the same WHERE as the main query, so the total matches the rows it
            // can return.
            string sqlWithoutRowNumber = string.Format("SELECT COUNT(1) AS rownum FROM Cat_SubSystemInfo {0}", sqlWhere);
            string sqlWithRowNumber = string.Format("{0} {1} ORDER BY Name", SQL_GET, sqlWhere);
            return DBAccessor.QueryWithFormat<SubSystemInfoModel>(sqlWithoutRowNumber, sqlWithRowNumber, this, queryFormat);
        }
        #endregion
    }
}
