/*
 * Turns Park_CancelPay charge-cancellation rows into ParkCancelPayModel objects and builds the SQL
 * Server queries that read and update them. Every query passes this object to DBAccessor.Query, so
 * ProcessResultSet builds one model per returned row. The two sync methods share a two-step
 * protocol keyed on task.Status. On the first call (Status 0) they register the matching record
 * IDs in the task temp table through SyncTaskBusiness. They then return only rows that are
 * registered there for the same task. The list query takes its filter from GetWhere, and a
 * separate update sets the upload flag of one record.
 */
using System;
using System.Collections.Generic;
using System.Text;
using tordenia.os.Util;
using System.Data;
using tordenia.os.Common;
using tordenia.os.Pub.SyncTask;
using tordenia.os.Pub;

namespace tordenia.os.Park.Deal
{
    /// <summary>
    /// 收费撤销记录数据访问(基于SQLServer数据库)
    /// </summary>
    public class ParkCancelPayDaoSqlServer : DaoBase, ParkCancelPayDao, DBResultSetProcessor
    {
        /// <summary>
        /// 通用查询字段
        /// </summary>
        private const String SQL_QUERY = " SELECT {0} *,(select top 1 CarTypeName from Park_CarType where CarTypeID=CarType) CarTypeName FROM Park_CancelPay a ";

        /// <summary>
        /// 默认构造器
        /// </summary>
        public ParkCancelPayDaoSqlServer()
        {

        }

        /// <summary>
        /// 默认构造器
        /// </summary>
        /// <param name="connectString">连接串</param>
        public ParkCancelPayDaoSqlServer(String connectString)
        {
            // Stores the connection string in the inherited _connectString field. The
            // parameterless constructor leaves that field unset.
            this._connectString = connectString;
        }

