/*
 * Barcode payment request contract. Every property is serialized under a snake_case wire name, and
 * two of those names differ from the property names. The class only holds values: it checks no
 * lengths, amount limits or order-number uniqueness, and it converts no units.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.SandPay {

    /// <summary>
    /// 杉德B2C
    /// </summary>
    [Serializable]
    [DataContract]
    public class SandPayB2CRequest
    {
        /// <summary>
        /// 授权支付授权码 
        /// auth_code是特约商户的收款码
        /// </summary>
        [DataMember(Name = "auth_code")]
        public string AuthCode {
            get;
            set;
        }

        /// <summary>
        /// 发起交易的设备IP （商户业务支持多线程并发）
        ///Ip地址需固定,确保和报备的IP一致
        /// </summary>
        [DataMember(Name = "create_ip")]
        public string CreateIp {
            get;
            set;
        }

        /// <summary>
        /// 交易创建时间
        /// </summary>
        [DataMember(Name = "create_time")]
        public string CreateTime {
            get;
            set;
        }

        /// <summary>
        /// 不超过128长度 
        /// 条码付标识： 10-杉德被扫，12-微信被扫，13-支付宝被扫，14-qq被扫，30-常规网关支付，102-民生快充 
        /// 一法通闪付：支付渠道闪付标识 
        /// </summary>
        [DataMember(Name = "pay_way")]
        public string PayWay {
            get;
            set;
        }

        /// <summary>
        /// 交易金额 
        /// 表示方式：以“分”为单位，比如支付5.25 元，该笔交易的请求金额则是525 
        /// 注意：提交金额一致不能低于0.01元，不支持小于0.01元交易提交 
        /// 不支持代金券，不支持其他形式优惠 
        /// </summary>
        [DataMember(Name = "total_amount")]
        public double TotalAmount {
            // The value is sent exactly as set, because nothing here scales it to fen. A caller
            // who sets 5.25 sends 5.25, not 525. Being a double, it can also carry fractions the
            // wire format does not expect.
            get;
            set;
        }

        /// <summary>
        /// 合作方的商户产生，传入商户系统的全局唯一订单号 
        /// 同一订单号：只能拥有同一个状态，支付成功的订单，不能再次被提交，如果再次提交会提示：商户订单号已被使用 
        /// 交易失败或取消的订单，允许再次提交，但是业务系统必须要设计保证该订单唯一的机制 
        /// </summary>
        [DataMember(Name = "out_order_no")]
        public string OutOrderNo {
            get;
            set;
        }

        /// <summary>
        /// 商品描述 
        /// 交易内容说明 
        /// </summary>
        [DataMember(Name = "subject")]
        public string Body
        {
            // The property is named Body, but it is serialized as "subject". Code that matches on
            // the wire name must use "subject".
            get;
            set;
        }

        /// <summary>
        /// 门店号 
        /// 收单系统分配，在银行机构报备时登记。条码扫码的必填，线下门店交易时必送。（若未报备是扫码渠道必须送值为00000），如 00001 
        /// </summary>
        [DataMember(Name = "store_id")]
        public string StoreId
        {
            // The property is a string, so leading zeros such as those in 00001 survive
            // serialization.
            get;
            set;
        }

        /// <summary>
        /// 接收杉徳异步通知地址 
        /// </summary>
        [DataMember(Name = "notify_url")]
        public string NotifyUrl {
            // Only holds the notify address. Nothing here checks it.
            get;
            set;
        }

    }

}
