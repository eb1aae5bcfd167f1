using System;
using System.Runtime.Serialization;
using tordenia.Util;

namespace tordenia.UmsService.SandPay
{
    /// <summary>
    /// 杉德支付：用户扫码请求参数类型。
    /// </summary>
    [Serializable]
    [DataContract]
    public class SandPayC2BRequest
    {
        /// <summary>
        /// 获取或设置终端用户IP。
        /// </summary>
        /// <remarks>
        /// 格式：IP V4，IP V4 4 组整数用.号分割 ，如：10.10.10.1 。
        /// </remarks>
        [DataMember(Name = "create_ip")]
        public string CreateIp { get; set; }

        /// <summary>
        /// 获取或设置订单创建时间。
        /// </summary>
        /// <remarks>
        /// 订单生成时间如：20180101235959具体到秒。
        /// </remarks>
        [DataMember(Name = "create_time")]
        public string CreateTime { get; set; }

        /// <summary>
        /// 获取或设置订单超时时间。
        /// </summary>
        /// <remarks>
        /// 如：1M ；m：分钟h：小时d：天  1c:当天有效。
        /// </remarks>
        [DataMember(Name = "expire_time")]
        public string ExpireTime { get; set; }

        /// <summary>
        /// 获取或设置支付银行渠道。
        /// </summary>
        /// <remarks>
        /// 微信银行渠道 10 。
        /// </remarks>
        [DataMember(Name = "bank_way")]
        public string BankWay { get; set; }

        /// <summary>
        /// 获取或设置支付宝 支付方式为：ALIPAY 。
        /// </summary>
        /// <remarks>
        /// 微信支付方式为：WECHAT 。
        /// </remarks>
        [DataMember(Name = "pay_way")]
        public string PayWay { get; set; }

        /// <summary>
        /// 获取或设置总金额。
        /// </summary>
        /// <remarks>
        /// 以分为单位 如：扣款1元，则写入“100”。
        /// </remarks>
        [DataMember(Name = "total_amount")]
        public double TotalAmount { get; set; }

        /// <summary>
        /// 获取或设置原商户订单号 。
        /// </summary>
        [DataMember(Name = "out_order_no")]
        public string OutOrderNo { get; set; }

        /// <summary>
        /// 获取或设置商品描述 。
        /// </summary>
        [DataMember(Name = "body")]
        public string Body { get; set; }

        /// <summary>
        /// 获取或设置商户编号 。
        /// </summary>
        [DataMember(Name = "store_id")]
        public string StoreId { get; set; }

        /// <summary>
        /// 获取或设置终端 ID。
        /// </summary>
        [DataMember(Name = "terminal_id")]
        public string TerminalId { get; set; }

        /// <summary>
        /// 获取或设置操作员 。
        /// </summary>
        [DataMember(Name = "operator_id")]
        public string OperatorId { get; set; }

        /// <summary>
        /// 获取或设置异步通知地址。
        /// </summary>
        /// <remarks>
        /// ：不参与签名 长度 256 。
        /// </remarks>
        [DataMember(Name = "notify_url")]
        public string NotifyUrl { get; set; }

        /// <summary>
        /// 获取或设置限定支付方式。
        /// </summary>
        /// <remarks>
        /// no_credit 禁用信用卡（不能禁用借记贷记 请根据后台渠道开通情况自行禁用卡） 。
        /// </remarks>
        [DataMember(Name = "limit_pay")]
        public string LimitPay { get; set; }

        /// <summary>
        /// 获取或设置请求方保留域。
        /// </summary>
        /// <remarks>
        /// 原值返回用于商户保留信息(不参与签名)。
        /// </remarks>
        [DataMember(Name = "req_reserved")]
        public string ReqReserved { get; set; }


        /// <summary>
        /// 初始化<see cref="SandPayC2BRequest"/>类的新实例。
        /// </summary>
        public SandPayC2BRequest()
        { }
    }
}
