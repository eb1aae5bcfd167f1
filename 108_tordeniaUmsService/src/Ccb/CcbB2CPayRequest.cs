/*
 * Carries a CCB QR-code payment request on top of CcbB2CRequest. The extra DataMember names
 * QRCODE, AMOUNT, TXCODE and PROINFO are the wire keys. Both constructors fix the transaction code
 * to PAY100, so every new instance starts as a pay request.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Ccb
{
    /// <summary>
    /// 建行支付
    /// </summary>
    [DataContract]
    public class CcbB2CPayRequest : CcbB2CRequest
    {
        private string _qrcode;
        private string _Amount;
        private string _TxCode;
        private string _ProInfo;

        /// <summary>
        /// 二维码支付字符串
        /// </summary>
        [DataMember(Name = "QRCODE")]
        public string Qrcode { get => _qrcode; set => _qrcode = value; } //二维码字符串

        /// <summary>
        /// Held as a string so the amount goes out exactly as the constructor formatted it.
        /// </summary>
        [DataMember(Name = "AMOUNT")]
        public string Amount { get => _Amount; set => _Amount = value; } //订单金额

        [DataMember(Name = "TXCODE")]
        public string TxCode { get => _TxCode; set => _TxCode = value; } //交易码

        [DataMember(Name = "PROINFO")]
        public string ProInfo { get => _ProInfo; set => _ProInfo = value; } //商品信息

        /// <summary>
        /// The parameterless constructor also presets PAY100, so instances filled field by field
        /// still carry the pay code.
        /// </summary>
        public CcbB2CPayRequest()
        {
            TxCode = "PAY100";
        }        

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="merChantId">商家编号</param>
        /// <param name="posId">柜台号</param>
        /// <param name="branchId">分行号</param>
        /// <param name="qrcode">二维码</param>
        /// <param name="orderId">订单号</param>
        /// <param name="amount">订单金额</param>
        /// <param name="proInfo">商品信息</param>
        public CcbB2CPayRequest(string merChantId, string posId, string branchId, string qrcode, string orderId, decimal amount, string proInfo) : base(merChantId, posId, branchId, orderId)
        {
            TxCode = "PAY100";
            Qrcode = qrcode;
            OrderId = orderId;
            // F2 always writes two decimal places and rounds any further ones, so 12.5m becomes
            // "12.50" and 3m becomes "3.00".
            Amount = amount.ToString("F2");
            ProInfo = proInfo;
        }
    }
}
