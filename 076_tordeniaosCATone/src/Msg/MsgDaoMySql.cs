/*
 * MySQL form of the message data access: it overrides the base SQL text with backquoted
 * `From`/`To` columns and MySQL functions, and it reimplements the queries and updates. Messages
 * live in two tables, Cat_Messages for active ones and Cat_MessagesHistory for archived ones.
 * Every list query reads both tables through UNION ALL with the same WHERE clause. Several updates
 * archive a message in three steps: INSERT ... SELECT copies the row into history, a DELETE
 * removes it from the active table, and an UPDATE sets the status on the history copy. Paged lists
 * pass a count query and a data query to QueryWithFormat, with this object as the row processor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using tordenia.os.Util;
using tordenia.os.Common;
using System.Data;

namespace tordenia.os.CATone.Msg
{
    /// <summary>
    /// 消息数据访问对象MySql实现
    /// </summary>
    public class MsgDaoMySql : MsgDaoSqlServer
    {
        /// <summary>
        /// 消息查询SQL
        /// </summary>
        protected override string SQL_GET
        {
            get
            {
                // When ToUserName is NULL or empty, the correlated subquery uses the UserName of
                // the user whose UserID equals `To`; LIMIT 1 keeps the subquery scalar. `From` and
                // `To` are backquoted because they are MySQL keywords. The column order here must
                // stay in step with SQL_INSERT_HISTORY, because the two are joined as INSERT ...
                // SELECT.
                return @"SELECT AutoId,`From`,`To`,ToUserType,(case when ifnull(ToUserName,'')='' then (select UserName from Cat_User where UserID=Cat_Messages.`To` limit 1) else ToUserName end) ToUserName,MsgType
                                ,Header,FieldName1,FieldValue1,FieldName2,FieldValue2,FieldName3,FieldValue3,FieldName4,FieldValue4,FieldName5,FieldValue5,FieldName6,FieldValue6
                                ,FieldName7,FieldValue7,FieldName8,FieldValue8,FieldName9,FieldValue9
                                ,Remark,SourceKey,SourceStatus,AreaID,AreaAuditor,Status,CDateTime,LMDateTime
                          FROM Cat_Messages";
            }
        }

        /// <summary>
        /// 消息插入的SQL
        /// </summary>
        protected override string SQL_INSERT
        {
            get
            {
                // Has no AutoId column, so the active table assigns a new id. The text ends after
                // the column list, and the VALUES or SELECT part has to be appended to it.
                return @"INSERT INTO Cat_Messages(`From`,`To`,ToUserType,ToUserName,MsgType
                                ,Header,FieldName1,FieldValue1,FieldName2,FieldValue2,FieldName3,FieldValue3,FieldName4,FieldValue4,FieldName5,FieldValue5,FieldName6,FieldValue6
                                ,FieldName7,FieldValue7,FieldName8,FieldValue8,FieldName9,FieldValue9
                                ,Remark,SourceKey,SourceStatus,AreaID,AreaAuditor,Status,CDateTime,LMDateTime)";
            }
        }

        /// <summary>
        /// 消息查询SQL
        /// </summary>
        protected override string SQL_GET_HISTORY
        {
            get
            {
                // Same column list and ToUserName fallback as SQL_GET, but read from the history
                // table, so results from both tables can be joined by UNION ALL.
                return @"SELECT AutoId,`From`,`To`,ToUserType,(case when ifnull(ToUserName,'')='' then (select UserName from Cat_User where UserID=Cat_MessagesHistory.`To` limit 1) else ToUserName end) ToUserName,MsgType
                                ,Header,FieldName1,FieldValue1,FieldName2,FieldValue2,FieldName3,FieldValue3,FieldName4,FieldValue4,FieldName5,FieldValue5,FieldName6,FieldValue6
                                ,FieldName7,FieldValue7,FieldName8,FieldValue8,FieldName9,FieldValue9
                                ,Remark,SourceKey,SourceStatus,AreaID,AreaAuditor,Status,CDateTime,LMDateTime
                          FROM Cat_MessagesHistory";
            }
        }

        /// <summary>
        /// 消息插入的SQL
        /// </summary>
        protected override string SQL_INSERT_HISTORY
        {
            get
            {
                // Lists AutoId first, matching SQL_GET's select list one column for one, so an
                // archived row keeps the id it had in the active table. The steps that run after a
                // move rely on this when they update the history row by the same autoId.
                return @"INSERT INTO Cat_MessagesHistory(AutoId,`From`,`To`,ToUserType,ToUserName,MsgType
                                ,Header,FieldName1,FieldValue1,FieldName2,FieldValue2,FieldName3,FieldValue3,FieldName4,FieldValue4,FieldName5,FieldValue5,FieldName6,FieldValue6
                                ,FieldName7,FieldValue7,FieldName8,FieldValue8,FieldName9,FieldValue9
                                ,Remark,SourceKey,SourceStatus,AreaID,AreaAuditor,Status,CDateTime,LMDateTime)";
            }
        }

        /// <summary>
        /// 最新的消息查询
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="afterMsgId">查询大于此消息ID的消息集合，默认0</param>
        /// <returns></returns>
        public override List<MsgModel> GetNewMsgList(int userId, long afterMsgId = 0)
        {
            // Returns NotYetTreated messages sent to the user, or for which the user is the area
            // auditor, with ids above afterMsgId, from both tables. ORDER BY applies to the whole
            // union. With afterMsgId = 0 every unread message is returned.
            string sql = string.Format(@"{0} WHERE (`To`={2} OR AreaAuditor={2}) AND Status = {3} AND autoId > {4} 
                UNION ALL {1} WHERE (`To`={2} OR AreaAuditor={2}) AND Status = {3} AND autoId > {4} ORDER BY CDateTime DESC", SQL_GET, SQL_GET_HISTORY, userId, CatMsgStatus.NotYetTreated.ToString("D"), afterMsgId);
            return this.DBAccessor.Query<MsgModel>(sql, this);
        }

        /// <summary>
        /// 消息查询
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="maxMsgId">小于此消息ID，不包含此消息ID, 如果<=0，则使用偏移量取数据</param>
        /// <returns></returns>
        public override DBQueryResult<MsgModel> GetMsgList(int userId, long maxMsgId = 0, DBQueryFormat queryFormat = null)
        {
            // An empty string adds no id limit, so when maxMsgId <= 0 paging depends only on
            // queryFormat. For example, maxMsgId = 500 appends " AND AUTOID<500" to both tables'
            // conditions.
            string strMaxMsgId = string.Empty;
            if (maxMsgId > 0)
            {
                strMaxMsgId = string.Format(" AND AUTOID<{0}", maxMsgId);
            }
            // The UNION ALL of two COUNT(1) queries yields two rows, one per table, and the outer
            // SUM adds them into one total. It uses the same filter as the data query so that the
            // total matches the rows being paged.
            string sqlCount = string.Format(@"SELECT SUM(rownum) AS rownum 
                FROM (SELECT COUNT(1) AS rownum FROM Cat_Messages WHERE (`To`={0} OR AreaAuditor={0}){1} 
                UNION ALL 
                SELECT COUNT(1) AS rownum FROM Cat_MessagesHistory WHERE (`To`={0} OR AreaAuditor={0}){1}) AS temp", userId, strMaxMsgId);
            string sql = string.Format(@"{0} WHERE (`To`={2} OR AreaAuditor={2}){3} UNION ALL {1} WHERE (`To`={2} OR AreaAuditor={2}){3} ORDER BY CDateTime DESC", SQL_GET, SQL_GET_HISTORY, userId, strMaxMsgId);
            return this.DBAccessor.QueryWithFormat<MsgModel>(sqlCount, sql, this, queryFormat);
        }


        /// <summary>
        /// 查询用户提醒消息
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns></returns>
        public override DBQueryResult<MsgModel> GetPromptMsgList(int userId, DBQueryFormat queryFormat = null)
        {
            // Reminder messages are the four flow types: malfunction, charge, lock car and release
            // lock car. The enums are written with ToString("D") as their numeric values.
            string where = string.Format("WHERE (`To`={0} OR AreaAuditor={0}) AND (MsgType={1} OR MsgType={2} OR MsgType={3} OR MsgType={4})",
                userId, CatMsgType.MalfunctionFlow.ToString("D"), CatMsgType.ChargeFlow.ToString("D")
                , CatMsgType.LockCarFlow.ToString("D"), CatMsgType.ReleaseLockCarFlow.ToString("D"));
            string sqlCount = string.Format(@"
                SELECT SUM(rownum) AS rownum 
                FROM (SELECT COUNT(1) AS rownum FROM Cat_Messages {0}
                    UNION ALL SELECT COUNT(1) AS rownum FROM Cat_MessagesHistory {0}) AS temp", where);
            string sql = string.Format(@"{0} {2} UNION ALL {1} {2} ORDER BY CDateTime DESC", SQL_GET, SQL_GET_HISTORY, where);
            return this.DBAccessor.QueryWithFormat<MsgModel>(sqlCount, sql, this, queryFormat);
        }

        /// <summary>
        /// 查询用户发送的请求消息
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns></returns>
        public override DBQueryResult<MsgModel> GetSendedRequestMsgList(int userId, DBQueryFormat queryFormat)
        {
            // Sent requests filter on `From` rather than on the recipient or auditor, and cover
            // the ChargeRequest and Refund types.
            string where = string.Format("WHERE `From`={0} AND (MsgType={1} OR MsgType={2})",
                userId, CatMsgType.ChargeRequest.ToString("D"), CatMsgType.Refund.ToString("D"));
            string sqlCount = string.Format(@"
                SELECT SUM(rownum) AS rownum 
                FROM (SELECT COUNT(1) AS rownum FROM Cat_Messages {0}
                    UNION ALL SELECT COUNT(1) AS rownum FROM Cat_MessagesHistory {0}) AS temp", where);
            string sql = string.Format(@"{0} {2} UNION ALL {1} {2} ORDER BY CDateTime DESC", SQL_GET, SQL_GET_HISTORY, where);
            return this.DBAccessor.QueryWithFormat<MsgModel>(sqlCount, sql, this, queryFormat);
        }

        /// <summary>
        /// 查询用户接收的请求消息
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns></returns>
        public override DBQueryResult<MsgModel> GetReceivedRequestMsgList(int userId, DBQueryFormat queryFormat)
        {
            // Same types as the sent-request list, but seen from the receiving side, through `To`
            // or AreaAuditor.
            string where = string.Format("WHERE (`To`={0} OR AreaAuditor={0}) AND (MsgType={1} OR MsgType={2})",
                userId, CatMsgType.ChargeRequest.ToString("D"), CatMsgType.Refund.ToString("D"));
            string sqlCount = string.Format(@"
                SELECT SUM(rownum) AS rownum 
                FROM (SELECT COUNT(1) AS rownum FROM Cat_Messages {0}
                    UNION ALL SELECT COUNT(1) AS rownum FROM Cat_MessagesHistory {0}) AS temp", where);
            string sql = string.Format(@"{0} {2} UNION ALL {1} {2} ORDER BY CDateTime DESC", SQL_GET, SQL_GET_HISTORY, where);
            return this.DBAccessor.QueryWithFormat<MsgModel>(sqlCount, sql, this, queryFormat);
        }
        /// <summary>
        /// 转移历史记录
        /// </summary>
        /// <param name="msgId"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public override int MoveHistory(long msgId, CatMsgStatus status)
        {
            // The order matters: the row is copied before it is deleted, and the status is set on
            // the history copy afterwards. The result is the number of rows copied, which is 0
            // when msgId is no longer in the active table. In that case the DELETE does nothing,
            // but the UPDATE still changes an existing history row with that id.
            int result = this.DBAccessor.ExecuteNonQuery(string.Format("{0} {1} WHERE autoId={2}", SQL_INSERT_HISTORY, SQL_GET, msgId));
            this.DBAccessor.ExecuteNonQuery(string.Format("DELETE FROM Cat_Messages WHERE autoId={0}", msgId));
            this.DBAccessor.ExecuteNonQuery(string.Format(@"
                UPDATE Cat_MessagesHistory SET Status={0},LMDateTime={2} WHERE autoId={1}", status.ToString("D"), msgId, GetFieldValueSql(DateTime.Now)));
            return result;
        }
        /// <summary>
        /// 修改消息的状态
        /// </summary>
        /// <param name="msgId"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public override int UpdateMsgStatus(long msgId, CatMsgStatus status)
        {
            // The message may be in either table, so both are updated and the counts are added;
            // the result is normally 1.
            int result = this.DBAccessor.ExecuteNonQuery(string.Format(@"
                UPDATE Cat_Messages SET Status={0},LMDateTime={2} WHERE autoId={1}", status.ToString("D"), msgId, GetFieldValueSql(DateTime.Now)));
            result += this.DBAccessor.ExecuteNonQuery(string.Format(@"
                UPDATE Cat_MessagesHistory SET Status={0},LMDateTime={2} WHERE autoId={1}", status.ToString("D"), msgId, GetFieldValueSql(DateTime.Now)));
            return result;
        }
        /// <summary>
        /// 修改消息的状态
        /// </summary>
        /// <param name="sourceKey"></param>
        /// <param name="msgStatus">消息状态</param>
        /// <param name="sourceStatus">源业务状态</param>
        /// <returns></returns>
        public override int UpdateMsgStatus(string sourceKey, CatMsgStatus msgStatus, CatMsgSourceStatus sourceStatus)
        {
            // The active rows are updated first, so the rows that are then copied to history
            // already carry the new status and source status. Only Treated moves them. The result
            // counts only the active rows updated; history rows with the same sourceKey are not
            // changed.
            int result = this.DBAccessor.ExecuteNonQuery(string.Format("UPDATE Cat_Messages SET Status={1},SourceStatus={2},LMDateTime={3} WHERE sourceKey='{0}';"
                , GetFieldValueSql(sourceKey), msgStatus.ToString("D"), sourceStatus.ToString("D"), GetFieldValueSql(DateTime.Now)));
            if (msgStatus == CatMsgStatus.Treated)
            {
                this.DBAccessor.ExecuteNonQuery(string.Format("{0} {1} WHERE sourceKey='{2}'", SQL_INSERT_HISTORY, SQL_GET, GetFieldValueSql(sourceKey)));
                this.DBAccessor.ExecuteNonQuery(string.Format("DELETE FROM Cat_Messages WHERE sourceKey='{0}'", GetFieldValueSql(sourceKey)));
            }
            return result;
        }
        /// <summary>
        /// 修改消息的源状态
        /// </summary>
        /// <param name="msgType"></param>
        /// <param name="sourceKey"></param>
        /// <param name="sourceStatus"></param>
        /// <returns></returns>
        public override int UpdateMsgSourceStatus(CatMsgType msgType, string sourceKey, CatMsgSourceStatus sourceStatus)
        {
            // For ChargeRequest the condition also matches Refund messages with the same
            // sourceKey. For any other type the type is simply repeated, which is the same as a
            // single comparison. The result is the number of rows copied to history. The final
            // UPDATE marks every matching history row as Treated, including rows that were
            // archived earlier.
            int result = this.DBAccessor.ExecuteNonQuery(string.Format("{0} {1} WHERE sourceKey='{2}' AND (MsgType={3} OR MsgType={4})"
                , SQL_INSERT_HISTORY, SQL_GET, GetFieldValueSql(sourceKey), msgType.ToString("D")
                , (msgType == CatMsgType.ChargeRequest) ? CatMsgType.Refund.ToString("D") : msgType.ToString("D")));
            this.DBAccessor.ExecuteNonQuery(string.Format("DELETE FROM Cat_Messages WHERE sourceKey='{0}' AND (MsgType={1} OR MsgType={2})"
                , GetFieldValueSql(sourceKey), msgType.ToString("D")
                , (msgType == CatMsgType.ChargeRequest) ? CatMsgType.Refund.ToString("D") : msgType.ToString("D")));
            this.DBAccessor.ExecuteNonQuery(string.Format("UPDATE Cat_MessagesHistory SET Status={3},SourceStatus={4},LMDateTime={5} WHERE sourceKey='{0}' AND (MsgType={1} OR MsgType={2});"
                , GetFieldValueSql(sourceKey), msgType.ToString("D")
                , (msgType == CatMsgType.ChargeRequest) ? CatMsgType.Refund.ToString("D") : msgType.ToString("D")
                , CatMsgStatus.Treated.ToString("D"), sourceStatus.ToString("D"), GetFieldValueSql(DateTime.Now)));
            return result;
        }


        /// <summary>
        /// 修改消息的源状态
        /// </summary>
        /// <param name="msgId"></param>
        /// <param name="sourceStatus"></param>
        /// <returns></returns>
        public override int UpdateMsgSourceStatus(long msgId, LockCarStatus sourceStatus)
        {
            int result = 0;
            // Agreed and ReceiveAgreed archive the message as Treated by copying it, deleting it
            // and then updating it. Any other lock car status leaves the message in the active
            // table, marked Read. The result is the number of rows copied or updated.
            if (sourceStatus == LockCarStatus.Agreed || sourceStatus == LockCarStatus.ReceiveAgreed)//uas消息同意之后改变状态为 已处理
            {
                result = this.DBAccessor.ExecuteNonQuery(string.Format("{0} {1} WHERE AutoID={2}"
                    , SQL_INSERT_HISTORY, SQL_GET, msgId));
                this.DBAccessor.ExecuteNonQuery(string.Format("DELETE FROM Cat_Messages WHERE AutoID={0}"
                    , msgId));
                this.DBAccessor.ExecuteNonQuery(string.Format("UPDATE Cat_MessagesHistory SET Status={1},SourceStatus={2},LMDateTime={3} WHERE AutoID={0};"
                    , msgId, CatMsgStatus.Treated.ToString("D"), sourceStatus.ToString("D"), GetFieldValueSql(DateTime.Now)));
            }
            else
            {
                result = this.DBAccessor.ExecuteNonQuery(string.Format("UPDATE Cat_Messages SET Status={1},SourceStatus={2},LMDateTime={3} WHERE AutoID={0};"
                    , msgId, CatMsgStatus.Read.ToString("D"), sourceStatus.ToString("D"), GetFieldValueSql(DateTime.Now)));
            }
            return result;
        }
        /// <summary>
        /// 删除消息
        /// </summary>
        /// <param name="msgId"></param>
        /// <returns></returns>
        public override int DeleteMsg(long msgId)
        {
            // Deletes the id from both tables and adds the two counts, so the result is 0 when the
            // id is in neither.
            int result = this.DBAccessor.ExecuteNonQuery(string.Format("DELETE FROM Cat_Messages WHERE autoId = {0}", msgId));
            result += this.DBAccessor.ExecuteNonQuery(string.Format("DELETE FROM Cat_MessagesHistory WHERE autoId = {0};", msgId));
            return result;
        }

        /// <summary>
        /// 获取where条件语句
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="searchModel"></param>
        /// <returns></returns>
        protected override string GetWhere(int userId, MsgModel searchModel)
        {
            // Always limits the results to messages where the user is the recipient or the area
            // auditor. A non-blank MsgTypes string takes precedence over the single MsgType and is
            // turned into a condition by SqlUtil.GetSqlWhere.
            string where = string.Format("WHERE (`To`={0} OR AreaAuditor={0})", userId);
            if (!string.IsNullOrWhiteSpace(searchModel.MsgTypes))
            {
                where += string.Format(" and ({0})", SqlUtil.GetSqlWhere("MsgType", searchModel.MsgTypes));
            }
            else
            {
                where += string.Format(" and MsgType={0}", searchModel.MsgType.ToString("D"));
            }
            // Blank or whitespace-only field values add no condition. FieldValue1 through
            // FieldValue6 must match exactly.
            if (!string.IsNullOrWhiteSpace(searchModel.FieldValue1))
            {
                where += string.Format(" and FieldValue1='{0}'", GetFieldValueSql(searchModel.FieldValue1));
            }
            if (!string.IsNullOrWhiteSpace(searchModel.FieldValue2))
            {
                where += string.Format(" and FieldValue2='{0}'", GetFieldValueSql(searchModel.FieldValue2));
            }
            if (!string.IsNullOrWhiteSpace(searchModel.FieldValue3))
            {
                where += string.Format(" and FieldValue3='{0}'", GetFieldValueSql(searchModel.FieldValue3));
            }
            if (!string.IsNullOrWhiteSpace(searchModel.FieldValue4))
            {
                where += string.Format(" and FieldValue4='{0}'", GetFieldValueSql(searchModel.FieldValue4));
            }
            if (!string.IsNullOrWhiteSpace(searchModel.FieldValue5))
            {
                where += string.Format(" and FieldValue5='{0}'", GetFieldValueSql(searchModel.FieldValue5));
            }
            if (!string.IsNullOrWhiteSpace(searchModel.FieldValue6))
            {
                where += string.Format(" and FieldValue6='{0}'", GetFieldValueSql(searchModel.FieldValue6));
            }
            // FieldValue7 is the only field matched as a substring, through LIKE '%value%'.
            if (!string.IsNullOrWhiteSpace(searchModel.FieldValue7))
            {
                where += string.Format(" and FieldValue7 like '%{0}%'", GetFieldValueSql(searchModel.FieldValue7));
            }
            // An AreaID of -1 means no area filter.
            if (searchModel.AreaID != -1)
            {
                where += string.Format(" and AreaID={0}", searchModel.AreaID);
            }
            if (searchModel.SourceStatus != CatMsgSourceStatus.All)
            {
                // WaitTreate also matches rows whose SourceStatus is NULL, so messages without a
                // source status count as waiting. Any other status except All must match exactly.
                if (searchModel.SourceStatus == CatMsgSourceStatus.WaitTreate)
                {
                    where += string.Format(" and ( SourceStatus={0} or SourceStatus is null)", searchModel.SourceStatus.ToString("D"));
                }
                else
                {
                    where += string.Format(" and SourceStatus={0}", searchModel.SourceStatus.ToString("D"));
                }
            }
            // Both date bounds on CDateTime are inclusive. Each bound is skipped when DateUtil
            // reports it as empty, so either end of the range can be left open.
            if (!DateUtil.IsEmpty(searchModel.ChargeTimeStart))
            {
                where += string.Format(" and CDateTime>={0}", GetFieldValueSql(searchModel.ChargeTimeStart));
            }
            if (!DateUtil.IsEmpty(searchModel.ChargeTimeEnd))
            {
                where += string.Format(" and CDateTime<={0}", GetFieldValueSql(searchModel.ChargeTimeEnd));
            }
            return where;
        }

        /// <summary>
        /// 消息搜索
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns></returns>
        public override DBQueryResult<MsgModel> SearchMsgList(int userId, MsgModel searchModel, DBQueryFormat queryFormat = null)
        {
            // The filter comes from the virtual GetWhere, and the same text is used in both the
            // count query and the data query.
            string where = GetWhere(userId, searchModel);
            string sqlCount = string.Format(@"
                SELECT SUM(rownum) AS rownum 
                FROM (SELECT COUNT(1) AS rownum FROM Cat_Messages {0}
                    UNION ALL SELECT COUNT(1) AS rownum FROM Cat_MessagesHistory {0}) AS temp", where);
            string sql = string.Format(@"{0} {2} UNION ALL {1} {2} ORDER BY CDateTime DESC", SQL_GET, SQL_GET_HISTORY, where);
            return this.DBAccessor.QueryWithFormat<MsgModel>(sqlCount, sql, this, queryFormat);
        }

        /// <summary>
        /// 查询未读消息
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="msgTypes">消息类型</param>
        /// <returns></returns>
        public override int GetNewMsgCount(int userId, params CatMsgType[] msgTypes)
        {
            // Unlike the list queries, this count reads only the active table and counts only
            // NotYetTreated messages; `Status` is backquoted.
            StringBuilder sql = new StringBuilder("SELECT COUNT(1) FROM Cat_Messages WHERE");
            sql.Append(string.Format(" (`To`={0} OR AreaAuditor={0})", userId));
            sql.Append(" AND `Status`=").Append(CatMsgStatus.NotYetTreated.ToString("D"));
            // When no types are given, every type is counted. For types a and b the loop appends "
            // AND (MsgType=a OR MsgType=b)", with each value as the enum's number, and puts " OR "
            // between terms but not before the first.
            if (msgTypes != null && msgTypes.Length > 0)
            {
                sql.Append(" AND (");
                for (int i = 0; i < msgTypes.Length; i++)
                {
                    if (i != 0)
                    {
                        sql.Append(" OR ");
                    }
                    sql.Append("MsgType=").Append(msgTypes[i].ToString("D"));
                }
                sql.Append(")");
            }
            object val = this.DBAccessor.ExecuteScalar(sql.ToString());
            // A null or DBNull scalar is reported as 0.
            return (val == null || DBNull.Value == val) ? 0 : Convert.ToInt32(val);
        }
    }
}
