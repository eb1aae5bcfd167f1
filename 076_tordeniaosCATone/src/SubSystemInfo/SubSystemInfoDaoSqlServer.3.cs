using System;
using System.Collections.Generic;
using System.Text;
using tordenia.os.Util;
using tordenia.os.Pub;
using System.Data;
using System.Data.SqlClient;

namespace tordenia.os.CATone.SubSystemInfo
{
    /// <summary>
    /// Data access for Cat_SubSystemInfo rows; this class also maps each result row to a
    /// SubSystemInfoModel through ProcessResultSet.
    /// </summary>
    public partial class SubSystemInfoDaoSqlServer : DaoBase, SubSystemInfoDao, DBResultSetProcessor
    {

#region SQL定义
#endregion
#region DBResultSetProcessor 成员
#endregion
#region 自定义方法

        /// <summary>
        /// 将检索条件转换为SQL语句的Where部分
        /// </summary>
        /// <param name="condition">检索条件</param>
        /// <returns></returns>
        protected virtual string GetWhere(SubSystemInfoModel condition)
        {
            StringBuilder sql = new StringBuilder();
            // A null condition gives an empty string, so the list query and the count run over the
            // whole table.
            if (condition != null)
            {
                // The 1=1 lets every later filter start with AND, whichever of them apply.
                sql.Append(" WHERE 1=1");

                if (!string.IsNullOrEmpty(condition.Code))
                {
                    sql.AppendFormat(" AND Code='{0}'", GetFieldValueSql(condition.Code));
                }

                if (!string.IsNullOrEmpty(condition.Name))
                {
                    // Name is a substring match while Code is an exact match.
                    sql.Append(" AND Name like '%").Append(GetFieldValueSql(condition.Name)).Append("%'");
                }

                if (condition.AutoRebootSite != null)
                {
                    sql.Append(string.Format(" AND isnull(AutoRebootSite,0)={0}", GetFieldValueSql((bool)condition.AutoRebootSite)));
                }
            }
            return sql.ToString();
        }

        #endregion
    }
}
