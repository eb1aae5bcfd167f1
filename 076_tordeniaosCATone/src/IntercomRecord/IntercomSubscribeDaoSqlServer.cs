/*
 * Stores and queries intercom subscribe records in the Cat_IntercomSubscribe table on SQL Server.
 * Reads build SQL text and hand it to DBAccessor with this class as the row processor, so each row
 * comes back through ProcessResultSet as an IntercomSubscribeModel. Writes fill DBAccessor's
 * parameter list by index, run the statement and then clear the list, so the count passed to
 * CreateParameters must match the parameters added. Filtered listing builds one WHERE clause that
 * is shared by a count query and a row-numbered query used for paging.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Data;

namespace tordenia.os.CATone.IntercomRecord
{
    public class IntercomSubscribeDaoSqlServer : DaoBase, IntercomSubscribeDao, DBResultSetProcessor
    {
        private const string SQL_GET = @"
                SELECT a.RequestID,a.AreaID,a.DeviceNo,a.RequestSource,a.RequestDateTime,a.Status
                       ,a.ResponseUserID,a.ResponseDateTime,a.FinishDateTime,a.RoomID
                       ,a.AutoID,a.RecordID,a.DeviceName,a.Remark,a.Subscriber,a.CDateTime
                  FROM Cat_IntercomSubscribe a";

        /// <summary>
        /// Has the same columns as SQL_GET plus RowNum, which numbers the rows from the highest
        /// AutoID down. The paged list query is built on this text and adds no ORDER BY of its own.
        /// </summary>
        private const string SQL_GET_WITH_ROWNUM = @"
                SELECT (ROW_NUMBER() OVER(ORDER BY a.AutoID DESC)) AS RowNum
                       ,a.RequestID,a.AreaID,a.DeviceNo,a.RequestSource,a.RequestDateTime,a.Status
                       ,a.ResponseUserID,a.ResponseDateTime,a.FinishDateTime,a.RoomID
                       ,a.AutoID,a.RecordID,a.DeviceName,a.Remark,a.Subscriber,a.CDateTime
                  FROM Cat_IntercomSubscribe a ";

        /// <summary>
        /// Lists fifteen columns and fifteen placeholders. AutoID is not among them, so the
        /// database assigns it and AddIntercomSubscribe reads it back.
        /// </summary>
        private const string SQL_INSERT = @"
            INSERT INTO Cat_IntercomSubscribe (AreaID,DeviceNo,RequestSource,RequestDateTime,Status,ResponseUserID,ResponseDateTime,FinishDateTime,RoomID,RequestID,RecordID,DeviceName,Remark,Subscriber,CDateTime)
                 VALUES(@AreaID,@DeviceNo,@RequestSource,@RequestDateTime,@Status,@ResponseUserID,@ResponseDateTime,@FinishDateTime,@RoomID,@RequestID,@RecordID,@DeviceName,@Remark,@Subscriber,@CDateTime)";

        #region DBResultSetProcessor

        /// <summary>
        /// 处理dataset，使其行与领域对象相匹配。
        ///  </summary>
        /// <param name="row">数据库的行</param>
        /// <returns>匹配结果的对象</returns>
        object DBResultSetProcessor.ProcessResultSet(DataRow row)
        {
            // Nullable columns are copied only when they are not DBNull. When null, RecordID,
            // RequestDateTime, ResponseUserID, the response and finish times and CDateTime keep
            // the model's defaults, while RequestSource and Status fall back to 1. AutoID,
            // RequestID, AreaID and Subscriber are converted without any null check.
            // Convert.ToString turns a DBNull text column into an empty string.
            IntercomSubscribeModel model = new IntercomSubscribeModel();
            model.AutoID = Convert.ToInt64(row["AutoID"]);
            model.RequestID = Convert.ToInt64(row["RequestID"]);
            if (row["RecordID"] != DBNull.Value)
            {
                model.RecordID = Convert.ToInt64(row["RecordID"]);
            }
            model.AreaID = Convert.ToInt32(row["AreaID"]);
            model.DeviceNo = Convert.ToString(row["DeviceNo"]);
            model.DeviceName = Convert.ToString(row["DeviceName"]);
            if (row["RequestSource"] != DBNull.Value)
            {
                model.RequestSource = Convert.ToInt32(row["RequestSource"]);
            }
            else
            {
                model.RequestSource = 1;
            }
            if (row["RequestDateTime"] != DBNull.Value)
            {
                model.RequestDateTime = Convert.ToDateTime(row["RequestDateTime"]);
            }
            if (row["Status"] != DBNull.Value)
            {
                model.Status = Convert.ToInt32(row["Status"]);
            }
            else
            {
                model.Status = 1;
            }
            if (row["ResponseUserID"] != DBNull.Value)
            {
                model.ResponseUserID = Convert.ToInt32(row["ResponseUserID"]);
            }
            if (row["ResponseDateTime"] != DBNull.Value)
            {
                model.ResponseDateTime = Convert.ToDateTime(row["ResponseDateTime"]);
            }
            if (row["FinishDateTime"] != DBNull.Value)
            {
                model.FinishDateTime = Convert.ToDateTime(row["FinishDateTime"]);
            }
            model.RoomID = Convert.ToString(row["RoomID"]);
            model.Remark = Convert.ToString(row["Remark"]);
            model.Subscriber = Convert.ToInt32(row["Subscriber"]);
            if (row["CDateTime"] != DBNull.Value)
            {
                model.CDateTime = Convert.ToDateTime(row["CDateTime"]);
            }
            return model;
        }
        #endregion

        /// <summary>
        /// 获取记录
        /// </summary>
        /// <param name="autoId">主键</param>
        /// <returns>IntercomSubscribe信息</returns>
        public virtual IntercomSubscribeModel GetIntercomSubscribe(long autoId)
        {
            // Returns the first matching row, or null when the query yields null or no rows.
            List<IntercomSubscribeModel> list = DBAccessor.Query<IntercomSubscribeModel>(string.Format("{0} WHERE a.AutoID={1}", SQL_GET, autoId), this, 0);
            if (list == null || list.Count == 0)
            {
                return null;
            }
            return list[0];
        }

        public List<IntercomSubscribeModel> GetIntercomSubscribeList(int userId)
        {
            // Returns every record whose Subscriber equals userId, in whatever order the database
            // returns them.
            return DBAccessor.Query<IntercomSubscribeModel>(string.Format("{0} WHERE a.Subscriber={1}", SQL_GET, userId), this, 0);
        }

        #region 输出文件
        /// <summary>
        /// 构造查询条件语句
        /// </summary>
        /// <param name="model">查询条件</param>
        /// <returns>查询条件语句</returns>
        private string GetWhere(IntercomSubscribeModel model)
        {
            // A null model gives no WHERE clause at all, so both the list and the count cover the
            // whole table.
            if (model == null)
                return string.Empty;
            string wSql = " where 1=1";
            // Each filter applies only when its value is set. AreaID counts as set from 0 up, so a
            // negative AreaID means all areas; the other filters need a value above 0 or a
            // non-blank string. All conditions are ANDed onto "where 1=1", so each one can start
            // with " and".
            if (model.AreaID >= 0)
            {
                wSql += string.Format(" and a.AreaID={0}", model.AreaID);
            }
            if (model.RequestDateTimeStart != null)
            {
                wSql += string.Format(" and a.RequestDateTime>={0}", GetFieldValueSql((DateTime)model.RequestDateTimeStart));
            }
            if (model.RequestDateTimeEnd != null)
            {
                wSql += string.Format(" and a.RequestDateTime<={0}", GetFieldValueSql((DateTime)model.RequestDateTimeEnd));
            }
            if (model.RequestSource > 0)
            {
                wSql += string.Format(" and a.RequestSource={0}", model.RequestSource);
            }
            if (!string.IsNullOrWhiteSpace(model.DeviceName))
            {
                wSql += string.Format(" and a.DeviceName='{0}'", GetFieldValueSql(model.DeviceName));
            }
            if (model.Status > 0)
            {
                wSql += string.Format(" and a.Status={0}", model.Status);
            }
            // Statuses is a comma-separated list. Entries that do not parse as integers are
            // dropped, and the rest are rewritten from the parsed values, e.g. "1, 3,x" becomes
            // "in (1,3)". If nothing parses, "1=0" makes the query match no rows instead of
            // ignoring the filter. This condition is combined with the Status filter above; it
            // does not replace it.
            if (!string.IsNullOrEmpty(model.Statuses))
            {
                List<string> statusList = new List<string>();
                foreach (string status in model.Statuses.Split(','))
                {
                    int value;
                    if (int.TryParse(status.Trim(), out value))
                    {
                        statusList.Add(value.ToString());
                    }
                }
                if (statusList.Count > 0)
                {
                    wSql += string.Format(" and a.Status in ({0})", string.Join(",", statusList));
                }
                else
                {
                    wSql += " and 1=0";
                }
            }
            if (model.ResponseUserID > 0)
            {
                wSql += string.Format(" and a.ResponseUserID={0}", model.ResponseUserID);
            }
            return wSql;
        }

        /// <summary>
        /// 获取IntercomSubscribe列表信息
        /// </summary>
        /// <param name="model">查询条件</param>
        /// <param name="queryFormat">分页信息</param>
        /// <returns>IntercomSubscribe列表信息</returns>
        public DBQueryResult<IntercomSubscribeModel> GetIntercomSubscribeList(IntercomSubscribeModel model, DBQueryFormat queryFormat = null)
        {
            // The count query and the row query share the same WHERE text, so the total reported
            // for paging matches the rows being paged. A null queryFormat is passed on to
            // QueryWithFormat as it is.
            string wSql = GetWhere(model);
            string countSql = string.Format("SELECT count(a.RequestID) FROM Cat_IntercomSubscribe a {0}", wSql);
            string sqlqry = string.Format("{0} {1}", SQL_GET_WITH_ROWNUM, wSql);
            return DBAccessor.QueryWithFormat<IntercomSubscribeModel>(countSql, sqlqry, this, queryFormat);
        }
        #endregion

        /// <summary>
        /// 增加IntercomSubscribe信息
        /// </summary>
        /// <param name="model">IntercomSubscribe信息</param>
        /// <returns>AutoID</returns>
        public virtual long AddIntercomSubscribe(IntercomSubscribeModel model)
        {
            // When DateUtil treats CDateTime as empty, it is set to the current time on the model
            // itself before insertion.
            if (DateUtil.IsEmpty(model.CDateTime))
            {
                model.CDateTime = DateTime.Now;
            }
            // Parameter indexes 0 to 14 must stay in step with the count of 15. The new identity
            // is written back to model.AutoID as well as returned.
            DBAccessor.CreateParameters(15);
            DBAccessor.AddParameters(0, "@AreaID", model.AreaID);
            DBAccessor.AddParameters(1, "@DeviceNo", model.DeviceNo);
            DBAccessor.AddParameters(2, "@RequestSource", model.RequestSource);
            DBAccessor.AddParameters(3, "@RequestDateTime", model.RequestDateTime);
            DBAccessor.AddParameters(4, "@Status", model.Status);
            DBAccessor.AddParameters(5, "@ResponseUserID", model.ResponseUserID);
            DBAccessor.AddParameters(6, "@ResponseDateTime", model.ResponseDateTime);
            DBAccessor.AddParameters(7, "@FinishDateTime", model.FinishDateTime);
            DBAccessor.AddParameters(8, "@RoomID", model.RoomID);
            DBAccessor.AddParameters(9, "@RequestID", model.RequestID);
            DBAccessor.AddParameters(10, "@RecordID", model.RecordID);
            DBAccessor.AddParameters(11, "@DeviceName", model.DeviceName);
            DBAccessor.AddParameters(12, "@Remark", model.Remark);
            DBAccessor.AddParameters(13, "@Subscriber", model.Subscriber);
            DBAccessor.AddParameters(14, "@CDateTime", model.CDateTime);
            model.AutoID = DBAccessor.ExecuteIdentity(SQL_INSERT);
            DBAccessor.ClearParameters();
            return model.AutoID;
        }

        /// <summary>
        /// 更新IntercomSubscribe信息
        /// </summary>
        /// <param name="requestId">预警消息ID</param>
        /// <param name="status">预警状态(1 接听 2 视频 3 结束)</param>
        /// <returns>影响记录条数</returns>
        public virtual int UpdateIntercomSubscribe(long requestId, int status)
        {
            // Sets Status and stamps FinishDateTime with the current time on every row with this
            // RequestID. Returns 0 when no row matches.
            DBAccessor.CreateParameters(3);
            DBAccessor.AddParameters(0, "@RequestID", requestId);
            DBAccessor.AddParameters(1, "@Status", status);
            DBAccessor.AddParameters(2, "@FinishDateTime", DateTime.Now);
            int ret = DBAccessor.ExecuteNonQuery("update Cat_IntercomSubscribe set Status=@Status,FinishDateTime=@FinishDateTime where RequestID=@RequestID");
            DBAccessor.ClearParameters();
            return ret;
        }

        /// <summary>
        /// 更新IntercomSubscribe信息
        /// </summary>
        /// <param name="requestId">预警消息ID</param>
        /// <param name="roomId">房间ID</param>
        /// <returns>影响记录条数</returns>
        public virtual int UpdateIntercomSubscribe(long requestId, string roomId)
        {
            // Works like the status overload but changes RoomID instead; FinishDateTime is again
            // set to the current time.
            DBAccessor.CreateParameters(3);
            DBAccessor.AddParameters(0, "@RequestID", requestId);
            DBAccessor.AddParameters(1, "@RoomID", roomId);
            DBAccessor.AddParameters(2, "@FinishDateTime", DateTime.Now);
            int ret = DBAccessor.ExecuteNonQuery("update Cat_IntercomSubscribe set RoomID=@RoomID,FinishDateTime=@FinishDateTime where RequestID=@RequestID");
            DBAccessor.ClearParameters();
            return ret;
        }

        /// <summary>
        /// 更新IntercomSubscribe信息
        /// </summary>
        /// <param name="requestId">预警消息ID</param>
        /// <param name="roomId">房间ID</param>
        /// <param name="status">预警状态(1 接听 2 视频 3 结束)</param>
        /// <param name="responseUserID">接听消息的用户ID</param>
        /// <returns>影响记录条数</returns>
        public virtual int UpdateIntercomSubscribe(long requestId, string roomId, int status, int responseUserID)
        {
            // A single timestamp is taken so that ResponseDateTime and FinishDateTime are written
            // with the same value.
            DateTime time = DateTime.Now;
            DBAccessor.CreateParameters(6);
            DBAccessor.AddParameters(0, "@RequestID", requestId);
            DBAccessor.AddParameters(1, "@RoomID", roomId);
            DBAccessor.AddParameters(2, "@Status", status);
            DBAccessor.AddParameters(3, "@ResponseUserID", responseUserID);
            DBAccessor.AddParameters(4, "@ResponseDateTime", time);
            DBAccessor.AddParameters(5, "@FinishDateTime", time);
            int ret = DBAccessor.ExecuteNonQuery("update Cat_IntercomSubscribe set RoomID=@RoomID,Status=@Status,ResponseUserID=@ResponseUserID,ResponseDateTime=@ResponseDateTime,FinishDateTime=@FinishDateTime where RequestID=@RequestID");
            DBAccessor.ClearParameters();
            return ret;
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="ids">主键...</param>
        /// <returns>影响记录条数</returns>
        public virtual int DeleteIntercomSubscribes(string ids)
        {
            // Only IDs that parse as long are kept, e.g. "12, 7,abc" deletes AutoID 12 and 7. If
            // none are left, it returns 0 without running any SQL, so a null or empty string
            // deletes nothing.
            List<string> idList = new List<string>();
            if (!string.IsNullOrEmpty(ids))
            {
                foreach (string id in ids.Split(','))
                {
                    long value;
                    if (long.TryParse(id.Trim(), out value))
                    {
                        idList.Add(value.ToString());
                    }
                }
            }
            if (idList.Count == 0)
            {
                return 0;
            }
            return DBAccessor.ExecuteNonQuery(string.Format("Delete from Cat_IntercomSubscribe where AutoID in ({0})", string.Join(",", idList)));
        }

        /// <summary>
        /// 删除在指定日期之前的记录
        ///     createtime 小于 date
        /// </summary>
        /// <param name="date">指定日期</param>
        /// <returns>影响记录条数</returns>
        public virtual int DeleteIntercomSubscribesBefore(DateTime date)
        {
            // The comparison is strictly earlier than date, so a record created exactly at date is
            // kept.
            return DBAccessor.ExecuteNonQuery(string.Format("Delete from Cat_IntercomSubscribe where CDateTime < {0}", GetFieldValueSql(date)));
        }
    }
}
