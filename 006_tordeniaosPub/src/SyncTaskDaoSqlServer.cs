/*
 * SQL Server data access for the Pub_MQCommandGetTask task table and the Pub_MQTaskTempData table.
 * Reads fill the SQL_GET template with an optional TOP clause and a WHERE or ORDER BY tail, and
 * pass this class as the row processor, so DBAccessor maps each row through ProcessResultSet.
 * Writes build literal SQL, and string values go through SqlUtil.GetValue4SqlServer. Batch
 * temp-data insertion calls a stored procedure instead.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace tordenia.os.Pub
{
    namespace SyncTask
    {
        public class SyncTaskDaoSqlServer : DaoBase, SyncTaskDao, DBResultSetProcessor
        {
            /// <summary>
            /// {0} takes a TOP clause or an empty string, and {1} takes the WHERE or ORDER BY tail.
            /// </summary>
            private const string SQL_GET = " SELECT {0} a.* FROM Pub_MQCommandGetTask a {1} ";

            public MQCommandGetTaskModel GetFirstTask()
            {
                // Returns the task with the earliest CreateTime, or null when the table has no
                // rows.
                return DBAccessor.Query<MQCommandGetTaskModel>(String.Format(SQL_GET, "Top 1", "ORDER BY CreateTime ASC"), this)
                    .FirstOrDefault();
            }

            public List<MQCommandGetTaskModel> GetMQCommandGetTaskList(SyncTaskConditionModel condition)
            {
                // No ORDER BY is added, so rows come back in whatever order the server returns
                // them.
                return DBAccessor.Query<MQCommandGetTaskModel>(String.Format(SQL_GET, "", GetWhere(condition)), this);
            }

            /// <summary>
            /// 按指定数量返回
            /// </summary>
            /// <param name="count"></param>
            /// <param name="condition"></param>
            /// <returns></returns>
            public List<MQCommandGetTaskModel> GetMQCommandGetTaskListByCount(int count, SyncTaskConditionModel condition)
            {
                // The count is joined as text, so 5 gives "TOP 5" and 0 gives "TOP 0", which
                // returns no rows.
                return DBAccessor.Query<MQCommandGetTaskModel>(String.Format(SQL_GET, "TOP " + count, GetWhere(condition)), this);
            }

            public int AddTask(MQCommandGetTaskModel model)
            {
                StringBuilder sb = new StringBuilder();
                // CreateTime is written with milliseconds. BusinessMode and Status are unquoted
                // numbers, and ExecuteDate is not in the column list. The result is the number of
                // rows affected.
                sb.AppendFormat(@"
INSERT INTO [Pub_MQCommandGetTask]
           ([TopicName]
           ,[MQTag]
           ,[CreateTime]
           ,[BusinessKey]
           ,[BusinessMode]
           ,[BusinessContent]
           ,[Status]
           ,[ActionName])
     VALUES ('{0}','{1}','{2}','{3}',{4},'{5}',{6},'{7}')
", SqlUtil.GetValue4SqlServer(model.TopicName), SqlUtil.GetValue4SqlServer(model.MQTag), model.CreateTime.ToString("yyyy-MM-dd HH:mm:ss.fff")
, SqlUtil.GetValue4SqlServer(model.BusinessKey), model.BusinessMode, SqlUtil.GetValue4SqlServer(model.BusinessContent), model.Status, SqlUtil.GetValue4SqlServer(model.ActionName));
                return this.DBAccessor.ExecuteNonQuery(sb.ToString());
            }

            public int UpdateTask(long autoId, int status)
            {
                StringBuilder sb = new StringBuilder();
                // Status 1 also stamps ExecuteDate with the server's getdate(). Other statuses
                // change only Status. Format slot {0} is autoId and {1} is status.
                if (status == 1)
                {
                    sb.AppendFormat(" update Pub_MQCommandGetTask set [Status] = {1}, ExecuteDate = getdate() where AutoID = {0} ", autoId, status);
                }
                else
                {
                    sb.AppendFormat(" update Pub_MQCommandGetTask set [Status] = {1} where AutoID = {0} ", autoId, status);
                }
                return this.DBAccessor.ExecuteNonQuery(sb.ToString());
            }

            public int DeleteTask(long autoId)
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendFormat(" delete from Pub_MQCommandGetTask where AutoID = {0} ", autoId);
                return this.DBAccessor.ExecuteNonQuery(sb.ToString());
            }

            public int DeleteTempData(long taskId, string baseTableName, string recordId)
            {
                StringBuilder sb = new StringBuilder();

                // A row is deleted only when table name, record id and task id all match.
                sb.AppendFormat(" delete from Pub_MQTaskTempData where TableName='{0}' and  RecordId='{1}' and taskId={2} "
                    , SqlUtil.GetValue4SqlServer(baseTableName), SqlUtil.GetValue4SqlServer(recordId),taskId);
                return this.DBAccessor.ExecuteNonQuery(sb.ToString());
            }

            public int AddBatchMQTaskTempData(long taskId, string baseTableName, string IDFieldName, string targetSql)
            {
                // Parameter slots 0 to 3 carry the inputs, and slot 4 is the Int32 output
                // @ResultCode. The 300-second timeout is set before the procedure runs.
                DBAccessor.CreateParameters(5);
                DBAccessor.AddParameters(0, "@TaskId", taskId);
                DBAccessor.AddParameters(1, "@BaseTableName", baseTableName);
                DBAccessor.AddParameters(2, "@IDFieldName", IDFieldName);
                DBAccessor.AddParameters(3, "@TargetSql", targetSql);
                DBAccessor.AddParameters(4, "@ResultCode", DbType.Int32, ParameterDirection.Output);
                //延长查询超时的时间
                DBAccessor.CommandTimeout = 300;
                return DBAccessor.ExecuteProcedureWithOutput<int>("Pub_MQTaskTempData_AddBatch");
            }

            private string GetWhere(SyncTaskConditionModel condition)
            {
                StringBuilder sql = new StringBuilder();
                // "1=1" lets every filter start with AND. A null condition returns no filters, and
                // an AutoID of 0 or less is ignored.
                sql.Append(" WHERE 1=1 ");
                if (condition == null)
                {
                    return sql.ToString();
                }
                if (condition.AutoID > 0)
                {
                    sql.AppendFormat(" AND a.AutoID = {0} ", condition.AutoID);
                }
                if (condition.BeginTime.HasValue)
                {
                    // Time filters are formatted to whole seconds. The equality filter on
                    // CreateTime compares against a literal with no fractional part, while AddTask
                    // stores milliseconds.
                    sql.AppendFormat(" AND a.CreateTime >= '{0}' ", condition.BeginTime.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                if (condition.EndTime.HasValue)
                {
                    sql.AppendFormat(" AND a.CreateTime <= '{0}' ", condition.EndTime.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                if (condition.CreateTime.HasValue)
                {
                    sql.AppendFormat(" AND a.CreateTime = '{0}' ", condition.CreateTime.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                if (condition.Status.HasValue)
                {
                    sql.AppendFormat(" AND a.Status = {0} ", condition.Status);
                }
                if (!string.IsNullOrEmpty(condition.BusinessKey))
                {
                    sql.AppendFormat(" AND a.BusinessKey = '{0}' ", SqlUtil.GetValue4SqlServer(condition.BusinessKey));
                }
                if (!string.IsNullOrEmpty(condition.MQTag))
                {
                    sql.AppendFormat(" AND a.MQTag = '{0}' ", SqlUtil.GetValue4SqlServer(condition.MQTag));
                }
                if (!string.IsNullOrEmpty(condition.TopicName))
                {
                    sql.AppendFormat(" AND a.TopicName = '{0}' ", SqlUtil.GetValue4SqlServer(condition.TopicName));
                }
                // BusinessMode is compared with null, so any value, including 0, adds a filter.
                if (condition.BusinessMode != null)
                {
                    sql.AppendFormat(" AND a.BusinessMode = {0} ", condition.BusinessMode);
                }
                return sql.ToString();
            }

            /// <summary>
            /// Called by DBAccessor once per row. DBNull in text columns becomes an empty string,
            /// but DBNull in AutoID, BusinessMode, CreateTime or Status makes Convert throw.
            /// </summary>
            public object ProcessResultSet(DataRow row)
            {
                MQCommandGetTaskModel instance = new MQCommandGetTaskModel()
                {
                    AutoID = Convert.ToInt64(row["AutoID"]),
                    ActionName = row["ActionName"].ToString(),
                    BusinessContent = Convert.ToString(row["BusinessContent"]),
                    BusinessKey = row["BusinessKey"].ToString(),
                    BusinessMode = Convert.ToInt32(row["BusinessMode"]),
                    CreateTime = Convert.ToDateTime(row["CreateTime"]),
                    Status = Convert.ToInt32(row["Status"]),
                    MQTag = row["MQTag"].ToString(),
                    TopicName = row["TopicName"].ToString()
                };
                // ExecuteDate is checked explicitly because Convert.ToDateTime throws on DBNull,
                // and the column stays empty until UpdateTask sets status 1.
                if (row["ExecuteDate"] is DBNull)
                {
                    instance.ExecuteDate = (DateTime?)null;
                }
                else
                {
                    instance.ExecuteDate = Convert.ToDateTime(row["ExecuteDate"]);
                }
                return instance;
            }
        }
    }
}
