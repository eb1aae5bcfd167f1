/*
 * Stores and reads parking payment orders in SQL Server. Live orders sit in Pay_Order and moved
 * ones in Pay_OrderHistory, and most lookups run the same SELECT over both tables joined with
 * UNION ALL. Rows become models through row processors: the class maps full order rows itself, and
 * nested classes map probe-list rows, monthly transfer rows (totalling as they go),
 * stored-procedure charge rows and wait-post rows. Moving an order is one batch that copies it
 * with INSERT ... SELECT, deletes it from Pay_Order and then updates the history copy.
 * Parameterised calls fill the shared DBAccessor parameter set before the statement runs, and the
 * yktType given at construction picks the wait table.
 */
using tordenia.os.Common;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace tordenia.os.Park.Order
{
    /// <summary>
    /// 订单数据操作实现类
    /// </summary>
    public class OrderDaoSqlServer : DaoBase, OrderDao, DBResultSetProcessor
    {
        #region SQL

        /// <summary>
        /// The column order here must match SQL_INSERT_HISTORY exactly, because Pay, CancelPay,
        /// SubmitOrder, UpdateAndMoveOrder and CancelOrder place the two texts side by side as
        /// INSERT ... SELECT, which pairs columns by position. Every column that ProcessResultSet
        /// reads by name must also stay in this list, or mapping a row will fail.
        /// </summary>
        protected const string SQL_GET = @"
            SELECT a.OrderNo, a.BarCode, a.VoucherType, a.CardInId, a.PayType, a.Aeceivable, a.Amount, a.Status, a.SourceFlag, a.InDate
                  ,a.SettlementRate,a.SettlementFee
                  ,a.OutDate, a.WorkstationNo, a.OperID, a.ChargeSeqNo, a.CardID, a.CardMaterial, a.CardNo, a.ScoreMoney, a.ShoppingMoney, a.DiscountMoney
                  ,a.PaymentPlatformDiscountMoney,a.Trade_No, a.Trade_Time, a.Alipay, a.LicensePlate, a.ChargeStartTime,a.CDateTime,a.ChargeType,a.Remark
                  ,a.IsGroupCharge,a.GroupID,a.NoticeParkResult,a.NoticeParkTime,a.AreaID,a.PayRequestSource,a.EInvoiceID,a.PayMonth,a.PayRequestNum,a.BeforeAmount,a.AfterAmount,a.PresentAmount,a.PurposeType
              FROM Pay_Order a";

        /// <summary>
        /// Used as the second branch of UNION ALL after SQL_GET, so it must keep the same number of
        /// columns, in the same order and with compatible types.
        /// </summary>
        private const string SQL_GET_HISTORY = @"
            SELECT a.OrderNo, a.BarCode, a.VoucherType,a.CardInId, a.PayType, a.Aeceivable, a.Amount, a.Status, a.SourceFlag, a.InDate
                  ,a.SettlementRate,a.SettlementFee
                  ,a.OutDate, a.WorkstationNo, a.OperID, a.ChargeSeqNo, a.CardID, a.CardMaterial, a.CardNo, a.ScoreMoney, a.ShoppingMoney, a.DiscountMoney
                  ,a.PaymentPlatformDiscountMoney,a.Trade_No, a.Trade_Time, a.Alipay, a.LicensePlate, a.ChargeStartTime,a.CDateTime,a.ChargeType,a.Remark
                  ,a.IsGroupCharge,a.GroupID,a.NoticeParkResult,a.NoticeParkTime,a.AreaID,a.PayRequestSource,a.EInvoiceID,a.PayMonth,a.PayRequestNum,a.BeforeAmount,a.AfterAmount,a.PresentAmount,a.PurposeType
              FROM Pay_OrderHistory a";

        /// <summary>
        /// 探针SQL--简单
        /// </summary>
        protected const string SQL_GET_SIMPLE = @"
            SELECT a.OrderNo,a.Amount,a.Status,a.Trade_Time,a.BarCode,a.AreaID,a.EInvoiceID,a.PresentAmount,a.BeforeAmount,a.AfterAmount
                  ,b.AreaName
                  ,c.Status as EInvoiceStatus
                  ,d.Account as EInvoiceAccount,a.PayType
              FROM Pay_Order a
         LEFT JOIN Cat_AreaParams b
                ON a.AreaID=b.AreaID
         LEFT JOIN Pay_EInvoice c
                ON a.EInvoiceID=c.EInvoiceID
         LEFT JOIN Pay_EInvoiceAccount d
                ON a.AreaID=d.AreaID";

        /// <summary>
        /// 探针SQL-简单
        /// </summary>
        protected const string SQL_GET_SIMPLE_HISTORY = @"
            SELECT a.OrderNo,a.Amount,a.Status,a.Trade_Time,a.BarCode,a.AreaID,a.EInvoiceID,a.PresentAmount,a.BeforeAmount,a.AfterAmount
                  ,b.AreaName
                  ,c.Status as EInvoiceStatus
                  ,d.Account as EInvoiceAccount,a.PayType
              FROM Pay_OrderHistory a
         LEFT JOIN Cat_AreaParams b
                ON a.AreaID=b.AreaID
         LEFT JOIN Pay_EInvoice c
                ON a.EInvoiceID=c.EInvoiceID
         LEFT JOIN Pay_EInvoiceAccount d
                ON a.AreaID=d.AreaID";

        /// <summary>
        /// Has no FROM clause: GetOrderListWithFormat appends "FROM (current UNION ALL history) a",
        /// so the alias a here refers to that derived table. RowNum numbers the combined rows
        /// newest Trade_Time first, with ties broken by OrderNo descending.
        /// </summary>
        private const string SQL_GET_WITH_ROWNUM = @"
                SELECT (ROW_NUMBER() OVER(ORDER BY a.Trade_Time DESC,a.orderNo DESC)) AS RowNum
                  ,a.OrderNo, a.BarCode, a.VoucherType, a.CardInId, a.PayType, a.Aeceivable, a.Amount, a.Status, a.SourceFlag, a.InDate
                  ,a.SettlementRate,a.SettlementFee
                  ,a.OutDate, a.WorkstationNo, a.OperID, a.ChargeSeqNo, a.CardID, a.CardMaterial, a.CardNo, a.ScoreMoney, a.ShoppingMoney, a.DiscountMoney
                  ,a.PaymentPlatformDiscountMoney,a.Trade_No, a.Trade_Time, a.Alipay, a.LicensePlate, a.ChargeStartTime,a.CDateTime,a.ChargeType,a.Remark
                  ,a.IsGroupCharge,a.GroupID,a.NoticeParkResult,a.NoticeParkTime,a.AreaID,a.PayRequestSource,a.EInvoiceID,a.PayMonth,a.PayRequestNum,a.PresentAmount,a.BeforeAmount,a.AfterAmount,a.PurposeType";

        /// <summary>
        /// For rows already marked HasTransfered=1, the stored rate and fee are returned. Otherwise
        /// the current rate comes from Cat_PaymentConfig, matched on area and on PayType=PaySystem,
        /// and the fee is computed on the fly, e.g. rate 0.006 on Amount 25.00 gives
        /// ROUND(0.15,2)=0.15. Because of the LEFT JOIN, an order with no config row still appears,
        /// with a NULL rate and fee.
        /// </summary>
        private const string SQL_GET_TRANSFER = @"
            SELECT a.OrderNo, a.BarCode, a.Amount,a.Trade_Time,a.AreaID,a.HasTransfered,a.TransferTime
                   ,(CASE WHEN HasTransfered=1 THEN a.SettlementRate ELSE b.SettlementRate END) AS SettlementRate
                   ,(CASE WHEN HasTransfered=1 THEN a.SettlementFee ELSE ROUND(b.SettlementRate * a.Amount,2) END) AS SettlementFee
              FROM Pay_OrderHistory a
         LEFT JOIN Cat_PaymentConfig b
                ON a.AreaID=b.AreaID AND a.PayType=b.PaySystem";

        /// <summary>
        /// TOP 1 only picks the newest row because GetLastOrder appends its own ORDER BY Trade_Time
        /// DESC, orderNo DESC; on its own it returns an arbitrary row.
        /// </summary>
        private const string SQL_GET_LAST_HISTORY = @"
            SELECT TOP 1 OrderNo, BarCode, VoucherType, CardInId, PayType, Aeceivable, Amount, Status, SourceFlag, InDate
                  ,SettlementRate,SettlementFee
                  ,OutDate, WorkstationNo, OperID, ChargeSeqNo, CardID, CardMaterial, CardNo, ScoreMoney, ShoppingMoney, DiscountMoney
                  ,PaymentPlatformDiscountMoney,Trade_No, Trade_Time, Alipay, LicensePlate, ChargeStartTime,CDateTime,ChargeType,Remark
                  ,IsGroupCharge,GroupID,a.NoticeParkResult,a.NoticeParkTime,AreaID,PayRequestSource,EInvoiceID,PayMonth,PayRequestNum,PresentAmount,BeforeAmount,AfterAmount,PurposeType
              FROM Pay_OrderHistory a";

        /// <summary>
        /// Holds only the column header. GetInsertSql writes the same list inline and builds its
        /// VALUES in this order.
        /// </summary>
        private const string SQL_INSERT = @"
            INSERT INTO Pay_Order(OrderNo, BarCode, VoucherType, CardInId, PayType, Aeceivable, Amount, Status, SourceFlag, InDate
                  ,SettlementRate,SettlementFee
                  ,OutDate, WorkstationNo, OperID, ChargeSeqNo, CardID, CardMaterial, CardNo, ScoreMoney, ShoppingMoney, DiscountMoney
                  ,PaymentPlatformDiscountMoney,Trade_No, Trade_Time, Alipay, LicensePlate, ChargeStartTime,CDateTime,ChargeType,Remark
                  ,IsGroupCharge,GroupID,NoticeParkResult,NoticeParkTime,AreaID,PayRequestSource,EInvoiceID,PayMonth,PayRequestNum,BeforeAmount,AfterAmount,PresentAmount,PurposeType)";

        /// <summary>
        /// Column header for the INSERT ... SELECT moves; it is always followed directly by SQL_GET
        /// plus a WHERE on the order being moved.
        /// </summary>
        protected const string SQL_INSERT_HISTORY = @"
            INSERT INTO Pay_OrderHistory(OrderNo, BarCode, VoucherType, CardInId, PayType, Aeceivable, Amount, Status, SourceFlag, InDate
                  ,SettlementRate,SettlementFee
                  ,OutDate, WorkstationNo, OperID, ChargeSeqNo, CardID, CardMaterial, CardNo, ScoreMoney, ShoppingMoney, DiscountMoney
                  ,PaymentPlatformDiscountMoney,Trade_No, Trade_Time, Alipay, LicensePlate, ChargeStartTime,CDateTime,ChargeType,Remark
                  ,IsGroupCharge,GroupID,NoticeParkResult,NoticeParkTime,AreaID,PayRequestSource,EInvoiceID,PayMonth,PayRequestNum,BeforeAmount,AfterAmount,PresentAmount,PurposeType)";

        /// <summary>
        /// Composite format with slots {0} to {41}. Slots {0} and {26} are reused in the WHERE, so
        /// the row is found by OrderNo together with AreaID. Text slots are quoted in the template
        /// and all others are inserted bare, so GetUpdateSql must pass arguments in exactly this
        /// slot order. SettlementRate and SettlementFee are not in the SET list, so an update keeps
        /// their stored values.
        /// </summary>
        private const string SQL_UPDATE = @"
            UPDATE Pay_Order SET OrderNo='{0}', BarCode='{1}', VoucherType={2}, CardInId={3}, PayType={4}, Aeceivable={5}, Amount={6}, Status={7}, SourceFlag={8}, InDate={9}
                  ,OutDate={10}, WorkstationNo='{11}', OperID={12}, ChargeSeqNo={13}, CardID='{14}', CardMaterial={15}, CardNo='{16}', ScoreMoney={17}, ShoppingMoney={18}, DiscountMoney={19}
                  ,PaymentPlatformDiscountMoney={20}, Trade_No='{21}', Trade_Time={22}, Alipay='{23}', LicensePlate='{24}', ChargeStartTime={25},AreaID={26},PayRequestSource={27} 
                  ,ChargeType={28},Remark='{29}',IsGroupCharge={30},GroupID={31},CDateTime={32},EInvoiceID={33},PayMonth={34},PayRequestNum = {35},NoticeParkResult={36},NoticeParkTime={37},BeforeAmount = {38},AfterAmount = {39},PresentAmount = {40},PurposeType={41}
             WHERE OrderNo='{0}' AND AreaID={26};";

        #endregion

        #region Property

        /// <summary>
        /// 探针订单显示条数[默认50]
        /// </summary>
        private int SimpleOrderMaxRecord
        {
            // The configuration is read again on every access, so a changed value takes effect on
            // the next GetSimpleOrderList call.
            get
            {
                // A missing or empty setting falls straight through to the default of 50.
                if (!string.IsNullOrEmpty(Config.Get("SimpleOrderMaxRecord")))
                {
                    // A value that int.Parse rejects, such as "abc", is swallowed and also yields
                    // 50; a value of "20" limits the probe list to 20 rows.
                    try
                    {
                        return int.Parse(Config.Get("SimpleOrderMaxRecord"));
                    }
                    catch (Exception)
                    {
                    }
                }
                return 50;
            }
        }

        /// <summary>
        /// In GetWaitPost, "1" selects Park_WaitPost and "2" selects Park_InChargeTemp.
        /// PayResultStatusUpdateZenrerio checks only for "2" and sends every other value to
        /// Park_WaitPost.
        /// </summary>
        private string _yktType = "1";
        #endregion

        #region Ctor

        /// <summary>
        /// ctor
        /// </summary>
        public OrderDaoSqlServer()
        {
        }

        /// <summary>
        /// ctor
        /// </summary>
        public OrderDaoSqlServer(string yktType)
        {
            // Stored as given with no check; a value other than "1" or "2" leaves GetWaitPost
            // without a query text.
            this._yktType = yktType;
        }
        #endregion

        #region DBResultSetProcessor implements

        /// <summary>
        /// Maps one row of SQL_GET, SQL_GET_HISTORY, SQL_GET_WITH_ROWNUM or SQL_GET_LAST_HISTORY to
        /// an OrderModel; this object is passed as the processor to DBAccessor.Query. Nullable
        /// columns are checked against DBNull so the model keeps its defaults for NULLs. Text
        /// columns go through Convert.ToString, which turns DBNull into an empty string.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            var order = new OrderModel();

            order.OrderNo = Convert.ToString(row["OrderNo"]);
            order.BarCode = Convert.ToString(row["BarCode"]);
            if (DBNull.Value != row["VoucherType"])
            {
                order.VoucherType = Convert.ToInt32(row["VoucherType"]);
            }
            if (DBNull.Value != row["CardInId"])
            {
                order.CardInId = Convert.ToInt64(row["CardInId"]);
            }
            if (DBNull.Value != row["PayType"])
            {
                // The stored integer is cast to the enum without a range check, so an unknown code
                // becomes an unnamed enum value rather than an error.
                order.PayType = (PayType)Convert.ToInt32(row["PayType"]);
            }
            if (DBNull.Value != row["Aeceivable"])
            {
                // The database column is spelled Aeceivable; it maps to the model's Receivable
                // property, and the insert and update builders write it back under the same column
                // name.
                order.Receivable = Convert.ToDecimal(row["Aeceivable"]);
            }
            if (DBNull.Value != row["Amount"])
            {
                order.Amount = Convert.ToDecimal(row["Amount"]);
            }
            if (DBNull.Value != row["SettlementRate"])
            {
                order.SettlementRate = Convert.ToDecimal(row["SettlementRate"]);
            }
            if (DBNull.Value != row["SettlementFee"])
            {
                order.SettlementFee = Convert.ToDecimal(row["SettlementFee"]);
            }
            if (DBNull.Value != row["Status"])
            {
                order.Status = (OrderStatus)Convert.ToInt32(row["Status"]);
            }
            if (DBNull.Value != row["SourceFlag"])
            {
                order.SourceFlag = Convert.ToInt32(row["SourceFlag"]);
            }
            if (DBNull.Value != row["PurposeType"])
            {
                order.PurposeType = Convert.ToInt32(row["PurposeType"]);
            }
            if (DBNull.Value != row["InDate"])
            {
                order.InDate = Convert.ToDateTime(row["InDate"]);
            }
            if (DBNull.Value != row["OutDate"])
            {
                order.OutDate = Convert.ToDateTime(row["OutDate"]);
            }
            // The queries select the column as WorkstationNo. The lookup still works because
            // DataRow column names are matched case-insensitively.
            order.WorkStationNo = Convert.ToString(row["WorkStationNo"]);
            if (DBNull.Value != row["OperID"])
            {
                order.OperID = Convert.ToInt32(row["OperID"]);
            }
            if (DBNull.Value != row["ChargeSeqNo"])
            {
                order.ChargeSeqNo = Convert.ToInt32(row["ChargeSeqNo"]);
            }
            order.CardID = Convert.ToString(row["CardID"]);
            if (DBNull.Value != row["CardMaterial"])
            {
                order.CardMaterial = Convert.ToInt32(row["CardMaterial"]);
            }
            order.CardNo = Convert.ToString(row["CardNo"]);
            if (DBNull.Value != row["ScoreMoney"])
            {
                order.ScoreMoney = Convert.ToDecimal(row["ScoreMoney"]);
            }
            if (DBNull.Value != row["ShoppingMoney"])
            {
                order.ShoppingMoney = Convert.ToDecimal(row["ShoppingMoney"]);
            }
            if (DBNull.Value != row["DiscountMoney"])
            {
                order.DiscountMoney = Convert.ToDecimal(row["DiscountMoney"]);
            }
            if (DBNull.Value != row["PaymentPlatformDiscountMoney"])
            {
                order.PaymentPlatformDiscountMoney = Convert.ToDecimal(row["PaymentPlatformDiscountMoney"]);
            }
            order.TradeNo = Convert.ToString(row["Trade_No"]);
            if (DBNull.Value != row["Trade_Time"])
            {
                order.TradeTime = Convert.ToDateTime(row["Trade_Time"]);
            }
            order.Alipay = Convert.ToString(row["Alipay"]);
            order.LicensePlate = Convert.ToString(row["LicensePlate"]);
            if (DBNull.Value != row["ChargeStartTime"])
            {
                order.ChargeStartTime = Convert.ToDateTime(row["ChargeStartTime"]);
            }
            if (DBNull.Value != row["CDateTime"])
            {
                order.CDateTime = Convert.ToDateTime(row["CDateTime"]);
            }

            if (DBNull.Value != row["AreaID"])
            {
                order.AreaID = Convert.ToInt32(row["AreaID"]);
            }

            if (DBNull.Value != row["PayRequestSource"])
            {
                order.PayRequestSource = Convert.ToInt32(row["PayRequestSource"]);
            }

            if (DBNull.Value != row["ChargeType"])
            {
                order.ChargeType = (ChargeType)Convert.ToInt32(row["ChargeType"]);
            }

            order.Remark = Convert.ToString(row["Remark"]);
            if (DBNull.Value != row["IsGroupCharge"])
            {
                order.IsGroupCharge = Convert.ToBoolean(row["IsGroupCharge"]);
            }
            if (DBNull.Value != row["GroupID"])
            {
                order.GroupID = Convert.ToInt32(row["GroupID"]);
            }
            if (DBNull.Value != row["NoticeParkResult"])
            {
                order.NoticeParkResult = Convert.ToInt32(row["NoticeParkResult"]);
            }
            if (DBNull.Value != row["NoticeParkTime"])
            {
                order.NoticeParkTime = Convert.ToDateTime(row["NoticeParkTime"]);
            }
            if (DBNull.Value != row["EInvoiceID"])
            {
                order.EInvoiceID = Convert.ToInt32(row["EInvoiceID"]);
            }
            if (DBNull.Value != row["PayMonth"])
            {
                order.PayMonth = Convert.ToInt32(row["PayMonth"]);
            }
            // A NULL request count is read as 1. GetOrderAndAddPayRequestNum then raises it to 2
            // and writes that value back.
            if (DBNull.Value != row["PayRequestNum"])
            {
                order.PayRequestNum = Convert.ToInt32(row["PayRequestNum"]);
            }
            else
            {
                order.PayRequestNum = 1;
            }

            if (DBNull.Value != row["PresentAmount"])
            {
                order.PresentAmount = Convert.ToDecimal(row["PresentAmount"]);
            }

            if (DBNull.Value != row["BeforeAmount"])
            {
                order.BeforeAmount = Convert.ToDecimal(row["BeforeAmount"]);
            }

            if (DBNull.Value != row["AfterAmount"])
            {
                order.AfterAmount = Convert.ToDecimal(row["AfterAmount"]);
            }
            return order;
        }

        /// <summary>
        /// Maps the probe queries SQL_GET_SIMPLE and SQL_GET_SIMPLE_HISTORY, including the joined
        /// AreaName, EInvoiceStatus and EInvoiceAccount columns. The account join is on AreaID
        /// alone, so an area with several account rows yields one row per account for the same
        /// order.
        /// </summary>
        class SimpleOrderDBResultSetProcessor : DBResultSetProcessor
        {
            public object ProcessResultSet(DataRow row)
            {
                var order = new SimpleOrderModel();
                order.OrderNo = Convert.ToString(row["OrderNo"]);
                if (DBNull.Value != row["Amount"])
                {
                    order.Amount = Convert.ToDecimal(row["Amount"]);
                }
                if (DBNull.Value != row["Status"])
                {
                    order.Status = (OrderStatus)Convert.ToInt32(row["Status"]);
                }
                if (DBNull.Value != row["Trade_Time"])
                {
                    order.TradeTime = Convert.ToDateTime(row["Trade_Time"]);
                }
                order.BarCode = Convert.ToString(row["BarCode"]);
                if (DBNull.Value != row["AreaID"])
                {
                    order.AreaID = Convert.ToInt32(row["AreaID"]);
                }
                if (DBNull.Value != row["AreaName"])
                {
                    order.AreaName = Convert.ToString(row["AreaName"]);
                }
                if (DBNull.Value != row["EInvoiceID"])
                {
                    order.EInvoiceID = Convert.ToInt32(row["EInvoiceID"]);
                }
                if (DBNull.Value != row["EInvoiceStatus"])
                {
                    order.EInvoiceStatus = Convert.ToInt32(row["EInvoiceStatus"]);
                }
                if (DBNull.Value != row["PayType"])
                {
                    order.PayType = (PayType)Convert.ToInt32(row["PayType"]);
                }

                // CanOpenEInvoice is set only when the order's area has a non-empty account (the
                // LEFT JOIN gives NULL when there is none) and the order status is
                // OrderPaycomplete. For example, a paid order in an area with no
                // Pay_EInvoiceAccount row keeps the model's default.
                if (DBNull.Value != row["EInvoiceAccount"] && Convert.ToString(row["EInvoiceAccount"]) != "" && order.Status == OrderStatus.OrderPaycomplete)
                {
                    order.CanOpenEInvoice = true;
                }
                return order;
            }
        }


        /// <summary>
        /// Keeps running totals while it maps rows, so one instance must serve exactly one query.
        /// GetTransferOrderList creates a fresh instance and reads the totals only after Query has
        /// returned.
        /// </summary>
        class TransferOrderDBResultSetProcessor : DBResultSetProcessor
        {
            private decimal _totalAmount = 0;
            private decimal _totalSettlementFee = 0;
            private decimal _transferedAmount = 0;

            public decimal TotalAmount
            {
                get { return _totalAmount; }
                set { _totalAmount = value; }
            }

            public decimal TotalSettlementFee
            {
                get { return _totalSettlementFee; }
                set { _totalSettlementFee = value; }
            }

            public decimal TransferedAmount
            {
                get { return _transferedAmount; }
                set { _transferedAmount = value; }
            }

            public object ProcessResultSet(DataRow row)
            {
                TransferOrderModel order = new TransferOrderModel();
                order.OrderNo = Convert.ToString(row["OrderNo"]);
                if (DBNull.Value != row["Amount"])
                {
                    order.Amount = Convert.ToDecimal(row["Amount"]);
                }
                if (DBNull.Value != row["Trade_Time"])
                {
                    order.TradeTime = Convert.ToDateTime(row["Trade_Time"]);
                }
                order.BarCode = Convert.ToString(row["BarCode"]);
                if (DBNull.Value != row["AreaID"])
                {
                    order.AreaID = Convert.ToInt32(row["AreaID"]);
                }
                if (DBNull.Value != row["HasTransfered"])
                {
                    order.HasTransfered = Convert.ToBoolean(row["HasTransfered"]);
                }
                if (DBNull.Value != row["TransferTime"])
                {
                    order.TransferTime = Convert.ToDateTime(row["TransferTime"]);
                }
                if (DBNull.Value != row["SettlementRate"])
                {
                    order.SettlementRate = Convert.ToDecimal(row["SettlementRate"]);
                }
                if (DBNull.Value != row["SettlementFee"])
                {
                    order.SettlementFee = Convert.ToDecimal(row["SettlementFee"]);
                }

                // Every row adds to both totals whether or not it has been transferred.
                TotalAmount += order.Amount;
                TotalSettlementFee += order.SettlementFee;

                // Only transferred rows add to TransferedAmount, net of their fee. Example: 100.00
                // transferred with fee 0.60, plus 50.00 untransferred with fee 0.30, gives
                // TotalAmount 150.00, TotalSettlementFee 0.90 and TransferedAmount 99.40.
                if (order.HasTransfered)
                {
                    TransferedAmount += (order.Amount - order.SettlementFee);
                }

                return order;
            }
        }
        #endregion
        /// <summary>
        /// Maps the result of the Calc_ParkingCharge2 stored procedure, whose columns are named
        /// differently from Pay_Order: CardID fills BarCode, InDateTime and OutDateTime fill the
        /// dates, and ScoreDiscount and ShoppingBillDiscount fill ScoreMoney and ShoppingMoney.
        /// </summary>
        class Calc_ParkingCharge2DBResultSetProcessor : DBResultSetProcessor
        {
            public object ProcessResultSet(DataRow row)
            {
                var order = new OrderModel();
                order.BarCode = Convert.ToString(row["CardID"]);


                if (DBNull.Value != row["CardInId"])
                {
                    order.CardInId = Convert.ToInt64(row["CardInId"]);
                }

                if (DBNull.Value != row["Aeceivable"])
                {
                    order.Receivable = Convert.ToDecimal(row["Aeceivable"]);
                }
                if (DBNull.Value != row["Amount"])
                {
                    order.Amount = Convert.ToDecimal(row["Amount"]);
                }
                // Status is set to the enum's zero value whatever the procedure returns, because
                // this row is a computed charge and not a stored order.
                order.Status = 0;
                if (DBNull.Value != row["InDateTime"])
                {
                    order.InDate = Convert.ToDateTime(row["InDateTime"]);
                }
                if (DBNull.Value != row["OutDateTime"])
                {
                    order.OutDate = Convert.ToDateTime(row["OutDateTime"]);
                }
                if (DBNull.Value != row["ChargeSeqNo"])
                {
                    order.ChargeSeqNo = Convert.ToInt32(row["ChargeSeqNo"]);
                }
                if (DBNull.Value != row["ScoreDiscount"])
                {
                    order.ScoreMoney = Convert.ToDecimal(row["ScoreDiscount"]);
                }
                if (DBNull.Value != row["ShoppingBillDiscount"])
                {
                    order.ShoppingMoney = Convert.ToDecimal(row["ShoppingBillDiscount"]);
                }

                return order;
            }
        }

        /// <summary>
        /// Maps rows built by GetWaitPost. In both of its query forms the key is aliased to OrderNo
        /// and AutoId to CalcID, so one mapper serves both tables.
        /// </summary>
        public class ZenrerioWaitPostDBResult : DBResultSetProcessor
        {
            public object ProcessResultSet(DataRow row)
            {
                var waitPost = new ZenrerioWaitPost();
                // CalcID is read without a DBNull check, so the query must return a non-null
                // AutoId or Convert.ToInt32 throws.
                waitPost.CalcID = Convert.ToInt32(row["CalcID"]);
                if (DBNull.Value != row["CalcType"])
                {
                    waitPost.CalcType = Convert.ToInt32(row["CalcType"]);
                }
                if (DBNull.Value != row["CardInId"])
                {
                    waitPost.CardInId = Convert.ToInt64(row["CardInId"]);
                }
                if (DBNull.Value != row["cardNo"])
                {
                    waitPost.CardNo = Convert.ToString(row["cardNo"]);
                }
                if (DBNull.Value != row["InDateTime"])
                {
                    waitPost.InDateTime = Convert.ToDateTime(row["InDateTime"]);
                }
                if (DBNull.Value != row["OutDateTime"])
                {
                    waitPost.OutDateTime = Convert.ToDateTime(row["OutDateTime"]);
                }
                if (DBNull.Value != row["ChargeDateTime"])
                {
                    waitPost.ChargeDateTime = Convert.ToDateTime(row["ChargeDateTime"]);
                }
                if (DBNull.Value != row["CardId"])
                {
                    waitPost.CardId = Convert.ToString(row["CardId"]);
                }
                if (DBNull.Value != row["OrderNo"])
                {
                    waitPost.OrderNo = Convert.ToString(row["OrderNo"]);
                }
                if (DBNull.Value != row["Amount"])
                {
                    waitPost.Amount = Convert.ToDecimal(row["Amount"]);
                }
                if (DBNull.Value != row["Aeceivable"])
                {
                    waitPost.Aeceivable = Convert.ToDecimal(row["Aeceivable"]);
                }
                return waitPost;
            }
        }
        #region interface implements
        /// <summary>
        /// Asks the Calc_ParkingCharge2 stored procedure to compute the current charge for a card,
        /// passing the current time as the exit time. It returns the first result row mapped to an
        /// OrderModel, or null when the procedure returns no rows.
        /// </summary>
        public OrderModel CalcOrderByCardID(PayType payType, string workStationNo, string cardID, CardMaterial cardMaterial)
        {
            // The procedure receives CtrlAddr -2 by default, -3 for WXPlus and -4 for AliPlus. For
            // those two pay types only, workStationNo is cut to its first 20 characters (a
            // 28-character value keeps 20) and must not be null.
            int CtrlAddr = -2;

            switch (payType)
            {
                case PayType.WXPlus:
                    CtrlAddr = -3;
                    workStationNo = workStationNo.Length > 20 ? workStationNo.Substring(0, 20) : workStationNo;
                    break;
                case PayType.AliPlus:
                    CtrlAddr = -4;
                    workStationNo = workStationNo.Length > 20 ? workStationNo.Substring(0, 20) : workStationNo;
                    break;

            }
            // Slots 0 to 10 are filled by index, so the count passed to CreateParameters must
            // equal the number of AddParameters calls.
            DBAccessor.CreateParameters(11);
            DBAccessor.AddParameters(0, "@CardId", cardID);
            DBAccessor.AddParameters(1, "@CarType", -1);
            DBAccessor.AddParameters(2, "@CardMaterial", (int)cardMaterial);
            DBAccessor.AddParameters(3, "@CtrlAddr", CtrlAddr);
            DBAccessor.AddParameters(4, "@CtrlNo", "");
            DBAccessor.AddParameters(5, "@AreaID", -1);
            // The exit time is sent as text produced by DateUtil.Format from the current local
            // time.
            DBAccessor.AddParameters(6, "@OutTime", DateUtil.Format(DateTime.Now));
            DBAccessor.AddParameters(7, "@OperID", -1);
            DBAccessor.AddParameters(8, "@WSNo", workStationNo);
            DBAccessor.AddParameters(9, "@StorageCardRepeat", 0);
            DBAccessor.AddParameters(10, "@ChargeFlag", 1);

            List<OrderModel> result = DBAccessor.Query<OrderModel>(CommandType.StoredProcedure, "Calc_ParkingCharge2", new Calc_ParkingCharge2DBResultSetProcessor());
            if (result == null || result.Count == 0)
            {
                return null;
            }
            else
            {
                return result[0];
            }
        }

        /// <summary>
        /// Takes MAX(OrderNo) from each table and sorts the two results descending; ExecuteScalar
        /// reads the first, so the larger one wins. SQL Server sorts NULL lowest, so an empty
        /// Pay_Order (MAX is NULL) still returns the history maximum. When both tables are empty
        /// the scalar is NULL and an empty string is returned.
        /// </summary>
        public string GetMaxOrderNo()
        {
            object resultVal = DBAccessor.ExecuteScalar(@"SELECT MAX(OrderNo) AS OrderNo FROM Pay_Order UNION ALL SELECT MAX(OrderNo) AS OrderNo FROM Pay_OrderHistory ORDER BY OrderNo DESC");

            return !(resultVal != null && DBNull.Value != resultVal) ? string.Empty : resultVal.ToString();
        }

        public string GetOrderNoByEinvoiceId(int areaId, long einvoiceId)
        {
            // UNION removes duplicates, and ExecuteScalar reads only the first row. If several
            // orders carry this e-invoice ID, which one is returned is not fixed, because there is
            // no ORDER BY.
            object resultVal = DBAccessor.ExecuteScalar(string.Format(@"select OrderNo from Pay_Order where EInvoiceID = {0} and areaId = {1} union  select OrderNo from Pay_OrderHistory where EInvoiceID = {0} and areaId = {1}", einvoiceId, areaId));
            return !(resultVal != null && DBNull.Value != resultVal) ? string.Empty : resultVal.ToString();
        }

        /// <summary>
        /// Counts paid orders in both tables, scoped by the caller's role. The built where text is
        /// substituted into both halves of the count union.
        /// </summary>
        public int GetParkPayCount(string userId, UserType userType)
        {
            string where = string.Empty;
            switch (userType)
            {
                // For this first group of roles, only orders whose WorkStationNo equals userId are
                // counted.
                case UserType.Cashier:
                case UserType.Lijiajun:
                case UserType.Captain:
                case UserType.Operations:
                case UserType.Conductor:
                case UserType.Commander:
                case UserType.Broadcast:
                case UserType.InvoiceMaster:
                case UserType.Admin:
                    where = string.Format("WHERE a.Status={0} AND a.WorkStationNo='{1}'", OrderStatus.OrderPaycomplete.ToString("D"), GetFieldValueSql(userId));
                    break;
                // For owner roles the text starts with ",Cat_AreaParams b", which turns "FROM
                // Pay_Order a" into a comma join. Orders are then counted by the areas this user
                // owns.
                case UserType.Owner:
                case UserType.CompanyOwner:
                    where = string.Format(",Cat_AreaParams b WHERE a.AreaID=b.AreaID AND a.Status={0} AND b.UserID='{1}'", OrderStatus.OrderPaycomplete.ToString("D"), GetFieldValueSql(userId));
                    break;
                // All and Yc count every paid order; any role not listed throws
                // ArgumentOutOfRangeException.
                case UserType.All:
                case UserType.Yc:
                    where = string.Format("WHERE a.Status={0}", OrderStatus.OrderPaycomplete.ToString("D"));
                    break;
                default:
                    throw new ArgumentOutOfRangeException("userType");
            }

            // The per-table counts are added, e.g. 7 current plus 120 history gives 127.
            string sql = string.Format(@"SELECT SUM(count) FROM (SELECT COUNT(1) AS count FROM Pay_Order a {0} UNION ALL SELECT COUNT(1) AS count FROM Pay_OrderHistory a {0}) AS tempPay_Order", where);
            object resultVal = DBAccessor.ExecuteScalar(sql);
            return !(resultVal != null && DBNull.Value != resultVal) ? 0 : int.Parse(resultVal.ToString());
        }

        public SimpleOrderModel GetSimpleOrder(int areaId, string orderNo)
        {
            // Looks up both tables by area and order number and returns the first mapped row, or
            // null when neither table has it.
            List<SimpleOrderModel> list = DBAccessor.Query<SimpleOrderModel>(string.Format(@"
                    {0} WHERE a.AreaID={2} AND a.OrderNo='{3}'
                    UNION ALL
                    {1} WHERE a.AreaID={2} AND a.OrderNo='{3}'", SQL_GET_SIMPLE, SQL_GET_SIMPLE_HISTORY, areaId, GetFieldValueSql(orderNo)), new SimpleOrderDBResultSetProcessor());
            return (list != null && list.Count != 0) ? list[0] : null;
        }

        /// <summary>
        /// 探针用订单列表
        /// </summary>
        /// <param name="workStationNo"></param>
        /// <returns></returns>
        public List<SimpleOrderModel> GetSimpleOrderList(string workStationNo)
        {
            // The union is wrapped as AA so that TOP and ORDER BY apply to the combined set and
            // not to one branch. It returns at most SimpleOrderMaxRecord (default 50) paid
            // PayCharge orders for the workstation, newest trade first.
            string sql = string.Format(@"SELECT TOP {5} AA.* FROM (
                    {0} WHERE (a.workStationNo = '{2}' ) AND a.Status = {3} AND a.ChargeType={4}
                    UNION ALL
                    {1} WHERE (a.workStationNo = '{2}' ) AND a.Status = {3} AND a.ChargeType={4}
                    ) AA ORDER BY AA.Trade_Time DESC,AA.orderNo DESC", SQL_GET_SIMPLE, SQL_GET_SIMPLE_HISTORY, GetFieldValueSql(workStationNo), OrderStatus.OrderPaycomplete.ToString("D"), ChargeType.PayCharge.ToString("D"), SimpleOrderMaxRecord);

            return DBAccessor.Query<SimpleOrderModel>(sql, new SimpleOrderDBResultSetProcessor());
        }

        /// <summary>
        /// 探针用订单列表
        /// </summary>
        /// <param name="workStationNo"></param>
        /// <returns></returns>
        public List<SimpleOrderModel> GetSimpleMCardOrderList(string workStationNo)
        {
            // No row limit here. The filter takes paid orders whose ChargeType is MCardCharge or
            // MCardQuery, and the trailing ORDER BY sorts the whole union.
            return DBAccessor.Query<SimpleOrderModel>(string.Format(@"
                    {0} WHERE a.workStationNo = '{2}' AND a.Status = {3} AND (a.ChargeType={4} or a.ChargeType = {5})
                    UNION ALL
                    {1} WHERE a.workStationNo = '{2}' AND a.Status = {3} AND (a.ChargeType={4} or a.ChargeType = {5}) ORDER BY a.Trade_Time DESC,a.orderNo DESC", SQL_GET_SIMPLE, SQL_GET_SIMPLE_HISTORY, GetFieldValueSql(workStationNo), OrderStatus.OrderPaycomplete.ToString("D"), ChargeType.MCardCharge.ToString("D"), ChargeType.MCardQuery.ToString("D")), new SimpleOrderDBResultSetProcessor());
        }

        /// <summary>
        /// 探针用S卡(储值卡)订单列表
        /// </summary>
        public List<SimpleOrderModel> GetSimpleSCardOrderList(string workStationNo)
        {
            // The workstation goes in as the @WorkStationNo parameter, with null sent as an empty
            // string. The parameters are cleared after the query so they do not carry over to the
            // next statement.
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@WorkStationNo", workStationNo ?? "");
            List<SimpleOrderModel> list = DBAccessor.Query<SimpleOrderModel>(string.Format(@"
                    {0} WHERE a.workStationNo = @WorkStationNo AND a.Status = {2} AND a.ChargeType={3}
                    UNION ALL
                    {1} WHERE a.workStationNo = @WorkStationNo AND a.Status = {2} AND a.ChargeType={3} ORDER BY a.Trade_Time DESC,a.orderNo DESC", SQL_GET_SIMPLE, SQL_GET_SIMPLE_HISTORY, OrderStatus.OrderPaycomplete.ToString("D"), ChargeType.SCardCharge.ToString("D")), new SimpleOrderDBResultSetProcessor());
            DBAccessor.ClearParameters();
            return list;
        }

        public List<SimpleOrderModel> GetSimpleOrderList(PayType payType, string workStationNo)
        {
            // Filters by pay type and workstation across both tables, with no ChargeType filter
            // and no row limit.
            return DBAccessor.Query<SimpleOrderModel>(string.Format(@"
                    {0} WHERE a.payType = {2} AND a.workStationNo = '{3}' AND a.Status = {4} 
                    UNION ALL
                    {1} WHERE a.payType = {2} AND a.workStationNo = '{3}' AND a.Status = {4} ORDER BY a.Trade_Time DESC,a.orderNo DESC", SQL_GET_SIMPLE, SQL_GET_SIMPLE_HISTORY, payType.ToString("D"), GetFieldValueSql(workStationNo), OrderStatus.OrderPaycomplete.ToString("D")), new SimpleOrderDBResultSetProcessor());
        }

        /// <summary>
        /// Builds the same filter that TransferOrders uses, so the report lists the rows that a
        /// transfer for the same inputs would mark. The two where builders must be kept in step.
        /// </summary>
        public TransferOrderSearchModel GetTransferOrderList(string userId, int areaId, PayType payType, string yearMonth, DBQueryFormat queryFormat)
        {
            StringBuilder where = new StringBuilder();
            where.Append(" a.Status=").Append(OrderStatus.OrderPaycomplete.ToString("D"));
            // Any userId other than "10000" limits the result to areas whose Cat_AreaParams.UserID
            // matches.
            if (userId != "10000")
            {
                where.Append(" AND a.AreaID IN (SELECT AreaID FROM Cat_AreaParams WHERE UserID='").Append(GetFieldValueSql(userId)).Append("')");
            }
            if (areaId > 0)
            {
                where.Append(" AND a.AreaID=").Append(areaId);
            }
            // PayType.Unknow stands for the two types AliPlus and WXPlus together; any other value
            // filters on that single type.
            if (payType == PayType.Unknow)
            {
                where.Append(string.Format(" AND (a.PayType={0} OR a.PayType={1})", PayType.AliPlus.ToString("D"), PayType.WXPlus.ToString("D")));
            }
            else
            {
                where.Append(" AND a.PayType=").Append(payType.ToString("D"));
            }
            TransferOrderSearchModel total = new TransferOrderSearchModel();
            // yearMonth is read as four digits of year followed by the month, and the range is
            // [first of that month, first of the next). AddMonths moves month 12 into January of
            // the following year. Non-numeric text makes int.Parse throw, and a month outside 1 to
            // 12 makes the DateTime constructor throw.
            int year = int.Parse(yearMonth.Substring(0, 4));
            int month = int.Parse(yearMonth.Substring(4));
            DateTime beginTradeTime = new DateTime(year, month, 1);
            DateTime endTradeTime = beginTradeTime.AddMonths(1);

            DBAccessor.CreateParameters(2);
            DBAccessor.AddParameters(0, "@BeginTradeTime", beginTradeTime);
            DBAccessor.AddParameters(1, "@EndTradeTime", endTradeTime);

            TransferOrderDBResultSetProcessor resultProc = new TransferOrderDBResultSetProcessor();

            string sql = string.Format(@"
                    {0} WHERE {1} AND a.Trade_Time>=@BeginTradeTime AND a.Trade_Time<@EndTradeTime ORDER BY a.Trade_Time DESC,a.orderNo DESC", SQL_GET_TRANSFER, where.ToString());
            // The processor adds up the totals while this query is mapped, so they are read only
            // after it returns.
            total.OrderList = DBAccessor.Query<TransferOrderModel>(sql, resultProc);
            total.TotalAmount = resultProc.TotalAmount;
            total.TotalSettlementFee = resultProc.TotalSettlementFee;
            total.TransferedAmount = resultProc.TransferedAmount;

            DBAccessor.ClearParameters();

            return total;
        }

        /// <summary>
        /// Inserts the order, or updates it when Pay_Order already has that OrderNo in that AreaID.
        /// History is not checked, so a moved order with the same number is inserted again as a new
        /// current row.
        /// </summary>
        public virtual int InsertOrder(OrderModel order)
        {
            //生成时间为空时插入当前时间
            if (DateUtil.IsEmpty(order.CDateTime))
            {
                // CDateTime is filled before both statements are built, so the insert and the
                // update carry the same value.
                order.CDateTime = DateTime.Now;
            }
            // GetInsertSql writes the current time into an empty ChargeStartTime on the order
            // object. GetUpdateSql, called next, then sees it filled, so both branches share one
            // value and the caller's object is changed.
            string sqlInsert = GetInsertSql(order);
            string sqlUpdate = GetUpdateSql(order);
            string sql = string.Format(@"IF EXISTS(SELECT orderno FROM pay_order WHERE orderno='{0}' AND areaid={1}) {2} else {3}", GetFieldValueSql(order.OrderNo), order.AreaID, sqlUpdate, sqlInsert);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Changes the status of a current order. Both refund-in-progress states are rejected with
        /// an exception before any SQL runs.
        /// </summary>
        public int UpdateOrderStatus(int parkId, string orderNo, OrderStatus status)
        {
            if (status == OrderStatus.OrderRefundIng || status == OrderStatus.OrderRefundFail)
            {
                throw new Exception("不能把订单状态改为退款中或退款失败");
            }
            // Every other status also stamps Trade_Time with the current time, while
            // OrderRefundComplete leaves the original payment time in place.
            string sqlWhere = string.Empty;
            // 退款成功不修改支付时间
            if (!(status == OrderStatus.OrderRefundComplete))
            {
                sqlWhere = string.Format(",Trade_Time={0}", GetFieldValueSql(DateTime.Now));
            }

            int returnValue = DBAccessor.ExecuteNonQuery(string.Format("UPDATE Pay_Order SET Status={0} {1} WHERE OrderNo='{2}' AND areaid={3}", status.ToString("D"), sqlWhere, GetFieldValueSql(orderNo), parkId));

            // A refund completion is applied to the history table as well, and the affected counts
            // are added. An order that exists only in history returns 0 + 1 = 1.
            if (status == OrderStatus.OrderRefundComplete)
            {
                returnValue += DBAccessor.ExecuteNonQuery(string.Format("UPDATE Pay_OrderHistory SET Status={0} {1} WHERE OrderNo='{2}' AND areaid={3}", status.ToString("D"), sqlWhere, GetFieldValueSql(orderNo), parkId));
            }
            return returnValue;
        }

        /// <summary>
        /// 更新云平台订单信息
        /// </summary>
        /// <param name="cardInId">停车CardInId</param>
        /// <param name="parkOrderNo">停车订单号</param>
        /// <param name="cloudOrderNo">云平台订单号</param>
        /// <param name="cloudPayTime">云平台支付完成时间</param>
        /// <param name="tempPayName">临停支付方式</param>
        /// <returns></returns>
        public bool UpdateCloudOrderInfo(long cardInId, string parkOrderNo, string cloudOrderNo, DateTime cloudPayTime, string tempPayName)
        {
            // Both tables are updated in one batch keyed only by OrderNo, so matching rows in any
            // area are changed. The time is written with millisecond precision, and the method
            // returns true when the batch reports more than zero affected rows.
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendFormat("UPDATE Pay_Order SET Trade_No ='{0}',Trade_Time='{1}' where OrderNo='{2}' ", GetFieldValueSql(cloudOrderNo), cloudPayTime.ToString("yyyy-MM-dd HH:mm:ss.fff"), GetFieldValueSql(parkOrderNo));
            sbSql.AppendFormat("UPDATE Pay_OrderHistory SET Trade_No ='{0}',Trade_Time='{1}' where OrderNo='{2}' ", GetFieldValueSql(cloudOrderNo), cloudPayTime.ToString("yyyy-MM-dd HH:mm:ss.fff"), GetFieldValueSql(parkOrderNo));
            var updRetVal = DBAccessor.ExecuteNonQuery(sbSql.ToString());

            var fRet = updRetVal > 0;
            return fRet;
        }

        /// <summary>
        /// 更新交易流水号
        /// </summary>
        /// <param name="parkId">云服平台ID</param>
        /// <param name="orderNo">订单编号</param>
        /// <param name="tradeNo">交易流水号</param>
        /// <returns>更新记录数</returns>
        public int UpdateTradeNo(int parkId, string orderNo, string tradeNo)
        {
            // The slots are used out of order: {0} is parkId, {1} the order number and {2} the
            // trade number. Only Pay_Order is updated.
            return DBAccessor.ExecuteNonQuery(string.Format("UPDATE Pay_Order SET Trade_No='{2}' WHERE OrderNo='{1}' AND areaid={0}", parkId, GetFieldValueSql(orderNo), GetFieldValueSql(tradeNo)));
        }

        /// <summary>
        /// 删除订单
        /// </summary>
        /// <param name="orderNo">订单号</param>
        /// <returns>删除记录数</returns>
        public int DeleteOrder(string orderNo)
        {
            // Deletes by order number alone, from Pay_Order only, across every area.
            return DBAccessor.ExecuteNonQuery(string.Format("DELETE FROM Pay_Order WHERE orderNo = '{0}'", GetFieldValueSql(orderNo)));
        }

        /// <summary>
        /// 送支付平台成功之后调用
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public virtual int Pay(OrderModel order)
        {
            // The batch runs in this order: copy the current row into history with INSERT ...
            // SELECT, delete it from Pay_Order, then write the payment result onto the history
            // copy. The copy must come first or the data is lost, and the update must follow the
            // copy to reach it. The statements match on OrderNo only, and the count from this
            // batch is discarded.
            DBAccessor.ExecuteNonQuery(string.Format(@"{7} {6} WHERE OrderNo = '{5}';
                  DELETE FROM Pay_Order WHERE OrderNo = '{5}';
                  UPDATE Pay_OrderHistory SET Status={0}, Trade_No='{1}', Trade_Time={2}, Amount={3}, PaymentPlatformDiscountMoney={4},PayType={8} WHERE OrderNo = '{5}';", order.Status.ToString("D"), GetFieldValueSql(order.TradeNo), GetFieldValueSql(order.TradeTime), order.Amount, order.PaymentPlatformDiscountMoney, GetFieldValueSql(order.OrderNo), SQL_GET, SQL_INSERT_HISTORY, (int)order.PayType));

            // Then reports to the Post_ParkingCharge2 procedure with PostFlag 2. The card
            // identifier sent is CardID when CardMaterial is 1 and BarCode otherwise. The method's
            // return value is the procedure call's count.
            DBAccessor.CreateParameters(5);
            DBAccessor.AddParameters(0, "@CardId", (order.CardMaterial == 1 ? order.CardID : order.BarCode));
            DBAccessor.AddParameters(1, "@PostFlag", 2);
            DBAccessor.AddParameters(2, "@PayType", (int)order.PayType);
            DBAccessor.AddParameters(3, "@BusinessNumber", "");
            DBAccessor.AddParameters(4, "@POSNumber", "");
            return DBAccessor.ExecuteNonQuery(CommandType.StoredProcedure, "Post_ParkingCharge2");
        }

        public virtual int CancelPay(PayType payType, string orderNo, string cardID)
        {
            // Same copy, delete and update sequence as Pay, but the history copy is marked
            // OrderCancel with the current time as Trade_Time.
            DBAccessor.ExecuteNonQuery(string.Format(@"{0} {1} WHERE OrderNo = '{2}';
                  DELETE FROM Pay_Order WHERE OrderNo = '{2}';
                  UPDATE Pay_OrderHistory SET Status={3}, Trade_Time={4} WHERE OrderNo = '{2}';", SQL_INSERT_HISTORY, SQL_GET, GetFieldValueSql(orderNo), OrderStatus.OrderCancel.ToString("D"), GetFieldValueSql(DateTime.Now)));

            // The cancellation is reported with PostFlag 0, using the cardID supplied by the
            // caller.
            DBAccessor.CreateParameters(5);
            DBAccessor.AddParameters(0, "@CardId", cardID);
            DBAccessor.AddParameters(1, "@PostFlag", 0);
            DBAccessor.AddParameters(2, "@PayType", (int)payType);
            DBAccessor.AddParameters(3, "@BusinessNumber", "");
            DBAccessor.AddParameters(4, "@POSNumber", "");
            return DBAccessor.ExecuteNonQuery(CommandType.StoredProcedure, "Post_ParkingCharge2");
        }

        /// <summary>
        /// 提交订单，用于支付金额为0时尝试提交。
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="payType"></param>
        /// <param name="orderNo"></param>
        /// <param name="aeceivable"></param>
        /// <param name="amount"></param>
        /// <param name="chargeStartTime"></param>
        /// <param name="chargeEndTime"></param>
        /// <param name="tradeNo"></param>
        /// <param name="tradeTime"></param>
        /// <param name="workStationNo"></param>
        /// <param name="noticeResult"></param>
        /// <returns></returns>
        public virtual int SubmitOrder(int areaId, PayType payType, string orderNo, double aeceivable, double amount, DateTime chargeStartTime, DateTime chargeEndTime, string tradeNo = "", DateTime? tradeTime = default(DateTime?), string workStationNo = "", int noticeResult = 0)
        {
            // Moves the order to history and marks it paid, with every statement scoped by both
            // OrderNo and AreaID. chargeEndTime is written to OutDate, and a null tradeTime writes
            // SQL NULL. Slot {12} adds WorkstationNo only when one is given, and {13} adds
            // NoticeParkResult with the server time only when noticeResult is non-zero. With ""
            // and 0, the SET list simply ends at PayType.
            return DBAccessor.ExecuteNonQuery(string.Format(@"{0} {1} WHERE OrderNo = '{2}' AND AreaID={11};
                  DELETE FROM Pay_Order WHERE OrderNo = '{2}' AND AreaID={11};
                  UPDATE Pay_OrderHistory SET Status={3}, Trade_No='{4}', Trade_Time={5}, Amount={6}, Aeceivable={7},
                         ChargeStartTime={8}, OutDate={9}, PayType={10} {12} {13}
                   WHERE OrderNo = '{2}' AND AreaID={11};",
                SQL_INSERT_HISTORY,
                SQL_GET,
                GetFieldValueSql(orderNo),
                OrderStatus.OrderPaycomplete.ToString("D"),
                GetFieldValueSql(tradeNo),
                tradeTime == null ? "null" : GetFieldValueSql(tradeTime.Value),
                amount,
                aeceivable,
                GetFieldValueSql(chargeStartTime),
                GetFieldValueSql(chargeEndTime),
                (int)payType,
                areaId,
                string.IsNullOrEmpty(workStationNo) ? "" : string.Format(",WorkstationNo='{0}'", GetFieldValueSql(workStationNo)),
                (noticeResult == 0) ? "" : string.Format(",NoticeParkResult={0},NoticeParkTime=getdate()", noticeResult)));
        }

        public virtual int UpdateAndMoveOrder(int areaId, string orderNo, OrderStatus orderStatus, string tradeNo = "", DateTime? tradeTime = default(DateTime?))
        {
            // Moves the order with the status given by the caller. With the defaults, Trade_No
            // becomes an empty string and Trade_Time becomes NULL.
            return DBAccessor.ExecuteNonQuery(string.Format(@"{0} {1} WHERE OrderNo = '{2}' AND AreaID={6};
                  DELETE FROM Pay_Order WHERE OrderNo = '{2}' AND AreaID={6};
                  UPDATE Pay_OrderHistory SET Status={3}, Trade_No='{4}', Trade_Time={5}
                   WHERE OrderNo = '{2}' AND AreaID={6};",
                SQL_INSERT_HISTORY,
                SQL_GET,
                GetFieldValueSql(orderNo),
                orderStatus.ToString("D"),
                GetFieldValueSql(tradeNo),
                tradeTime == null ? "null" : GetFieldValueSql(tradeTime.Value),
                areaId));
        }

        public int DeleteOrderByCardInId(long cardInId)
        {
            // Removes every current order linked to this CardInId; history rows are left as they
            // are.
            return DBAccessor.ExecuteNonQuery(string.Format(@"DELETE FROM Pay_Order WHERE CardInId = {0}", cardInId));
        }

        public virtual int CancelOrder(int areaId, string orderNo)
        {
            // Area-scoped form of the cancel move. It stamps the current time as Trade_Time and
            // makes no procedure call.
            return DBAccessor.ExecuteNonQuery(string.Format(@"{0} {1} WHERE OrderNo = '{2}' AND AreaID={5};
                  DELETE FROM Pay_Order WHERE OrderNo = '{2}' AND AreaID={5};
                  UPDATE Pay_OrderHistory SET Status={3}, Trade_Time={4} WHERE OrderNo = '{2}' AND AreaID={5};", SQL_INSERT_HISTORY, SQL_GET, GetFieldValueSql(orderNo), OrderStatus.OrderCancel.ToString("D"), GetFieldValueSql(DateTime.Now), areaId));
        }

        /// <summary>
        /// Marks the month's paid orders as transferred and stamps each with the configured rate
        /// and a fee rounded to 2 places. The filter is built exactly as in GetTransferOrderList.
        /// </summary>
        public virtual int TransferOrders(string userId, int areaId, PayType payType, string yearMonth)
        {
            StringBuilder where = new StringBuilder();
            where.Append(" a.Status=").Append(OrderStatus.OrderPaycomplete.ToString("D"));
            if (userId != "10000")
            {
                where.Append(" AND a.AreaID IN (SELECT AreaID FROM Cat_AreaParams WHERE UserID='").Append(GetFieldValueSql(userId)).Append("')");
            }
            if (areaId > 0)
            {
                where.Append(" AND a.AreaID=").Append(areaId);
            }
            if (payType == PayType.Unknow)
            {
                where.Append(string.Format(" AND (a.PayType={0} OR a.PayType={1})", PayType.AliPlus.ToString("D"), PayType.WXPlus.ToString("D")));
            }
            else
            {
                where.Append(" AND a.PayType=").Append(payType.ToString("D"));
            }
            int year = int.Parse(yearMonth.Substring(0, 4));
            int month = int.Parse(yearMonth.Substring(4));
            DateTime beginTradeTime = new DateTime(year, month, 1);
            DateTime endTradeTime = beginTradeTime.AddMonths(1);

            DBAccessor.CreateParameters(3);
            DBAccessor.AddParameters(0, "@BeginTradeTime", beginTradeTime);
            DBAccessor.AddParameters(1, "@EndTradeTime", endTradeTime);
            DBAccessor.AddParameters(2, "@TransferTime", DateTime.Now);

            // The ISNULL(...)<>1 test skips orders already transferred, so running the transfer
            // again does not restamp them. The inner join to Cat_PaymentConfig leaves orders with
            // no config row untouched, even though the report still lists them.
            string sql = string.Format(@"
                    UPDATE Pay_OrderHistory
                       SET HasTransfered=1
                           ,TransferTime=@TransferTime
                           ,SettlementRate=b.SettlementRate
                           ,SettlementFee=ROUND(b.SettlementRate * a.Amount,2)
                      FROM Pay_OrderHistory a,Cat_PaymentConfig b
                     WHERE {0} 
                           AND a.Trade_Time>=@BeginTradeTime AND a.Trade_Time<@EndTradeTime AND ISNULL(a.HasTransfered,0)<>1
                           AND a.AreaID=b.AreaID AND a.PayType=b.PaySystem", where.ToString());
            // Parameters are cleared after execution so @TransferTime and the date bounds do not
            // reach later statements.
            int val = DBAccessor.ExecuteNonQuery(sql);

            DBAccessor.ClearParameters();

            return val;
        }

        public virtual int UpdateUserID(int replacedUserId, int replaceUserId)
        {
            // Both IDs are written as quoted text, e.g. 12 and 34 give WorkStationNo='34' WHERE
            // WorkStationNo='12'. Only history rows are changed.
            string sql = string.Format(@"UPDATE Pay_OrderHistory SET WorkStationNo='{1}' WHERE WorkStationNo='{0}'", replacedUserId, replaceUserId);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        public virtual int UpdateEInvoiceID(int areaId, string orderNo, long einvoiceId)
        {
            // Both tables are updated, because the order may be current or already moved.
            return DBAccessor.ExecuteNonQuery(string.Format(@"UPDATE Pay_Order SET EInvoiceID={2} WHERE OrderNo='{1}' AND AreaID={0};UPDATE Pay_OrderHistory SET EInvoiceID={2} WHERE OrderNo='{1}' AND AreaID={0};", areaId, GetFieldValueSql(orderNo), einvoiceId));
        }

        public virtual int ClearEInvoiceID(long einvoiceId)
        {
            // Clears this e-invoice ID from every order in both tables, whatever the area or order
            // number.
            return DBAccessor.ExecuteNonQuery(string.Format(@"UPDATE Pay_Order SET EInvoiceID=null WHERE EInvoiceID={0};UPDATE Pay_OrderHistory SET EInvoiceID=null WHERE EInvoiceID={0};", einvoiceId));
        }

        /// <summary>
        /// 保存杭州城市大脑缴费结果回调信息
        /// </summary>
        /// <param name="payResult">杭州城市大脑缴费结果信息</param>
        /// <returns></returns>
        public int PayResultZenrerio(ZenrerioPayResultModel payResult)
        {
            // Inserts or updates the callback record keyed by billID, stamping CreateTime with the
            // server time on both branches. The four time and id fields go in as parameters, and
            // the time values are converted to text first. Any exception, including one from
            // execution, is swallowed and reported as 1; success returns 0.
            try
            {
                StringBuilder sbInsert = new StringBuilder();
                sbInsert.AppendFormat(@" IF NOT EXISTS(SELECT TOP 1 1 FROM Park_ZenrerioPayResult WHERE billID = '{1}')
INSERT Park_ZenrerioPayResult(plateNo,billID,billTime,shouldPay,payStatus,actualPay,dealTime,orderCode,paidType,payType,requestId,processStatus,requestTimestamp,CreateTime) 
VALUES('{0}','{1}',@BillTime,{2},{3},{4},@DealTime,'{5}',{6},{7},@RequestId,{8},@RequestTimestamp,getdate())
ELSE UPDATE Park_ZenrerioPayResult SET plateNo='{0}',billID='{1}',billTime=@BillTime,shouldPay={2},payStatus={3},actualPay={4},dealTime=@DealTime
,orderCode='{5}',paidType={6},payType= {7},requestId=@RequestId,processStatus={8},requestTimestamp=@RequestTimestamp,CreateTime = getdate()
WHERE billID = '{1}' "
               , GetFieldValueSql(payResult.plateNo), GetFieldValueSql(payResult.billID), payResult.shouldPay, payResult.payStatus
               , payResult.actualPay, GetFieldValueSql(payResult.orderCode), payResult.paidType, payResult.payType
               , payResult.processStatus);

                DBAccessor.CreateParameters(4);
                DBAccessor.AddParameters(0, "@BillTime", Convert.ToString(payResult.billTime));
                DBAccessor.AddParameters(1, "@DealTime", Convert.ToString(payResult.dealTime));
                DBAccessor.AddParameters(2, "@RequestId", payResult.requestId);
                DBAccessor.AddParameters(3, "@RequestTimestamp", Convert.ToString(payResult.requestTimestamp));
                try
                {
                    DBAccessor.ExecuteNonQuery(sbInsert.ToString());
                }
                finally
                {
                    // The finally block clears the parameters even when execution throws, before
                    // the outer catch turns the exception into 1.
                    DBAccessor.ClearParameters();
                }
            }
            catch (Exception)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// 更改杭州城市大脑已付款的停车记录支付状态
        /// </summary>
        /// <param name="payResult">杭州城市大脑支付结果</param>
        /// <returns></returns>
        public int PayResultStatusUpdateZenrerio(ZenrerioPayResultModel payResult)
        {
            // Writes actualPay as the new Amount on the waiting row keyed by billID. With yktType
            // "2" the key column is BillSn in Park_InChargeTemp; otherwise it is OrderNo in
            // Park_WaitPost. Returns 1 on any exception and 0 otherwise.
            try
            {
                StringBuilder sbInsert = new StringBuilder();
                if (_yktType == "2")
                {
                    sbInsert.AppendFormat("UPDATE Park_InChargeTemp SET Amount = {1} WHERE BillSn = '{0}' ", GetFieldValueSql(payResult.billID), payResult.actualPay);
                }
                else
                {
                    sbInsert.AppendFormat(" UPDATE Park_WaitPost SET Amount = {1} WHERE OrderNo = '{0}' ", GetFieldValueSql(payResult.billID), payResult.actualPay);
                }
                DBAccessor.ExecuteNonQuery(sbInsert.ToString());
            }
            catch (Exception)
            {
                return 1;
            }
            return 0;

        }

        /// <summary>
        /// 获取WaitPost数据
        /// </summary>
        /// <returns></returns>
        public ZenrerioWaitPost GetWaitPost(string orderNo)
        {
            // Stays empty when yktType is neither "1" nor "2", and that empty text is still passed
            // to Query.
            string sql = string.Empty;

            if (String.Equals(_yktType, "1"))
            {
                sql = string.Format(@"select top 1 CardInId,CardNo, CalcType,cardId,InDateTime,OutDateTime,ChargeDateTime,CardId,AutoId as CalcID, OrderNo,Amount,Aeceivable
                                                        from Park_WaitPost where orderNo='{0}'", GetFieldValueSql(orderNo));
            }
            else if (String.Equals(_yktType, "2"))
            {
                // BillSN is aliased to OrderNo so that ZenrerioWaitPostDBResult can read both
                // table forms by the same column names.
                sql = string.Format(@"select top 1 CardInId,CardNo, CalcType,cardId,InDateTime,OutDateTime,ChargeDateTime,CardId,AutoId as CalcID, BillSN as OrderNo,Amount,Aeceivable
                                                        from Park_InChargeTemp where BillSN='{0}'", GetFieldValueSql(orderNo));
            }

            List<ZenrerioWaitPost> result = DBAccessor.Query<ZenrerioWaitPost>(sql, new ZenrerioWaitPostDBResult());
            return (result != null && result.Count > 0) ? result[0] : null;
        }

        public bool ExistsEInvoiceID(int areaId, string orderNo)
        {
            // NULL IDs count as 0 and the rows from both tables are summed. A current row with
            // NULL and a history row with 57 give 57, which is true; no matching rows gives 0,
            // which is false.
            string sql = string.Format(@"select isnull(sum(EInvoiceID),0) from (
                  select isnull(EInvoiceID,0) EInvoiceID from Pay_Order WHERE OrderNo='{1}' AND AreaID={0} 
               union all
                  select isnull(EInvoiceID,0) EInvoiceID from Pay_OrderHistory WHERE OrderNo='{1}' AND AreaID={0}
                    ) aa", areaId, GetFieldValueSql(orderNo));
            object resultVal = DBAccessor.ExecuteScalar(sql);
            return resultVal != null && resultVal != DBNull.Value && (Convert.ToInt32(resultVal) > 0);
        }

        public List<OrderModel> GetFailedNoticeOrderList()
        {
            // Filters on the literal codes Status=1 and NoticeParkResult=2 in both tables, not on
            // enum members, so these numbers must match what is stored.
            return DBAccessor.Query<OrderModel>(string.Format(@"{0} WHERE Status=1 and NoticeParkResult=2 UNION ALL {1} WHERE Status=1 and NoticeParkResult=2", SQL_GET, SQL_GET_HISTORY), this);
        }

        public List<OrderModel> GetNeedAutoRefundList()
        {
            // Same shape as the failed-notice list, with NoticeParkResult=3.
            return DBAccessor.Query<OrderModel>(string.Format(@"{0} WHERE Status=1 and NoticeParkResult=3 UNION ALL {1} WHERE Status=1 and NoticeParkResult=3", SQL_GET, SQL_GET_HISTORY), this);
        }

        public List<OrderModel> GetNeedAutoOpenInvoiceList()
        {
            // Covers orders whose ChargeStartTime falls within the last 24 hours. Both bounds are
            // inserted through DateTime's default ToString, so SQL Server must be able to parse
            // the current culture's date format.
            return DBAccessor.Query<OrderModel>(string.Format(@"{0} WHERE Status=1 and NoticeParkResult=6 and ChargeStartTime <='{2}' and ChargeStartTime >= '{3}' UNION ALL {1} WHERE Status=1 and NoticeParkResult=6 and ChargeStartTime <='{2}' and ChargeStartTime >= '{3}'", SQL_GET, SQL_GET_HISTORY, DateTime.Now, DateTime.Now.AddDays(-1)), this);
        }

        public int UpdateNoticeResult(int areaId, string orderNo, int noticeResult)
        {
            // Both tables are updated, so the result is recorded wherever the order currently
            // sits.
            return DBAccessor.ExecuteNonQuery(string.Format(@"UPDATE Pay_Order SET NoticeParkResult={2},NoticeParkTime={3} WHERE OrderNo='{1}' AND AreaID={0};UPDATE Pay_OrderHistory SET NoticeParkResult={2},NoticeParkTime={3} WHERE OrderNo='{1}' AND AreaID={0};", areaId, GetFieldValueSql(orderNo), noticeResult, GetFieldValueSql(DateTime.Now)));
        }

        /// <summary>
        /// For each plate, gives openId as the workstation to orders with that BarCode whose
        /// workStationNo is NULL or empty, in both tables. The count is overwritten on each pass,
        /// so only the last plate's batch count is returned, and an empty list returns 0.
        /// </summary>
        public int SyncOrderByLicensePlate(string openId, List<string> lps)
        {
            int result = 0;
            foreach (string licensePlate in lps)
            {
                result = DBAccessor.ExecuteNonQuery(string.Format(@"update Pay_Order set workStationNo = '{0}' where BarCode = '{1}' and isnull(workStationNo,'') = '';update Pay_OrderHistory set workStationNo = '{0}' where BarCode = '{1}'  and isnull(workStationNo,'') = '';", GetFieldValueSql(openId), GetFieldValueSql(licensePlate)));
            }
            return result;
        }

        #endregion

        #region Protected

        /// <summary>
        /// 获取插入订单SQL
        /// </summary>
        /// <returns></returns>
        protected string GetInsertSql(OrderModel order)
        {
            // Builds the VALUES list in the exact column order of the INSERT at the end of this
            // method. Quoted text values go through GetFieldValueSql, and money values use the F2
            // format.
            StringBuilder valuesStr = new StringBuilder();
            valuesStr.Append("'").Append(GetFieldValueSql(order.OrderNo)).Append("',");
            valuesStr.Append("'").Append(GetFieldValueSql(order.BarCode)).Append("',");
            valuesStr.Append("").Append(order.VoucherType).Append(",");
            valuesStr.Append("").Append(order.CardInId).Append(",");
            valuesStr.Append("").Append(order.PayType.ToString("D")).Append(",");
            // F2 keeps two decimals, e.g. 12.5 becomes 12.50.
            valuesStr.Append("").Append(order.Receivable.ToString("F2")).Append(",");
            valuesStr.Append("").Append(order.Amount.ToString("F2")).Append(",");
            valuesStr.Append("").Append(order.Status.ToString("D")).Append(",");
            valuesStr.Append("").Append(order.SourceFlag).Append(",");
            // A date that DateUtil.IsEmpty reports as empty is written as NULL. ProcessResultSet
            // then skips it on read, so the model keeps its default.
            if (DateUtil.IsEmpty(order.InDate))
            {
                valuesStr.Append("null,");
            }
            else
            {
                valuesStr.Append(GetFieldValueSql(order.InDate)).Append(",");
            }

            // A zero rate or fee is stored as NULL rather than 0, so a real zero cannot be told
            // apart from "not set" after a read.
            if (order.SettlementRate == 0)
            {
                valuesStr.Append("null,");
            }
            else
            {
                valuesStr.Append(order.SettlementRate).Append(",");
            }

            if (order.SettlementFee == 0)
            {
                valuesStr.Append("null,");
            }
            else
            {
                valuesStr.Append(order.SettlementFee).Append(",");
            }


            if (DateUtil.IsEmpty(order.OutDate))
            {
                valuesStr.Append("null,");
            }
            else
            {
                valuesStr.Append(GetFieldValueSql(order.OutDate)).Append(",");
            }
            valuesStr.Append("'").Append(GetFieldValueSql(order.WorkStationNo)).Append("',");
            valuesStr.Append("").Append(order.OperID).Append(",");
            valuesStr.Append("").Append(order.ChargeSeqNo).Append(",");
            valuesStr.Append("'").Append(GetFieldValueSql(order.CardID)).Append("',");
            valuesStr.Append("").Append(order.CardMaterial).Append(",");
            valuesStr.Append("'").Append(GetFieldValueSql(order.CardNo)).Append("',");
            valuesStr.Append("").Append(order.ScoreMoney.ToString("F2")).Append(",");
            valuesStr.Append("").Append(order.ShoppingMoney.ToString("F2")).Append(",");
            valuesStr.Append("").Append(order.DiscountMoney.ToString("F2")).Append(",");
            valuesStr.Append("").Append(order.PaymentPlatformDiscountMoney.ToString("F2")).Append(",");
            valuesStr.Append("'").Append(GetFieldValueSql(order.TradeNo)).Append("',");
            if (DateUtil.IsEmpty(order.TradeTime))
            {
                valuesStr.Append("null,");
            }
            else
            {
                valuesStr.Append(GetFieldValueSql(order.TradeTime)).Append(",");
            }
            valuesStr.Append("'").Append(GetFieldValueSql(order.Alipay)).Append("',");
            valuesStr.Append("'").Append(GetFieldValueSql(order.LicensePlate)).Append("',");
            // The current time is written back onto the caller's order object, not just into the
            // SQL text.
            if (DateUtil.IsEmpty(order.ChargeStartTime))
            {
                order.ChargeStartTime = DateTime.Now; ;
            }
            valuesStr.Append(GetFieldValueSql(order.ChargeStartTime)).Append(",");
            // Written with no emptiness check; InsertOrder fills it beforehand.
            valuesStr.Append(GetFieldValueSql(order.CDateTime)).Append(",");
            valuesStr.Append("").Append(order.ChargeType.ToString("D")).Append(",");
            valuesStr.Append("'").Append(GetFieldValueSql(order.Remark)).Append("',");
            // The boolean is written as 1 or 0 for the bit column.
            valuesStr.Append("").Append(order.IsGroupCharge ? 1 : 0).Append(",");
            valuesStr.Append("").Append(order.GroupID).Append(",");
            valuesStr.Append("").Append(order.NoticeParkResult).Append(",");
            // Unlike the other dates, NoticeParkTime has no emptiness check and is always written
            // through GetFieldValueSql.
            valuesStr.Append("").Append(GetFieldValueSql(order.NoticeParkTime)).Append(",");
            valuesStr.Append("").Append(order.AreaID).Append(",");
            valuesStr.Append("").Append(order.PayRequestSource.ToString("D")).Append(",");
            valuesStr.Append("").Append(order.EInvoiceID).Append(",");
            valuesStr.Append("").Append(order.PayMonth).Append(",");
            valuesStr.Append("").Append(order.PayRequestNum).Append(",");
            // Zero Before and After amounts are stored as NULL, while a zero PresentAmount below
            // is stored as 0.
            if (order.BeforeAmount == 0)
            {
                valuesStr.Append("null,");
            }
            else
            {
                valuesStr.Append(order.BeforeAmount).Append(",");
            }

            if (order.AfterAmount == 0)
            {
                valuesStr.Append("null,");
            }
            else
            {
                valuesStr.Append(order.AfterAmount).Append(",");
            }

            if (order.PresentAmount == 0)
            {
                //赠送时间 0是正常时间不赠送
                valuesStr.Append("0,");
            }
            else
            {
                //赠送时间 0是正常时间不赠送 大于1为赠送时间 
                valuesStr.Append(order.PresentAmount).Append(",");
            }

            // This is the last value and has no trailing comma, so any new column must be added
            // before it or the separator moved.
            valuesStr.Append(order.PurposeType).Append("");

            // This column list repeats SQL_INSERT, and its order must match the values built above
            // one for one.
            return string.Format(@"
            INSERT INTO Pay_Order(OrderNo, BarCode, VoucherType, CardInId, PayType, Aeceivable, Amount, Status, SourceFlag, InDate
                  ,SettlementRate,SettlementFee
                  ,OutDate, WorkstationNo, OperID, ChargeSeqNo, CardID, CardMaterial, CardNo, ScoreMoney, ShoppingMoney, DiscountMoney
                  ,PaymentPlatformDiscountMoney,Trade_No, Trade_Time, Alipay, LicensePlate, ChargeStartTime,CDateTime,ChargeType,Remark
                  ,IsGroupCharge,GroupID,NoticeParkResult,NoticeParkTime,AreaID,PayRequestSource,EInvoiceID,PayMonth,PayRequestNum,BeforeAmount,AfterAmount,PresentAmount,PurposeType) VALUES({0});"
                                    , valuesStr);
        }

        protected string GetUpdateSql(OrderModel order)
        {
            if (DateUtil.IsEmpty(order.ChargeStartTime))
            {
                order.ChargeStartTime = DateTime.Now; ;
            }

            // Arguments must follow SQL_UPDATE's slot numbers. AreaID is slot 26 and also drives
            // the WHERE, and ChargeType (slot 28) is sent as an int. BarCode uses
            // SqlUtil.GetValue4SqlServer instead of GetFieldValueSql. Unlike the insert, zero
            // Before, After and Present amounts are written as 0.00, not NULL.
            string sqlUpdate = string.Format(SQL_UPDATE, GetFieldValueSql(order.OrderNo), SqlUtil.GetValue4SqlServer(order.BarCode), order.VoucherType, order.CardInId, order.PayType.ToString("D"), order.Receivable.ToString("F2"), order.Amount.ToString("F2"), order.Status.ToString("D"), order.SourceFlag, DateUtil.IsEmpty(order.InDate) ? "null" : GetFieldValueSql(order.InDate), DateUtil.IsEmpty(order.OutDate) ? "null" : GetFieldValueSql(order.OutDate), GetFieldValueSql(order.WorkStationNo), order.OperID, order.ChargeSeqNo, GetFieldValueSql(order.CardID), order.CardMaterial, GetFieldValueSql(order.CardNo), order.ScoreMoney.ToString("F2"), order.ShoppingMoney.ToString("F2"), order.DiscountMoney.ToString("F2"), order.PaymentPlatformDiscountMoney.ToString("F2"), GetFieldValueSql(order.TradeNo), DateUtil.IsEmpty(order.TradeTime) ? "null" : GetFieldValueSql(order.TradeTime), GetFieldValueSql(order.Alipay), GetFieldValueSql(order.LicensePlate), GetFieldValueSql(order.ChargeStartTime), order.AreaID, order.PayRequestSource.ToString("D"), (int)order.ChargeType, GetFieldValueSql(order.Remark), order.IsGroupCharge ? 1 : 0, order.GroupID, GetFieldValueSql(order.CDateTime), order.EInvoiceID, order.PayMonth, order.PayRequestNum, order.NoticeParkResult, GetFieldValueSql(order.NoticeParkTime), order.BeforeAmount.ToString("F2"), order.AfterAmount.ToString("F2"), order.PresentAmount.ToString("F2"), order.PurposeType);
            return sqlUpdate;
        }

        /// <summary>
        /// 获取Where
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        private string GetWhere(int userId, OrderModel condition)
        {
            // With no condition and userId 0, there is no filter at all.
            if (condition == null && userId == 0)
            {
                return string.Empty;
            }
            else
            {
                string where = string.Empty;
                // A positive userId limits rows to areas owned by that user. Zero or a negative
                // value starts with the " WHERE 1=1" anchor so each later clause can begin with
                // AND.
                if (userId > 0)
                {
                    where = ",Cat_AreaParams b WHERE a.AreaID=b.AreaID AND b.UserID=" + userId;
                }
                else
                {
                    where = " WHERE 1=1";
                }
                if (condition == null)
                {
                    return where;
                }
                else
                {
                    where += string.Format(" AND a.ChargeType={0}", condition.ChargeType.ToString("D"));
                    if (!string.IsNullOrEmpty(condition.OrderNo))
                    {
                        where += string.Format(" AND a.OrderNo = '{0}'", GetFieldValueSql(condition.OrderNo));
                    }
                    if (!string.IsNullOrEmpty(condition.OrderNos))
                    {
                        where += string.Format(" AND ({0})", SqlUtil.GetSqlWhere("a.OrderNo", condition.OrderNos));
                    }
                    // BarCode matches as a substring, e.g. "123" also finds "A12345".
                    if (!string.IsNullOrEmpty(condition.BarCode))
                    {
                        where += string.Format(" AND a.BarCode like '%{0}%'", GetFieldValueSql(condition.BarCode));
                    }
                    // AreaID -1 means any area, and 0 or above filters on that exact area, so area
                    // 0 is a real filter.
                    if (condition.AreaID > -1)
                    {
                        where += string.Format(" AND a.AreaID={0}", condition.AreaID);
                    }
                    if (!string.IsNullOrWhiteSpace(condition.AreaIDs))
                    {
                        where += string.Format(" and ({0})", SqlUtil.GetSqlWhere("a.AreaID", condition.AreaIDs));
                    }
                    if (!DateUtil.IsEmpty(condition.TradeTimeStart))
                    {
                        where += string.Format(" AND a.Trade_Time>={0}", GetFieldValueSql(condition.TradeTimeStart));
                    }
                    // The upper bound is pushed one second forward and made exclusive, so an end
                    // of 10:00:00 becomes < 10:00:01 and includes trades within that second.
                    if (!DateUtil.IsEmpty(condition.TradeTimeEnd))
                    {
                        where += string.Format(" AND a.Trade_Time<{0}", GetFieldValueSql(condition.TradeTimeEnd.AddSeconds(1)));
                    }
                    if (!string.IsNullOrEmpty(condition.WorkStationNo))
                    {
                        where += string.Format(" AND a.WorkStationNo = '{0}'", GetFieldValueSql(condition.WorkStationNo));
                    }
                    // OrderStatus.All and PayType.Unknow act as "no filter" values.
                    if (condition.Status != OrderStatus.All)
                    {
                        where += string.Format(" AND a.Status = {0}", condition.Status.ToString("D"));
                    }
                    if (condition.PayType != PayType.Unknow)
                    {
                        where += string.Format(" AND a.PayType = {0}", condition.PayType.ToString("D"));
                    }
                    //增加推送状态
                    if (condition.NoticeParkResult != 99)
                    {
                        where += string.Format(" AND isnull(a.NoticeParkResult,0) = {0}", condition.NoticeParkResult);
                    }
                    return where;
                }
            }
        }

        public List<OrderModel> GetOrderList(int userId, OrderModel condition)
        {
            string where = GetWhere(userId, condition);
            // The same where text is applied to both tables, and the trailing ORDER BY sorts the
            // combined result, newest trade first.
            return DBAccessor.Query<OrderModel>(string.Format(@"
                    {0} {2}
                    UNION ALL
                    {1} {2} ORDER BY Trade_Time DESC,orderNo DESC", SQL_GET, SQL_GET_HISTORY, where), this);
        }

        public List<OrderModel> GetStoreOrderList(int userId, OrderModel condition)
        {
            string where = GetWhere(userId, condition);
            // Makes sure a WHERE exists so the appended "and ChargeType = 2" is valid SQL. When a
            // condition is given, GetWhere has already filtered ChargeType, so a condition value
            // other than 2 returns no rows.
            if (string.IsNullOrEmpty(where))
            {
                where = " WHERE 1=1";
            }
            return DBAccessor.Query<OrderModel>(string.Format(@"
                    {0} {2} and ChargeType = 2
                    UNION ALL
                    {1} {2} and ChargeType = 2 ORDER BY Trade_Time DESC,orderNo DESC", SQL_GET, SQL_GET_HISTORY, where), this);
        }

        public DBQueryResult<OrderModel> GetOrderListWithFormat(int userId, OrderModel condition, DBQueryFormat queryFormat = null)
        {
            string where = GetWhere(userId, condition);
            // The count query and the row query share one where text, so the reported total
            // matches the rows the format selects from.
            string sqlCount = string.Format("SELECT sum(cnt) FROM (select count(*) cnt from Pay_Order a {0} UNION ALL select count(*) cnt from Pay_OrderHistory a {0}) a ", where);
            // Wraps the union in a derived table aliased a, which is what SQL_GET_WITH_ROWNUM's
            // column references and RowNum ordering refer to.
            string sqlContent = string.Format("{3} FROM ({0} {2} UNION ALL {1} {2}) a", SQL_GET, SQL_GET_HISTORY, where, SQL_GET_WITH_ROWNUM);
            var rs = DBAccessor.QueryWithFormat<OrderModel>(sqlCount, sqlContent, this, queryFormat);

            if (rs != null)
            {
                // Picks WHERE or AND depending on whether GetWhere returned anything, so the
                // Status filter on codes 1, 3 and 5 joins onto the user's filter either way.
                var w2 = string.IsNullOrEmpty(where) ? " WHERE a.Status in (1,3,5)" : " and a.Status in (1,3,5)";
                string sqlAmount = string.Format("SELECT sum(Amount) FROM (select sum(Amount) Amount from Pay_Order a {0} {1} UNION ALL select sum(Amount) Amount from Pay_OrderHistory a {0} {1}) a ", where, w2);
                object resultVal = DBAccessor.ExecuteScalar(sqlAmount);
                // The amount total is returned as the first Array entry in f2 text, e.g. 120.5
                // plus 30 gives "150.50", and a NULL sum gives "0".
                rs.Array = new string[1] { !(resultVal != null && DBNull.Value != resultVal) ? "0" : Convert.ToDouble(resultVal).ToString("f2") };
            }
            return rs;
        }

        /// <summary>
        /// 根据订单号取得订单
        /// </summary>
        /// <param name="orderNo">订单号</param>
        /// <returns>订单</returns>
        public OrderModel GetOrder(string orderNo)
        {
            // Searches both tables across all areas. Without ORDER BY, which row comes first is
            // not fixed when the number exists more than once.
            List<OrderModel> list = DBAccessor.Query<OrderModel>(string.Format(@"{0} WHERE orderNo = '{2}' UNION ALL {1} WHERE orderNo = '{2}'", SQL_GET, SQL_GET_HISTORY, GetFieldValueSql(orderNo)), this);
            return (list != null && list.Count != 0) ? list[0] : null;
        }

        /// <summary>
        /// 根据订单号取得订单
        /// </summary>
        /// <param name="orderNo">订单号</param>
        /// <returns>订单</returns>
        public OrderModel GetOrder(int areaId, string orderNo)
        {
            List<OrderModel> list = DBAccessor.Query<OrderModel>(string.Format(@"{0} WHERE orderNo = '{2}' AND areaId={3} UNION ALL {1} WHERE orderNo = '{2}' AND areaId={3}", SQL_GET, SQL_GET_HISTORY, GetFieldValueSql(orderNo), areaId), this);
            return (list != null && list.Count != 0) ? list[0] : null;
        }

        public OrderModel GetOrderAndAddPayRequestNum(int areaId, string orderNo)
        {
            // The count is read, raised in memory and then written in a separate statement. The
            // write touches Pay_Order only, so an order found only in history returns null.
            // Example: a NULL count reads as 1 and is written as 2.
            List<OrderModel> list = DBAccessor.Query<OrderModel>(string.Format(@"{0} WHERE orderNo = '{2}' AND areaId={3} UNION ALL {1} WHERE orderNo = '{2}' AND areaId={3}", SQL_GET, SQL_GET_HISTORY, GetFieldValueSql(orderNo), areaId), this);
            if (list == null || list.Count == 0)
            {
                return null;
            }
            else
            {
                list[0].PayRequestNum = list[0].PayRequestNum + 1;
                Logger.GetRoot().Info("支付请求次数为：" + Convert.ToString(list[0].PayRequestNum));
                int returnValue = DBAccessor.ExecuteNonQuery(string.Format("UPDATE Pay_Order SET PayRequestNum={0} WHERE OrderNo='{1}' AND areaid={2}", list[0].PayRequestNum, GetFieldValueSql(orderNo), areaId));
                return (returnValue > 0) ? list[0] : null;
            }
        }

        /// <summary>
        /// 根据工作站获取最后一条交易成功的订单
        /// </summary>
        /// <param name="payType">支付类型</param>
        /// <param name="workStationNo">工作站</param>
        /// <returns></returns>
        public OrderModel GetLastOrder(PayType payType, string workStationNo)
        {
            // Reads only history, because SQL_GET_LAST_HISTORY selects from Pay_OrderHistory. TOP
            // 1 with this ORDER BY gives the newest paid order for the pay type and workstation.
            List<OrderModel> list = DBAccessor.Query<OrderModel>(string.Format(@"{0} WHERE payType = {1} AND workStationNo = '{2}' AND Status = {3} ORDER BY Trade_Time DESC,orderNo DESC", SQL_GET_LAST_HISTORY, payType.ToString("D"), GetFieldValueSql(workStationNo), OrderStatus.OrderPaycomplete.ToString("D")), this);
            return (list != null && list.Count != 0) ? list[0] : null;
        }

        /// <summary>
        /// 根据车牌号取得当前未交易完成的订单
        /// </summary>
        /// <returns></returns>
        public OrderModel GetCurrOrderByLicensePlate(string licensePlate)
        {
            // Searches current orders of any status by BarCode and returns the first row, with no
            // ordering.
            List<OrderModel> list = DBAccessor.Query<OrderModel>(string.Format(@"{0} WHERE BarCode='{1}'", SQL_GET, GetFieldValueSql(licensePlate)), this);
            return (list != null && list.Count != 0) ? list[0] : null;
        }

        /// <summary>
        /// 根据支付编号、车牌号、入场时间和停车场编码获取当前小车代缴金额订单
        /// </summary>
        /// <returns></returns>
        /// <summary>
        /// 根据辖区ID和停车场订单号，查询当前订单
        /// </summary>
        public OrderModel GetCurrOrder(int areaId, string orderNo)
        {
            return GetOrderFrom(SQL_GET, areaId, orderNo);
        }

        /// <summary>
        /// 根据辖区ID和停车场订单号，查询历史订单
        /// </summary>
        public OrderModel GetHistoryOrder(int areaId, string orderNo)
        {
            return GetOrderFrom(SQL_GET_HISTORY, areaId, orderNo);
        }

        /// <summary>
        /// sqlGet must alias its table as a for the appended WHERE to work. Order number and area
        /// go in as parameters, with null sent as an empty string, and they are cleared again after
        /// the query.
        /// </summary>
        private OrderModel GetOrderFrom(string sqlGet, int areaId, string orderNo)
        {
            DBAccessor.CreateParameters(2);
            DBAccessor.AddParameters(0, "@OrderNo", orderNo ?? "");
            DBAccessor.AddParameters(1, "@AreaID", areaId);
            List<OrderModel> list = DBAccessor.Query<OrderModel>(sqlGet + " WHERE a.OrderNo = @OrderNo AND a.AreaID = @AreaID", this);
            DBAccessor.ClearParameters();
            return (list != null && list.Count != 0) ? list[0] : null;
        }

        /// <summary>
        /// 判断交易流水号是否存在(当前和历史订单)
        /// </summary>
        public bool ExistsTradeNo(string tradeNo)
        {
            DBAccessor.CreateParameters(1);
            DBAccessor.AddParameters(0, "@TradeNo", tradeNo ?? "");
            // Adds the match counts from both tables; a null tradeNo is searched as an empty
            // string.
            object resultVal = DBAccessor.ExecuteScalar("SELECT (SELECT COUNT(1) FROM Pay_Order WHERE Trade_No = @TradeNo) + (SELECT COUNT(1) FROM Pay_OrderHistory WHERE Trade_No = @TradeNo)");
            DBAccessor.ClearParameters();
            return resultVal != null && DBNull.Value != resultVal && Convert.ToInt32(resultVal) > 0;
        }

        public OrderModel GetCurrDispaidOrder(int payType, string licensePlate, long cardInId, string workstationNo)
        {
            // Searches current orders only, and the newest CDateTime comes first when several
            // match.
            string sql = string.Format(@"{0} WHERE BarCode='{1}' and CardInId ={2} and payType = {3} and workstationNo = '{4}' order by CDateTime desc", SQL_GET, GetFieldValueSql(licensePlate), cardInId, payType, GetFieldValueSql(workstationNo));
            List<OrderModel> lstOrders = DBAccessor.Query<OrderModel>(sql, this);
            return (lstOrders != null && lstOrders.Count != 0) ? lstOrders[0] : null;
        }

        /// <summary>
        /// 根据CardInId取得订单
        /// </summary>
        /// <returns></returns>
        public OrderModel GetOrderByCardInId(long cardInId)
        {
            // The history branch counts only paid orders, while the current branch takes any
            // status. The first row returned is not fixed by any ORDER BY.
            List<OrderModel> list = DBAccessor.Query<OrderModel>(string.Format(@"{0} WHERE CardInId = {2} AND Status = {3} UNION ALL {1} WHERE CardInId = {2}", SQL_GET_HISTORY, SQL_GET, cardInId, OrderStatus.OrderPaycomplete.ToString("D")), this);
            return (list != null && list.Count != 0) ? list[0] : null;
        }

        public OrderModel GetOrderByTradeNo(string tradeNo)
        {
            // Searches history before current orders by Trade_No and returns the first row found.
            List<OrderModel> list = DBAccessor.Query<OrderModel>(string.Format(@"{0} WHERE Trade_No = '{2}' UNION ALL {1} WHERE Trade_No = '{2}'", SQL_GET_HISTORY, SQL_GET, GetFieldValueSql(tradeNo)), this);
            return (list != null && list.Count != 0) ? list[0] : null;
        }

        #endregion
    }
}
