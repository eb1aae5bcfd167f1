/*
 * Stores and reads central payment records in the Park_InChargeCenter table on SQL Server. Inserts
 * bind every column as a named parameter. Reads build on SQL_QUERY and pass this object to
 * DBAccessor.Query, so ProcessResultSet turns each row into an InChargeCenterModel. Upload runs in
 * two steps: queries select rows whose UpLoaded is null, then UpdateUploadInChargeCenterRecord
 * sets it to 1. Task-driven sync first snapshots matching AutoIDs through SyncTaskBusiness while
 * the task is in Init status, then reads only rows found in that snapshot. Methods that bind
 * parameters share DBAccessor's parameter list and follow the order CreateParameters,
 * AddParameters, execute, ClearParameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using tordenia.os.Util;
using System.Data.SqlClient;
using tordenia.os.Pub.SyncTask;

namespace tordenia.os.Park.Deal
{
    /// <summary>
    /// The class implements DBResultSetProcessor itself, so the query methods pass `this` to
    /// DBAccessor.Query and every row goes through the public ProcessResultSet below.
    /// </summary>
    public class InChargeCenterDaoSqlServer : DaoBase, InChargeCenterDao, DBResultSetProcessor
    {
        #region Sql
        /// <summary>
        /// The correlated subquery returns the first CarTypeName whose CarTypeID equals the row's
        /// CarType, or NULL when there is no match. Callers append their own WHERE clause to this
        /// string, so it must not gain one of its own.
        /// </summary>
        private const string SQL_QUERY = " SELECT *,(select top 1 CarTypeName from Park_CarType where CarTypeID=CarType) CarTypeName FROM Park_InChargeCenter ";

        private const string SQL_INSERT = @"Insert into Park_InChargeCenter 
               (
               CardNo
              ,CardInId
              ,ChargeDateTime
              ,ChargeWorkStationNo
              ,CenterCharge
              ,DeviceCharge
              ,ParkTime
              ,ChargeInDateTime
              ,ChargeOutDateTime
              ,ChargeTime
              ,Charge
              ,Amount
              ,DiscountParktime
              ,DiscountMoney
              ,Discount
              ,Aeceivable
              ,Charger
              ,PayType
              ,IsFree
              ,BusinessNumber
              ,POSNumber
              ,ExchangeId
              ,AdjustDiscount
              ,AdjustGap
              ,PrintBill
              ,AdjustFreeType
              ,AdjustRcv
              ,AdjustFact
              ,ScoreDiscountMoney
              ,ScoreDiscount
              ,ShoppingBillDiscountMoney
              ,ShoppingBillDiscount
              ,CarType
              ,MobileChargeType
              ,ChargeType
              ,Remark
              ,PayDateTime
              ,BillSN
              )
              values
              (
               @CardNo
              ,@CardInId
              ,@ChargeDateTime
              ,@ChargeWorkStationNo
              ,@CenterCharge
              ,@DeviceCharge
              ,@ParkTime
              ,@ChargeInDateTime
              ,@ChargeOutDateTime
              ,@ChargeTime
              ,@Charge
              ,@Amount
              ,@DiscountParktime
              ,@DiscountMoney
              ,@Discount
              ,@Aeceivable
              ,@Charger
              ,@PayType
              ,@IsFree
              ,@BusinessNumber
              ,@POSNumber
              ,@ExchangeId
              ,@AdjustDiscount
              ,@AdjustGap
              ,@PrintBill
              ,@AdjustFreeType
              ,@AdjustRcv
              ,@AdjustFact
              ,@ScoreDiscountMoney
              ,@ScoreDiscount
              ,@ShoppingBillDiscountMoney
              ,@ShoppingBillDiscount
              ,@CarType
              ,@MobileChargeType
              ,@ChargeType
              ,@Remark
              ,@PayDateTime
              ,@BillSN
              )";
        #endregion

        #region 处理结果集

        /// <summary>
        /// Maps a smaller column set than the outer ProcessResultSet and also reads LicensePlate
        /// and EInvoiceID. A result set passed to it must therefore contain those columns.
        /// </summary>
        class PayRecordDBResultSetProcessor : DBResultSetProcessor
        {
            public object ProcessResultSet(DataRow row)
            {
                InChargeCenterModel model = new InChargeCenterModel();
             
                #region 

                if (row["CardInId"] != DBNull.Value)
                {
                    model.CardInId = Convert.ToInt64(row["CardInId"]);
                }

                // ThirdBusinessId is checked by column presence first, because indexing a DataRow
                // by a missing column name throws ArgumentException. Every other column here is
                // indexed directly and must exist in the result set.
                if (row.Table.Columns.Contains("ThirdBusinessId"))
                {
                    if (row["ThirdBusinessId"] != DBNull.Value)
                    {
                        model.ThirdBusinessId = Convert.ToString(row["ThirdBusinessId"]);
                    }
                }
                

                if (row["CardNo"] != DBNull.Value)
                {
                    model.CardNo = Convert.ToString(row["CardNo"]);
                }

                if (row["LicensePlate"] != DBNull.Value)
                {
                    model.LicensePlate = Convert.ToString(row["LicensePlate"]);
                }

                if (row["ChargeDateTime"] != DBNull.Value)
                {
                    model.ChargeDateTime = Convert.ToDateTime(row["ChargeDateTime"]);
                }

                if (row["ParkTime"] != DBNull.Value)
                {
                    model.ParkTime = Convert.ToInt64(row["ParkTime"]);
                }


                if (row["Charge"] != DBNull.Value)
                {
                    model.Charge = Convert.ToDecimal(row["Charge"]);
                }

                if (row["Amount"] != DBNull.Value)
                {
                    model.Amount = Convert.ToDecimal(row["Amount"]);
                }

                if (row["PayType"] != DBNull.Value)
                {
                    model.PayType = Convert.ToInt32(row["PayType"]);
                }

                if (row["BillSN"] != DBNull.Value)
                {
                    model.BillSN = Convert.ToString(row["BillSN"]);
                }

                if (row["EInvoiceID"] != DBNull.Value)
                {
                    model.EInvoiceID = Convert.ToInt64(row["EInvoiceID"]);
                }
                #endregion
                return model;
            }
        }

        /// <summary>
        /// Each nullable column is tested against DBNull before conversion, so a NULL leaves the
        /// model property at its initial value and does not throw. Every column named here must
        /// exist in the row, including OutRemarkID, CyveLiaCalcCharge, CalcChargeType, UpLoaded and
        /// the CarTypeName alias. The queries in this class supply these through SELECT * plus the
        /// subquery.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            InChargeCenterModel model = new InChargeCenterModel();

            #region  缴费记录

            // AutoId is read without a DBNull test, and Convert.ToInt64 throws
            // InvalidCastException on DBNull. The task queries below therefore add "AutoID is not
            // null".
            model.AutoId = Convert.ToInt64(row["AutoId"]);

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

            if (row["CenterCharge"] != DBNull.Value)
            {
                // Convert.ToBoolean takes the boolean that a bit column yields, and it also
                // accepts numeric values, where 0 becomes false and any other number becomes true.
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
                // DiscountParktime is converted with ToInt32, while ParkTime and ChargeTime use
                // ToInt64, so the values must fit those ranges.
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

            if (row["ChargeType"] != DBNull.Value)
            {
                model.ChargeType = Convert.ToInt32(row["ChargeType"]);
            }

            if (row["Remark"] != DBNull.Value)
            {
                model.Remark = Convert.ToString(row["Remark"]);
            }

            if (row["PayDateTime"] != DBNull.Value)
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

            if (row["CyveLiaCalcCharge"] != DBNull.Value)
            {
                model.CyveLiaCalcCharge = Convert.ToBoolean(row["CyveLiaCalcCharge"]);
            }

            if (row["CalcChargeType"] != DBNull.Value)
            {
                model.CalcChargeType = Convert.ToInt32(row["CalcChargeType"]);
            }

            if (row["UpLoaded"] != DBNull.Value)
            {
                model.UpLoaded = Convert.ToInt32(row["UpLoaded"]);
            }
            // CarTypeName is not a table column. It comes from the subquery alias in SQL_QUERY and
            // in the task queries, so any new query used with this processor must select it as
            // well.
            if (row["CarTypeName"] != DBNull.Value)
            {
                model.CarTypeName = Convert.ToString(row["CarTypeName"]);
            }
            
            #endregion
            return model;
        }
        #endregion

        #region 中央收费

        /// <summary>
        /// Returns the row count from ExecuteNonQuery, which is 1 when the insert succeeds.
        /// Parameters bind by name, so their index order does not need to follow the column order
        /// in SQL_INSERT. Any property read through .Value must be filled before the call: if it is
        /// a nullable and empty, reading it throws InvalidOperationException before any SQL runs.
        /// </summary>
        public int AddInChargeCenterInfo(InChargeCenterModel model)
        {
            // The count given to CreateParameters must match the indexes 0 to 37 that follow.
            // Adding a parameter means raising the count as well.
            this.DBAccessor.CreateParameters(38);
            this.DBAccessor.AddParameters(0, "@CardNo", model.CardNo);
            this.DBAccessor.AddParameters(1, "@CardInId", model.CardInId);
            this.DBAccessor.AddParameters(2, "@ChargeDateTime", model.ChargeDateTime);

            this.DBAccessor.AddParameters(3, "@CenterCharge", model.CenterCharge);
            this.DBAccessor.AddParameters(4, "@DeviceCharge", model.DeviceCharge);
            // Values from index 5 to 22 use .Value, except IsFree, Remark and BillSN. The later
            // group, from ChargeWorkStationNo through ShoppingBillDiscount, passes the properties
            // as they are, so empty values there are handed to AddParameters unchanged.
            this.DBAccessor.AddParameters(5, "@ParkTime", model.ParkTime.Value);
            this.DBAccessor.AddParameters(6, "@ChargeInDateTime", model.ChargeInDateTime.Value);
            this.DBAccessor.AddParameters(7, "@ChargeOutDateTime", model.ChargeOutDateTime.Value);

            this.DBAccessor.AddParameters(8, "@ChargeTime", model.ChargeTime.Value);
            this.DBAccessor.AddParameters(9, "@Charge", model.Charge.Value);
            this.DBAccessor.AddParameters(10, "@Amount", model.Amount.Value);
            this.DBAccessor.AddParameters(11, "@DiscountParktime", model.DiscountParktime.Value);
            this.DBAccessor.AddParameters(12, "@DiscountMoney", model.DiscountMoney.Value);

            this.DBAccessor.AddParameters(13, "@Discount", model.Discount.Value);
            this.DBAccessor.AddParameters(14, "@Aeceivable", model.Aeceivable.Value);
            this.DBAccessor.AddParameters(15, "@Charger", model.Charger.Value);
            this.DBAccessor.AddParameters(16, "@PayType", model.PayType.Value);
            this.DBAccessor.AddParameters(17, "@IsFree", model.IsFree);      
           
            this.DBAccessor.AddParameters(18, "@CarType", model.CarType.Value);
            this.DBAccessor.AddParameters(19, "@MobileChargeType", model.MobileChargeType.Value);
            this.DBAccessor.AddParameters(20, "@ChargeType", model.ChargeType.Value);
            this.DBAccessor.AddParameters(21, "@Remark", model.Remark);
            this.DBAccessor.AddParameters(22, "@PayDateTime", model.PayDateTime.Value);
            this.DBAccessor.AddParameters(23, "@BillSN", model.BillSN);

            this.DBAccessor.AddParameters(24, "@ChargeWorkStationNo", model.ChargeWorkStationNo);
            this.DBAccessor.AddParameters(25, "@BusinessNumber", model.BusinessNumber);
            this.DBAccessor.AddParameters(26, "@POSNumber", model.POSNumber);
            this.DBAccessor.AddParameters(27, "@ExchangeId", model.ExchangeId);
            this.DBAccessor.AddParameters(28, "@AdjustDiscount", model.AdjustDiscount);
            this.DBAccessor.AddParameters(29, "@AdjustGap", model.AdjustGap);
            this.DBAccessor.AddParameters(30, "@PrintBill", model.PrintBill);
            this.DBAccessor.AddParameters(31, "@AdjustFreeType", model.AdjustFreeType);
            this.DBAccessor.AddParameters(32, "@AdjustRcv", model.AdjustRcv);
            this.DBAccessor.AddParameters(33, "@AdjustFact", model.AdjustFact);
            this.DBAccessor.AddParameters(34, "@ScoreDiscountMoney", model.ScoreDiscountMoney);
            this.DBAccessor.AddParameters(35, "@ScoreDiscount", model.ScoreDiscount);
            this.DBAccessor.AddParameters(36, "@ShoppingBillDiscountMoney", model.ShoppingBillDiscountMoney);
            this.DBAccessor.AddParameters(37, "@ShoppingBillDiscount", model.ShoppingBillDiscount);

            int rowsAffected = this.DBAccessor.ExecuteNonQuery(SQL_INSERT);
            // Clearing the list is needed because DBAccessor is shared: the next
            // CreateParameters/AddParameters sequence in any method starts from an empty parameter
            // list.
            this.DBAccessor.ClearParameters();
            return rowsAffected;
        }

        /// <summary>
        /// Turns the row count into a boolean. A null model returns false without touching the
        /// database. An exception from the insert is logged as a warning and also gives false, so
        /// callers cannot tell a failure from a zero-row insert.
        /// </summary>
        public Boolean InsertInChargeCenterRecords(InChargeCenterModel inChargeModel)
        {
            Boolean bResult = false;

            if (inChargeModel != null)
            {      
                try
                {
                    int iResult = AddInChargeCenterInfo(inChargeModel);

                    // One or more affected rows count as success. Zero rows leaves bResult false.
                    if (iResult > 0)
                        bResult = true;
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Warn(string.Format("新增中央缴费信息时出错"), ex);
                }
            }
            return bResult;
        }

        public List<InChargeCenterModel> GetInChargeCenterRecord()
        {
            // Formatting with "{0}" only copies SQL_QUERY, so this returns every row in the table
            // with no filter and no ordering.
            string sql = string.Format("{0}", SQL_QUERY);

            List<InChargeCenterModel> ftSources = this.DBAccessor.Query<InChargeCenterModel>(sql, this);
            return ftSources;
        }

        public List<InChargeCenterModel> GetInChargeCenterBeforeDayRecord()
        {
            // DateDiff with dd counts the calendar-day boundaries crossed, not full 24-hour spans.
            // A charge at 23:59 yesterday read at 00:01 today gives 1, and so does a charge at
            // 00:01 yesterday read at 23:59 today. Both rows are selected, while a charge from
            // earlier today gives 0.
            string sql = string.Format("{0} WHERE DateDiff(dd,ChargeDateTime,getdate())=1", SQL_QUERY);

            List<InChargeCenterModel> ftSources = this.DBAccessor.Query<InChargeCenterModel>(sql, this);
            return ftSources;
        }
        /// <summary>
        /// 需要上传的中央缴费数据
        /// </summary>
        /// <returns></returns>
        public List<InChargeCenterModel> GetUploadInChargeCenterRecord()
        {
            // A null UpLoaded marks a row not yet passed to UpdateUploadInChargeCenterRecord,
            // which sets the column to 1 and so removes the row from this result.
            string sql = string.Format("{0} WHERE UpLoaded is null", SQL_QUERY);

            List<InChargeCenterModel> ftSources = this.DBAccessor.Query<InChargeCenterModel>(sql, this);
            return ftSources;
        }

        public List<InChargeCenterModel> GetUploadInChargeCenterDataList(int count)
        {
            string sql = string.Format("{0} WHERE UpLoaded is null", SQL_QUERY);

            List<InChargeCenterModel> ftSources = this.DBAccessor.Query<InChargeCenterModel>(sql, this);
            return ftSources;
        }

        public List<InChargeCenterModel> GetUploadInChargeCenterDataList(int count, DateTime startTime, DateTime endTime)
        {
            string sql = string.Format("{0} WHERE UpLoaded is null", SQL_QUERY);
            // Both bounds are inclusive and formatted only to whole seconds. An endTime of
            // 10:00:00.500 becomes '10:00:00', so a row charged at 10:00:00.300 is left out.
            sql += string.Format(" and ChargeDateTime>='{0}' and ChargeDateTime <='{1}'", startTime.ToString("yyyy-MM-dd HH:mm:ss"), endTime.ToString("yyyy-MM-dd HH:mm:ss"));

            List<InChargeCenterModel> ftSources = this.DBAccessor.Query<InChargeCenterModel>(sql, this);
            return ftSources;
        }

        public List<InChargeCenterModel> GetInChargeCenterDataList(bool isTemporary, int count)
        {
            StringBuilder strWhere = new StringBuilder();
            // TOP limits the result to count rows. Without ORDER BY, SQL Server chooses which
            // pending rows come back, and a count of 0 returns an empty list.
            strWhere.AppendFormat(@" SELECT top {0} *,(select top 1 CarTypeName from Park_CarType where CarTypeID=CarType) CarTypeName 
                FROM Park_InChargeCenter c WHERE UpLoaded is null ", count);

            List<InChargeCenterModel> ftSources = this.DBAccessor.Query<InChargeCenterModel>(strWhere.ToString(), this);
            return ftSources;
        }

        /// <summary>
        /// Reads one batch for a sync task in two phases. While the task is in Init status, the IDs
        /// of all rows matching the date range are stored as task temp data. Every call then
        /// returns up to count rows that appear in that stored set. Status changes are not made
        /// here, so a caller that calls again while the status is still Init snapshots again.
        /// </summary>
        public List<InChargeCenterModel> GetInChargeCenterDataListByTask(MQCommandGetTaskModel task, bool isTemporary, int count, DateTime? startDate, DateTime? endDate)
        {
            //首先查询出最新的结果到临时数据表
            if (task.Status == (int)tordenia.os.Common.MQCommandGetTaskStatus.Init)
            {
                StringBuilder sqlData = new StringBuilder();
                sqlData.AppendFormat(@" SELECT *,(select top 1 CarTypeName from Park_CarType where CarTypeID=CarType) CarTypeName
                    FROM Park_InChargeCenter c  ");
                // "1 = 1" lets every later condition start with "and", whichever of the optional
                // date filters are present.
                sqlData.Append(" WHERE 1 = 1 and AutoID is not null  ");

                if (startDate.HasValue)
                {
                    // The lower bound is inclusive and the upper bound exclusive, both to the
                    // millisecond. A start at midnight and an end at the next midnight select
                    // exactly one day, with no row counted in two adjacent ranges.
                    sqlData.AppendFormat(" and c.ChargeDateTime >= '{0}' ", startDate.Value.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                }

                if (endDate.HasValue)
                {
                    sqlData.AppendFormat(" and c.ChargeDateTime < '{0}' ", endDate.Value.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                }

                SyncTaskBusiness syncTaskBLL = new SyncTaskBusiness();
                // The snapshot SQL is passed as text together with the task id, the table name and
                // the key column, so SyncTaskBusiness can record AutoID values under this task. A
                // nonzero return is treated as an error code and stops the method with an
                // exception before any data is read.
                int initTaskTempDataError = syncTaskBLL.AddBatchMQTaskTempData(task.AutoID, "Park_InChargeCenter", "AutoID", sqlData.ToString());

                if (initTaskTempDataError != 0)
                {
                    throw new Exception(string.Format("初始化任务失败taskId:{0},errorCode:{1}", task.AutoID, initTaskTempDataError));
                }
            }
            //再进行查询需要发送的数据
            StringBuilder strWhere = new StringBuilder();
            strWhere.AppendFormat(" SELECT top {0} *,(select top 1 CarTypeName from Park_CarType where CarTypeID=CarType) CarTypeName FROM Park_InChargeCenter c  ", count);
            // This EXISTS does not refer to c, so it is true for every row when the task row is
            // present in Pub_MQCommandGetTask, and it empties the result when that row is absent.
            strWhere.AppendFormat(" WHERE EXISTS(SELECT TOP 1 1 FROM Pub_MQCommandGetTask WHERE AutoId = {0})  ", task.AutoID);

            if (startDate.HasValue)
            {
                // The same date filters as the snapshot are applied again, so rows whose
                // ChargeDateTime changed after the snapshot drop out of the range.
                strWhere.AppendFormat(" and c.ChargeDateTime >= '{0}' ", startDate.Value.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            }

            if (endDate.HasValue)
            {
                strWhere.AppendFormat(" and c.ChargeDateTime < '{0}' ", endDate.Value.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            }

            // Temp data keeps record ids as text, so AutoId is cast to varchar(50) before the
            // comparison. A row inserted after the snapshot is not in Pub_MQTaskTempData and is
            // not returned.
            strWhere.AppendFormat(" and EXISTS(SELECT TOP 1 1 FROM Pub_MQTaskTempData WHERE TaskId = {0} and tableName = 'Park_InChargeCenter' and recordId = cast(c.AutoId as varchar(50)) ) ", task.AutoID);
            strWhere.AppendFormat(" and AutoID is not null ");

            List<InChargeCenterModel> ftSources = this.DBAccessor.Query<InChargeCenterModel>(strWhere.ToString(), this);
            return ftSources;
        }

        /// <summary>
        /// Fetches specific records by id, using the same two-phase snapshot as
        /// GetInChargeCenterDataListByTask but with no TOP limit. A null or empty id list returns
        /// an empty list at once.
        /// </summary>
        public List<InChargeCenterModel> GetInChargeCenterDataListByIds(MQCommandGetTaskModel task, bool isTemporary, List<string> recordIds)
        {
            if (recordIds == null || recordIds.Count == 0)
                return new List<InChargeCenterModel>();

            string[] primaryKeys = new string[] { };
            List<string> lstPrimaryKeys = new List<string>();
            foreach (string keys in recordIds)
            {
                // Only the last "_"-separated segment is used as the AutoId. "12_345" gives 345,
                // and "12_" gives 12 because empty entries are removed. "abc" fails TryParse and
                // is skipped.
                primaryKeys = keys.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
                long autoId;
                if (primaryKeys.Length > 0 && long.TryParse(primaryKeys[primaryKeys.Length - 1], out autoId))
                {
                    // Re-formatting the parsed long means only digits and an optional minus sign
                    // reach the IN list built below.
                    lstPrimaryKeys.Add(autoId.ToString());
                }
            }
            //首先查询出最新的结果到临时数据表
            if (task.Status == (int)tordenia.os.Common.MQCommandGetTaskStatus.Init)
            {
                StringBuilder sqlData = new StringBuilder();
                // The snapshot is limited to exactly the parsed AutoIDs, not to a date range.
                sqlData.AppendFormat(@" SELECT *,(select top 1 CarTypeName from Park_CarType where CarTypeID=CarType) CarTypeName 
                FROM Park_InChargeCenter c  WHERE c.AutoID in ({0}) ", string.Join(",", lstPrimaryKeys));

                SyncTaskBusiness syncTaskBLL = new SyncTaskBusiness();
                int initTaskTempDataError = syncTaskBLL.AddBatchMQTaskTempData(task.AutoID, "Park_InChargeCenter", "AutoID", sqlData.ToString());

                if (initTaskTempDataError != 0)
                {
                    throw new Exception(string.Format("初始化任务失败taskId:{0},errorCode:{1}", task.AutoID, initTaskTempDataError));
                }
            }
            //再进行查询需要发送的数据
            StringBuilder strWhere = new StringBuilder();
            strWhere.AppendFormat(@" SELECT *,(select top 1 CarTypeName from Park_CarType where CarTypeID=CarType) CarTypeName 
                FROM Park_InChargeCenter c  WHERE c.AutoID in ({0}) ", string.Join(",", lstPrimaryKeys));
            // Rows are returned only if the task's temp data also holds them, so ids passed now
            // but missing from the Init snapshot are left out.
            strWhere.AppendFormat(" and EXISTS(SELECT TOP 1 1 FROM Pub_MQTaskTempData WHERE TaskId = {0} and tableName = 'Park_InChargeCenter' and recordId = cast(c.AutoId as varchar(50)) ) ", task.AutoID);
            strWhere.AppendFormat(" and AutoID is not null ");

            List<InChargeCenterModel> ftSources = this.DBAccessor.Query<InChargeCenterModel>(strWhere.ToString(), this);
            return ftSources;
        }

        #endregion

        #region 更新上传状态
        /// <summary>
        /// 更新上传状态
        /// </summary>
        /// <param name="strId"></param>
        /// <returns></returns>
        public int UpdateUploadInChargeCenterRecord(String strId)
        {
            // The id is bound as a string parameter and converted by SQL Server when compared with
            // AutoId. An id that matches no row returns 0 and changes nothing.
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@AutoId", strId);
            // Setting UpLoaded to 1 takes the row out of every "UpLoaded is null" query above,
            // which ends its upload cycle.
            int rowsAffected = DBAccessor.ExecuteNonQuery("Update Park_InChargeCenter SET UpLoaded=1 WHERE AutoId=@AutoId");
            DBAccessor.ClearParameters();
            return rowsAffected;
        }
        #endregion

        #region 蚌埠中央收费视图相关方法

        public List<InOutChargeCenterModel> GetUploadInChargeCenterDataListByView(int count)
        {
            // Reads pending rows from the view rather than the table, and uses the lowercase
            // column name "uploaded". TOP count with no ORDER BY leaves the choice of rows to SQL
            // Server.
            string sql = String.Format(" select top {0} * from VW_Park_InOutChargeCenter_AH where uploaded is null ", count);
            DataSet ds = this.DBAccessor.ExecuteDataSet(CommandType.Text, sql);
            List<InOutChargeCenterModel> models = new List<InOutChargeCenterModel>(); 

            if (ds != null && ds.Tables.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {                    
                    // Rows from the views are mapped through SetFieldsValue into
                    // InOutChargeCenterModel, not through this class's ProcessResultSet.
                    models.Add(new InOutChargeCenterModel().SetFieldsValue<InOutChargeCenterModel>(row));
                }
            }

            return models;
        }

        public List<InOutChargeCenterModel> GetInChargeCenterDataListByView(long cardInId)
        {
            // cardInId is a long, so the formatted value is numeric text. Rows with a charge of
            // exactly 0 are excluded.
            string sql = String.Format(" select * from VW_Park_InOutChargeCenter_AH where cardInId ={0} and charge <>0 ", cardInId);
            DataSet ds = this.DBAccessor.ExecuteDataSet(CommandType.Text, sql);
            List<InOutChargeCenterModel> models = new List<InOutChargeCenterModel>(); 

            if (ds != null && ds.Tables.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {                    
                    models.Add(new InOutChargeCenterModel().SetFieldsValue<InOutChargeCenterModel>(row));
                }
            }

            return models;
        }

        public InOutChargeCenterModel GetInChargeCenterByView(string billSN)
        {
            // A null billSN becomes an empty string, and each single quote is doubled, so a quote
            // in the value stays inside the SQL string literal. Only the first matching row is
            // returned, and null when none match.
            string sql = String.Format("select * from VW_Park_InOutChargeCenter_AH where BillSN='{0}'", (billSN ?? string.Empty).Replace("'", "''"));
            DataSet ds = this.DBAccessor.ExecuteDataSet(CommandType.Text, sql);

            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return new InOutChargeCenterModel().SetFieldsValue<InOutChargeCenterModel>(ds.Tables[0].Rows[0]);
            }
            return null;
        }

        #endregion

        #region 电子发票相关方法
        /// <summary>
        /// Lists paid parking records for one plate that have a bill number and no e-invoice yet,
        /// charged within the last 90 calendar-day boundaries. It combines direct in/out data with
        /// central charge records. Pay types 40 to 43 are excluded: 39 and 44 pass, 40 and 43 do
        /// not.
        /// </summary>
        public List<InOutChargeCenterModel> GetUnopenedParkChargeList4SHHQV2(string licensePlate)
        {
            // The plate is quoted the same way as billSN above, and the same safePlate is placed
            // in both conditions.
            string safePlate = (licensePlate ?? string.Empty).Replace("'", "''");

            string tempCond = string.Format(@"where a.ThirdBusinessId is not null
                                               and (a.PayType<40 or a.PayType>43)
                                               and isnull(a.BillSN,'')<>'' and a.EInvoiceID is null
                                               and a.Amount>0
                                               and a.IsFree=0
                                               and datediff(day,a.ChargeDateTime,GETDATE())<=90
                                               and a.LicensePlate='{0}'", safePlate);

            // In the second part ThirdBusinessId and LicensePlate come from the left-joined
            // in-record view b. Requiring b.ThirdBusinessId to be non-null drops charge-center
            // rows that have no matching in-record.
            string insideCond = string.Format(@"where b.ThirdBusinessId is not null
                                               and (a.PayType<40 or a.PayType>43)
                                               and isnull(a.BillSN,'')<>'' and a.EInvoiceID is null
                                               and a.Amount>0
                                               and a.IsFree=0
                                               and b.LicensePlate='{0}'
                                               and datediff(day,a.ChargeDateTime,GETDATE())<=90 ", safePlate);

            // The template's {0} and {1} receive the two WHERE clauses. Any literal brace later
            // added to SQL_SELECT_PAYRECORD would have to be doubled for string.Format.
            var sql = string.Format(SQL_SELECT_PAYRECORD, tempCond, insideCond);
            DataSet dataSet = this.DBAccessor.ExecuteDataSet(System.Data.CommandType.Text, sql);
            List<InOutChargeCenterModel> records = new List<InOutChargeCenterModel>();
            if (dataSet != null && dataSet.Tables.Count > 0)
            {
                foreach (DataRow row in dataSet.Tables[0].Rows)
                {
                    records.Add(new InOutChargeCenterModel().SetFieldsValue<InOutChargeCenterModel>(row));
                }
            }
            return records;
        }

        /// <summary>
        /// UNION ALL keeps duplicate rows, and column names come from the first SELECT. CardInOutID
        /// is aliased to CardInId so both parts line up by position, which the SetFieldsValue
        /// mapping relies on.
        /// </summary>
        private const string SQL_SELECT_PAYRECORD =
            @"
            select a.CardInOutID as CardInId,a.ThirdBusinessId,a.CardNo,a.LicensePlate,a.InDateTime,a.ParkTime,a.Charge,a.Amount,a.PayType,a.ChargeDateTime,a.BillSN,a.EInvoiceID
              from vw_Park_InOutData a
               {0}
         union all
            select a.CardInId,b.ThirdBusinessId,a.CardNo,b.LicensePlate,b.InDateTime,a.ParkTime,a.Charge,a.Amount,a.PayType,a.ChargeDateTime,a.BillSN,a.EInvoiceID
              from VW_Park_ChargeCenter a
         left join VW_Park_InDataRecord b
                on a.CardInId=b.CardInID
               {1}";

        /// <summary>
        /// Only TempPayName is written, to rows with payType 10 whose BillSN equals parkOrderNo.
        /// Returns true when at least one row changed. A null parkOrderNo becomes an empty string
        /// and then matches rows whose BillSN is empty.
        /// </summary>
        public bool UpdateCloudOrderInfo(long cardInId, string parkOrderNo, string cloudOrderNo, DateTime cloudPayTime, string tempPayName)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("UPDATE Park_InChargeCenter SET tempPayName =@TempPayName where payType = 10 and BillSN=@BillSN ");

            DBAccessor.CreateParameters(2);
            DBAccessor.AddParameters(0, "@TempPayName", tempPayName ?? string.Empty);
            DBAccessor.AddParameters(1, "@BillSN", parkOrderNo ?? string.Empty);

            bool result = DBAccessor.ExecuteNonQuery(sql.ToString()) > 0;
            DBAccessor.ClearParameters();
            return result;
        }
        #endregion
    }
}
