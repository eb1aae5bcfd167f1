/*
 * Reads and writes charge records in the Park_InOutChargeCenter table, turns each result row into
 * an InOutChargeCenterModel, and sets the UpLoaded flag once records have been sent on. Every read
 * builds its SQL text and hands it to DBAccessor.Query together with this instance, whose
 * ProcessResultSet maps each DataRow to a model. Task-driven reads first register record ids
 * through SyncTaskBusiness while the task is still in Init status. They then return only rows that
 * have a matching Pub_MQTaskTempData entry for that task. Parameterised commands share the
 * DBAccessor parameter slots and run in a fixed order: CreateParameters, then AddParameters, then
 * ExecuteNonQuery, then ClearParameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using tordenia.os.Util;
using tordenia.os.Pub.SyncTask;

namespace tordenia.os.Park.Deal
{
    /// <summary>
    /// Implements InOutChargeCenterDao against SQL Server and also acts as its own
    /// DBResultSetProcessor, which is why each Query call passes this as the row mapper.
    /// </summary>
    public class InOutChargeCenterDaoSqlServer : DaoBase, tordenia.os.Park.Deal.InOutChargeCenterDao, DBResultSetProcessor
    {
        #region SQL ...

        /// <summary>
        /// Selects all columns plus a CarTypeName column from a correlated subquery on Park_CarType
        /// keyed by the row's CarType. Top 1 keeps that subquery to a single value, and a missing
        /// type yields NULL. Callers append their own WHERE or ORDER BY text.
        /// </summary>
        private const string SQL_QUERY = " SELECT *,(select top 1 CarTypeName from Park_CarType where CarTypeID=CarType) CarTypeName FROM Park_InOutChargeCenter ";

        /// <summary>
        /// Same select with a TOP placeholder; string.Format fills {0} with a row count, and the
        /// single-record lookups pass 1.
        /// </summary>
        private const string SQL_QUERY_TOP =
            " SELECT TOP {0} *,(select top 1 CarTypeName from Park_CarType where CarTypeID=CarType) CarTypeName FROM Park_InOutChargeCenter ";

        /// <summary>
        /// Lists 38 columns, each bound by name to a parameter that SyncInOutChargeCenterRecord
        /// adds. AutoId is written explicitly, so the new row takes the model's id. BillSN,
        /// UpLoaded, ChargeType, Remark and PayDateTime are not in the list and are left to the
        /// table's defaults.
        /// </summary>
        private const string SQL_INSERT_FOR_FENDEVIK = @"INSERT INTO Park_InOutChargeCenter 
           ([AutoId]
           ,[CardNo]
           ,[CardInId]
           ,[ChargeDateTime]
           ,[ChargeWorkStationNo]
           ,[CenterCharge]
           ,[DeviceCharge]
           ,[ParkTime]
           ,[ChargeInDateTime]
           ,[ChargeOutDateTime]
           ,[ChargeTime]
           ,[Charge]
           ,[Amount]
           ,[DiscountParktime]
           ,[DiscountMoney]
           ,[Discount]
           ,[Aeceivable]
           ,[Charger]
           ,[PayType]
           ,[IsFree]
           ,[BusinessNumber]
           ,[POSNumber]
           ,[ExchangeId]
           ,[AdjustDiscount]
           ,[AdjustGap]
           ,[PrintBill]
           ,[AdjustFreeType]
           ,[AdjustRcv]
           ,[AdjustFact]
           ,[ScoreDiscountMoney]
           ,[ScoreDiscount]
           ,[ShoppingBillDiscountMoney]
           ,[ShoppingBillDiscount]
           ,[CarType]
           ,[MobileChargeType]
           ,[OutRemarkID]
           ,[CyveLiaCalcCharge]
           ,[CalcChargeType])
     VALUES
           (@AutoId ,
           @CardNo ,
           @CardInId, 
           @ChargeDateTime, 
           @ChargeWorkStationNo,  
           @CenterCharge,  
           @DeviceCharge,  
           @ParkTime,  
           @ChargeInDateTime,  
           @ChargeOutDateTime,  
           @ChargeTime,  
           @Charge,  
           @Amount,  
           @DiscountParktime,  
           @DiscountMoney,  
           @Discount,  
           @Aeceivable,  
           @Charger,  
           @PayType,  
           @IsFree,  
           @BusinessNumber,  
           @POSNumber,  
           @ExchangeId,  
           @AdjustDiscount,  
           @AdjustGap,  
           @PrintBill,  
           @AdjustFreeType,  
           @AdjustRcv,  
           @AdjustFact,  
           @ScoreDiscountMoney,  
           @ScoreDiscount,  
           @ShoppingBillDiscountMoney,  
           @ShoppingBillDiscount,  
           @CarType,  
           @MobileChargeType,  
           @OutRemarkID,  
           @CyveLiaCalcCharge,  
           @CalcChargeType)";

        #endregion

        /// <summary>
        /// Sets no connection string of its own; the other constructor is the one that stores one.
        /// </summary>
        public InOutChargeCenterDaoSqlServer()
        {
        }
        
        /// <summary>
        /// Keeps the given string in the inherited _connectString field.
        /// </summary>
        public InOutChargeCenterDaoSqlServer(string connectString)
        {
            this._connectString = connectString;
        }

        /// <summary>
        /// Builds one model from one row. Each column is tested against DBNull, and a null leaves
        /// that property at the model's default. A column read without a Columns.Contains check
        /// must be present in the result, because the DataRow indexer throws for an unknown column
        /// name.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            InOutChargeCenterModel model = new InOutChargeCenterModel();
            if (row["AutoId"] != DBNull.Value)
            {
                model.AutoId = Convert.ToInt64(row["AutoId"]);
            }
            if (row["CardNo"] != DBNull.Value)
            {
                model.CardNo = Convert.ToString(row["CardNo"]);
            }
            // CardNo is read first so it can serve as the fallback here: CardID NULL with CardNo
            // "A123" gives a LicensePlate of "A123".
            if (row["CardID"] != DBNull.Value)
            {
                model.LicensePlate = Convert.ToString(row["CardID"]);
            }
            else
            {
                model.LicensePlate = model.CardNo;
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
            // The flag columns are converted with Convert.ToBoolean, so a bit value of 1 becomes
            // true and 0 becomes false.
            if (row["CenterCharge"] != DBNull.Value)
            {
                model.CenterCharge = Convert.ToBoolean(row["CenterCharge"]);
            }
            if (row["DeviceCharge"] != DBNull.Value)
            {
                model.DeviceCharge = Convert.ToBoolean(row["DeviceCharge"]);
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
            if (row["IsFree"] != DBNull.Value)
            {
                model.IsFree = Convert.ToBoolean(row["IsFree"]);
            }
            if (row["BusinessNumber"] != DBNull.Value)
            {
                model.BusinessNumber = Convert.ToString(row["BusinessNumber"]);
            }
            if (row["POSNumber"] != DBNull.Value)
            {
                model.POSNumber = Convert.ToString(row["POSNumber"]);
            }
            if (row["ExchangeId"] != DBNull.Value)
            {
                model.ExchangeId = Convert.ToString(row["ExchangeId"]);
            }
            if (row["AdjustDiscount"] != DBNull.Value)
            {
                model.AdjustDiscount = Convert.ToBoolean(row["AdjustDiscount"]);
            }
            if (row["AdjustGap"] != DBNull.Value)
            {
                model.AdjustGap = Convert.ToDecimal(row["AdjustGap"]);
            }
            if (row["PrintBill"] != DBNull.Value)
            {
                model.PrintBill = Convert.ToBoolean(row["PrintBill"]);
            }
            if (row["AdjustFreeType"] != DBNull.Value)
            {
                model.AdjustFreeType = Convert.ToInt32(row["AdjustFreeType"]);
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
            if (row["ShoppingBillDiscountMoney"] != DBNull.Value)
            {
                model.ShoppingBillDiscountMoney = Convert.ToDecimal(row["ShoppingBillDiscountMoney"]);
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
            // These optional fields are filled only when the result table has a column of that name.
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
            // BillSN, OutRemarkID, CyveLiaCalcCharge, CalcChargeType and UpLoaded have no Contains
            // guard, so every query routed through this method must return them; SELECT * over
            // this table does.
            if (row["BillSN"] != DBNull.Value)
            {
                model.BillSN = Convert.ToString(row["BillSN"]);
            }
            if (row["OutRemarkID"] != DBNull.Value)
            {
                model.OutRemarkID = Convert.ToInt32(row["OutRemarkID"]);
            }
            if (row["CyveLiaCalcCharge"] != DBNull.Value)
            {
                model.CyveLiaCalcCharge = Convert.ToBoolean(row["CyveLiaCalcCharge"]);
            }
            if (row["CalcChargeType"] != DBNull.Value)
            {
                model.CalcChargeType = Convert.ToInt32(row["CalcChargeType"]);
            }
            // A NULL UpLoaded leaves the model's default value; the database-side NULL is what the
            // upload queries treat as not yet sent.
            if (row["UpLoaded"] != DBNull.Value)
            {
                model.UpLoaded = Convert.ToInt32(row["UpLoaded"]);
            }

            // CarTypeName exists only when the query added the Park_CarType subquery.
            // GetUploadInOutChargeCenterDataListByView does not, so this guard lets that query map
            // without error.
            if (row.Table.Columns.Contains("CarTypeName") && row["CarTypeName"] != DBNull.Value)
            {
                model.CarTypeName = Convert.ToString(row["CarTypeName"]);
            }
            return model;
        }

        /// <summary>
        /// Returns every row with no filter; formatting "{0}" with SQL_QUERY yields SQL_QUERY
        /// unchanged.
        /// </summary>
        public List<InOutChargeCenterModel> GetInChargeCenterRecord()
        {
            string sql = string.Format("{0}", SQL_QUERY);
            return this.DBAccessor.Query<InOutChargeCenterModel>(sql, this);
        }

        /// <summary>
        /// DateDiff in days counts calendar-day boundaries crossed, not elapsed hours. It therefore
        /// matches any charge dated on the previous day by the server clock, from 00:00 through
        /// 23:59, and nothing from today.
        /// </summary>
        public List<InOutChargeCenterModel> GetInOutChargeCenterBeforDayRecord()
        {
            string sql = string.Format("{0} WHERE DateDiff(dd,ChargeDateTime,getdate())=1", SQL_QUERY);
            return this.DBAccessor.Query<InOutChargeCenterModel>(sql, this);
        }
        /// <summary>
        /// 获取待上传的中央收费信息
        /// </summary>
        public List<InOutChargeCenterModel> GetUploadInOutChargeCenterRecord()
        {
            // Only NULL counts as pending here; a row with UpLoaded set to 0 is not picked up.
            string sql = string.Format("{0} WHERE UpLoaded is null", SQL_QUERY);
            return this.DBAccessor.Query<InOutChargeCenterModel>(sql, this);
        }



        /// <summary>
        /// 获取待上传的中央收费信息[待上传收费为0，不上传]
        /// </summary>
        public List<InOutChargeCenterModel> GetUploadInOutChargeCenterDataList(int count)
        {
            // count is placed straight into TOP, and with no ORDER BY SQL Server chooses which
            // pending rows come back. charge>0 leaves out rows whose charge is zero or NULL, since
            // a comparison with NULL is not true.
            string sql = string.Format("SELECT top {0} *,(select top 1 CarTypeName from Park_CarType where CarTypeID=CarType) CarTypeName FROM Park_InOutChargeCenter WHERE UpLoaded is null and charge>0", count);
            return this.DBAccessor.Query<InOutChargeCenterModel>(sql, this);
        }

        /// <summary>
        /// Returns up to count pending rows. Unlike GetUploadInOutChargeCenterDataList(int), zero
        /// and NULL charges are included.
        /// </summary>
        public List<InOutChargeCenterModel> GetInOutChargeCenterDataList(bool isTemporary, int count)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat(@" SELECT top {0} *,(select top 1 CarTypeName from Park_CarType where CarTypeID=CarType) CarTypeName 
                FROM Park_InOutChargeCenter c 
                WHERE UpLoaded is null ", count);
            return this.DBAccessor.Query<InOutChargeCenterModel>(strSql.ToString(), this);
        }

        /// <summary>
        /// Pages through records for a sync task. In Init status it registers every AutoID in the
        /// date window as temp data for the task, and any result other than ERROR_CODE_OK throws,
        /// so no rows are read. It then returns up to count rows in the same window that have a
        /// temp entry for this task. startDate is inclusive and endDate exclusive, so midnight to
        /// the next midnight selects exactly one day.
        /// </summary>
        public List<InOutChargeCenterModel> GetInOutChargeCenterDataListByTask(MQCommandGetTaskModel task, bool isTemporary, int count, DateTime? startDate, DateTime? endDate)
        {
            //initialize task data
            //任务初始化状态
            if (task.Status == (int)tordenia.os.Common.MQCommandGetTaskStatus.Init)
            {
                StringBuilder strSqlop = new StringBuilder();
                strSqlop.Append(" SELECT AutoID FROM Park_InOutChargeCenter c ");
                strSqlop.Append(" WHERE 1=1 ");
                if (startDate.HasValue)
                {
                    // The format keeps milliseconds, so a boundary such as 10:00:00.500 is
                    // compared at full precision rather than rounded to the second.
                    strSqlop.AppendFormat(" and c.ChargeDateTime >= '{0}' ", startDate.Value.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                }
                if (endDate.HasValue)
                {
                    strSqlop.AppendFormat(" and c.ChargeDateTime < '{0}' ", endDate.Value.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                }
                // Only rows with an AutoID are registered, since temp entries are matched on that
                // id.
                strSqlop.Append(" and AutoID is not null ");

                // The table name and key column name tell AddBatchMQTaskTempData what kind of
                // records the id query returns for this task.
                var SyncTaskBus = new SyncTaskBusiness();
                int result = SyncTaskBus.AddBatchMQTaskTempData((int)task.AutoID,
                    "Park_InOutChargeCenter", "AutoID", strSqlop.ToString());

                if (result != (int)tordenia.os.Common.ErrorCode.ERROR_CODE_OK)
                {
                    throw new Exception(string.Format("初始化任务失败taskId:{0},errorCode:{1}", task.AutoID, result));
                }
            }

            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat(@" SELECT top {0} *,(select top 1 CarTypeName from Park_CarType where CarTypeID=CarType) CarTypeName 
                FROM Park_InOutChargeCenter c ", count);
            // Ties the result to the existence of the task row in Pub_MQCommandGetTask; if the
            // task row is gone, nothing is returned.
            strSql.AppendFormat(" WHERE EXISTS(SELECT TOP 1 1 FROM Pub_MQCommandGetTask WHERE AutoId = {0}) ", task.AutoID);

            // The window is applied again so the page matches the window used when the task was
            // initialised.
            if (startDate.HasValue)
            {
                strSql.AppendFormat(" and c.ChargeDateTime >= '{0}' ", startDate.Value.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            }
            if (endDate.HasValue)
            {
                strSql.AppendFormat(" and c.ChargeDateTime < '{0}' ", endDate.Value.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            }

            // recordId holds text, so AutoId is cast to varchar(50) before the comparison; an
            // AutoId of 345 matches recordId '345'.
            strSql.AppendFormat(@" and EXISTS(SELECT TOP 1 1 FROM Pub_MQTaskTempData WHERE TaskId = {0} and tableName = '{1}' and recordId = cast(c.AutoId as varchar(50)) ) ",
                task.AutoID, "Park_InOutChargeCenter");

            strSql.Append(" and AutoID is not null ");
            return this.DBAccessor.Query<InOutChargeCenterModel>(strSql.ToString(), this);
        }

        /// <summary>
        /// Reads a given set of records for a task. Each id string is split on underscores and its
        /// last piece is kept if it parses as a long. For example, "abc_12_345" keeps "345", "12"
        /// keeps "12", and "abc" is dropped. The kept text, not the parsed number, goes into the IN
        /// list.
        /// </summary>
        public List<InOutChargeCenterModel> GetInOutChargeCenterDataListByIds(MQCommandGetTaskModel task, bool isTemporary, List<string> recordIds)
        {
            if (recordIds == null || recordIds.Count == 0)
                return new List<InOutChargeCenterModel>();

            string[] items = new string[0];
            List<string> idList = new List<string>();
            foreach (var item in recordIds)
            {
                items = item.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
                long recordId;
                if (items.Length > 0 && long.TryParse(items[items.Length - 1], out recordId))
                {
                    idList.Add(items[items.Length - 1]);
                }
            }
            // If no id survives parsing, an empty list is returned before the task or the database
            // is touched, which also avoids writing an empty IN () clause.
            if (idList.Count == 0)
                return new List<InOutChargeCenterModel>();

            // In Init status only the listed ids are registered for the task, rather than a date
            // window. A failure code throws just as it does in the date-window method.
            if (task.Status == (int)tordenia.os.Common.MQCommandGetTaskStatus.Init)
            {
                StringBuilder tempsql = new StringBuilder();
                tempsql.AppendFormat(@" SELECT *,(select top 1 CarTypeName from Park_CarType where CarTypeID=CarType) CarTypeName 
                FROM Park_InOutChargeCenter c  WHERE c.AutoID in ({0}) ", string.Join(",", idList));

                tempsql.Append(" and AutoID is not null ");
                var SyncTaskBus = new SyncTaskBusiness();
                int result = SyncTaskBus.AddBatchMQTaskTempData((int)task.AutoID, "Park_InOutChargeCenter", "AutoID", tempsql.ToString());
                if (result != (int)tordenia.os.Common.ErrorCode.ERROR_CODE_OK)
                {
                    throw new Exception(string.Format("初始化任务失败taskId:{0},errorCode:{1}", task.AutoID, result));
                }
            }

            // There is no TOP here, so every listed id that also has a temp entry for this task is
            // returned.
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat(@" SELECT *,(select top 1 CarTypeName from Park_CarType where CarTypeID=CarType) CarTypeName 
                FROM Park_InOutChargeCenter c  WHERE c.AutoID in ({0}) ", string.Join(",", idList));

            strSql.AppendFormat(@" and EXISTS(SELECT TOP 1 1 FROM Pub_MQTaskTempData WHERE TaskId = {0} and tableName = '{1}' and recordId = cast(c.AutoId as varchar(50)) ) ",
                 task.AutoID, "Park_InOutChargeCenter");
            strSql.Append(" and AutoID is not null ");
            return this.DBAccessor.Query<InOutChargeCenterModel>(strSql.ToString(), this);
        }

        /// <summary>
        /// 更新上传状态
        /// </summary>
        public int UpdateUploadInOutChargeCenterStatus(List<long> autoIds)
        {
            // Returns 0 for a null or empty list without a database call, since "in()" with
            // nothing inside would be invalid SQL.
            if (autoIds == null || autoIds.Count == 0)
                return 0;

            // The ids are joined with commas into the IN list, for example 5,9,12. The count of
            // affected rows is returned, and ids with no row add nothing to it.
            return this.DBAccessor.ExecuteNonQuery(string.Format("update Park_InOutChargeCenter set UpLoaded=1 where autoid in({0})", string.Join(",", autoIds)));
        }


        /// <summary>
        /// 获取待上传的中央收费信息
        /// </summary>
        public List<InOutChargeCenterModel> GetUploadInOutChargeCenterDataList(int count, DateTime startTime, DateTime endTime)
        {
            // Both bounds are inclusive and formatted to whole seconds. With endTime at
            // 10:00:00.500 the bound becomes 10:00:00, so a charge at 10:00:00.300 is left out.
            string sql = string.Format(@"SELECT top {0} *,(select top 1 CarTypeName from Park_CarType where CarTypeID=CarType) 
            CarTypeName FROM Park_InOutChargeCenter WHERE UpLoaded is null and charge>0", count);
            sql += string.Format(" and ChargeDateTime>='{0}' and ChargeDateTime<='{1}'", startTime.ToString("yyyy-MM-dd HH:mm:ss"), endTime.ToString("yyyy-MM-dd HH:mm:ss"));
            return this.DBAccessor.Query<InOutChargeCenterModel>(sql, this);
        }

        /// <summary>
        /// Pending rows without the Park_CarType subquery, so CarTypeName stays unset in each
        /// model; the charge amount is not filtered.
        /// </summary>
        public List<InOutChargeCenterModel> GetUploadInOutChargeCenterDataListByView(int count)
        {
            string sql = string.Format("SELECT top {0} * FROM Park_InOutChargeCenter WHERE UpLoaded is null", count);
            return this.DBAccessor.Query<InOutChargeCenterModel>(sql, this);
        }

        public InOutChargeCenterModel GetLastOutChargeCenter(long cardInId)
        {
            // SQL_QUERY_TOP with 1 and descending ChargeDateTime gives the latest charge for the
            // entry record. When two charges share that time, SQL Server chooses one. If there is
            // no charge, null is returned.
            string sql = string.Format("{0} WHERE CardInID={1} order by ChargeDateTime desc", string.Format(SQL_QUERY_TOP, 1), cardInId);
            List<InOutChargeCenterModel> list = this.DBAccessor.Query<InOutChargeCenterModel>(sql, this);
            if (list == null || list.Count == 0) return null;

            return list[0];
        }

        public InOutChargeCenterModel GetOutChargeCenter(string billSN)
        {
            // A null billSN is treated as empty text, and single quotes are doubled so the value
            // stays inside the literal: O'1 becomes 'O''1'.
            string sql = string.Format("{0} WHERE BillSN='{1}'", string.Format(SQL_QUERY_TOP, 1), (billSN ?? string.Empty).Replace("'", "''"));
            List<InOutChargeCenterModel> list = this.DBAccessor.Query<InOutChargeCenterModel>(sql, this);
            if (list == null || list.Count == 0) return null;

            return list[0];
        }

        /// <summary>
        /// 更新中央收费状态
        /// </summary>
        /// <param name="strId"></param>
        public int UpdateUploadInOutChargeCenterRecord(string strId)
        {
            // strId is bound as a string parameter and compared with AutoId, so SQL Server
            // converts it for the comparison. Parameters are cleared afterwards so the next
            // command on this accessor starts with no leftover slots.
            this.DBAccessor.CreateParameters(1);
            this.DBAccessor.AddParameters(0, "@AutoId", strId);
            int result = this.DBAccessor.ExecuteNonQuery("Update Park_InOutChargeCenter SET UpLoaded=1 WHERE AutoId=@AutoId");
            this.DBAccessor.ClearParameters();
            return result;
        }

        /// <summary>
        /// The row must match both CardInId and a ChargeDateTime equal to the time formatted to
        /// whole seconds. A stored value of 12:00:00.250 does not equal '12:00:00', so such a row
        /// is not updated.
        /// </summary>
        public int UpdateUploadInOutChargeCenter(string cardInId, DateTime chargeDatetime)
        {
            this.DBAccessor.CreateParameters(1);
            this.DBAccessor.AddParameters(0, "@CardInId", cardInId);
            int result = this.DBAccessor.ExecuteNonQuery(string.Format(@"Update Park_InOutChargeCenter SET UpLoaded=1 WHERE CardInId=@CardInId and 
                                                            ChargeDateTime='{0}'", chargeDatetime.ToString("yyyy-MM-dd HH:mm:ss")));
            this.DBAccessor.ClearParameters();
            return result;
        }

        /// <summary>
        /// 更新中央收费状态
        /// </summary>
        /// <param name="autoId"></param>
        /// <param name="cardInId"></param>
        public int UpdateUploadInOutChargeCenterRecord(long autoId, long cardInId)
        {
            // isnull maps NULL AutoId or CardInId to 0, so passing 0 also matches rows where that
            // column is NULL. Rows already at UpLoaded=1 are skipped, so the return value counts
            // only rows newly flagged by this call.
            return this.DBAccessor.ExecuteNonQuery(string.Format("Update Park_InOutChargeCenter SET UpLoaded=1 WHERE isnull(AutoId,0)={0} and isnull(CardInId,0)={1} and isnull(UpLoaded,0)<>1", autoId, cardInId));
        }

        /// <summary>
        /// ExecuteScalar returns the row count, and any count above zero means the id exists.
        /// </summary>
        public bool ExistInOutChargeCenterByAutoId(int autoId)
        {
            string sql = string.Format("SELECT count(1) FROM Park_InOutChargeCenter WHERE AutoId={0}", autoId);
            object count = this.DBAccessor.ExecuteScalar(sql);
            return Convert.ToInt32(count) > 0;
        }

        /// <summary>
        /// Uses the same isnull mapping as the update above: an argument of 0 also matches a NULL
        /// column.
        /// </summary>
        public bool ExistInOutChargeCenter(long autoId, long cardInId)
        {
            string sql = string.Format("SELECT count(1) FROM Park_InOutChargeCenter WHERE isnull(AutoId,0)={0} and isnull(CardInId,0)={1}", autoId, cardInId);
            object count = this.DBAccessor.ExecuteScalar(sql);
            return Convert.ToInt32(count) > 0;
        }

        /// <summary>
        /// Copies a model into this table through the parameterised insert and returns true when at
        /// least one row was written. Model fields outside the insert's column list are not stored.
        /// </summary>
        public bool SyncInOutChargeCenterRecord(InOutChargeCenterModel model)
        {
            // Thirty-eight parameters must line up one for one with the column list in
            // SQL_INSERT_FOR_FENDEVIK; adding a column means raising this count and adding the
            // parameter in the same position.
            this.DBAccessor.CreateParameters(38);
            // i advances once per AddParameters call and ends at 38, the slot count reserved
            // above.
            int i = 0;

            this.DBAccessor.AddParameters(i++, "@AutoId", model.AutoId);
            this.DBAccessor.AddParameters(i++, "@CardNo", model.CardNo);
            this.DBAccessor.AddParameters(i++, "@CardInId", model.CardInId);
            this.DBAccessor.AddParameters(i++, "@ChargeDateTime", model.ChargeDateTime);
            this.DBAccessor.AddParameters(i++, "@ChargeWorkStationNo", model.ChargeWorkStationNo);
            this.DBAccessor.AddParameters(i++, "@CenterCharge", model.CenterCharge);
            this.DBAccessor.AddParameters(i++, "@DeviceCharge", model.DeviceCharge);
            this.DBAccessor.AddParameters(i++, "@ParkTime", model.ParkTime);
            this.DBAccessor.AddParameters(i++, "@ChargeInDateTime", model.ChargeInDateTime);
            this.DBAccessor.AddParameters(i++, "@ChargeOutDateTime", model.ChargeOutDateTime);
            this.DBAccessor.AddParameters(i++, "@ChargeTime", model.ChargeTime);
            this.DBAccessor.AddParameters(i++, "@Charge", model.Charge);
            this.DBAccessor.AddParameters(i++, "@Amount", model.Amount);
            this.DBAccessor.AddParameters(i++, "@DiscountParktime", model.DiscountParktime);
            this.DBAccessor.AddParameters(i++, "@DiscountMoney", model.DiscountMoney);
            this.DBAccessor.AddParameters(i++, "@Discount", model.Discount);
            this.DBAccessor.AddParameters(i++, "@Aeceivable", model.Aeceivable);
            this.DBAccessor.AddParameters(i++, "@Charger", model.Charger);
            this.DBAccessor.AddParameters(i++, "@PayType", model.PayType);
            this.DBAccessor.AddParameters(i++, "@IsFree", model.IsFree);
            this.DBAccessor.AddParameters(i++, "@BusinessNumber", model.BusinessNumber);
            this.DBAccessor.AddParameters(i++, "@POSNumber", model.POSNumber);
            this.DBAccessor.AddParameters(i++, "@ExchangeId", model.ExchangeId);
            this.DBAccessor.AddParameters(i++, "@AdjustDiscount", model.AdjustDiscount);
            this.DBAccessor.AddParameters(i++, "@AdjustGap", model.AdjustGap);
            this.DBAccessor.AddParameters(i++, "@PrintBill", model.PrintBill);
            this.DBAccessor.AddParameters(i++, "@AdjustFreeType", model.AdjustFreeType);
            this.DBAccessor.AddParameters(i++, "@AdjustRcv", model.AdjustRcv);
            this.DBAccessor.AddParameters(i++, "@AdjustFact", model.AdjustFact);
            this.DBAccessor.AddParameters(i++, "@ScoreDiscountMoney", model.ScoreDiscountMoney);
            this.DBAccessor.AddParameters(i++, "@ScoreDiscount", model.ScoreDiscount);
            this.DBAccessor.AddParameters(i++, "@ShoppingBillDiscountMoney", model.ShoppingBillDiscountMoney);
            this.DBAccessor.AddParameters(i++, "@ShoppingBillDiscount", model.ShoppingBillDiscount);
            this.DBAccessor.AddParameters(i++, "@CarType", model.CarType);
            this.DBAccessor.AddParameters(i++, "@MobileChargeType", model.MobileChargeType);
            this.DBAccessor.AddParameters(i++, "@OutRemarkID", model.OutRemarkID);
            this.DBAccessor.AddParameters(i++, "@CyveLiaCalcCharge", model.CyveLiaCalcCharge);
            this.DBAccessor.AddParameters(i++, "@CalcChargeType", model.CalcChargeType);

            // The insert reads its values from the slots filled above. They are cleared after
            // execution so a later command does not inherit them.
            int result = this.DBAccessor.ExecuteNonQuery(SQL_INSERT_FOR_FENDEVIK);
            this.DBAccessor.ClearParameters();

            return result > 0;
        }

        /// <summary>
        /// 中央收费、中央收费明细上传
        /// </summary>
        /// <param name="id"></param>
        public bool UpdateUploadInOutChargeCenterRecordExt(long id)
        {
            // Two updates run in one batch with the same id, one on Park_InChargeCenter and one on
            // Park_InOutChargeCenter. The method returns true when ExecuteNonQuery reports a count
            // above zero for the batch.
            string sql = string.Format("Update Park_InChargeCenter SET UpLoaded=1 WHERE AutoId={0};Update Park_InOutChargeCenter SET UpLoaded=1 WHERE AutoId={0}", id);
            return this.DBAccessor.ExecuteNonQuery(sql) > 0;
        }
    }
}
