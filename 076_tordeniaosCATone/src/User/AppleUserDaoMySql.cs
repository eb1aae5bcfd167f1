using tordenia.os.CATone.User;
using tordenia.os.Park.Pub;

namespace tordenia.os.CATone.User
{
    /// <summary>
    /// 苹果用户数据访问对象
    /// </summary>
    public class AppleUserDaoMySql : AppleUserDaoSqlServer
    {
        /// <summary>
        /// Upsert keyed on DeviceSN: update the token first and insert only when no row matched, so
        /// the result is the affected row count from whichever statement ran last.
        /// </summary>
        public override int SaveAppleDeviceToken(string deviceSN, string deviceToken)
        {
            int len = DBAccessor.ExecuteNonQuery(
                string.Format("UPDATE Cat_AppleUser SET DeviceToken='{1}' WHERE DeviceSN='{0}'"
                , GetFieldValueSql(deviceSN), GetFieldValueSql(deviceToken)));

            // Zero rows updated means no row exists yet for this serial number.
            if (len == 0)
            {
                len = DBAccessor.ExecuteNonQuery(
                  string.Format("INSERT INTO Cat_AppleUser(DeviceSN,DeviceToken) VALUES('{0}','{1}')"
                  , GetFieldValueSql(deviceSN), GetFieldValueSql(deviceToken)));
            }
            return len;
        }
    }
}