        /// <summary>
        /// 处理结果集中的行
        /// </summary>
        /// <param name="row">结果行</param>
        /// <returns></returns>
        public object ProcessResultSet(DataRow row)
        {
            // A property is copied only when its column is not DBNull, so a null column leaves the
            // model's default. The columns read without a Columns.Contains check must exist in the
            // result, because the DataRow indexer throws for an unknown column name.
            ParkCancelPayModel model = new ParkCancelPayModel();
            if (row["AutoId"] != DBNull.Value)
            {
                model.AutoId = Convert.ToInt64(row["AutoId"]);
            }
            if (row["CardNo"] != DBNull.Value)
            {
                model.CardNo = Convert.ToString(row["CardNo"]);
            }
            if (row["CardInId"] != DBNull.Value)
            {
                model.CardInId = Convert.ToInt64(row["CardInId"]);
            }
            if (row["ChargeDateTime"] != DBNull.Value)
            {
                model.ChargeDateTime = Convert.ToDateTime(row["ChargeDateTime"]);
            }
            if (row["ChargeWorkStationNo"] != DBNull.Value)
            {
                model.ChargeWorkStationNo = Convert.ToString(row["ChargeWorkStationNo"]);
            }
            if (row["ParkTime"] != DBNull.Value)
            {
                model.ParkTime = Convert.ToInt64(row["ParkTime"]);
            }
            if (row["ChargeInDateTime"] != DBNull.Value)
            {
                model.ChargeInDateTime = Convert.ToDateTime(row["ChargeInDateTime"]);
            }
            if (row["ChargeOutDateTime"] != DBNull.Value)
            {
                model.ChargeOutDateTime = Convert.ToDateTime(row["ChargeOutDateTime"]);
            }
            if (row["ChargeTime"] != DBNull.Value)
            {
                model.ChargeTime = Convert.ToInt64(row["ChargeTime"]);
            }
            if (row["Charge"] != DBNull.Value)
            {
                model.Charge = Convert.ToDecimal(row["Charge"]);
            }
            if (row["Amount"] != DBNull.Value)
            {
                model.Amount = Convert.ToDecimal(row["Amount"]);
            }
            if (row["Discount"] != DBNull.Value)
            {
                model.Discount = Convert.ToDecimal(row["Discount"]);
            }
            if (row["DiscountParktime"] != DBNull.Value)
            {
                model.DiscountParktime = Convert.ToInt32(row["DiscountParktime"]);
            }
            if (row["DiscountMoney"] != DBNull.Value)
            {
                model.DiscountMoney = Convert.ToDecimal(row["DiscountMoney"]);
            }
            if (row["Aeceivable"] != DBNull.Value)
            {
                model.Aeceivable = Convert.ToDecimal(row["Aeceivable"]);
            }
            if (row["Charger"] != DBNull.Value)
            {
                model.Charger = Convert.ToInt32(row["Charger"]);
            }
            if (row["PayType"] != DBNull.Value)
            {
                model.PayType = Convert.ToInt32(row["PayType"]);
            }
            if (row["AdjustRcv"] != DBNull.Value)
            {
                model.AdjustRcv = Convert.ToDecimal(row["AdjustRcv"]);
            }
            if (row["AdjustFact"] != DBNull.Value)
            {
                model.AdjustFact = Convert.ToDecimal(row["AdjustFact"]);
            }
            if (row["ScoreDiscountMoney"] != DBNull.Value)
            {
                model.ScoreDiscountMoney = Convert.ToDecimal(row["ScoreDiscountMoney"]);
            }
            if (row["ScoreDiscount"] != DBNull.Value)
            {
                model.ScoreDiscount = Convert.ToDecimal(row["ScoreDiscount"]);
            }
            if (row["ShoppingBillDiscount"] != DBNull.Value)
            {
                model.ShoppingBillDiscount = Convert.ToDecimal(row["ShoppingBillDiscount"]);
            }
            if (row["CarType"] != DBNull.Value)
            {
                model.CarType = Convert.ToInt32(row["CarType"]);
            }
            if (row["MobileChargeType"] != DBNull.Value)
            {
                model.MobileChargeType = Convert.ToInt32(row["MobileChargeType"]);
            }
            // These three columns are read only when the result table has a column of that name;
            // otherwise the properties keep their defaults.
            if (row.Table.Columns.Contains("ChargeType") && row["ChargeType"] != DBNull.Value)
            {
                model.ChargeType = Convert.ToInt32(row["ChargeType"]);
            } 
            if (row.Table.Columns.Contains("Remark") && row["Remark"] != DBNull.Value)
            {
                model.Remark = Convert.ToString(row["Remark"]);
            }
            if (row.Table.Columns.Contains("PayDateTime") && row["PayDateTime"] != DBNull.Value)
            {
                model.PayDateTime = Convert.ToDateTime(row["PayDateTime"]);
            }
            if (row["BillSN"] != DBNull.Value)
            {
                model.BillSN = Convert.ToString(row["BillSN"]);
            }
            if (row["OutRemarkID"] != DBNull.Value)
            {
                model.OutRemarkID = Convert.ToInt32(row["OutRemarkID"]);
            }
            if (row["CalcChargeType"] != DBNull.Value)
            {
                model.CalcChargeType = Convert.ToInt32(row["CalcChargeType"]);
            }
            if (row["UploadStatus"] != DBNull.Value)
            {
                model.UploadStatus = Convert.ToInt32(row["UploadStatus"]);
            }
            if (row["CancelTime"] != DBNull.Value)
            {
                model.CancelTime = Convert.ToDateTime(row["CancelTime"]);
            }
            return model;
        }

        #region 收费撤销结算数据

