/*
 * Reads and writes push-message rows in Cat_ApplePushMessage by building SQL text with string
 * formatting and running it through DBAccessor. Queries pass this class as the
 * DBResultSetProcessor, so each result row comes back through ProcessResultSet as an
 * AppleMsgModel. GetNewAppleMsgList selects rows whose PushResult is 0. UpdateAppleMsgStatus
 * writes a status and stamps the current time. AddAppleMsg fills an empty PushDate with the
 * current time before inserting.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;

using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.CATone.Msg
{
    /// <summary>
    /// 苹果消息处理（SQL Server实现）
    /// </summary>
    public class AppleMsgDaoSqlServer : DaoBase, AppleMsgDao, DBResultSetProcessor
    {
        /// <summary>
        /// The query ends in WHERE 1=1 so callers can append conditions that each start with AND.
        /// Header comes from Cat_Messages and falls back to Cat_MessagesHistory when that is null.
        /// Token and user come from Cat_AppleUser by DeviceSN. Because these are left joins, a push
        /// row is kept even without matches, and the joined columns can then be NULL.
        /// </summary>
        private const string SQL_GET = @"SELECT a.MsgID,a.MsgType,a.DeviceSN,a.PushResult,a.PushDate
                   ,(case when b.Header is null then c.Header else b.Header end) AS Header
                   ,d.DeviceToken,d.UserID
              FROM Cat_ApplePushMessage a
         LEFT JOIN Cat_Messages b ON a.MsgID=b.AutoId
         LEFT JOIN Cat_MessagesHistory c ON a.MsgID=c.AutoId
         LEFT JOIN Cat_AppleUser d ON a.DeviceSN=d.DeviceSN
             WHERE 1=1";

        /// <summary>
        /// The insert has no VALUES part. AddAppleMsg appends it with values in this exact column
        /// order.
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO Cat_ApplePushMessage(MsgID,MsgType,DeviceSN,PushResult,PushDate)";

        /// <summary>
        /// 处理数据库结果集
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public object ProcessResultSet(DataRow row)
        {
            // The four columns of the push table itself are converted directly. The nullable
            // columns are checked against DBNull first; when they are null, the model keeps its
            // default value.
            AppleMsgModel model = new AppleMsgModel();
            model.MsgID = Convert.ToInt64(row["MsgID"]);
            model.MsgType = Convert.ToInt32(row["MsgType"]);
            model.DeviceSN = Convert.ToString(row["DeviceSN"]);
            model.PushResult = Convert.ToInt32(row["PushResult"]);
            if (!System.DBNull.Value.Equals(row["PushDate"]))
            {
                model.PushDate = Convert.ToDateTime(row["PushDate"]);
            }
            if (!System.DBNull.Value.Equals(row["Header"]))
            {
                model.Title = Convert.ToString(row["Header"]);
            }
            if (!System.DBNull.Value.Equals(row["Header"]))
            {
                model.Body = Convert.ToString(row["Header"]);
            }
            if (!System.DBNull.Value.Equals(row["DeviceToken"]))
            {
                model.DeviceToken = Convert.ToString(row["DeviceToken"]);
            }
            if (!System.DBNull.Value.Equals(row["UserID"]))
            {
                model.UserID = Convert.ToInt32(row["UserID"]);
            }
            // The link is the fixed page address followed by the message ID; for MsgID 42 it ends
            // in msgid=42.
            model.Url = "http://app.parkmsg.example/msg/MsgSearch.aspx?msgid=" + model.MsgID;
            return model;
        }

        /// <summary>
        /// 获取APP消息实体
        /// </summary>
        /// <param name="msgId"></param>
        /// <returns></returns>
        public AppleMsgModel GetAppleMsg(long msgId)
        {
            string sql = String.Format("{0} AND a.MsgID={1}", SQL_GET, msgId);
            List<AppleMsgModel> models = DBAccessor.Query<AppleMsgModel>(sql, this);
            // Only the first row is returned; the method returns null when the query gives null or
            // no rows.
            return (models != null && models.Count > 0) ? models[0] : null;
        }

        /// <summary>
        /// 获取所有未处理的APP消息
        /// </summary>
        /// <returns></returns>
        public List<AppleMsgModel> GetNewAppleMsgList()
        {
            //提取所有未处理的消息
            string sql = String.Format("{0} AND a.PushResult=0", SQL_GET);
            // PushResult 0 marks rows that no status update has yet replaced.
            return DBAccessor.Query<AppleMsgModel>(sql, this);
        }

        /// <summary>
        /// 添加推送消息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int AddAppleMsg(AppleMsgModel model)
        {
            DateTime now = DateTime.Now;
            #region 自动补齐空值
            // The caller's model is changed in place, so after the call its PushDate holds the
            // time used for the insert.
            if (DateUtil.IsEmpty(model.PushDate))
            {
                model.PushDate = now;
            }
            #endregion
            StringBuilder sb = new StringBuilder(SQL_INSERT);
            sb.Append(" VALUES(");
            sb.Append("").Append(model.MsgID).Append(",");
            sb.Append("").Append(model.MsgType).Append(",");
            // DeviceSN is written as a quoted string, whereas PushDate below gets no quotes here
            // and uses the GetFieldValueSql text as is.
            sb.Append("'").Append(GetFieldValueSql(model.DeviceSN)).Append("',");
            sb.Append("").Append(model.PushResult).Append(",");
            sb.Append(GetFieldValueSql(model.PushDate));
            sb.Append(");");
            return DBAccessor.ExecuteNonQuery(sb.ToString());
        }

        /// <summary>
        /// 更新消息状态
        /// </summary>
        /// <param name="msgId"></param>
        /// <param name="status"></param>
        public int UpdateAppleMsgStatus(long msgId, CatMsgStatus status)
        {
            // The format slots are out of order: {0} is the status as an integer, {2} is the
            // current time and {1} is the message ID in the WHERE clause.
            return DBAccessor.ExecuteNonQuery(String.Format(
                @"UPDATE Cat_ApplePushMessage SET PushResult={0},PushDate={2} WHERE MsgID={1}", ((int)status).ToString("D"), msgId, GetFieldValueSql(DateTime.Now)));
        }

        /// <summary>
        /// 删除消息
        /// </summary>
        /// <param name="msgId"></param>
        public int DeleteAppleMsg(long msgId)
        {
            // Only the push-record row is deleted; the Cat_Messages and Cat_MessagesHistory rows
            // that SQL_GET reads are left untouched.
            return DBAccessor.ExecuteNonQuery(String.Format(@"DELETE FROM Cat_ApplePushMessage WHERE MsgID={0}", msgId));
        }

    }
}
