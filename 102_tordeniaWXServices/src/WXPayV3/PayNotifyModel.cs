using System;
using Newtonsoft.Json.Linq;

namespace tordenia.WXServices.WXPayV3
{
    /// <summary>
    /// 微信支付V3 支付结果通知 (decrypted resource); AreaID and IsNoPswPay come from attach through ParseAttach
    /// </summary>
    [Serializable]
    public class PayNotifyModel
    {
        public string appid { get; set; }
        public string mchid { get; set; }
        public string out_trade_no { get; set; }
        public string transaction_id { get; set; }
        public string trade_type { get; set; }
        public string trade_state { get; set; }
        public string bank_type { get; set; }
        public string attach { get; set; }
        public string success_time { get; set; }
        public PayNotifyPayer payer { get; set; }
        public PayNotifyAmount amount { get; set; }

        public int AreaID { get; set; }
        public bool IsNoPswPay { get; set; }

        public void ParseAttach()
        {
            if (string.IsNullOrEmpty(attach)) return;
            JObject jo = JObject.Parse(attach);
            int areaId;
            if (int.TryParse((string)jo["AreaID"], out areaId)) AreaID = areaId;
            IsNoPswPay = "true".Equals((string)jo["NoPswPay"], StringComparison.OrdinalIgnoreCase);
        }
    }

    [Serializable]
    public class PayNotifyPayer
    {
        public string openid { get; set; }
    }

    [Serializable]
    public class PayNotifyAmount
    {
        public int total { get; set; }
        public int payer_total { get; set; }
        public int discount_total { get; set; }
        public string currency { get; set; }
    }
}