        /// <summary>
        /// 获取收费撤销结算数据
        /// 一次同步需要同步的信息
        /// 分两步进行
        /// 一:初始化任务,初始化任务改为dao完成
        /// 二:批量获取任务数据
        /// </summary>
        /// <param name="task">任务信息</param>
        /// <param name="count">本次任务大小</param>
        /// <param name="startDate">订单同步起始日时间</param>
        /// <param name="endDate">订单同步完成日时间</param>
        /// <returns></returns>
        public List<ParkCancelPayModel> GetParkCancelPayListByTask(MQCommandGetTaskModel task, int count, DateTime? startDate, DateTime? endDate)
        {
            // Status 0 marks the first call for a task. The ID query built below is handed to
            // AddBatchMQTaskTempData together with the task id, the table name and the key column,
            // so that the records are registered for this task. Later calls skip this step and
            // only read.
            if (task.Status == 0)
            {
                #region 将任务信息写入到任务临时表中
                var strSql = new StringBuilder();
                strSql.Append(" SELECT AutoID FROM Park_CancelPay c ");
                strSql.Append(" WHERE 1=1 ");
                if (startDate != null)
                    strSql.AppendFormat(" and c.ChargeDateTime >= '{0}' ", startDate.Value.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                if (endDate != null)
                    strSql.AppendFormat(" and c.ChargeDateTime < '{0}' ", endDate.Value.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                strSql.Append(" and AutoID is not null ");
                var syncTaskBusiness = new SyncTaskBusiness();
                var errCode = syncTaskBusiness.AddBatchMQTaskTempData(task.AutoID, "Park_CancelPay", "AutoID", strSql.ToString());
                if (errCode != 0)
                {
                    // Any nonzero code from registration aborts the call, and no rows are fetched
                    // for the task.
                    throw new Exception(String.Format("初始化任务失败taskId:{0},errorCode:{1}", task.AutoID, errCode));
                }
                #endregion
            }
            #region 取出任务临时表中的记录数
            StringBuilder tsql = new StringBuilder();
            // The TOP clause caps one batch at count rows. The query has no ORDER BY, so the
            // server decides which registered rows fill the batch.
            tsql.AppendFormat(@" SELECT top {0} *,(select top 1 CarTypeName from Park_CarType where CarTypeID=CarType) CarTypeName 
                FROM Park_CancelPay c ", count);
            // If no Pub_MQCommandGetTask row has this AutoId, the EXISTS test fails for every row
            // and the batch comes back empty.
            tsql.AppendFormat(" WHERE EXISTS(SELECT TOP 1 1 FROM Pub_MQCommandGetTask WHERE AutoId = {0}) ", task.AutoID);
            if (startDate != null)
                tsql.AppendFormat(" and c.ChargeDateTime >= '{0}' ", startDate.Value.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            if (endDate != null)
                tsql.AppendFormat(" and c.ChargeDateTime < '{0}' ", endDate.Value.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            // The temp table stores record ids as varchar, so AutoId is cast before the
            // comparison. Only rows registered under this task and this table name pass.
            tsql.AppendFormat(" and EXISTS(SELECT TOP 1 1 FROM Pub_MQTaskTempData WHERE TaskId = {0} and tableName = 'Park_CancelPay' and recordId = cast(c.AutoId as varchar(50)) ) ", task.AutoID);
            tsql.Append(" and AutoID is not null ");
            // DBAccessor calls ProcessResultSet on this object for each row to build the returned
            // list.
            List<ParkCancelPayModel> list = DBAccessor.Query<ParkCancelPayModel>(tsql.ToString(), this);
            return list;
            #endregion
        }

        /// <summary>
        /// 获取收费撤销结算数据
        /// 一次同步需要同步的信息
        /// </summary>
        /// <param name="task">任务信息</param>
        /// <param name="recordIds">记录ID</param>
        /// <returns></returns>
        public List<ParkCancelPayModel> GetParkCancelPayListByIds(MQCommandGetTaskModel task, List<String> recordIds)
        {
            // A null or empty id list returns an empty list at once. No registration happens, even
            // when the task's Status is 0.
            if (recordIds == null || recordIds.Count == 0)
                return new List<ParkCancelPayModel>();

            string[] ids = new string[0];
            List<string> list = new List<string>();
            foreach (var id in recordIds)
            {
                // Each id is split on underscores and only its last piece is kept, if it parses as
                // a long. For example, "3_105" gives "105", "105" stays "105", and "abc" is
                // dropped.
                ids = id.Split(new[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
                long recordId;
                if (ids.Length > 0 && long.TryParse(ids[ids.Length - 1], out recordId))
                {
                    list.Add(recordId.ToString());
                }
            }

            #region 如果是第一次获取，则将待同步的记录写入到临时表中，以便Boss端在下次获取时使用
            // The same parsed id list drives both the registration query and the fetch query, so
            // both steps cover the same records.
            if (task.Status == 0)
            {
                #region 将任务信息写入到任务临时表中
                var strSql = new StringBuilder();
                strSql.AppendFormat(@" SELECT *,(select top 1 CarTypeName from Park_CarType where CarTypeID=CarType) CarTypeName 
                FROM Park_CancelPay c  WHERE c.AutoID in ({0}) ", String.Join(",", list));
                strSql.Append(" and AutoID is not null ");
                var syncTaskBusiness = new SyncTaskBusiness();
                var errCode = syncTaskBusiness.AddBatchMQTaskTempData(task.AutoID, "Park_CancelPay", "AutoID", strSql.ToString());
                if (errCode != 0)
                {
                    throw new Exception(String.Format("初始化任务失败taskId:{0},errorCode:{1}", task.AutoID, errCode));
                }
                #endregion
            }
            #endregion

            #region 取出任务临时表中的记录数
            // Unlike the task-based fetch, this query has no TOP limit. It returns every listed id
            // that is registered for this task.
            StringBuilder tsql = new StringBuilder();
            tsql.AppendFormat(@" SELECT *,(select top 1 CarTypeName from Park_CarType where CarTypeID=CarType) CarTypeName 
                FROM Park_CancelPay c  WHERE c.AutoID in ({0}) ", String.Join(",", list));
            tsql.AppendFormat(" and EXISTS(SELECT TOP 1 1 FROM Pub_MQTaskTempData WHERE TaskId = {0} and tableName = 'Park_CancelPay' and recordId = cast(c.AutoId as varchar(50)) ) ", task.AutoID);
            tsql.Append(" and AutoID is not null ");
            List<ParkCancelPayModel> cancelPays = DBAccessor.Query<ParkCancelPayModel>(tsql.ToString(), this);
            return cancelPays;
            #endregion
        }

        /// <summary>
        /// 更新收费撤销结算上传状态
        /// </summary>
        /// <param name="autoId">流水ID</param>
        /// <param name="uploadStatus">上传状态,0:上传失败，1:上传成功</param>
        /// <returns></returns>
        public Boolean UpdateParkCancelPayUploadStatus(Int64 autoId, int uploadStatus)
        {
            // Returns true only when at least one row was changed, so an AutoId that does not
            // exist yields false.
            String strSql = String.Format(@" Update Park_CancelPay SET UploadStatus={1} WHERE AutoId={0} ", autoId, uploadStatus);
            return DBAccessor.ExecuteNonQuery(strSql) > 0;
        }

        #endregion

        /// <summary>
        /// 获取收费撤销列表信息
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns></returns>
        public List<ParkCancelPayModel> GetParkCancelPayList(ParkCancelPayConditionModel condition)
        {
            var sql = new StringBuilder();
            // When TopCount has a value, "top N" fills the {0} slot of SQL_QUERY. Otherwise the
            // slot is empty and all matching rows come back, newest CancelTime first.
            sql.AppendFormat(SQL_QUERY, condition.TopCount.HasValue ? "top " + condition.TopCount : string.Empty);
            sql.Append(GetWhere(condition));
            sql.Append(" ORDER BY a.CancelTime DESC ");

            return DBAccessor.Query<ParkCancelPayModel>(sql.ToString(), this);
        }

        /// <summary>
        /// 获取查询where语句,如果没有查询条件，返回空。
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns></returns>
        private String GetWhere(ParkCancelPayConditionModel condition)
        {
            // With a null condition no WHERE clause is added, so the query spans the whole table.
            if (condition == null)
            {
                return string.Empty;
            }
         
            // The 1=1 seed lets every filter below be appended uniformly with AND.
            String where = " WHERE 1=1 ";

            if (condition.CardInId > 0)
            {
                where += String.Format(" AND CardInId = {0}", condition.CardInId);
            }
            if (!String.IsNullOrEmpty(condition.CardNo))
            {
                where += String.Format(" AND CardNo = '{0}'", SqlUtil.GetValue4SqlServer(condition.CardNo));
            }
            // LastDays overrides any CancelTimeStart or CancelTimeEnd the caller set, and it
            // writes the new values back into the condition object. For example, LastDays = 7 sets
            // the start to now minus 7 days and the end to now.
            if (condition.LastDays != null)
            {
                DateTime now = DateTime.Now;
                condition.CancelTimeStart = now.AddDays(-1 * (int)condition.LastDays);
                condition.CancelTimeEnd = now;
            }
            // CancelTime is converted with style 120 (yyyy-mm-dd hh:mi:ss) and compared as text
            // against the formatted bound. Both bounds are inclusive.
            if (!(DateUtil.IsEmpty(condition.CancelTimeStart)))
            {
                where += String.Format(" AND CONVERT(varchar,CancelTime,120) >= '{0}'", DateUtil.Format(condition.CancelTimeStart));
            }
            if (!(DateUtil.IsEmpty(condition.CancelTimeEnd)))
            {
                where += String.Format(" AND CONVERT(varchar,CancelTime,120) <= '{0}'", DateUtil.Format(condition.CancelTimeEnd));
            }
            // A PayType of 0 or less adds no filter.
            if (condition.PayType > 0)
            {
                where += String.Format(" AND PayType = {0}", condition.PayType);
            }
            if (condition.UploadStatus.HasValue)
            {
                // A requested status of 0 also matches rows whose UploadStatus is NULL. Any other
                // value must match exactly.
                if (condition.UploadStatus == 0 && condition.UploadStatus.HasValue)
                {
                    where += string.Format(" AND (a.UploadStatus = 0 OR a.UploadStatus is null) ");
                }
                else
                {
                    where += string.Format(" AND a.UploadStatus = {0} ", condition.UploadStatus);
                }
            }
            return where;
        }
    }
}
