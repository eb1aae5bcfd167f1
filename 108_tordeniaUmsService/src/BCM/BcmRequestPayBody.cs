/*
 * Holds the body of the scan-code pay request; each XmlElement name matches its DataMember name,
 * so XML and data-contract output share element names. The property NotifyUrL is written as
 * NotifyURL, because the attribute name, not the property name, sets the wire name. Nothing here
 * enforces the fields marked as required: BcmB2CPayRequest sets the fixed ones and the caller
 * supplies the rest. Amount is a decimal, so an unset amount serializes as 0 rather than being
 * omitted.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace tordenia.UmsService.BCM
{
    /// <summary>
    /// XmlRoot applies only when this type is serialized on its own; nested in BcmB2CPayRequest,
    /// the parent's XmlElement names it Body. RequireFields, a list marked with XmlElement, emits
    /// one RequireFields element per entry with no outer wrapper.
    /// </summary>
    [XmlRoot("Body")]
    [DataContract(Name = "BcmRequestPayBody")]
    public class BcmRequestPayBody
    {
        /// <summary>
        /// 该笔交易的商户侧订单号 不能为空
        /// </summary>
        [XmlElement("PayMerTranNo")]
        [DataMember(Name = "PayMerTranNo")]
        public String PayMerTranNo { get; set; }

        /// <summary>
        /// 地点 “ONLINE”表示线上交易
        /// 不能为空
        /// </summary>
        [XmlElement("Location")]
        [DataMember(Name = "Location")]
        public String Location { get; set; }

        /// <summary>
        /// 交易场景
        /// 不能为空
        /// </summary>
        [XmlElement("TranScene")]
        [DataMember(Name = "TranScene")]
        public String TranScene { get; set; }

        /// <summary>
        /// 交易金额
        /// </summary>
        [XmlElement("Amount")]
        [DataMember(Name = "Amount")]
        public Decimal Amount { get; set; }

        /// <summary>
        /// 订单币种，不支持多币种
        /// 常量:CNY
        /// </summary>
        [XmlElement("Currency")]
        [DataMember(Name = "Currency")]
        public String Currency { get; set; }

        /// <summary>
        /// 交易附言  不能为空
        /// </summary>
        [XmlElement("TranContent")]
        [DataMember(Name = "TranContent")]
        public String TranContent { get; set; }

        /// <summary>
        /// 商户备注  不能为空
        /// </summary>
        [XmlElement("MerMemo")]
        [DataMember(Name = "MerMemo")]
        public String MerMemo { get; set; }

        /// <summary>
        /// 交易可选信息  不能为空
        /// </summary>
        [XmlElement("TranOptions")]
        [DataMember(Name = "TranOptions")]
        public B2CTranOptionsData TranOptions { get; set; }

        /// <summary>
        /// 二维码图片显示文字
        /// </summary>
        [XmlElement("ScanCodeText")]
        [DataMember(Name = "ScanCodeText")]
        public String ScanCodeText { get; set; }

        /// <summary>
        /// 二维码存活完整日期和时间，格式：yyyyMMddHHmmss 或交易完成后自动过期。
        /// </summary>
        [XmlElement("ValidPeriod")]
        [DataMember(Name = "ValidPeriod")]
        public String ValidPeriod { get; set; }

        /// <summary>
        /// 交易过程通知URL
        /// </summary>
        [XmlElement("NotifyURL")]
        [DataMember(Name = "NotifyURL")]
        public String NotifyUrL { get; set; }

        /// <summary>
        /// 交易必输字段
        /// </summary>
        [XmlElement("RequireFields")]
        [DataMember(Name = "RequireFields")]
        public List<B2CRequireFieldsData> RequireFields { get; set; }
    }
}
