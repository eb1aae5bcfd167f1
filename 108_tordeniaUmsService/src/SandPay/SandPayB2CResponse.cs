/*
 * Holds a SandPay B2C payment response: the return code and message, order numbers from the
 * merchant, the platform and the bank, the buyer, the success time, the amounts, and the
 * merchant's reserved field from the request. DataMember maps the snake_case wire names onto
 * PascalCase properties, and only marked properties take part in serialization.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.SandPay
{
    /// <summary>
    /// TotalAmount and BuyerPayAmount are doubles, so they default to 0 when missing, while
    /// SettleAmount is a string and stays null. DataContract decides which members the data
    /// contract serializers handle; Serializable matters only to serializers that honour that
    /// attribute.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SandPayB2CResponse
    {
        /// <summary>
        /// 沙付返回码
        /// </summary>
        [DataMember(Name = "sub_code")]
        public string SubCode { get; set;}
        /// <summary>
        /// 沙付返回信息
        /// </summary>
        [DataMember(Name = "sub_msg")]
        public string SubMsg { get; set; }
        /// <summary>
        /// 渠道
        /// </summary>
        [DataMember(Name = "bank_way")]
        public string BankWay { get; set; }
        /// <summary>
        /// 商户订单号
        /// </summary>
        [DataMember(Name = "out_order_no")]
        public string OutOrderNo { get; set; }
        /// <summary>
        /// 沙付平台订单
        /// </summary>
        [DataMember(Name = "plat_trx_no")]
        public string PlatTrxNo { get; set; }
        /// <summary>
        /// 银行订单号
        /// </summary>
        [DataMember(Name = "bank_order_no")]
        public string BankOrderNo { get; set; }
        /// <summary>
        /// 银行交易流水
        /// </summary>
        [DataMember(Name = "bank_trx_no")]
        public string BankTrxNo { get; set; }
        /// <summary>
        /// 买家用户号
        /// </summary>
        [DataMember(Name = "buyer_id")]
        public string BuyerId { get; set; }
        /// <summary>
        /// 交易成功时间
        /// </summary>
        [DataMember(Name = "success_time")]
        public string SuccessTime { get; set; }
        /// <summary>
        /// 交易金额
        /// </summary>
        [DataMember(Name = "total_amount")]
        public double TotalAmount { get; set; }
        /// <summary>
        /// 结算金额
        /// </summary>
        [DataMember(Name = "settle_amount")]
        public string SettleAmount { get; set; }
        /// <summary>
        /// 用户实付金额
        /// </summary>
        [DataMember(Name = "buyer_pay_amount")]
        public double BuyerPayAmount { get; set; }
        /// <summary>
        /// 请求报文中商户扩展域
        /// </summary>
        [DataMember(Name = "req_reserved")]
        public string ReqReserved { get; set; }
    }
}
