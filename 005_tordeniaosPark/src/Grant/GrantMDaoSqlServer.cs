/*
 * Checks whether a grant record exists in Park_GrantM. ExistGrant returns true only when at least
 * one row has the given AutoID and an IsDeleted value of 0 or NULL. The row mapper returns null
 * for any row.
 */
using System;
using System.Data;
using System.Text;
using tordenia.os.Util;

namespace tordenia.os.Park.Grant
{
    /// <summary>
    /// grant数据访问类。
    /// </summary>
    public class GrantMDaoSqlServer : DaoBase, GrantMDao, DBResultSetProcessor
    {
        /// <summary>
        /// 处理结果集
        /// </summary>
        /// <param name="row">结果集数据行</param>
        /// <returns></returns>
        public object ProcessResultSet(DataRow row)
        {
            return null;
        }

        public Boolean ExistGrant(Int32 grantId)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT count(*) FROM Park_GrantM");
            sql.Append(" where AutoID=" + grantId + " and isnull(IsDeleted,0)=0 ");
            object count = DBAccessor.ExecuteScalar(sql.ToString());
            // A null or DBNull scalar, or a count of 0, gives false.
            return (((count != null) && (DBNull.Value != count)) && (Convert.ToInt32(count) > 0));
        }
    }
}
