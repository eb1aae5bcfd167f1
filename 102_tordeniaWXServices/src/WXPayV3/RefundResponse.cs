using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.WXServices.WXPayV3
{
    /// <summary>
    /// 微信支付V3,退款返回值参数
    /// </summary>
    [Serializable]
    [DataContract]
    public class RefundResponse
    {
        /// <summary>
        /// 微信退款单号 退款成功返回，退款中返回或者异常状态返回
        /// </summary>
        [DataMember(IsRequired = true)]
        public string refund_id { get; set; }
        /// <summary>
        /// 发起退款传过去退款单号，原样返回 退款成功返回，退款中返回或者异常状态返回
        /// </summary>
        [DataMember(IsRequired = true)]
        public string out_refund_no { get; set; }
        /// <summary>
        /// 微信订单号 退款成功返回，退款中返回或者异常状态返回
        /// </summary>
        [DataMember(IsRequired = true)]
        public string transaction_id { get; set; }
        /// <summary>
        /// 商户订单号 退款成功返回，退款中返回或者异常状态返回
        /// </summary>
        [DataMember(IsRequired = true)]
        public string out_trade_no { get; set; }
        /// <summary>
        /// 退款渠道：ORIGINAL=原路退款 BALANCE=退回到余额
        ///           OTHER_BALANCE=原账户异常退到其他余额账户
        ///           OTHER_BANKCARD=原银行卡异常退到其他银行卡
        /// 退款成功返回，退款中返回或者异常状态返回
        /// </summary>
        [DataMember(IsRequired = true)]
        public string channel { get; set; }
        /// <summary>
        /// 退款入账账户：取当前退款单的退款入账方
        ///              1）退回银行卡：{银行名称}{卡类型}{卡尾号}
        ///              2）退回支付用户零钱: 支付用户零钱
        ///              3）退还商户:商户基本账户、商户结算银行账户
        ///              4）退回支付用户零钱通:支付用户零钱通
        /// 退款成功返回，退款中返回或者异常状态返回
        /// </summary>
        [DataMember(IsRequired = true)]
        public string user_received_account { get; set; }
        /// <summary>
        /// 退款成功时间
        /// </summary>
        [DataMember(IsRequired = false)]
        public string success_time { get; set; }
        /// <summary>
        /// 退款创建时间  退款成功返回，退款中返回或者异常状态返回
        /// </summary>
        [DataMember(IsRequired = true)]
        public string create_time { get; set; }
        /// <summary>
        /// 退款状态：SUCCESS=退款成功
        ///           PROCESSING=退款处理中
        ///           CHANGE=退款异常，退款到银行发现用户的卡作废或者冻结了，导致原路退款银行卡失败，可前往商户平台或者商户API获取退款异常原因，未进行异常处理
        /// 退款成功返回，退款中返回或者异常状态返回
        /// </summary>
        [DataMember(IsRequired = true)]
        public string status { get; set; }
        /// <summary>
        /// 退款资金来源：退款成功返回，退款中返回或者异常状态返回
        ///             REFUND_SOURCE_RECHARGE_FUNDS 可用余额退款/基本账户
        ///             REFUND_SOURCE_UNSETTLED_FUNDS 未结算资金退款
        /// </summary>
        [DataMember(IsRequired = false)]
        public string funds_account { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        [DataMember(IsRequired = true)]
        public AmountResPonse amount { get; set; }
        /// <summary>
        /// 退款优惠，退款成功返回，退款中返回或者异常状态返回
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<PromotionDetailRefund> promotion_detail { get; set; }
    }
}
