/*
 * Runs the inherited order DAO's write paths through hand-built SQL on the same DBAccessor.
 * Paying, cancelling, submitting and updating an order all follow one pattern: copy the Pay_Order
 * row into Pay_OrderHistory, delete it from Pay_Order, then update the history row's status and
 * trade fields. One parameter set serves all three statements, so CreateParameters must come
 * before them and ClearParameters after. Pay and CancelPay then rebuild the parameters and call
 * the Post_ParkingCharge2 stored procedure. TransferOrders marks a month of paid history rows as
 * transferred and stamps settlement figures on them.
 */
using System;
using System.Data;
using System.Text;

using tordenia.os.Common;
using tordenia.os.Util;
using tordenia.os.WSProxy;
using log4net;
using Newtonsoft.Json;

namespace tordenia.os.Park.Order
{
    public class OrderDaoMySql : OrderDaoSqlServer
    {
        /// <summary>
        /// Works as an upsert: the update statement runs first, and a new row is inserted only when
        /// the update matched no rows. The return value is the affected-row count of whichever
        /// statement ran last.
        /// </summary>
        public override int InsertOrder(OrderModel order)
        {
            // Fills in a creation time when none is set, so both the update SQL and the insert SQL
            // carry a timestamp.
            if (DateUtil.IsEmpty(order.CDateTime))
                order.CDateTime = DateTime.Now;

            String sql = this.GetUpdateSql(order);
            int result = DBAccessor.ExecuteNonQuery(sql);

            if (result == 0)
            {
                sql = this.GetInsertSql(order);
                result = DBAccessor.ExecuteNonQuery(sql);
            }

            return result;
        }

        /// <summary>
        /// The return value is the stored procedure's result, not the row count of the history
        /// update.
        /// </summary>
        public override int Pay(OrderModel order)
        {
            // @OrderNo and @TradeNo stay bound across the three statements below until
            // ClearParameters; a null number or trade number is bound as "".
            DBAccessor.CreateParameters(2);
            DBAccessor.AddParameters(0, "@OrderNo", order.OrderNo ?? "");
            DBAccessor.AddParameters(1, "@TradeNo", order.TradeNo ?? "");

            // The placeholders are swapped in the format string, so the text still reads
            // SQL_INSERT_HISTORY followed by SQL_GET, the same order the other methods build.
            DBAccessor.ExecuteNonQuery(string.Format("{1} {0} WHERE OrderNo = @OrderNo",
                                          SQL_GET, SQL_INSERT_HISTORY));

            DBAccessor.ExecuteNonQuery("DELETE FROM Pay_Order WHERE OrderNo = @OrderNo");

            // Status, trade time, amount, discount and pay type are written as literals into the
            // SQL text; only the order number and trade number travel as parameters.
            DBAccessor.ExecuteNonQuery(string.Format("UPDATE Pay_OrderHistory SET Status={0}, Trade_No=@TradeNo, Trade_Time={1}, Amount={2}, PaymentPlatformDiscountMoney={3},PayType={4} WHERE OrderNo = @OrderNo",
                                          ((int)order.Status).ToString("D"), GetFieldValueSql(order.TradeTime), order.Amount, order.PaymentPlatformDiscountMoney, (int)order.PayType
                                          ));
            DBAccessor.ClearParameters();

            // The stored procedure gets a new parameter set, so the history parameters must be
            // cleared first.
            DBAccessor.CreateParameters(5);
            // When CardMaterial is 1 the card ID identifies the charge; for any other value the
            // bar code is sent instead.
            DBAccessor.AddParameters(0, "@CardId", order.CardMaterial == 1 ? order.CardID : order.BarCode);
            DBAccessor.AddParameters(1, "@PostFlag", 2);
            DBAccessor.AddParameters(2, "@PayType", (int)order.PayType);
            DBAccessor.AddParameters(3, "@BusinessNumber", "");
            DBAccessor.AddParameters(4, "@POSNumber", "");
            return DBAccessor.ExecuteNonQuery(CommandType.StoredProcedure, "Post_ParkingCharge2");
        }

