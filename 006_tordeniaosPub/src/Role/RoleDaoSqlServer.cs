/*
 * Reads role rows from Pub_Role_Info by appending a WHERE clause to a fixed SELECT *. The class
 * passes itself to DBAccessor.Query as the processor, so ProcessResultSet turns each returned
 * DataRow into a PubRoleInfoModel. String inputs go through SqlUtil.GetValue4SqlServer before
 * being embedded in the SQL text, while integer filters are formatted in directly.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using System.Data;

namespace tordenia.os.Pub.Role
{
    public class RoleDaoSqlServer : DaoBase, RoleDao ,DBResultSetProcessor 
    {
        private RoleDao _roleDao;

        #region  SQLs
        private const string SQL_GET = @"
            SELECT * FROM Pub_Role_Info 
        ";
        #endregion
        #region DBResultSetProcessor 成员

        /// <summary>
        /// AutoID is converted without a DBNull check, so a row with a null AutoID would throw
        /// here. Every other column is checked, and when it is DBNull the model keeps its default
        /// value.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            PubRoleInfoModel pubRoleInfoModel = new PubRoleInfoModel();
            pubRoleInfoModel.AutoID = Convert.ToInt32(row["AutoID"]);
            if (DBNull.Value != row["CreateTime"])
            {
                pubRoleInfoModel.CreateTime = Convert.ToDateTime(row["CreateTime"]);
            }
            if (DBNull.Value != row["FullName"])
            {
                pubRoleInfoModel.FullName = row["FullName"].ToString();
            }

            if (DBNull.Value != row["OperID"])
            {
                pubRoleInfoModel.OperID = Convert.ToInt32(row["OperID"]);
            }
            if (DBNull.Value != row["IsEnable"])
            {
                pubRoleInfoModel.IsEnable = Convert.ToInt32(row["IsEnable"]);
            }
            if (DBNull.Value != row["Remark"])
            {
                pubRoleInfoModel.Remark = row["Remark"].ToString();
            }
            return pubRoleInfoModel;
        }
        #endregion
       
        /// <summary>
        /// 根据权限编号查询权限信息
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns>权限信息</returns>
        public PubRoleInfoModel GetPubRoleInfoById(string autoId)
        {
            // The id is embedded as a quoted string literal. The method returns the first row, or
            // null when the query returns null or an empty list.
            List<PubRoleInfoModel> orderResult = DBAccessor.Query<PubRoleInfoModel>(SQL_GET + string.Format(" WHERE autoId = '{0}'", SqlUtil.GetValue4SqlServer(autoId)) , this);

            if (orderResult == null || orderResult.Count == 0)
            {
                return null;
            }

            return orderResult[0];
        }

        /// <summary>
        /// 获取权限列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>权限列表</returns>
        public List<PubRoleInfoModel> GetRoleList(RoleConditionModel condition)
        {
            return DBAccessor.Query<PubRoleInfoModel>(SQL_GET + GetWhere(condition),
                   this);

        }

        /// <summary>
        /// A null condition yields an empty string, so GetRoleList then returns every row.
        /// Otherwise "WHERE 1=1" lets each filter append with AND. For example, AutoID 5 and
        /// IsEnable 1 give " WHERE 1=1 AND AutoID = 5  AND IsEnable = 1 ".
        /// </summary>
        private string GetWhere(RoleConditionModel condition)
        {
            if (condition == null)
            {
                return string.Empty;
            }
            string sql = " WHERE 1=1";
            // AutoID and OperID of zero or less mean "no filter" on that column.
            if (condition.AutoID > 0)
            {
                sql += string.Format(" AND AutoID = {0} ", condition.AutoID);
            }
            if (!string.IsNullOrEmpty(condition.FullName))
            {
                sql += string.Format(" AND FullName = '{0}' ", SqlUtil.GetValue4SqlServer(condition.FullName));
            }
            if (condition.OperID > 0)
            {
                sql += string.Format(" AND OperID = {0} ", condition.OperID);
            }
            // IsEnable is nullable, so only null skips this filter, and 0 filters for rows whose
            // value is 0.
            if (condition.IsEnable != null)
            {
                sql += string.Format(" AND IsEnable = {0} ", condition.IsEnable.Value);
            }

            return sql;
        }
    }
}
