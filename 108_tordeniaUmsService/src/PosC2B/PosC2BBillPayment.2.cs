using System.Runtime.Serialization;
using tordenia.Util;
using Newtonsoft.Json;

namespace tordenia.UmsService.PosC2B
{
    /// <summary>
    /// 主扫支付实体
    /// </summary>
    [DataContract]
    public class PosC2BBillPayment
    {
        /// <summary>
        /// 商户端的订单号，一般由支付宝/微信收银台给出定义内容：字符必须是在0-9 a-z  A-Z 和 “_”内,仅可是字母、数字、下划线,需保证在商户端不重复； 
        /// </summary>
        [DataMember(Name = "merOrderId", EmitDefaultValue = false)]
        public string MerOrderId { get; set; }

        /// <summary>
        /// 订单类型
        /// </summary>
        [DataMember(Name = "billBizType", EmitDefaultValue = false)]
        public string BillBizType { get; set; }

        /// <summary>
        /// 参考银行交易号或商户端的订单号,REFUND和REVERSAL的情况取值为：pay_seq_id
        /// </summary>
        [DataMember(Name = "paySeqId", EmitDefaultValue = false)]
        public string PaySeqId { get; set; }

        /// <summary>
        /// 交易总金额，以元为单位；
        /// </summary>
        [DataMember(Name = "totalAmount", EmitDefaultValue = false)]
        public int TotalAmount { get; set; }

        /// <summary>
        /// 使用积分或电子卡,不支持优惠券
        /// </summary>
        [DataMember(Name = "buyerPayAmount", EmitDefaultValue = false)]
        public int BuyerPayAmount { get; set; }

        /// <summary>
        /// 可开发票金额
        /// </summary>
        [DataMember(Name = "invoiceAmount", EmitDefaultValue = false)]
        public int InvoiceAmount { get; set; }

        /// <summary>
        /// 优惠活动金额，卡券优惠金额
        /// </summary>
        [DataMember(Name = "discountAmount", EmitDefaultValue = false)]
        public int DiscountAmount { get; set; }

        /// <summary>
        /// 支付者账单账号的唯一标识，如支付宝的user_id、微信的openid，银联openId
        /// </summary>
        [DataMember(Name = "buyerId", EmitDefaultValue = false)]
        public string BuyerId { get; set; }

        /// <summary>
        /// 付款用户的登陆账号
        /// </summary>
        [DataMember(Name = "buyerUsername", EmitDefaultValue = false)]
        public string BuyerUsername { get; set; }

        /// <summary>
        /// BAX文件中的交易明细记录的原始报文，每笔交易明细间用#分割，格式如下：交易时间|参考号|参考银行交易号|交易金额|交易类型|订单号|卡号|卡种
        /// </summary>
        [DataMember(Name = "payDetail", EmitDefaultValue = false)]
        public string PayDetail { get; set; }

        /// <summary>
        /// 订单支付成功时间
        /// </summary>
        [DataMember(Name = "payTime", EmitDefaultValue = false)]
        public string PayTime { get; set; }

        /// <summary>
        /// 清算日期，格式：yyMMdd，交易日期的前一天是清算日期，14-15点之间支付的算下一个清算日期
        /// </summary>
        [DataMember(Name = "settleDate", EmitDefaultValue = false)]
        public string SettleDate { get; set; }

        /// <summary>
        /// 支付状态
        /// 枚举值：
        /// 00 支付成功
        /// 01 用户支付中 
        /// 02 已关单(未支付) 
        /// 03 退款中 
        /// 04 已退款 
        /// 05 待支付
        /// </summary>
        [DataMember(Name = "status", EmitDefaultValue = false)]
        public string Status { get; set; }

        /// <summary>
        /// 被撤销或退款的原单订单号。
        /// </summary>
        [DataMember(Name = "targetOrderId", EmitDefaultValue = false)]
        public string TargetOrderId { get; set; }

        /// <summary>
        /// 请求退款使用，request的targetSys的值必须和原单查询返回的targetSys的值一样
        /// </summary>
        [DataMember(Name = "targetSys", EmitDefaultValue = false)]
        public string TargetSys { get; set; }
    }
}