        /// <summary>
        /// Follows the same move-then-update pattern as Pay, but records PayCancel with the current
        /// time as trade time, and posts with PostFlag 0 where Pay uses 2.
        /// </summary>
        public override int CancelPay(PayType payType, string orderNo, string cardID)
        {
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@OrderNo", orderNo ?? "");

            DBAccessor.ExecuteNonQuery(string.Format("{0} {1} WHERE OrderNo = @OrderNo",
                                          SQL_INSERT_HISTORY, SQL_GET));

            DBAccessor.ExecuteNonQuery("DELETE FROM Pay_Order WHERE OrderNo = @OrderNo");

            DBAccessor.ExecuteNonQuery(string.Format("UPDATE Pay_OrderHistory SET Status={0}, Trade_Time={1} WHERE OrderNo = @OrderNo",
                                                                OrderStatus.PayCancel.ToString("D"), GetFieldValueSql(DateTime.Now)
                                          ));
            DBAccessor.ClearParameters();

            DBAccessor.CreateParameters(5);
            DBAccessor.AddParameters(0, "@CardId", cardID);
            DBAccessor.AddParameters(1, "@PostFlag", 0);
            DBAccessor.AddParameters(2, "@PayType", (int)payType);
            DBAccessor.AddParameters(3, "@BusinessNumber", "");
            DBAccessor.AddParameters(4, "@POSNumber", "");
            return DBAccessor.ExecuteNonQuery(CommandType.StoredProcedure, "Post_ParkingCharge2");
        }

        /// <summary>
        /// Unlike Pay, every statement here is also limited to the given AreaID, and the result is
        /// the history update's row count.
        /// </summary>
        public override int SubmitOrder(int areaId, PayType payType, String orderNo,
                                        Double aeceivable, Double amount,
                                        DateTime chargeStartTime, DateTime chargeEndTime,
                                        String tradeNo = "", DateTime? tradeTime = null, string workStationNo = "", int noticeResult = 0)
        {
            bool hasWorkStation = !string.IsNullOrEmpty(workStationNo);
            // The parameter count must match what gets added: 3 when a workstation number is
            // given, otherwise 2.
            DBAccessor.CreateParameters(hasWorkStation ? 3 : 2);
            DBAccessor.AddParameters(0, "@OrderNo", orderNo ?? "");
            DBAccessor.AddParameters(1, "@TradeNo", tradeNo ?? "");
            if (hasWorkStation)
            {
                DBAccessor.AddParameters(2, "@WorkstationNo", workStationNo);
            }

            DBAccessor.ExecuteNonQuery(string.Format("{0} {1} WHERE OrderNo = @OrderNo AND AreaID={2}",
                                          SQL_INSERT_HISTORY, SQL_GET, areaId));

            DBAccessor.ExecuteNonQuery(string.Format("DELETE FROM Pay_Order WHERE OrderNo = @OrderNo AND AreaID={0}",
                                          areaId));

            // Placeholders 8 and 9 add optional SET clauses: the workstation assignment only when
            // one was given, and the notice result plus a server-side getdate() time only when
            // noticeResult is non-zero; a null tradeTime is written as SQL null.
            int result = DBAccessor.ExecuteNonQuery(string.Format(@"UPDATE Pay_OrderHistory SET Status={0}, Trade_No=@TradeNo, Trade_Time={1}, Amount={2}, Aeceivable={3},
                         ChargeStartTime={4}, OutDate={5},PayType={6} {8} {9}
                   WHERE OrderNo = @OrderNo AND AreaID={7}", OrderStatus.Paid.ToString("D"),
                                           tradeTime == null ? "null" : GetFieldValueSql((DateTime)tradeTime),
                                           amount, aeceivable,
                                           GetFieldValueSql(chargeStartTime),
                                           GetFieldValueSql(chargeEndTime),
                                           (int)payType, areaId,
                                           hasWorkStation ? ",WorkstationNo=@WorkstationNo" : "",
                                           noticeResult == 0 ? "" : string.Format(",NoticeParkResult={0},NoticeParkTime=getdate()", noticeResult)));
            DBAccessor.ClearParameters();
            return result;
        }

        /// <summary>
        /// Uses the same area-scoped move as SubmitOrder but takes the new status from the caller
        /// and changes only status, trade number and trade time.
        /// </summary>
        public override int UpdateAndMoveOrder(int areaId, String orderNo, OrderStatus orderStatus, String tradeNo = "", DateTime? tradeTime = null)
        {
            DBAccessor.CreateParameters(2);
            DBAccessor.AddParameters(0, "@OrderNo", orderNo ?? "");
            DBAccessor.AddParameters(1, "@TradeNo", tradeNo ?? "");

            DBAccessor.ExecuteNonQuery(string.Format("{0} {1} WHERE OrderNo = @OrderNo AND AreaID={2}",
                                          SQL_INSERT_HISTORY, SQL_GET, areaId));

            DBAccessor.ExecuteNonQuery(string.Format("DELETE FROM Pay_Order WHERE OrderNo = @OrderNo AND AreaID={0}",
                                          areaId));

            int result = DBAccessor.ExecuteNonQuery(string.Format(@"UPDATE Pay_OrderHistory SET Status={0}, Trade_No=@TradeNo, Trade_Time={1}
                   WHERE OrderNo = @OrderNo AND AreaID={2}", orderStatus.ToString("D"),
                                           tradeTime == null ? "null" : GetFieldValueSql((DateTime)tradeTime), areaId));
            DBAccessor.ClearParameters();
            return result;

        }

