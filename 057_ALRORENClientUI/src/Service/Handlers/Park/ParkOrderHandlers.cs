// Written for the build: the handlers of the park order urls the park clients post to api.aspx (011 and 116
// CaCenterUtil: park.order.get, park.charge.cancel, park.order.list, park.charge.exist), over the park's own order
// layer (005 OrderBusiness).
using System;
using System.Linq;
using ALROREN.Center.Comm;
using ALROREN.Center.Comm.Packets;
using Newtonsoft.Json.Linq;
using tordenia.os.Common;
using tordenia.os.Park.Order;

namespace ALROREN.Service.Handlers.Park
{
    /// <summary>park.order.get: the order's fee and state (status 0 waiting, Complete paid, Cancel cancelled; times as yyyy-MM-dd HH:mm:ss).</summary>
    public class ParkOrderGetHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            string orderNo = (string)packet.Data["orderNo"];
            OrderModel order = new OrderBusiness().GetOrder(orderNo);
            if (order == null)
                throw new CenterException(530, "订单不存在");
            return new ResJsonPacket { Code = 200, Status = true, Data = ToJObject(order) };
        }

        /// <summary>An order as the park clients read it (park.order.get, and each order of park.order.list).</summary>
        internal static JObject ToJObject(OrderModel order)
        {
            OrderStatus status = order.Status == OrderStatus.SuccessPay ? OrderStatus.Complete
                : order.Status == OrderStatus.WaitingPay ? OrderStatus.WaitingPay : OrderStatus.Cancel;
            var data = new JObject();
            data["orderNo"] = order.OrderNo;
            data["status"] = (int)status;
            data["carno"] = order.LicensePlate;
            data["parkcost"] = order.Receivable.ToString("0.00");
            data["amount"] = order.Amount.ToString("0.00");
            data["calcstarttime"] = DateUtil.Format(order.ChargeStartTime == DateTime.MinValue ? order.InDate : order.ChargeStartTime);
            data["calcendtime"] = DateUtil.Format(order.OutDate);
            data["payType"] = (int)order.PayType;
            data["PayMonth"] = order.PayMonth;
            if (!string.IsNullOrEmpty(order.TradeNo))
            {
                data["tradeNo"] = order.TradeNo;
                data["tradeTime"] = DateUtil.Format(order.TradeTime);
            }
            return data;
        }
    }

    /// <summary>
    /// park.charge.cancel: drops the fee worked out for the credential (plate or card) and cancels its order (the one
    /// named, else the car's waiting order).
    /// </summary>
    public class ParkChargeCancelHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            string credential = (string)packet.Data["credential"];
            string orderNo = (string)packet.Data["orderNo"];
            var business = new OrderBusiness();
            OrderModel order = string.IsNullOrEmpty(orderNo) ? business.GetCurrOrderByLicensePlate(credential) : business.GetOrder(orderNo);
            business.CancelPay(order == null ? PayType.Undefined : order.PayType, order == null ? string.Empty : order.OrderNo, credential);
            var data = new JObject();
            data["credential"] = credential;
            data["orderNo"] = order == null ? null : order.OrderNo;
            return new ResJsonPacket { Code = 200, Status = true, Data = data };
        }
    }

    /// <summary>
    /// park.order.list: the park orders built (CDateTime) between ChargeTimeStart and ChargeTimeEnd, narrowed by OrderNo,
    /// Credential (plate or card) and payType when sent; paged by queryFormat (rowindex, pagesize), newest first.
    /// </summary>
    public class ParkOrderListHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            var data = packet.Data;
            var condition = new OrderModel
            {
                OrderNo = (string)data["OrderNo"],
                Status = OrderStatus.All,
                PayType = data["payType"] == null ? PayType.Unknow : (PayType)(int)data["payType"],
                AreaID = -1,
                NoticeParkResult = 99,
            };
            string credential = (string)data["Credential"];
            DateTime start = (DateTime)data["ChargeTimeStart"], end = (DateTime)data["ChargeTimeEnd"];
            var orders = new OrderBusiness().GetOrderList(0, condition).Where(o => o.CDateTime >= start && o.CDateTime <= end
                && (string.IsNullOrEmpty(credential) || o.LicensePlate == credential || o.CardID == credential || o.CardNo == credential)).ToList();

            var query = ((ReqJsonPacket)packet).QueryFormat;
            int rowIndex = query == null ? 0 : (int)query["rowindex"];
            int pageSize = query == null ? orders.Count : (int)query["pagesize"];
            var list = new JArray(orders.Skip(rowIndex).Take(pageSize).Select(ParkOrderGetHandler.ToJObject));
            return new ResJsonPacket { Code = 200, Status = true, Data = list, Total = orders.Count, RowIndex = rowIndex };
        }
    }

    /// <summary>
    /// park.charge.exist: whether the plate's stay was paid (by one of the pay types listed, as "5,7,10") at or after
    /// afterTime, the time the kiosk's fee ran to; data.exist and the paid order's number.
    /// </summary>
    public class ParkChargeExistHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            var data = packet.Data;
            string licensePlate = (string)data["licensePlate"];
            var payTypes = ((string)data["payType"] ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
            var condition = new OrderModel
            {
                Status = OrderStatus.SuccessPay,
                PayType = PayType.Unknow,
                AreaID = -1,
                NoticeParkResult = 99,
                TradeTimeStart = (DateTime)data["afterTime"],
            };
            OrderModel paid = new OrderBusiness().GetOrderList(0, condition)
                .FirstOrDefault(o => o.LicensePlate == licensePlate && (payTypes.Count == 0 || payTypes.Contains((int)o.PayType)));
            var res = new JObject();
            res["exist"] = paid != null;
            if (paid != null)
                res["orderNo"] = paid.OrderNo;
            return new ResJsonPacket { Code = 200, Status = true, Data = res };
        }
    }
}
