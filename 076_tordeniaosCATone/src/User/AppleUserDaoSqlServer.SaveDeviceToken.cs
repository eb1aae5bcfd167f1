/*
 * Stores an iOS device token keyed by device serial number in Cat_AppleUser, using one T-SQL batch
 * that inserts when no row has the serial and updates the token otherwise. Parameters go through
 * DBAccessor's parameter set, which is sized, filled, executed and then cleared.
 */
using System.Data.SqlClient;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.CATone.User
{
    /// <summary>
    /// 手机用户数据访问接口实现 （SQLServer数据库)
    /// </summary>
    public partial class AppleUserDaoSqlServer : DaoBase, AppleUserDao, DBResultSetProcessor
    {
        /// <summary>
        /// SQL 查询
        /// </summary>
        private const string SQL_GET = @"SELECT DeviceSN,DeviceToken,UserID FROM Cat_AppleUser";

        #region AppleUserDao 成员
        /// <summary>
        /// 保存ios设备Token
        /// </summary>
        /// <param name="deviceSN">设备序列号</param>
        /// <param name="deviceToken">设备Token</param>
        /// <returns>影响的行数</returns>
        public virtual int SaveAppleDeviceToken(string deviceSN, string deviceToken)
        {
            // The insert branch leaves UserID unset; the update branch changes only DeviceToken,
            // so an existing UserID is kept.
            string sql = @"IF NOT EXISTS (SELECT DeviceSN FROM Cat_AppleUser WHERE DeviceSN=@DeviceSN)
                INSERT INTO Cat_AppleUser(DeviceSN,DeviceToken) VALUES(@DeviceSN,@DeviceToken)
                else
                UPDATE Cat_AppleUser SET DeviceToken=@DeviceToken WHERE DeviceSN=@DeviceSN";
            DBAccessor.CreateParameters(2);
            // Nulls are bound as empty strings, so a null serial is stored and matched as an empty
            // DeviceSN.
            DBAccessor.AddParameters(0, "@DeviceSN", deviceSN ?? string.Empty);
            DBAccessor.AddParameters(1, "@DeviceToken", deviceToken ?? string.Empty);
            // The count reflects whichever branch of the batch ran.
            int effectNum = DBAccessor.ExecuteNonQuery(sql);
            DBAccessor.ClearParameters();
            return effectNum;
        }
        #endregion
    }
}