        /// <summary>
        /// Moves the order to history within the area and marks it PayCancel, using the current
        /// time as trade time.
        /// </summary>
        public override int CancelOrder(int areaId, String orderNo)
        {
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@OrderNo", orderNo ?? "");

            DBAccessor.ExecuteNonQuery(string.Format("{0} {1} WHERE OrderNo = @OrderNo AND AreaID={2}",
                                          SQL_INSERT_HISTORY, SQL_GET, areaId));

            DBAccessor.ExecuteNonQuery(string.Format("DELETE FROM Pay_Order WHERE OrderNo = @OrderNo AND AreaID={0}",
                                          areaId));

            int result = DBAccessor.ExecuteNonQuery(string.Format(@"UPDATE Pay_OrderHistory SET Status={0}, Trade_Time={1} WHERE OrderNo = @OrderNo AND AreaID={2}",
                                                                OrderStatus.PayCancel.ToString("D"), GetFieldValueSql(DateTime.Now), areaId));
            DBAccessor.ClearParameters();
            return result;
        }

        /// <summary>
        /// Returns the number of history rows marked as transferred.
        /// </summary>
        public override int TransferOrders(String userId, int areaId, PayType payType, String yearMonth)
        {
            StringBuilder whereClassExtend = new StringBuilder();
            whereClassExtend.Append(" a.Status=").Append(OrderStatus.Paid.ToString("D"));
            // Any user other than "10000" is limited to the areas Cat_AreaParams lists for them;
            // @UserID is bound below in every case, even when this clause is absent.
            if (userId != "10000")
            {
                whereClassExtend.Append(" AND a.AreaID IN (SELECT AreaID FROM Cat_AreaParams WHERE UserID=@UserID)");

            }
            if (areaId > 0)
            {
                whereClassExtend.Append(" AND a.AreaID=").Append(areaId);
            }
            // PayType.ALL matches only the ALIPAY and Cash pay types, not every stored value.
            if (payType == PayType.ALL)
            {
                whereClassExtend.Append(string.Format(@" AND (a.PayType={0} OR a.PayType={1})", PayType.ALIPAY.ToString("D"), PayType.Cash.ToString("D")));
            }
            else
            {
                whereClassExtend.Append(" AND a.PayType=").Append(payType.ToString("D"));
            }

            // yearMonth must hold a four-digit year followed by the month; for month 12, AddMonths
            // carries endTime into January of the next year, and the half-open range excludes that
            // instant.
            int year = int.Parse(yearMonth.Substring(0, 4));
            int month = int.Parse(yearMonth.Substring(4));
            DateTime beginTime = new DateTime(year, month, 1);
            DateTime endTime = beginTime.AddMonths(1);

            DBAccessor.CreateParameters(4);
            DBAccessor.AddParameters(0, "@BeginTradeTime", beginTime);
            DBAccessor.AddParameters(1, "@EndTradeTime", endTime);
            DBAccessor.AddParameters(2, "@TransferTime", DateTime.Now);
            DBAccessor.AddParameters(3, "@UserID", userId ?? "");

            // Only rows not yet transferred and with a matching Cat_PaymentConfig entry for their
            // area and pay type are updated; the fee is the rate times the amount rounded to two
            // places, so rate 0.006 on amount 125 gives 0.75.
            String sql = string.Format(@"
                    UPDATE Pay_OrderHistory a 
                INNER JOIN Cat_PaymentConfig b ON a.AreaID=b.AreaID AND a.PayType=b.PaySystem
                       SET a.HasTransfered=1
                           ,a.TransferTime=@TransferTime
                           ,a.SettlementRate=b.SettlementRate
                           ,a.SettlementFee=ROUND(b.SettlementRate * a.Amount,2)
                     WHERE {0} 
                           AND a.Trade_Time>=@BeginTradeTime AND a.Trade_Time<@EndTradeTime AND (a.HasTransfered IS NULL OR a.HasTransfered=0)
                           AND a.AreaID=b.AreaID AND a.PayType=b.PaySystem", whereClassExtend.ToString());
            int result = DBAccessor.ExecuteNonQuery(sql);
            DBAccessor.ClearParameters();
            return result;
        }
    }
}
