using System.Data;
using tordenia.os.Util;

namespace tordenia.os.CATone.User
{
    public class AppleUserDaoSqlServer : tordenia.os.Util.DaoBase, AppleUserDao, DBResultSetProcessor
    {
        #region SQL

        // 获取苹果设备用户
        private const string SQL_GET = "SELECT DeviceSN,DeviceToken,UserID FROM Cat_AppleUser";

        #endregion SQL

        #region DBResultSetProcessor 成员

        public object ProcessResultSet(DataRow row)
        {

            return null;
        }

        #endregion

        /// <summary>
        /// 保存苹果设备的 token
        /// </summary>
        /// <param name="deviceSN"></param>
        /// <param name="deviceToken"></param>
        /// <returns></returns>
        public virtual int SaveAppleDeviceToken(string deviceSN, string deviceToken)
        {
            // Upsert keyed on DeviceSN: a known device gets its token replaced, a new device gets
            // a row. UserID is not set here. Both values pass through GetFieldValueSql before
            // being formatted in.
            string sql = string.Format(@"IF NOT EXISTS (SELECT DeviceSN FROM Cat_AppleUser WHERE DeviceSN='{0}')
                INSERT INTO Cat_AppleUser(DeviceSN,DeviceToken) VALUES('{0}','{1}')
                else
                UPDATE Cat_AppleUser SET DeviceToken='{1}' WHERE DeviceSN='{0}'", GetFieldValueSql(deviceSN), GetFieldValueSql(deviceToken));
            // Returns the row count reported by ExecuteNonQuery.
            return base.DBAccessor.ExecuteNonQuery(sql);
        }
    }
}
