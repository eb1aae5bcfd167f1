/*
 * Reads and writes platform payment statements in Park_PlatformPaymentStatement, locating rows by
 * OrderNo through the inherited DBAccessor. Each method first sizes a parameter set, then fills it
 * by index, then runs one statement. The index order must match the placeholders the SQL uses.
 * Reads pass this object as the row processor, so ProcessResultSet turns each DataRow into a
 * model. Empty dates are written as NULL, and ProcessResultSet leaves NULL columns at the model's
 * defaults. The MySql DAO derives from this class without overriding anything, so it runs the same
 * SQL.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using System.Data;
using tordenia.os.Pub.Operator;
using tordenia.os.Park.Car;
using tordenia.os.Park.Deal;

namespace tordenia.os.Park.Deal
{
    /// <summary>
    /// 平台-SqlServer缴费明细
    /// </summary>
    public class PlatformPaymentStatementDaoSqlServer : DaoBase, PlatformPaymentStatementDao, DBResultSetProcessor
    {
        /// <summary>
        /// 查询用SQL语句
        /// </summary>
        private const string SQL_GET = "SELECT * FROM Park_PlatformPaymentStatement WHERE OrderNo=@OrderNo";

        /// <summary>
        /// 插入用SQL语句
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO Park_PlatformPaymentStatement
                                                   (BussinessID,OrderNo,Amount,PayType,ChargeTime,LocalOrderNo,LocalAmount,LocalPayType,LocalChargeTime
                                                   ,LicensePlate,CardInId,InDate,OutDate,ParkTime,Aeceivable,Remark)
                                             VALUES
                                                   (@BussinessID,@OrderNo,@Amount,@PayType,@ChargeTime,@LocalOrderNo,@LocalAmount,@LocalPayType,@LocalChargeTime
                                                   ,@LicensePlate,@CardInId,@InDate,@OutDate,@ParkTime,@Aeceivable,@Remark)";

        /// <summary>
        /// 更新用查询语句
        /// </summary>
        private const string SQL_UPDATE = @"UPDATE Park_PlatformPaymentStatement
                                               SET BussinessID = @BussinessID
                                                  ,OrderNo = @OrderNo
                                                  ,Amount = @Amount
                                                  ,PayType = @PayType
                                                  ,ChargeTime = @ChargeTime
                                                  ,LocalOrderNo = @LocalOrderNo
                                                  ,LocalAmount = @LocalAmount
                                                  ,LocalPayType = @LocalPayType
                                                  ,LocalChargeTime = @LocalChargeTime
                                                  ,LicensePlate = @LicensePlate
                                                  ,CardInId = @CardInId
                                                  ,InDate = @InDate
                                                  ,OutDate = @OutDate
                                                  ,ParkTime = @ParkTime
                                                  ,Aeceivable = @Aeceivable
                                                  ,Remark = @Remark
                                             WHERE OrderNo = @OrderNo";


        /// <summary>
        /// 平台缴费明细是否已存在
        /// </summary>
        /// <param name="orderNo">账单号</param>
        /// <returns>是否已存在</returns>
        public bool ExistPlatformPaymentStatement(string orderNo)
        {
            // The parameter set is sized for the single @OrderNo parameter, which is then placed
            // at index 0.
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@OrderNo", orderNo);
            // A COUNT query answers existence without loading the row. A null or DBNull result is
            // treated as a count of 0.
            object result = DBAccessor.ExecuteScalar("SELECT COUNT(OrderNo) FROM Park_PlatformPaymentStatement WHERE OrderNo=@OrderNo");
            int cnt = (result == null || DBNull.Value == result) ? 0 : Convert.ToInt32(result);
            return cnt > 0;
        }


        /// <summary>
        /// 根据账单号获取平台缴费明细
        /// </summary>
        /// <param name="orderNo">账单号</param>
        /// <returns>平台缴费明细</returns>
        public PlatformPaymentStatementModel GetPlatformPaymentStatementByOrderNo(string orderNo)
        {
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@OrderNo", orderNo);

            // Passing this routes every returned row through ProcessResultSet. Only the first
            // model is returned, and null is returned when no row matches.
            List<PlatformPaymentStatementModel> list = DBAccessor.Query<PlatformPaymentStatementModel>(SQL_GET, this);
            return (list != null && list.Count > 0) ? list[0] : null;
        }

        /// <summary>
        /// 保存平台缴费明细
        /// </summary>
        /// <param name="model">平台缴费明细</param>
        /// <returns>true：保存成功  false：保存失败</returns>
        public bool AddPlatformPaymentStatement(PlatformPaymentStatementModel model)
        {
            // ix advances once per parameter, 16 in total, matching the 16 placeholders in
            // SQL_INSERT. Adding a column means changing both the count and the SQL.
            int ix = 0;
            DBAccessor.CreateParameters(16);
            DBAccessor.AddParameters(ix++, "@BussinessID", model.BussinessID);
            DBAccessor.AddParameters(ix++, "@OrderNo", model.OrderNo);
            DBAccessor.AddParameters(ix++, "@Amount", model.Amount);
            DBAccessor.AddParameters(ix++, "@PayType", model.PayType);
            // Both branches add exactly one parameter, so the indexes of the parameters after it
            // stay aligned. An empty date is stored as NULL rather than as its raw value.
            if (DateUtil.IsEmpty(model.ChargeTime))
            {
                DBAccessor.AddParameters(ix++, "@ChargeTime", null);
            }
            else
            {
                DBAccessor.AddParameters(ix++, "@ChargeTime", model.ChargeTime);
            }
            DBAccessor.AddParameters(ix++, "@LocalOrderNo", model.LocalOrderNo);
            DBAccessor.AddParameters(ix++, "@LocalAmount", model.LocalAmount);
            DBAccessor.AddParameters(ix++, "@LocalPayType", model.LocalPayType);
            if (DateUtil.IsEmpty(model.LocalChargeTime))
            {
                DBAccessor.AddParameters(ix++, "@LocalChargeTime", null);
            }
            else
            {
                DBAccessor.AddParameters(ix++, "@LocalChargeTime", model.LocalChargeTime);
            }
            DBAccessor.AddParameters(ix++, "@LicensePlate", model.LicensePlate);
            DBAccessor.AddParameters(ix++, "@CardInId", model.CardInId);
            if (DateUtil.IsEmpty(model.InDate))
            {
                DBAccessor.AddParameters(ix++, "@InDate", null);
            }
            else
            {
                DBAccessor.AddParameters(ix++, "@InDate", model.InDate);
            }
            if (DateUtil.IsEmpty(model.OutDate))
            {
                DBAccessor.AddParameters(ix++, "@OutDate", null);
            }
            else
            {
                DBAccessor.AddParameters(ix++, "@OutDate", model.OutDate);
            }
            DBAccessor.AddParameters(ix++, "@ParkTime", model.ParkTime);
            DBAccessor.AddParameters(ix++, "@Aeceivable", model.Aeceivable);
            DBAccessor.AddParameters(ix++, "@Remark", model.Remark);

            // Success means at least one row was inserted. Nothing here checks whether the OrderNo
            // already exists.
            int ret = DBAccessor.ExecuteNonQuery(SQL_INSERT);
            return ret > 0;
        }

        /// <summary>
        /// 更新平台缴费明细
        /// </summary>
        /// <param name="model">平台缴费明细</param>
        /// <returns>true：更新成功  false：更新失败</returns>
        public bool UpdatePlatformPaymentStatement(PlatformPaymentStatementModel model)
        {
            // The parameters are built the same way as in AddPlatformPaymentStatement. @OrderNo
            // serves both as the SET value and as the WHERE key, so the row is located by
            // model.OrderNo and keeps that number.
            int ix = 0;
            DBAccessor.CreateParameters(16);
            DBAccessor.AddParameters(ix++, "@BussinessID", model.BussinessID);
            DBAccessor.AddParameters(ix++, "@OrderNo", model.OrderNo);
            DBAccessor.AddParameters(ix++, "@Amount", model.Amount);
            DBAccessor.AddParameters(ix++, "@PayType", model.PayType);
            if (DateUtil.IsEmpty(model.ChargeTime))
            {
                DBAccessor.AddParameters(ix++, "@ChargeTime", null);
            }
            else
            {
                DBAccessor.AddParameters(ix++, "@ChargeTime", model.ChargeTime);
            }
            DBAccessor.AddParameters(ix++, "@LocalOrderNo", model.LocalOrderNo);
            DBAccessor.AddParameters(ix++, "@LocalAmount", model.LocalAmount);
            DBAccessor.AddParameters(ix++, "@LocalPayType", model.LocalPayType);
            // Each empty date is sent as NULL, clearing any stored value, because every column is
            // overwritten.
            if (DateUtil.IsEmpty(model.LocalChargeTime))
            {
                DBAccessor.AddParameters(ix++, "@LocalChargeTime", null);
            }
            else
            {
                DBAccessor.AddParameters(ix++, "@LocalChargeTime", model.LocalChargeTime);
            }
            DBAccessor.AddParameters(ix++, "@LicensePlate", model.LicensePlate);
            DBAccessor.AddParameters(ix++, "@CardInId", model.CardInId);
            if (DateUtil.IsEmpty(model.InDate))
            {
                DBAccessor.AddParameters(ix++, "@InDate", null);
            }
            else
            {
                DBAccessor.AddParameters(ix++, "@InDate", model.InDate);
            }
            if (DateUtil.IsEmpty(model.OutDate))
            {
                DBAccessor.AddParameters(ix++, "@OutDate", null);
            }
            else
            {
                DBAccessor.AddParameters(ix++, "@OutDate", model.OutDate);
            }
            DBAccessor.AddParameters(ix++, "@ParkTime", model.ParkTime);
            DBAccessor.AddParameters(ix++, "@Aeceivable", model.Aeceivable);
            DBAccessor.AddParameters(ix++, "@Remark", model.Remark);

            // Returns false when no row has this OrderNo, because the update does not insert.
            // ExistPlatformPaymentStatement lets a caller choose between this method and
            // AddPlatformPaymentStatement.
            int ret = DBAccessor.ExecuteNonQuery(SQL_UPDATE);
            return ret > 0;
        }

        /// <summary>
        /// 从数据表取得数据
        /// 
        /// 可以不定义返回类，如果使用非强类型方式进行返回、可以返回DataRow来获取数据
        /// </summary>
        /// <param name="row">数据行</param>
        /// <returns>数据</returns>
        public object ProcessResultSet(DataRow row)
        {
            // Columns with nullable meaning are checked for DBNull and left at the model's default
            // when null. String columns go through Convert.ToString, which turns DBNull into "",
            // so a NULL Remark reads back as "".
            PlatformPaymentStatementModel item = new PlatformPaymentStatementModel();
            // AutoID is read from the row even though neither SQL_INSERT nor SQL_UPDATE writes it.
            if (DBNull.Value != row["AutoID"]) item.AutoID = Convert.ToInt64(row["AutoID"]);
            item.BussinessID = Convert.ToString(row["BussinessID"]);
            item.OrderNo = Convert.ToString(row["OrderNo"]);
            if (DBNull.Value != row["Amount"]) item.Amount = Convert.ToDecimal(row["Amount"]);
            if (DBNull.Value != row["PayType"]) item.PayType = Convert.ToInt32(row["PayType"]);
            if (DBNull.Value != row["ChargeTime"]) item.ChargeTime = Convert.ToDateTime(row["ChargeTime"]);
            item.LocalOrderNo = Convert.ToString(row["LocalOrderNo"]);
            if (DBNull.Value != row["LocalAmount"]) item.LocalAmount = Convert.ToDecimal(row["LocalAmount"]);
            if (DBNull.Value != row["LocalPayType"]) item.LocalPayType = Convert.ToInt32(row["LocalPayType"]);
            if (DBNull.Value != row["LocalChargeTime"]) item.LocalChargeTime = Convert.ToDateTime(row["LocalChargeTime"]);
            item.LicensePlate = Convert.ToString(row["LicensePlate"]);
            if (DBNull.Value != row["CardInId"]) item.CardInId = Convert.ToInt64(row["CardInId"]);
            if (DBNull.Value != row["InDate"]) item.InDate = Convert.ToDateTime(row["InDate"]);
            if (DBNull.Value != row["OutDate"]) item.OutDate = Convert.ToDateTime(row["OutDate"]);
            if (DBNull.Value != row["ParkTime"]) item.ParkTime = Convert.ToInt32(row["ParkTime"]);
            if (DBNull.Value != row["Aeceivable"]) item.Aeceivable = Convert.ToDecimal(row["Aeceivable"]);
            item.Remark = Convert.ToString(row["Remark"]);

            return item;
        }

    }
}
