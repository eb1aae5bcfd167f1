/*
 * Records the outcome of deferred parking payments held in Park_AfterPay and moves settled or
 * abnormal entries into Park_AfterPayHistory. Each write method opens a transaction on the shared
 * DBAccessor, runs its statements one after another, commits, and on any exception rolls back and
 * rethrows. Successful payments insert a Park_DeductPayment row, rewrite PayType on the matching
 * row in both in/out detail tables, and then retire the pending entry. The SendFlag value marks
 * the stage: 2 for a failed send, 3 for history rows awaiting payment, 4 and 5 for paid.
 * GetAfterPayHistoryList reads the flag-3 rows back through ProcessResultSet.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace tordenia.os.Park.Payment
{
    /// <summary>
    /// Implementing DBResultSetProcessor lets this class pass itself to DBAccessor.Query, which
    /// then builds each AfterPayModel through ProcessResultSet.
    /// </summary>
    public class AfterPayDaoSqlServer : DaoBase,AfterPayDao, DBResultSetProcessor
    {
        /// <summary>
        /// Settles a pending AfterPay entry in four steps: it logs the deduction, updates PayType
        /// on the detail rows, deletes the Park_AfterPay row, and copies that row into history with
        /// model.SendFlag. It returns the history insert count, or 0 when no pending row was
        /// deleted.
        /// </summary>
        public int Update(AfterPayModel model,DeductPaymentModel deductPayment)
        {
            string sqlSaveDeduct = @"insert into Park_DeductPayment(BillID,PlateNo,ShouldPay,PayStatus,ActualPay,DealTime,OrderCode,PaidType,AfterPay,CreateTime,ResultCode,Msg) 
                                values( @BillID, @PlateNo, @ShouldPay, @PayStatus, @ActualPay, @DealTime, @OrderCode, @PaidType,@AfterPay, @CreateTime, @ResultCode, @Msg)";

            // Both detail tables are updated with the same AutoID, so the row is changed in
            // whichever table holds it. The stored value is offset by 23; for example, a
            // model.PayType of 1 is written as 24.
            string sqlUpdate =
@"Update Park_InOutDataDetail set PayType=23+@PayType where AutoID=@ParkInOutDataDetailAutoId;
                                 Update Park_InOutDataDetail2 set PayType=23+@PayType where AutoID=@ParkInOutDataDetailAutoId";

            string sqlDelete = "delete Park_AfterPay where AutoId=@AutoId";

            string sqlInsert = @"insert into Park_AfterPayHistory(AutoId,CardInOutID,ParkInOutDataDetailAutoId,OrderNo,SendFlag,CreateTime) 
                                values(@AutoId,@CardInOutID,@ParkInOutDataDetailAutoId,@OrderNo,@SendFlag,@CreateTime)  ";
            int affected = 0;
            try
            {
                // All statements below share one transaction, so a failure in any of them rolls
                // back the deduction record and the PayType change along with the rest.
                DBAccessor.BeginTransaction();
                DBAccessor.CreateParameters(12);
                DBAccessor.AddParameters(0,"@BillID",deductPayment.BillID);
                DBAccessor.AddParameters(1, "@PlateNo", deductPayment.PlateNo);
                DBAccessor.AddParameters(2, "@ShouldPay", deductPayment.ShouldPay);
                DBAccessor.AddParameters(3, "@PayStatus", deductPayment.PayStatus);
                DBAccessor.AddParameters(4, "@ActualPay", deductPayment.ActualPay);
                DBAccessor.AddParameters(5, "@DealTime", deductPayment.DealTime);
                DBAccessor.AddParameters(6, "@OrderCode", deductPayment.OrderCode);
                DBAccessor.AddParameters(7, "@PaidType", deductPayment.PaidType);
                DBAccessor.AddParameters(8, "@AfterPay", deductPayment.AfterPay);
                DBAccessor.AddParameters(9, "@CreateTime", deductPayment.CreateTime);
                DBAccessor.AddParameters(10, "@ResultCode", deductPayment.ResultCode);
                DBAccessor.AddParameters(11, "@Msg", deductPayment.Msg);
                DBAccessor.ExecuteNonQuery(sqlSaveDeduct);
                DBAccessor.ClearParameters();

                DBAccessor.CreateParameters(2);
                DBAccessor.AddParameters(0, "@PayType", model.PayType);
                DBAccessor.AddParameters(1, "@ParkInOutDataDetailAutoId", model.ParkInOutDataDetailAutoId);
                DBAccessor.ExecuteNonQuery(sqlUpdate);
                DBAccessor.ClearParameters();

                DBAccessor.CreateParameters(1);
                DBAccessor.AddParameters(0, "@AutoId", model.AutoId);
                affected = DBAccessor.ExecuteNonQuery(sqlDelete);
                DBAccessor.ClearParameters();
                // The history insert runs only when the delete removed a row, which keeps one
                // AutoId from being archived twice. The deduction row and PayType update are still
                // committed when the delete hits nothing, and the method then returns 0.
                if (affected > 0)
                {
                    DBAccessor.CreateParameters(7);
                    DBAccessor.AddParameters(0, "@AutoId", model.AutoId);
                    // @ParkingCode is bound here, but sqlInsert has no matching placeholder for
                    // it.
                    DBAccessor.AddParameters(1, "@ParkingCode", model.ParkingCode);
                    DBAccessor.AddParameters(2, "@CardInOutID", model.CardInOutID);
                    DBAccessor.AddParameters(3, "@ParkInOutDataDetailAutoId", model.ParkInOutDataDetailAutoId);
                    DBAccessor.AddParameters(4, "@OrderNo", model.OrderNo);
                    DBAccessor.AddParameters(5, "@SendFlag", model.SendFlag);
                    DBAccessor.AddParameters(6, "@CreateTime", model.CreateTime);
                    affected = DBAccessor.ExecuteNonQuery(sqlInsert);
                    DBAccessor.ClearParameters();
                }
                DBAccessor.CommitTransaction();
            }
            catch 
            {
                DBAccessor.RollbackTransaction();
                throw;
            }
           
            return affected;
        }
        /// <summary>
        /// Logs a deduction attempt and sets SendFlag to 2 on the pending row, in one transaction.
        /// </summary>
        public bool UpdateSendFailure(long afterAutoId,DeductPaymentModel deductPayment)
        {
            string sqlUpdate = "update Park_AfterPay set SendFlag=2 where AutoId=@AutoId";
            string sqlSaveDeduct = @"insert into Park_DeductPayment(BillID,PlateNo,ShouldPay,PayStatus,ActualPay,DealTime,OrderCode,PaidType,AfterPay,CreateTime,ResultCode,Msg) 
                                values( @BillID, @PlateNo, @ShouldPay, @PayStatus, @ActualPay, @DealTime, @OrderCode, @PaidType,@AfterPay, @CreateTime, @ResultCode, @Msg)";
            int affected = 0;
            try
            {
                DBAccessor.BeginTransaction();
                DBAccessor.CreateParameters(12);
                DBAccessor.AddParameters(0, "@BillID", deductPayment.BillID);
                DBAccessor.AddParameters(1, "@PlateNo", deductPayment.PlateNo);
                DBAccessor.AddParameters(2, "@ShouldPay", deductPayment.ShouldPay);
                DBAccessor.AddParameters(3, "@PayStatus", deductPayment.PayStatus);
                DBAccessor.AddParameters(4, "@ActualPay", deductPayment.ActualPay);
                DBAccessor.AddParameters(5, "@DealTime", deductPayment.DealTime);
                DBAccessor.AddParameters(6, "@OrderCode", deductPayment.OrderCode);
                DBAccessor.AddParameters(7, "@PaidType", deductPayment.PaidType);
                DBAccessor.AddParameters(8, "@AfterPay", deductPayment.AfterPay);
                DBAccessor.AddParameters(9, "@CreateTime", deductPayment.CreateTime);
                DBAccessor.AddParameters(10, "@ResultCode", deductPayment.ResultCode);
                DBAccessor.AddParameters(11, "@Msg", deductPayment.Msg);
                affected = DBAccessor.ExecuteNonQuery(sqlSaveDeduct);
                DBAccessor.ClearParameters();

                DBAccessor.CreateParameters(1);
                DBAccessor.AddParameters(0, "@AutoId", afterAutoId);
                // This overwrites the insert count, so the result reflects only the flag update. A
                // missing AutoId gives false, yet the deduction row is still committed.
                affected = DBAccessor.ExecuteNonQuery(sqlUpdate);
                DBAccessor.ClearParameters();
                DBAccessor.CommitTransaction();
            }
            catch
            {
                DBAccessor.RollbackTransaction();
                throw;
            }
            return affected > 0; 
        }
        /// <summary>
        /// 更新异常应付费信息到历史表
        /// </summary>
        public bool UpdateAbnormalBill(AfterPayModel model)
        {
            // Archives a pending entry without any payment record: no Park_DeductPayment row and
            // no PayType change. The history row carries no CreateTime.
            string sqlDelete = "delete Park_AfterPay where AutoId=@AutoId";

            int affected;

            try
            {
                DBAccessor.BeginTransaction();
                DBAccessor.CreateParameters(1);
                DBAccessor.AddParameters(0, "@AutoId", model.AutoId);
                affected = DBAccessor.ExecuteNonQuery(sqlDelete);
                DBAccessor.ClearParameters();
                // The insert runs only when the delete found the row. The method returns false
                // when AutoId was already gone, and true when the history insert wrote a row.
                if (affected > 0)
                {
                    DBAccessor.CreateParameters(5);
                    DBAccessor.AddParameters(0, "@AutoId", model.AutoId);
                    DBAccessor.AddParameters(1, "@CardInOutID", model.CardInOutID);
                    DBAccessor.AddParameters(2, "@ParkInOutDataDetailAutoId", model.ParkInOutDataDetailAutoId);
                    DBAccessor.AddParameters(3, "@OrderNo", model.OrderNo);
                    DBAccessor.AddParameters(4, "@SendFlag", model.SendFlag);
                    affected = DBAccessor.ExecuteNonQuery(@"insert into Park_AfterPayHistory(AutoId,CardInOutID,ParkInOutDataDetailAutoId,OrderNo,SendFlag) 
                                values(@AutoId,@CardInOutID,@ParkInOutDataDetailAutoId,@OrderNo,@SendFlag)  ");
                    DBAccessor.ClearParameters();
                }
                DBAccessor.CommitTransaction();
            }
            catch
            {
                DBAccessor.RollbackTransaction();
                throw;
            }
            return affected > 0;
        }
        /// <summary>
        /// Returns the history entries with SendFlag 3, each paired with the outgoing plate from
        /// whichever detail table holds its record.
        /// </summary>
        public List<AfterPayModel> GetAfterPayHistoryList()
        {
            // UNION ALL keeps duplicates, so a history row whose ParkInOutDataDetailAutoId matches
            // rows in both detail tables is returned twice. OutLicensePlate is exposed as PlateNo
            // so that ProcessResultSet can fill model.PlateNo.
            string sql = @"select t1.*,t2.OutLicensePlate as PlateNo from Park_AfterPayHistory t1
inner join Park_InOutDataDetail t2 on t1.ParkInOutDataDetailAutoId=t2.AutoID
where t1.SendFlag=3
union all
select t1.*,t2.OutLicensePlate as PlateNo from Park_AfterPayHistory t1
inner join Park_InOutDataDetail2 t2 on t1.ParkInOutDataDetailAutoId=t2.AutoID
where t1.SendFlag=3
order by OutLicensePlate";
            // Passing this makes DBAccessor call ProcessResultSet once per row and collect the
            // returned models into the list.
            return DBAccessor.Query<AfterPayModel>(sql, this, 0);
        }
        /// <summary>
        /// 缴费成功,将AfterPayHistory的SendFlag设置为4
        /// </summary>
        public bool UpdateAfterPayHistory(AfterPayModel model, DeductPaymentModel deductPayment)
        {
            try
            {
                DBAccessor.BeginTransaction();
                string sqlInsert = @"insert into Park_DeductPayment(BillID,PlateNo,ShouldPay,PayStatus,ActualPay,DealTime,OrderCode,PaidType,AfterPay,CreateTime,ResultCode,Msg) 
                                values( @BillID, @PlateNo, @ShouldPay, @PayStatus, @ActualPay, @DealTime, @OrderCode, @PaidType,@AfterPay, @CreateTime, @ResultCode, @Msg)";
                DBAccessor.CreateParameters(12);
                DBAccessor.AddParameters(0, "@BillID", deductPayment.BillID);
                DBAccessor.AddParameters(1, "@PlateNo", deductPayment.PlateNo);
                DBAccessor.AddParameters(2, "@ShouldPay", deductPayment.ShouldPay);
                DBAccessor.AddParameters(3, "@PayStatus", deductPayment.PayStatus);
                DBAccessor.AddParameters(4, "@ActualPay", deductPayment.ActualPay);
                DBAccessor.AddParameters(5, "@DealTime", deductPayment.DealTime);
                DBAccessor.AddParameters(6, "@OrderCode", deductPayment.OrderCode);
                // PaidType.Value throws when PaidType has no value. That happens after the
                // transaction has begun, so the catch rolls it back and rethrows.
                DBAccessor.AddParameters(7, "@PaidType", deductPayment.PaidType.Value);
                DBAccessor.AddParameters(8, "@AfterPay", deductPayment.AfterPay);
                DBAccessor.AddParameters(9, "@CreateTime", deductPayment.CreateTime);
                DBAccessor.AddParameters(10, "@ResultCode", deductPayment.ResultCode);
                DBAccessor.AddParameters(11, "@Msg", deductPayment.Msg);
                DBAccessor.ExecuteNonQuery(sqlInsert);
                DBAccessor.ClearParameters();

                string updateSql = @"Update Park_InOutDataDetail set PayType=23+@PayType where AutoID=@ParkInOutDataDetailAutoId;
                                 Update Park_InOutDataDetail2 set PayType=23+@PayType where AutoID=@ParkInOutDataDetailAutoId";
                DBAccessor.CreateParameters(2);
                DBAccessor.AddParameters(0, "@PayType", model.PayType);
                DBAccessor.AddParameters(1, "@ParkInOutDataDetailAutoId", model.ParkInOutDataDetailAutoId);
                DBAccessor.ExecuteNonQuery(updateSql);
                DBAccessor.ClearParameters();

                // Only the existing history row changes, from its prior flag to 4. Nothing is
                // deleted, and the method returns true whenever no exception occurs, even if no
                // row matched.
                string sqlUpdate = "update Park_AfterPayHistory set SendFlag=4 where AutoId=@AutoId";
                DBAccessor.CreateParameters(1);
                DBAccessor.AddParameters(0, "@AutoId", model.AutoId);
                DBAccessor.ExecuteNonQuery(sqlUpdate);
                DBAccessor.ClearParameters();
                DBAccessor.CommitTransaction();
                return true;
            }
            catch (Exception ex)
            {
                DBAccessor.RollbackTransaction();
                throw;
            }
        }

        /// <summary>
        /// 缴费成功,删除AfterPay记录并写入SendFlag为5的历史记录
        /// </summary>
        public bool UpdateAfterPay(AfterPayModel model, DeductPaymentModel deductPayment)
        {
            try
            {
                DBAccessor.BeginTransaction();
                string insertSql = @"insert into Park_DeductPayment(BillID,PlateNo,ShouldPay,PayStatus,ActualPay,DealTime,OrderCode,PaidType,AfterPay,CreateTime,ResultCode,Msg) 
                                values( @BillID, @PlateNo, @ShouldPay, @PayStatus, @ActualPay, @DealTime, @OrderCode, @PaidType,@AfterPay, @CreateTime, @ResultCode, @Msg)";
                DBAccessor.CreateParameters(12);
                DBAccessor.AddParameters(0, "@BillID", deductPayment.BillID);
                DBAccessor.AddParameters(1, "@PlateNo", deductPayment.PlateNo);
                DBAccessor.AddParameters(2, "@ShouldPay", deductPayment.ShouldPay);
                DBAccessor.AddParameters(3, "@PayStatus", deductPayment.PayStatus);
                DBAccessor.AddParameters(4, "@ActualPay", deductPayment.ActualPay);
                DBAccessor.AddParameters(5, "@DealTime", deductPayment.DealTime);
                DBAccessor.AddParameters(6, "@OrderCode", deductPayment.OrderCode);
                // As in UpdateAfterPayHistory, a PaidType without a value throws here and the
                // whole transaction rolls back.
                DBAccessor.AddParameters(7, "@PaidType", deductPayment.PaidType.Value);
                DBAccessor.AddParameters(8, "@AfterPay", deductPayment.AfterPay);
                DBAccessor.AddParameters(9, "@CreateTime", deductPayment.CreateTime);
                DBAccessor.AddParameters(10, "@ResultCode", deductPayment.ResultCode);
                DBAccessor.AddParameters(11, "@Msg", deductPayment.Msg);
                DBAccessor.ExecuteNonQuery(insertSql);
                DBAccessor.ClearParameters();

                string updateSql = @"Update Park_InOutDataDetail set PayType=23+@PayType where AutoID=@ParkInOutDataDetailAutoId;
                                 Update Park_InOutDataDetail2 set PayType=23+@PayType where AutoID=@ParkInOutDataDetailAutoId";
                DBAccessor.CreateParameters(2);
                DBAccessor.AddParameters(0, "@PayType", model.PayType);
                DBAccessor.AddParameters(1, "@ParkInOutDataDetailAutoId", model.ParkInOutDataDetailAutoId);
                DBAccessor.ExecuteNonQuery(updateSql);
                DBAccessor.ClearParameters();

                string deleteSql = "delete Park_AfterPay where AutoId=@AutoId";
                DBAccessor.CreateParameters(1);
                DBAccessor.AddParameters(0, "@AutoId", model.AutoId);
                // Unlike Update, the delete count is ignored. The history insert below always
                // runs, so a missing pending row still produces a history entry.
                DBAccessor.ExecuteNonQuery(deleteSql);
                DBAccessor.ClearParameters();

                // SendFlag is fixed at 5 in the SQL rather than taken from the model, which sets
                // apart history rows written by this path.
                string historySql = @"insert into Park_AfterPayHistory(AutoId,CardInOutID,ParkInOutDataDetailAutoId,OrderNo,SendFlag) 
                                values(@AutoId,@CardInOutID,@ParkInOutDataDetailAutoId,@OrderNo,5)";
                DBAccessor.CreateParameters(4);
                DBAccessor.AddParameters(0, "@AutoId", model.AutoId);
                DBAccessor.AddParameters(1, "@CardInOutID", model.CardInOutID);
                DBAccessor.AddParameters(2, "@ParkInOutDataDetailAutoId", model.ParkInOutDataDetailAutoId);
                DBAccessor.AddParameters(3, "@OrderNo", model.OrderNo);
                DBAccessor.ExecuteNonQuery(historySql);
                DBAccessor.ClearParameters();
                DBAccessor.CommitTransaction();
                return true;
            }
            catch (Exception ex)
            {
                DBAccessor.RollbackTransaction();
                throw;
            }
        }
        /// <summary>
        /// Maps one result row to an AfterPayModel and leaves any property whose column is DBNull
        /// at its default. Every column except PlateNo is read without checking that it exists, so
        /// a query that omits one of them makes the indexer throw.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            try
            {
                AfterPayModel model = new AfterPayModel();
                if (row["AutoId"] != DBNull.Value)
                {
                    // AutoId and ParkInOutDataDetailAutoId are read as 64-bit values, while
                    // CardInOutID is read as 32-bit. A CardInOutID outside the Int32 range makes
                    // Convert throw.
                    model.AutoId = Convert.ToInt64(row["AutoId"]);
                }
                if (row["CardInOutID"] != DBNull.Value)
                {
                    model.CardInOutID = Convert.ToInt32(row["CardInOutID"]);
                }

                // PlateNo is read only when the column is present, because it comes from the join
                // in GetAfterPayHistoryList and not from the history table itself.
                if (row.Table.Columns.Contains("PlateNo") && row["PlateNo"] != DBNull.Value)
                {
                    model.PlateNo = row["PlateNo"].ToString();
                }

                if (row["ParkInOutDataDetailAutoId"] != DBNull.Value)
                {
                    model.ParkInOutDataDetailAutoId = Convert.ToInt64(row["ParkInOutDataDetailAutoId"]);
                }
                if (row["OrderNo"] != DBNull.Value)
                {
                    model.OrderNo = row["OrderNo"].ToString();
                }

                if (row["CreateTime"] != DBNull.Value)
                {
                    model.CreateTime = Convert.ToDateTime(row["CreateTime"]);
                }
                return model;

            }
            catch (Exception ex)
            {
                // The exception propagates unchanged, so one row that cannot be converted aborts
                // the whole Query call.
                throw;
            }
        }
    }
}
