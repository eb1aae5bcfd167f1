// Written for the build: the park orders as the client's commit controller (057) reads and settles them, over the
// park's own order layer (005 OrderBusiness: Pay_Order and Pay_OrderHistory).
using System;
using TordeNia.Common.Data;
using tordenia.os.Park.Order;
using PayType = ALROREN.Center.WSModel.PayType;

namespace ALROREN.Park.Order
{
    public enum OrderStatus
    {
        WaitingPay = 0,
        Payed = 1,
        /// <summary>timed out or cancelled</summary>
        Timeout = 2,
        // the names the client's Alipay WAP notice (057) gives the same states
        Wait4Payment = WaitingPay,
        Paid = Payed,
        Cancelled = Timeout,
    }

    public class OrderModel
    {
        public string OrderNo { get; set; }
        public OrderStatus Status { get; set; }
        /// <summary>1: paid at the destination, nothing to pay at the park</summary>
        public int PurposeType { get; set; }
        public int SourceFlag { get; set; }
        public string WorkStationNo { get; set; }
        public long CardInId { get; set; }
        /// <summary>the credential (plate or card) the order is for</summary>
        public string BarCode { get; set; }
        public int VoucherType { get; set; }
        public PayType PayType { get; set; }
        public int PayRequestSource { get; set; }
        public int AreaID { get; set; }
        public decimal Receivable { get; set; }
        public decimal Amount { get; set; }
        public DateTime InDate { get; set; }
        public DateTime ChargeStartTime { get; set; }
        public DateTime OutDate { get; set; }
        public string TradeNo { get; set; }
        public DateTime TradeTime { get; set; }
    }

    public interface IOrderService
    {
        OrderModel GetOrder(string orderNo);
        /// <summary>Records the order as paid (its fee, what was paid, the time the fee ran to, the pay platform's trade): 1, the order submitted.</summary>
        int SubmitOrder(PayType payType, string orderNo, double aeceivable, double amount, string sign, DateTime? calcEndTime,
            string tradeNo, DateTime tradeTime, DateTime payTime);
    }

    public class OrderService : IOrderService
    {
        public OrderService(DbContext db) { }

        public OrderModel GetOrder(string orderNo)
        {
            var order = new OrderBusiness().GetOrder(orderNo);
            if (order == null)
                return null;
            var status = order.Status == tordenia.os.Common.OrderStatus.SuccessPay ? OrderStatus.Payed
                : order.Status == tordenia.os.Common.OrderStatus.WaitingPay ? OrderStatus.WaitingPay : OrderStatus.Timeout;
            return new OrderModel
            {
                OrderNo = order.OrderNo,
                Status = status,
                PurposeType = order.PurposeType,
                SourceFlag = order.SourceFlag,
                WorkStationNo = order.WorkStationNo,
                CardInId = order.CardInId,
                BarCode = order.BarCode,
                VoucherType = order.VoucherType,
                PayType = (PayType)(int)order.PayType,
                PayRequestSource = order.PayRequestSource,
                AreaID = order.AreaID,
                Receivable = order.Receivable,
                Amount = order.Amount,
                InDate = order.InDate,
                ChargeStartTime = order.ChargeStartTime,
                OutDate = order.OutDate,
                TradeNo = order.TradeNo,
                TradeTime = order.TradeTime,
            };
        }

        public int SubmitOrder(PayType payType, string orderNo, double aeceivable, double amount, string sign, DateTime? calcEndTime,
            string tradeNo, DateTime tradeTime, DateTime payTime)
        {
            var business = new OrderBusiness();
            var order = business.GetOrder(orderNo);
            var res = business.SubmitOrder((tordenia.os.Common.PayType)(int)payType, orderNo, aeceivable, amount, sign, null,
                order == null ? payTime : order.ChargeStartTime, calcEndTime ?? payTime, tradeNo ?? string.Empty, tradeTime);
            if (res.ErrCode != 0)
                throw new Exception(res.ErrMsg);
            return 1;
        }
    }
}
