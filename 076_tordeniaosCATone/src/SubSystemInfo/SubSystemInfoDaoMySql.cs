using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.CATone.SubSystemInfo
{
    /// <summary>
    /// MySQL has no ROW_NUMBER here, so only the list query differs. All other SQL is inherited.
    /// </summary>
    public class SubSystemInfoDaoMySql : SubSystemInfoDaoSqlServer
    {
        #region 实现SubSystemInfoDao接口
        /// <summary>
        /// 获得子系统信息列表.
        /// </summary>
        /// <param name="condition">条件查询对象</param>
        /// <param name="queryFormat">分页查询格式化对象(传入该参数将实现分页查询，否则实现不分页查询)</param>
        /// <returns>The SubSystemInfo's List。</returns>
        public override DBQueryResult<SubSystemInfoModel> GetSubSystemInfoList(SubSystemInfoModel condition, DBQueryFormat queryFormat = null)
        {
            string sqlWhere = GetWhere(condition);
            string sqlCount = string.Format("SELECT COUNT(1) AS rownum FROM Cat_SubSystemInfo {0}", sqlWhere);
            // Rows come back ordered by Name, matching the SQL Server RowNum order. Count and list
            // share sqlWhere, so the totals agree.
            string mainSql = string.Format("{0} {1} ORDER BY Name", SQL_GET, sqlWhere); //该语句带滚动条件
            return DBAccessor.QueryWithFormat<SubSystemInfoModel>(sqlCount, mainSql, this, queryFormat);
        }
        #endregion
    }
}
