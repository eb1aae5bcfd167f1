/*
 * Data contract for a CCB no-password pay request with transaction code "WGZF00". It adds order
 * number, amount and product info, under the names ORDERID, AMOUNT and PROINFO, to the base
 * request fields.
 */
using System.Runtime.Serialization;

namespace tordenia.UmsService.Ccb
{
    /// <summary>
    /// 建行无密支付请求类
    /// </summary>
    [DataContract]
    public class CcbNoPswPayRequest : CcbNoPswRequest
    {
        /// <summary>
        /// 订单号
        /// </summary>
        [DataMember(Name = "ORDERID")]
        public string OrderId { get; set; }

        /// <summary>
        /// 交易金额
        /// </summary>
        [DataMember(Name = "AMOUNT")]
        public string Amount { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        [DataMember(Name = "PROINFO")]
        public string ProInfo { get; set; }

        public CcbNoPswPayRequest()
            : base()
        {
            this.TxCode = "WGZF00";
        }

        public CcbNoPswPayRequest(string merChantId, string posId, string branchId, string authNo, string orderId, decimal amount, string proInfo)
            : base(merChantId, posId, branchId, authNo, "WGZF00")
        {
            this.OrderId = orderId;
            // The amount is sent as text with exactly two decimals; e.g. 12.5m becomes "12.50".
            this.Amount = amount.ToString("F2");
            this.ProInfo = proInfo;
        }
    }
}
