/*
 * Saves an Apple device token for each device serial number in MySQL, as an update followed by an
 * insert when needed.
 */
using tordenia.os.Util;

namespace tordenia.os.CATone.User
{
    /// <summary>
    /// AppleUser数据访问接口（MySql实现）
    /// </summary>
    public partial class AppleUserDaoMySql : AppleUserDaoSqlServer
    {
        public override int SaveAppleDeviceToken(string deviceSN, string deviceToken)
        {
            int rowsAffected = DBAccessor.ExecuteNonQuery(string.Format("UPDATE Cat_AppleUser SET DeviceToken='{1}' WHERE DeviceSN='{0}'", GetFieldValueSql(deviceSN), GetFieldValueSql(deviceToken)));
            // When no row was updated, the serial number is treated as new and a row is inserted.
            // The method returns the count from the last statement run; a new device gives 1.
            if (rowsAffected == 0)
            {
                rowsAffected = DBAccessor.ExecuteNonQuery(string.Format("INSERT INTO Cat_AppleUser(DeviceSN,DeviceToken) VALUES('{0}','{1}')", GetFieldValueSql(deviceSN), GetFieldValueSql(deviceToken)));
            }
            return rowsAffected;
        }
    }
}
