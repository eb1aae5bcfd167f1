// Stand-in for a park's order web service (OrderHanddle.asmx, SOAP 1.1 at http://tempuri.org/): the operations the cloud
// (076 TollBusiness, CardBusiness, OrderBusiness) calls, on a register kept in memory. The park's own server is not in the suite.
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace OrderHanddle
{
    [ServiceContract(Namespace = "http://tempuri.org/", Name = "OrderHanddleSoap")]
    public interface IOrderHanddle
    {
        /// <summary>A shopping receipt's discount for an order, as JSON {"VoucherInfo":{Result,Msg,NumberNo,Money}}.</summary>
        [OperationContract(Action = "http://tempuri.org/GetTollInfo")]
        string GetTollInfo(string Voucher, string OrderNo);

        /// <summary>Binds a member card to an app user, as JSON {"Result","Msg"} (1 bound, 0 refused).</summary>
        [OperationContract(Action = "http://tempuri.org/BindScoreCardID")]
        string BindScoreCardID(string alipay, string mobile, string scoreCardID, int accountType);

        /// <summary>The app user's bound member card, as JSON (a Park_ScoreCard), or {} when none.</summary>
        [OperationContract(Action = "http://tempuri.org/GetBindScoreCardID")]
        string GetBindScoreCardID(string Alipay);

        /// <summary>Marks an order paid online: "1" when it was cancelled, else the payment's result text.</summary>
        [OperationContract(Action = "http://tempuri.org/OnlinePay")]
        string OnlinePay(string orderNo, string payRequestSource);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class ParkOrderHanddle : IOrderHanddle
    {
        /// <summary>Receipts taken, by barcode: the order each was used for.</summary>
        public readonly Dictionary<string, string> UsedVouchers = new Dictionary<string, string>();
        /// <summary>Member cards bound, by app user: card number, mobile and account type.</summary>
        public readonly Dictionary<string, Tuple<string, string, int>> Bindings = new Dictionary<string, Tuple<string, string, int>>();
        /// <summary>Orders paid online, and orders the park cancelled (which can't be paid).</summary>
        public readonly HashSet<string> Paid = new HashSet<string>(), Cancelled = new HashSet<string>();

        static string Json(string s) => s == null ? "null" : "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";

        public string GetTollInfo(string Voucher, string OrderNo)
        {
            // a receipt is taken once: used again, for this order or another, it is refused
            if (string.IsNullOrEmpty(Voucher) || UsedVouchers.ContainsKey(Voucher))
                return "{\"VoucherInfo\":{\"Result\":0,\"Msg\":" + Json(string.IsNullOrEmpty(Voucher) ? "小票为空" : "小票已使用") + ",\"NumberNo\":null,\"Money\":0}}";
            UsedVouchers[Voucher] = OrderNo;
            return "{\"VoucherInfo\":{\"Result\":1,\"Msg\":\"\",\"NumberNo\":" + Json(OrderNo) + ",\"Money\":0}}";
        }

        public string BindScoreCardID(string alipay, string mobile, string scoreCardID, int accountType)
        {
            if (string.IsNullOrEmpty(alipay) || string.IsNullOrEmpty(scoreCardID))
                return "{\"Result\":0,\"Msg\":\"会员卡或用户为空\"}";
            foreach (var b in Bindings)
                if (b.Value.Item1 == scoreCardID && b.Key != alipay)
                    return "{\"Result\":0,\"Msg\":\"会员卡已被关联\"}";
            Bindings[alipay] = Tuple.Create(scoreCardID, mobile, accountType);
            return "{\"Result\":1,\"Msg\":\"关联成功\"}";
        }

        public string GetBindScoreCardID(string Alipay)
        {
            if (Alipay == null || !Bindings.TryGetValue(Alipay, out var b)) return "{}";
            return "{\"Alipay\":" + Json(Alipay) + ",\"ScoreCardID\":" + Json(b.Item1) + ",\"Mobile\":" + Json(b.Item2) + ",\"ScorecardType\":" + b.Item3 + "}";
        }

        public string OnlinePay(string orderNo, string payRequestSource)
        {
            if (orderNo == null || Cancelled.Contains(orderNo)) return "1";
            Paid.Add(orderNo);
            return "支付成功";
        }

        /// <summary>Hosts the service at http://ADDRESS:PORT/OrderHanddle.asmx (basicHttpBinding).</summary>
        public static ServiceHost Host(ParkOrderHanddle park, string address, int port)
        {
            var host = new ServiceHost(park, new Uri("http://" + address + ":" + port + "/OrderHanddle.asmx"));
            host.AddServiceEndpoint(typeof(IOrderHanddle), new BasicHttpBinding(), "");
            host.Open();
            return host;
        }
    }
}
