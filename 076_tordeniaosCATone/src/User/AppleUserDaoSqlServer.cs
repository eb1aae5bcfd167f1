/*
 * SQL Server data access part for AppleUserDao whose row processor maps nothing and returns null
 * for every row.
 */
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.CATone.User
{
    public partial class AppleUserDaoSqlServer : tordenia.os.Util.DaoBase, AppleUserDao, DBResultSetProcessor
    {

#region SQL

        #endregion SQL

        #region DBResultSetProcessor 成员

        public object ProcessResultSet(DataRow row)
        {

            return null;
        }

#endregion
    }
}
