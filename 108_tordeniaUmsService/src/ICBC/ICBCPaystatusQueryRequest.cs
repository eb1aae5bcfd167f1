#region using

//----------------------------------
using System;
using System.Runtime.Serialization;
//----------------------------------

#endregion

namespace tordenia.UmsService.ICBC
{
    /// <summary>
    /// Query payload mapped to snake_case wire names; MerId and TradeDate are always written even
    /// when null, while OutTradeNo, OrderId and DealFlag are left out when null.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ICBCPaystatusQueryRequest
    {
        [DataMember(Name = "mer_id")]
        public string MerId { get; set; }

        [DataMember(Name = "out_trade_no", EmitDefaultValue = false, IsRequired = false)]
        public string OutTradeNo { get; set; }

        [DataMember(Name = "trade_date")]
        public string TradeDate { get; set; }

        [DataMember(Name = "order_id", EmitDefaultValue = false, IsRequired = false)]
        public string OrderId { get; set; }

        [DataMember(Name = "deal_flag", EmitDefaultValue = false, IsRequired = false)]
        public string DealFlag { get; set; }

        public ICBCPaystatusQueryRequest()
        {
            // DealFlag starts as "0", so it is sent with that value unless a caller changes it or
            // sets it to null.
            DealFlag = "0";
        }
    }
}
