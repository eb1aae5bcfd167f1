/*
 * Reads and writes rows of the Park_PlatformBill table, keyed by order number, through the
 * inherited DBAccessor. Each method calls CreateParameters with its exact parameter count, fills
 * the slots by index, then runs one statement, so that create-fill-execute order must be kept
 * within a method. For reads, the class passes itself to Query as the row processor, and
 * ProcessResultSet turns each DataRow into a PlatformBillModel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.Park.Deal
{
    public class PlatformBillDaoSqlServer : DaoBase, PlatformBillDao, DBResultSetProcessor
    {
        #region SQL

        /// <summary>
        /// Returns all columns, which ProcessResultSet reads by name, so each column it reads must
        /// exist in the table.
        /// </summary>
        private const string SQL_GET = "SELECT * FROM Park_PlatformBill WHERE OrderNo=@OrderNo";

        private const string SQL_EXIST = "SELECT COUNT(OrderNo) FROM Park_PlatformBill WHERE OrderNo=@OrderNo";

        private const string SQL_INSERT =
            @"INSERT INTO Park_PlatformBill
                                                   (OrderNo,Amount,PayType,ChargeTime,BillID,LicensePlate)
                                             VALUES
                                                   (@OrderNo,@Amount,@PayType,@ChargeTime,@BillID,@LicensePlate)";

        /// <summary>
        /// OrderNo is both set and matched, so it keeps its value; the statement only changes the
        /// other five columns of rows with that order number.
        /// </summary>
        private const string SQL_UPDATE =
            @"UPDATE Park_PlatformBill
                                               SET OrderNo = @OrderNo
                                                  ,Amount = @Amount
                                                  ,PayType = @PayType
                                                  ,ChargeTime = @ChargeTime
                                                  ,BillID = @BillID
                                                  ,LicensePlate = @LicensePlate
                                             WHERE OrderNo = @OrderNo";

        #endregion SQL

        #region PlatformBillDao 成员

        /// <summary>
        /// <remarks>
        /// 是否存在票据
        /// </remarks>
        /// </summary>
        public bool ExistPlatformBill(string orderNo)
        {
            this.DBAccessor.CreateParameters(1);

            // A null order number is sent as an empty string, so the lookup still runs and simply
            // counts rows with an empty OrderNo.
            this.DBAccessor.AddParameters(0, "@OrderNo", orderNo ?? string.Empty);

            object ret = DBAccessor.ExecuteScalar(SQL_EXIST);

            // A null or DBNull scalar is treated as zero; for example, a COUNT of 2 gives count 2
            // and the method returns true.
            int count = (ret == null || System.DBNull.Value == ret) ? 0 : Convert.ToInt32(ret);

            return count > 0;
        }

        /// <summary>
        /// <remarks>
        /// 根据订单号获取平台票据信息
        /// </remarks>
        /// </summary>
        public PlatformBillModel GetPlatformBillByOrderNo(string orderNo)
        {
            this.DBAccessor.CreateParameters(1);

            this.DBAccessor.AddParameters(0, "@OrderNo", orderNo);

            List<PlatformBillModel> ret = this.DBAccessor.Query<PlatformBillModel>(SQL_GET, this, 0);

            // Only the first mapped row is returned; an empty or null list gives null.
            return (ret != null && ret.Count > 0) ? ret[0] : null;
        }

        /// <summary>
        /// <remarks>
        /// 增加平台票据
        /// </remarks>
        /// </summary>
        public bool AddPlatformBill(PlatformBillModel model)
        {
            // The running index must match the six-slot parameter list and the statement's
            // placeholders; adding a column means raising the count passed to CreateParameters.
            int index = 0;

            this.DBAccessor.CreateParameters(6);

            this.DBAccessor.AddParameters(index++, "@OrderNo", model.OrderNo);
            this.DBAccessor.AddParameters(index++, "@Amount", model.Amount);
            this.DBAccessor.AddParameters(index++, "@PayType", model.PayType);
            this.DBAccessor.AddParameters(index++, "@ChargeTime", model.ChargeTime);
            this.DBAccessor.AddParameters(index++, "@BillID", model.BillID);
            this.DBAccessor.AddParameters(index++, "@LicensePlate", model.LicensePlate);

            int ret = this.DBAccessor.ExecuteNonQuery(SQL_INSERT);

            // The result is true when at least one row was inserted.
            return ret > 0;
        }

        /// <summary>
        /// <remarks>
        /// 更新平台票据
        /// </remarks>
        /// </summary>
        public bool UpdatePlatformBill(PlatformBillModel model)
        {
            int index = 0;

            this.DBAccessor.CreateParameters(6);

            this.DBAccessor.AddParameters(index++, "@OrderNo", model.OrderNo);
            this.DBAccessor.AddParameters(index++, "@Amount", model.Amount);
            this.DBAccessor.AddParameters(index++, "@PayType", model.PayType);
            this.DBAccessor.AddParameters(index++, "@ChargeTime", model.ChargeTime);
            this.DBAccessor.AddParameters(index++, "@BillID", model.BillID);
            this.DBAccessor.AddParameters(index++, "@LicensePlate", model.LicensePlate);

            // If no row has the model's OrderNo, no rows are affected and the method returns
            // false, without inserting anything.
            int ret = this.DBAccessor.ExecuteNonQuery(SQL_UPDATE);

            return ret > 0;
        }

        #endregion PlatformBillDao 成员

        #region DBResultSetProcessor 成员

        /// <summary>
        /// <remarks>
        /// 用于处理数据库返回结果的方法
        /// </remarks>
        /// </summary>
        /// <param name="row">数据库返回的一行数据</param>
        /// <returns>处理完的结果,以对象形式返回</returns>
        public object ProcessResultSet(DataRow row)
        {
            // Called once per row returned by Query in GetPlatformBillByOrderNo.
            PlatformBillModel BillInfo = new PlatformBillModel();

            // Nullable numeric and date columns are checked for DBNull first, because the Convert
            // methods cannot convert DBNull to these types. Skipped fields keep the model's
            // defaults.
            if (System.DBNull.Value != row["AutoID"])
            {
                BillInfo.AutoID = Convert.ToInt64(row["AutoID"]);
            }

            // Convert.ToString turns DBNull into an empty string, so null OrderNo, BillID and
            // LicensePlate values come back as "" rather than null.
            BillInfo.OrderNo = Convert.ToString(row["OrderNo"]);

            if (System.DBNull.Value != row["Amount"])
            {
                BillInfo.Amount = Convert.ToDecimal(row["Amount"]);
            }

            if (System.DBNull.Value != row["PayType"])
            {
                BillInfo.PayType = Convert.ToInt32(row["PayType"]);
            }

            if (System.DBNull.Value != row["ChargeTime"])
            {
                BillInfo.ChargeTime = Convert.ToDateTime(row["ChargeTime"]);
            }

            BillInfo.BillID = Convert.ToString(row["BillID"]);

            BillInfo.LicensePlate = Convert.ToString(row["LicensePlate"]);

            return BillInfo;
        }

        #endregion DBResultSetProcessor 成员
    }
}
