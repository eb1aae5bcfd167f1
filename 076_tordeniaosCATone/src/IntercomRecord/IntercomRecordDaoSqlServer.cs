/*
 * Reads and writes intercom call records. Each intercom request in Cat_IntercomRequest is
 * left-joined to its response records in Cat_IntercomRecord and to area, user and admin-device
 * names. The class is its own row mapper: queries pass `this`, and ProcessResultSet turns each row
 * into an IntercomRecordModel. Parameterised calls follow one sequence on the shared DBAccessor:
 * CreateParameters(n), AddParameters by index, execute, then ClearParameters. Because the
 * parameter list lives on the accessor, these sequences must not interleave on the same instance.
 * List queries build a WHERE string with a GetWhere overload and hand both a count statement and a
 * RowNum-numbered list statement to QueryWithFormat.
 */
using System;
using System.Data;
using System.Collections.Generic;
using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.CATone.IntercomRecord
{
    public class IntercomRecordDaoSqlServer : DaoBase, IntercomRecordDao, DBResultSetProcessor
    {
        /// <summary>
        /// Starts from the request table so that requests nobody has answered still appear, with
        /// the record columns null. isnull takes the record's Status when a record exists and the
        /// request's Status otherwise. A request with several records yields one row per record.
        /// The device join also matches b.ResponseUserID, so DeviceName is null for rows without a
        /// record.
        /// </summary>
        private const string SQL_GET = @"
                SELECT b.RecordID,a.RequestID,a.AreaID,a.DeviceNo,a.RequestSource,a.RequestDateTime,isnull(b.Status,a.Status) Status
                       ,b.ResponseUserID,b.ResponseDateTime,b.FinishDateTime,b.RoomID,b.Remark
                       ,c.AreaName,d.UserName as ResponseUserName,e.DeviceName
                  FROM Cat_IntercomRequest a 
             LEFT JOIN Cat_IntercomRecord b ON a.RequestID=b.RequestID
             LEFT JOIN Cat_AreaParams c ON a.AreaID=c.AreaID
             LEFT JOIN Cat_User d ON b.ResponseUserID=d.UserID
             LEFT JOIN Cat_IntercomAdminDevice e ON a.AreaID=e.AreaID and a.DeviceNo=e.DeviceNo and b.ResponseUserID=e.UserID";
        
        /// <summary>
        /// Same columns and joins as SQL_GET, plus RowNum ordered by newest request first, then
        /// newest response. It has no WHERE clause, so a string from GetWhere can be appended
        /// directly.
        /// </summary>
        private const string SQL_GET_WITH_ROWNUM = @"
                SELECT (ROW_NUMBER() OVER(ORDER BY a.RequestDateTime DESC,b.ResponseDateTime DESC)) AS RowNum
                       ,b.RecordID,a.RequestID,a.AreaID,a.DeviceNo,a.RequestSource,a.RequestDateTime,isnull(b.Status,a.Status) Status
                       ,b.ResponseUserID,b.ResponseDateTime,b.FinishDateTime,b.RoomID,b.Remark
                       ,c.AreaName,d.UserName as ResponseUserName,e.DeviceName
                  FROM Cat_IntercomRequest a 
             LEFT JOIN Cat_IntercomRecord b ON a.RequestID=b.RequestID
             LEFT JOIN Cat_AreaParams c ON a.AreaID=c.AreaID
             LEFT JOIN Cat_User d ON b.ResponseUserID=d.UserID
             LEFT JOIN Cat_IntercomAdminDevice e ON a.AreaID=e.AreaID and a.DeviceNo=e.DeviceNo and b.ResponseUserID=e.UserID";
        
        /// <summary>
        /// The parameter names here must match the names passed to AddParameters in both
        /// AddIntercomRecord overloads.
        /// </summary>
        private const string SQL_INSERT = @"
            INSERT INTO Cat_IntercomRecord (RequestID,Status,ResponseUserID,ResponseDateTime,FinishDateTime,RoomID,Remark)
                 VALUES(@RequestID,@Status,@ResponseUserID,@ResponseDateTime,@FinishDateTime,@RoomID,@Remark)";

        #region DBResultSetProcessor Members

        /// <summary>
        /// Maps one joined row. Columns that the LEFT JOINs or the data can leave null are guarded.
        /// RequestID and AreaID are read unguarded because Convert throws on DBNull, so those
        /// columns must be filled. Convert.ToString turns DBNull into an empty string, so the text
        /// fields come back as "" rather than null.
        /// </summary>
        object DBResultSetProcessor.ProcessResultSet(DataRow row)
        {
            IntercomRecordModel model = new IntercomRecordModel();
            // RecordID is null for a request that has no record row. In that case the model keeps
            // its default RecordID.
            if (row["RecordID"] != DBNull.Value)
            {
                model.RecordID = Convert.ToInt64(row["RecordID"]);
            }

            model.RequestID = Convert.ToInt64(row["RequestID"]);
            model.AreaID = Convert.ToInt32(row["AreaID"]);
            model.DeviceNo = Convert.ToString(row["DeviceNo"]);
            if (row["RequestSource"] != DBNull.Value)
            {
                model.RequestSource = Convert.ToInt32(row["RequestSource"]);
            }
            else
            {
                // A missing RequestSource is read as 1, and a missing Status below is also read as
                // 1.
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
            model.AreaName = Convert.ToString(row["AreaName"]);
            model.DeviceName = Convert.ToString(row["DeviceName"]);
            model.ResponseUserName = Convert.ToString(row["ResponseUserName"]);
            return model;
        }

        #endregion 

        /// <summary>
        /// 检查指定用户、请求和状态的对讲记录是否存在
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="requestId">请求ID</param>
        /// <param name="status">状态</param>
        /// <returns></returns>
        public virtual bool ExistsIntercomRecord(int userId, long requestId, int status)
        {
            // The three values are formatted straight into the SQL text as numbers, not passed as
            // parameters. The join to Cat_IntercomRequest adds no condition of its own.
            object count = this.DBAccessor.ExecuteScalar(String.Format("select count(a.RequestID) from Cat_IntercomRecord a left join Cat_IntercomRequest b on a.RequestID=b.RequestID where a.ResponseUserID={0} and a.RequestID={1} and a.Status={2}", userId, requestId, status));

            // ExecuteScalar's result is checked for null and DBNull before conversion, so a
            // missing count reads as false.
            return (count != null && count != DBNull.Value && Convert.ToInt64(count) > 0);
        }

        /// <summary>
        /// 获取对讲记录
        /// </summary>
        /// <param name="recordId">记录ID</param>
        /// <returns></returns>
        public virtual IntercomRecordModel GetIntercomRecord(long recordId)
        {
            // The filter is on b.RecordID, so a request without a record can never match. If
            // several rows match, only the first is returned; if none match, null is returned.
            String strSql = String.Format("{0} WHERE b.RecordID=@RecordID", SQL_GET);
            this.DBAccessor.CreateParameters(1);
            this.DBAccessor.AddParameters(0, "@RecordID", recordId);
            List<IntercomRecordModel> result = this.DBAccessor.Query<IntercomRecordModel>(strSql, this);
            this.DBAccessor.ClearParameters();

            if (result == null || result.Count == 0)
            {
                return null;
            }

            return result[0];
        }

        /// <summary>
        /// 生成查询条件
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private string GetWhere(IntercomRecordModel model)
        {
            // A null model gives an empty string, so both the count and the list statements run
            // with no WHERE at all. Otherwise conditions are gathered as " and ..." pieces and a
            // prefix is added at the end.
            if (model == null)
            {
                return string.Empty;
            }

            string where = string.Empty;

            // AreaID 0 still filters, because the test is >= 0; pass a negative AreaID to skip the
            // area condition.
            if (model.AreaID >= 0)
            {
                where += String.Format(" and a.AreaID={0}", model.AreaID);
            }
            if (model.RequestDateTimeStart.HasValue)
            {
                where += String.Format(" and a.RequestDateTime>={0}", GetFieldValueSql(model.RequestDateTimeStart.Value));
            }
            if (model.RequestDateTimeEnd.HasValue)
            {
                where += String.Format(" and a.RequestDateTime<={0}", GetFieldValueSql(model.RequestDateTimeEnd.Value));
            }
            if (model.RequestSource > 0)
            {
                where += String.Format(" and a.RequestSource={0}", model.RequestSource);
            }
            if (!string.IsNullOrWhiteSpace(model.DeviceName))
            {
                where += String.Format(" and e.DeviceName='{0}'", GetFieldValueSql(model.DeviceName));
            }
            // Status 2 is matched on the request only. Any other positive status may match either
            // table; for example, Status=3 adds " and (a.Status=3 or b.Status=3)".
            if (model.Status == 2) {
                where += String.Format(" and a.Status={0}", model.Status);
            }
            else if (model.Status > 0)
            {
                where += String.Format(" and (a.Status={0} or b.Status={0})", model.Status);
            }
            // Statuses is used only when it is a comma-separated list of digits, such as "1, 3,6",
            // which is then inserted verbatim into both IN lists. Any other value, for example
            // "1;3", is silently ignored.
            if (!string.IsNullOrEmpty(model.Statuses)
                && System.Text.RegularExpressions.Regex.IsMatch(model.Statuses, @"^\s*\d+(\s*,\s*\d+)*\s*$"))
            {
                where += String.Format(" and (a.Status in ({0}) or b.Status in ({0}))", model.Statuses);
            }
            if (model.ResponseUserID > 0)
            {
                where += String.Format(" and b.ResponseUserID={0}", model.ResponseUserID);
            }
            // SearchUserID narrows the scope by the caller's type. Admin sees only areas linked to
            // that user in Cat_AreaParams. Absadmin gets no extra condition. Any other type sees
            // only records that user answered.
            if (model.SearchUserID > 0)
            {
                if (model.SearchUserType == UserType.Admin)
                {
                    //管理员账户仅查询管理员对应小区数据
                    where += String.Format(" and a.AreaID in (select AreaID from Cat_AreaParams where UserID={0})", model.SearchUserID);
                }
                else if (model.SearchUserType != UserType.Absadmin)
                {
                    where += String.Format(" and b.ResponseUserID={0}", model.SearchUserID);
                }
            }
            if (!string.IsNullOrWhiteSpace(model.ResponseUserName))
            {
                where += String.Format(" and d.UserName='{0}'", GetFieldValueSql(model.ResponseUserName));
            }
            // The exclusion applies only when Status is 2. The NOT IN subquery becomes the WHERE
            // head, and the pieces gathered above follow it. For example, ExcludeUserID=5,
            // ExcludeStaus=6, Status=2, AreaID=3 gives " where a.RequestID not in (...
            // ResponseUserID=5 and b.Status=6 and a.Status=2)  and a.AreaID=3 and a.Status=2".
            if (model.ExcludeUserID > 0 && model.ExcludeStaus > 0 && model.Status == 2)
            {
                //排除指定用户以指定状态处理过的请求
                where = String.Format(" where a.RequestID not in (select a.RequestID from Cat_IntercomRequest a, Cat_IntercomRecord b where a.RequestID=b.RequestID and b.ResponseUserID={0} and b.Status={1} and a.Status={2}) {3}", model.ExcludeUserID, model.ExcludeStaus, model.Status, where);
            }
            else
            {
                where = " where 1=1" + where;
            }
            return where;
        }

        /// <summary>
        /// 生成查询条件
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private string GetWhere(IntercomRequestModel model)
        {
            // Builds the same conditions as the IntercomRecordModel overload, in the same order
            // and with the same rules, but without SearchUserID/SearchUserType scoping. A null
            // model again yields an empty string.
            if (model == null)
            {
                return string.Empty;
            }

            string where = string.Empty;

            if (model.AreaID >= 0)
            {
                where += String.Format(" and a.AreaID={0}", model.AreaID);
            }
            if (model.RequestDateTimeStart.HasValue)
            {
                where += String.Format(" and a.RequestDateTime>={0}", GetFieldValueSql(model.RequestDateTimeStart.Value));
            }
            if (model.RequestDateTimeEnd.HasValue)
            {
                where += String.Format(" and a.RequestDateTime<={0}", GetFieldValueSql(model.RequestDateTimeEnd.Value));
            }
            if (model.RequestSource > 0)
            {
                where += String.Format(" and a.RequestSource={0}", model.RequestSource);
            }
            if (!string.IsNullOrWhiteSpace(model.DeviceName))
            {
                where += String.Format(" and e.DeviceName='{0}'", GetFieldValueSql(model.DeviceName));
            }
            if (model.Status == 2)
            {
                where += String.Format(" and a.Status={0}", model.Status);
            }
            else if (model.Status > 0)
            {
                where += String.Format(" and (a.Status={0} or b.Status={0})", model.Status);
            }
            if (!string.IsNullOrEmpty(model.Statuses)
                && System.Text.RegularExpressions.Regex.IsMatch(model.Statuses, @"^\s*\d+(\s*,\s*\d+)*\s*$"))
            {
                where += String.Format(" and (a.Status in ({0}) or b.Status in ({0}))", model.Statuses);
            }
            if (model.ResponseUserID > 0)
            {
                where += String.Format(" and b.ResponseUserID={0}", model.ResponseUserID);
            }
            if (!string.IsNullOrWhiteSpace(model.ResponseUserName))
            {
                where += String.Format(" and d.UserName='{0}'", GetFieldValueSql(model.ResponseUserName));
            }
            if (model.ExcludeUserID > 0 && model.ExcludeStaus > 0 && model.Status == 2)
            {
                //排除指定用户以指定状态处理过的请求
                where = String.Format(" where a.RequestID not in (select a.RequestID from Cat_IntercomRequest a, Cat_IntercomRecord b where a.RequestID=b.RequestID and b.ResponseUserID={0} and b.Status={1} and a.Status={2}) {3}", model.ExcludeUserID, model.ExcludeStaus, model.Status, where);
            }
            else
            {
                where = " where 1=1" + where;
            }
            return where;
        }

        /// <summary>
        /// 获取对讲记录
        /// </summary>
        /// <param name="model"></param>
        /// <param name="queryFormat"></param>
        /// <returns></returns>
        public DBQueryResult<IntercomRecordModel> GetIntercomRecordList(IntercomRecordModel model, DBQueryFormat queryFormat = null)
        {
            // The count statement repeats all joins of SQL_GET because the WHERE text may refer to
            // columns of b, d and e. Any change to the joins must be made here, in
            // SQL_GET_WITH_ROWNUM and in the second overload alike.
            string where = GetWhere(model);
            string sqlCount = String.Format(@"SELECT count(a.RequestID) FROM Cat_IntercomRequest a 
             LEFT JOIN Cat_IntercomRecord b ON a.RequestID=b.RequestID
             LEFT JOIN Cat_AreaParams c ON a.AreaID=c.AreaID
             LEFT JOIN Cat_User d ON b.ResponseUserID=d.UserID
             LEFT JOIN Cat_IntercomAdminDevice e ON a.AreaID=e.AreaID and a.DeviceNo=e.DeviceNo and b.ResponseUserID=e.UserID {0}", where);
            string sqlList = String.Format("{0} {1}", SQL_GET_WITH_ROWNUM, where);
            // queryFormat may be left null through its default. Rows are mapped by this class's
            // ProcessResultSet.
            return this.DBAccessor.QueryWithFormat<IntercomRecordModel>(sqlCount, sqlList, this, queryFormat);
        }

        /// <summary>
        /// 获取对讲记录
        /// </summary>
        /// <param name="model"></param>
        /// <param name="queryFormat"></param>
        /// <returns></returns>
        public DBQueryResult<IntercomRecordModel> GetIntercomRecordList(IntercomRequestModel model, DBQueryFormat queryFormat = null)
        {
            // Same as the IntercomRecordModel overload, but filters are taken from an
            // IntercomRequestModel, so no user-type scoping is applied.
            string where = GetWhere(model);
            string sqlCount = String.Format(@"SELECT count(a.RequestID) FROM Cat_IntercomRequest a 
             LEFT JOIN Cat_IntercomRecord b ON a.RequestID=b.RequestID
             LEFT JOIN Cat_AreaParams c ON a.AreaID=c.AreaID
             LEFT JOIN Cat_User d ON b.ResponseUserID=d.UserID
             LEFT JOIN Cat_IntercomAdminDevice e ON a.AreaID=e.AreaID and a.DeviceNo=e.DeviceNo and b.ResponseUserID=e.UserID {0}", where);
            string sqlList = String.Format("{0} {1}", SQL_GET_WITH_ROWNUM, where);
            return this.DBAccessor.QueryWithFormat<IntercomRecordModel>(sqlCount, sqlList, this, queryFormat);
        }

        /// <summary>
        /// 添加对讲记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual long AddIntercomRecord(IntercomRecordModel model)
        {
            // Seven parameters are created and filled at indexes 0 to 6, one for each value
            // placeholder in SQL_INSERT.
            this.DBAccessor.CreateParameters(7);
            this.DBAccessor.AddParameters(0, "@RequestID", model.RequestID);
            this.DBAccessor.AddParameters(1, "@Status", model.Status);
            this.DBAccessor.AddParameters(2, "@ResponseUserID", model.ResponseUserID);
            this.DBAccessor.AddParameters(3, "@ResponseDateTime", model.ResponseDateTime);
            this.DBAccessor.AddParameters(4, "@FinishDateTime", model.FinishDateTime);
            this.DBAccessor.AddParameters(5, "@RoomID", model.RoomID);
            this.DBAccessor.AddParameters(6, "@Remark", model.Remark);
            // The value returned by ExecuteIdentity is written back into model.RecordID as well as
            // returned; the IntercomRequestModel overload only returns it.
            model.RecordID = DBAccessor.ExecuteIdentity(SQL_INSERT);
            this.DBAccessor.ClearParameters();
            return model.RecordID;
        }

        /// <summary>
        /// 添加对讲记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public virtual long AddIntercomRecord(IntercomRequestModel model)
        {
            this.DBAccessor.CreateParameters(7);
            this.DBAccessor.AddParameters(0, "@RequestID", model.RequestID);
            this.DBAccessor.AddParameters(1, "@Status", model.Status);
            this.DBAccessor.AddParameters(2, "@ResponseUserID", model.ResponseUserID);
            this.DBAccessor.AddParameters(3, "@ResponseDateTime", model.ResponseDateTime);
            this.DBAccessor.AddParameters(4, "@FinishDateTime", model.FinishDateTime);
            this.DBAccessor.AddParameters(5, "@RoomID", model.RoomID);
            this.DBAccessor.AddParameters(6, "@Remark", model.Remark);
            // The request model has no RecordID to update, so the returned value is the only way
            // the caller learns the record's ID.
            long recordId = DBAccessor.ExecuteIdentity(SQL_INSERT);
            this.DBAccessor.ClearParameters();
            return recordId;
        }

        /// <summary>
        /// 更新对讲记录
        /// </summary>
        /// <param name="recordId">记录ID</param>
        /// <param name="status">状态值</param>
        /// <returns></returns>
        public virtual int UpdateIntercomRecord(long recordId, int status)
        {
            // FinishDateTime is stamped with the local DateTime.Now of the machine running this
            // code, not the database clock. The method returns what ExecuteNonQuery reports, which
            // is 0 when no row has that RecordID.
            this.DBAccessor.CreateParameters(3);
            this.DBAccessor.AddParameters(0, "@RecordID", recordId);
            this.DBAccessor.AddParameters(1, "@Status", status);
            this.DBAccessor.AddParameters(2, "@FinishDateTime", DateTime.Now);
            int result = this.DBAccessor.ExecuteNonQuery(@"update Cat_IntercomRecord set Status=@Status,FinishDateTime=@FinishDateTime where RecordID=@RecordID");
            this.DBAccessor.ClearParameters();
            return result;
        }

        /// <summary>
        /// 更新对讲记录,同时更新Remark值
        /// </summary>
        /// <param name="recordId"></param>
        /// <param name="status"></param>
        /// <param name="remark"></param>
        /// <returns></returns>
        public virtual int UpdateIntercomRecord(long recordId, int status, string remark)
        {
            // Same as the two-argument update, but it also overwrites Remark with the given value.
            this.DBAccessor.CreateParameters(4);
            this.DBAccessor.AddParameters(0, "@RecordID", recordId);
            this.DBAccessor.AddParameters(1, "@Status", status);
            this.DBAccessor.AddParameters(2, "@FinishDateTime", DateTime.Now);
            this.DBAccessor.AddParameters(3, "@Remark", remark);
            int result = this.DBAccessor.ExecuteNonQuery(@"update Cat_IntercomRecord set Status=@Status,FinishDateTime=@FinishDateTime,Remark=@Remark where RecordID=@RecordID");
            this.DBAccessor.ClearParameters();
            return result;
        }

        /// <summary>
        /// 更新对讲话机号
        /// </summary>
        /// <param name="recordId">记录ID</param>
        /// <param name="roomId">话机号</param>
        /// <returns></returns>
        public virtual int UpdateIntercomRecord(long recordId, string roomId)
        {
            // Changing only the room still moves FinishDateTime to the current time.
            this.DBAccessor.CreateParameters(3);
            this.DBAccessor.AddParameters(0, "@RecordID", recordId);
            this.DBAccessor.AddParameters(1, "@RoomID", roomId);
            this.DBAccessor.AddParameters(2, "@FinishDateTime", DateTime.Now);
            int result = this.DBAccessor.ExecuteNonQuery(@"update Cat_IntercomRecord set RoomID=@RoomID,FinishDateTime=@FinishDateTime where RecordID=@RecordID");
            this.DBAccessor.ClearParameters();
            return result;
        }

        /// <summary>
        /// 更新对讲话机号
        /// </summary>
        /// <param name="recordId">记录ID</param>
        /// <param name="roomId">话机号</param>
        /// <param name="status">状态值</param>
        /// <param name="responseUserID">用户ID</param>
        /// <returns></returns>
        public virtual int UpdateIntercomRecord(long recordId, string roomId, int status, int responseUserID)
        {
            // A single `now` is taken so that ResponseDateTime and FinishDateTime are stored with
            // the same value.
            DateTime now = DateTime.Now;
            this.DBAccessor.CreateParameters(6);
            this.DBAccessor.AddParameters(0, "@RecordID", recordId);
            this.DBAccessor.AddParameters(1, "@RoomID", roomId);
            this.DBAccessor.AddParameters(2, "@Status", status);
            this.DBAccessor.AddParameters(3, "@ResponseUserID", responseUserID);
            this.DBAccessor.AddParameters(4, "@ResponseDateTime", now);
            this.DBAccessor.AddParameters(5, "@FinishDateTime", now);
            int result = this.DBAccessor.ExecuteNonQuery(@"update Cat_IntercomRecord set RoomID=@RoomID,Status=@Status,ResponseUserID=@ResponseUserID,ResponseDateTime=@ResponseDateTime,FinishDateTime=@FinishDateTime where RecordID=@RecordID");
            this.DBAccessor.ClearParameters();
            return result;
        }

        /// <summary>
        /// 判断所有管理机是否都忽略
        /// </summary>
        /// <param name="requestId"></param>
        /// <returns></returns>
        public virtual bool CheckAllIgnore(long requestId)
        {
            // AdminCount counts the admin-device rows matching the request's area and device.
            // RecordCount counts the distinct users holding a status-6 record for this request.
            this.DBAccessor.CreateParameters(1);
            this.DBAccessor.AddParameters(0, "@RequestID", requestId);
            DataSet result = this.DBAccessor.ExecuteDataSet(CommandType.Text, @"select 
                (select count(*) from Cat_IntercomAdminDevice e, Cat_IntercomRequest r where r.RequestID=@RequestID and e.AreaID=r.AreaID and e.DeviceNo=r.DeviceNo) as AdminCount,
                (select count(*) from (select distinct ResponseUserID from Cat_IntercomRecord where Status=6 and RequestID=@RequestID) as tt) as RecordCount");
            this.DBAccessor.ClearParameters();
            // The query has no FROM clause, so it always returns exactly one row, and reading
            // Rows[0] is safe to do.
            int adminCount = Convert.ToInt32(result.Tables[0].Rows[0]["AdminCount"]);
            int recordCount = Convert.ToInt32(result.Tables[0].Rows[0]["RecordCount"]);
            // This returns true only when both counts are equal and non-zero. For example, 3 admin
            // devices and users 7, 8 and 9 each with a status-6 record gives true. A request with
            // no admin devices gives false.
            return adminCount != 0 && adminCount == recordCount;
        }
    }
}
