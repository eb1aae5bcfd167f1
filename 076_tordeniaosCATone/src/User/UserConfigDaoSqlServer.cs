/*
 * Reads and writes rows of Cat_UserConfig, one per user, by building SQL text and handing it to
 * DBAccessor. The class is its own DBResultSetProcessor: GetUserConfig passes this to
 * DBAccessor.Query, which hands each returned row to ProcessResultSet to build a UserConfigModel.
 * AddUserConfig and UpdateUserConfig fill missing timestamps into the model the caller passed
 * before writing it, so the caller sees the dates that were stored. Flags are written as 1 or 0
 * and read back with Convert.ToBoolean.
 */
using System;
using System.Text;
using System.Collections.Generic;
using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.CATone.User
{
    /// <summary>
    /// 用户配置的访问接口SqlServer实现
    /// </summary>
    public class UserConfigDaoSqlServer : DaoBase, UserConfigDao, DBResultSetProcessor
    {
        /// <summary>
        /// Omits IsPushDayReport, IsPushWeekReport and IsPushMonthReport; a row selected with this
        /// column list can still be mapped, since ProcessResultSet checks for those three columns
        /// before reading them.
        /// </summary>
        private const String SQL_GET = @"SELECT UserID,IsLockCar,IsSendMsgOnLockCar,IsReceiveMsgInAlipay,IsReceiveMsgInWx,IsReceiveRequestMsg,IsReceiveDiscountMsg
                 ,AppKey
                 ,CUserID,CDateTime,LMUserID,LMDateTime
            FROM Cat_UserConfig";

        #region DBResultSetProcessor成员

        /// <summary>
        /// 将结果集中的当前行的列转换为实体属性
        /// </summary>
        /// <param name="row">结果集中的数据行</param>
        /// <returns>用户配置</returns>
        public Object ProcessResultSet(System.Data.DataRow row)
        {
            // Each call makes a new model; fields whose column is NULL or missing keep the model's
            // defaults.
            UserConfigModel userConfig = new UserConfigModel();
            // The flag and ID columns are read without a DBNull check, so they must be non-null:
            // Convert on DBNull throws InvalidCastException. AppKey is unaffected, since
            // Convert.ToString turns DBNull into an empty string.
            userConfig.UserID = Convert.ToInt32(row["UserID"]);
            userConfig.IsLockCar = Convert.ToBoolean(row["IsLockCar"]);
            userConfig.IsSendMsgOnLockCar = Convert.ToBoolean(row["IsSendMsgOnLockCar"]);
            userConfig.IsReceiveMsgInAlipay = Convert.ToBoolean(row["IsReceiveMsgInAlipay"]);
            userConfig.IsReceiveMsgInWx = Convert.ToBoolean(row["IsReceiveMsgInWx"]);
            userConfig.IsReceiveRequestMsg = Convert.ToBoolean(row["IsReceiveRequestMsg"]);
            userConfig.IsReceiveDiscountMsg = Convert.ToBoolean(row["IsReceiveDiscountMsg"]);
            userConfig.AppKey = Convert.ToString(row["AppKey"]);
            // Audit columns may be NULL; each is checked so a NULL leaves the model's default
            // instead of throwing.
            if (DBNull.Value != row["CUserID"])
                userConfig.CreateOperID = Convert.ToInt32(row["CUserID"]);
            if (DBNull.Value != row["CDateTime"])
                userConfig.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            if (DBNull.Value != row["LMUserID"])
                userConfig.UpdateOperID = Convert.ToInt32(row["LMUserID"]);
            if (DBNull.Value != row["LMDateTime"])
                userConfig.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);

            // Checked with Columns.Contains first because indexing a row by a column name its
            // table lacks throws, as it would for a query that omits these columns.
            if (row.Table.Columns.Contains("IsPushDayReport") && DBNull.Value != row["IsPushDayReport"])
                userConfig.IsPushDayReport = Convert.ToBoolean(row["IsPushDayReport"]);
            if (row.Table.Columns.Contains("IsPushWeekReport") && DBNull.Value != row["IsPushWeekReport"])
                userConfig.IsPushWeekReport = Convert.ToBoolean(row["IsPushWeekReport"]);
            if (row.Table.Columns.Contains("IsPushMonthReport") && DBNull.Value != row["IsPushMonthReport"])
                userConfig.IsPushMonthReport = Convert.ToBoolean(row["IsPushMonthReport"]);

            return userConfig;
        }

        #endregion

        #region UserConfigDao成员

        /// <summary>
        /// 获取用户配置
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns>用户配置对象</returns>        
        public UserConfigModel GetUserConfig(int userId)
        {
            // select * returns every column, including the three report flags.
            List<UserConfigModel> users = DBAccessor.Query<UserConfigModel>(String.Format("select * from Cat_UserConfig WHERE userId={0}", userId), this);
            // Null when no row matches; if several rows share the user ID, only the first returned
            // is used.
            return (users == null || users.Count == 0) ? null : users[0];
        }

        /// <summary>
        /// 添加用户配置
        /// </summary>
        /// <param name="userConfig">用户配置对象</param>
        /// <returns>影响的行数</returns>        
        public int AddUserConfig(UserConfigModel userConfig)
        {
            // The column order must match the order of the appended values below: fifteen columns,
            // fifteen values.
            StringBuilder sql = new StringBuilder(@"INSERT INTO Cat_UserConfig(UserID,IsLockCar,IsSendMsgOnLockCar,IsReceiveMsgInAlipay
,IsReceiveMsgInWx,IsReceiveRequestMsg,IsReceiveDiscountMsg,IsPushDayReport,IsPushWeekReport,IsPushMonthReport
,AppKey,CUserID,CDateTime,LMUserID,LMDateTime) VALUES(");
            sql.Append(userConfig.UserID).Append(",");
            // Each flag becomes the literal 1 or 0, e.g. IsLockCar true appends "1,".
            sql.Append(userConfig.IsLockCar ? 1 : 0).Append(",");
            sql.Append(userConfig.IsSendMsgOnLockCar ? 1 : 0).Append(",");
            sql.Append(userConfig.IsReceiveMsgInAlipay ? 1 : 0).Append(",");
            sql.Append(userConfig.IsReceiveMsgInWx ? 1 : 0).Append(",");
            sql.Append(userConfig.IsReceiveRequestMsg ? 1 : 0).Append(",");
            sql.Append(userConfig.IsReceiveDiscountMsg ? 1 : 0).Append(",");
            sql.Append(userConfig.IsPushDayReport ? 1 : 0).Append(",");
            sql.Append(userConfig.IsPushWeekReport ? 1 : 0).Append(",");
            sql.Append(userConfig.IsPushMonthReport ? 1 : 0).Append(",");
            // AppKey is the only text value and is wrapped in single quotes around the
            // GetFieldValueSql output; the dates below are appended without quotes.
            sql.Append("'").Append(GetFieldValueSql(userConfig.AppKey)).Append("',");
            sql.Append(userConfig.CreateOperID).Append(",");
            // A missing creation date is set to now on the caller's model itself, so the object
            // reflects the stored value after the call.
            if (DateUtil.IsEmpty(userConfig.CreateDate))
            {
                userConfig.CreateDate = DateTime.Now;
            }
            sql.Append(GetFieldValueSql(userConfig.CreateDate)).Append(",");
            sql.Append(userConfig.UpdateOperID).Append(",");
            if (DateUtil.IsEmpty(userConfig.UpdateDate))
            {
                // A new row's last-modified date defaults to its creation date, so both stamps
                // match when the caller sets neither.
                userConfig.UpdateDate = userConfig.CreateDate;
            }
            sql.Append(GetFieldValueSql(userConfig.UpdateDate)).Append("");
            sql.Append(")");
            return DBAccessor.ExecuteNonQuery(sql.ToString());
        }

        /// <summary>
        /// 删除用户配置
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns>影响的行数</returns>   
        public int DeleteUserConfig(int userId)
        {
            String sql = String.Format("DELETE FROM Cat_UserConfig WHERE userId={0}", userId);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 更新用户配置
        /// </summary>
        /// <param name="userConfig">用户配置对象</param>
        /// <returns>影响的行数</returns>  
        public int UpdateUserConfig(UserConfigModel userConfig)
        {
            // UserID, CUserID and CDateTime are not in the SET list, so the row's key and creation
            // stamp are left unchanged.
            StringBuilder sb = new StringBuilder("UPDATE Cat_UserConfig SET ");
            sb.Append("IsLockCar=").Append(userConfig.IsLockCar ? 1 : 0).Append(",");
            sb.Append("IsSendMsgOnLockCar=").Append(userConfig.IsSendMsgOnLockCar ? 1 : 0).Append(",");
            sb.Append("IsReceiveMsgInAlipay=").Append(userConfig.IsReceiveMsgInAlipay ? 1 : 0).Append(",");
            sb.Append("IsReceiveMsgInWx=").Append(userConfig.IsReceiveMsgInWx ? 1 : 0).Append(",");
            sb.Append("IsReceiveRequestMsg=").Append(userConfig.IsReceiveRequestMsg ? 1 : 0).Append(",");
            sb.Append("IsReceiveDiscountMsg=").Append(userConfig.IsReceiveDiscountMsg ? 1 : 0).Append(",");
            sb.Append("IsPushDayReport=").Append(userConfig.IsPushDayReport ? 1 : 0).Append(",");
            sb.Append("IsPushWeekReport=").Append(userConfig.IsPushWeekReport ? 1 : 0).Append(",");
            sb.Append("IsPushMonthReport=").Append(userConfig.IsPushMonthReport ? 1 : 0).Append(",");
            sb.Append("AppKey='").Append(GetFieldValueSql(userConfig.AppKey)).Append("',");
            sb.Append("LMUserID=").Append(userConfig.UpdateOperID).Append(",");
            // As in AddUserConfig, an empty update date is replaced with now on the caller's model
            // before it is written.
            if (DateUtil.IsEmpty(userConfig.UpdateDate))
            {
                userConfig.UpdateDate = DateTime.Now;
            }
            sb.Append("LMDateTime=").Append(GetFieldValueSql(userConfig.UpdateDate)).Append(" ");
            // Matches by UserID; if the user has no config row, no row is updated.
            sb.Append("WHERE UserID = ").Append(userConfig.UserID);
            return DBAccessor.ExecuteNonQuery(sb.ToString());
        }

        #endregion

    }
}
