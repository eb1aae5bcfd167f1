/*
 * Defines the XML message for querying a payment's state: a Document root holding a Head and a
 * Body. Creating a BcmPayQueryRequest fills the head with the current time, a fixed transaction
 * code and version, and the merchant id from BcmBankConfig. It also creates a body that already
 * asks for transaction type PAY and four extra response fields. The caller then only has to set
 * Body.MerTranNo before serializing.
 */
namespace tordenia.UmsService.BCM
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using tordenia.Util;

    /// <summary>
    /// 交通银行支付查询请求消息主体
    /// </summary>
    [DataContract(Name = "BcmPayQueryRequest")]
    [XmlRoot("Document")]
    public class BcmPayQueryRequest
    {
        /// <summary>
        /// 报文头
        /// </summary>
        BcmPayQueryRequestHead head;

        /// <summary>
        /// 报文体
        /// </summary>
        BcmPayQueryRequestBody body;

        /// <summary>
        /// Serialized as the Head element under the Document root; the XmlRoot on
        /// BcmPayQueryRequestHead only applies when that type is serialized on its own.
        /// </summary>
        [DataMember(Name = "Head")]
        [XmlElement("Head")]
        public BcmPayQueryRequestHead Head
        {
            get { return this.head; }
            set { this.head = value; }
        }

        [DataMember(Name = "Body")]
        [XmlElement("Body")]
        public BcmPayQueryRequestBody Body
        {
            get { return this.body; }
            set { this.body = value; }
        }

        /// <summary>
        /// ReqTime is taken from DateTime.Now when the object is built, so a request kept around
        /// before sending carries its creation time, not its send time.
        /// </summary>
        public BcmPayQueryRequest()
        {
            BcmPayQueryRequestHead head = new BcmPayQueryRequestHead();
            head.ReqTime = DateUtil.ToLongText(DateTime.Now);
            head.TranCode = "MAPIPY5192";
            head.Version = "1.1.20181206";
            // The value is read once per instance, so a later change to BcmBankConfig.MerPtcId
            // only affects requests created afterwards.
            head.MerPtcId = BcmBankConfig.MerPtcId;
            this.Head = head;
            this.Body = new BcmPayQueryRequestBody();
        }
    }

    /// <summary>
    /// 交通银行支付查询请求消息头
    /// </summary>
    [DataContract]
    [XmlRoot("Head")]
    public class BcmPayQueryRequestHead
    {
        /// <summary>
        /// 商户POS机终端号
        /// </summary>
        private string merPtcId;

        /// <summary>
        /// 请求时间
        /// </summary>
        private string reqTime;

        /// <summary>
        /// 请求类型（固定的MAPIPY5192）
        /// </summary>
        private string tranCode;

        /// <summary>
        /// 接口的版本号
        /// </summary>
        private string version;

        /// <summary>
        /// 商户POS机终端号
        /// </summary>
        [DataMember(Name = "MerPtcId")]
        [XmlElement("MerPtcId")]
        public string MerPtcId
        {
            get { return this.merPtcId; }
            set { this.merPtcId = value; }
        }

        /// <summary>
        /// 请求时间
        /// </summary>
        [DataMember(Name = "ReqTime")]
        [XmlElement("ReqTime")]
        public string ReqTime
        {
            get { return this.reqTime; }
            set { this.reqTime = value; }
        }

        /// <summary>
        /// 请求类型（固定的MAPIPY5192）
        /// </summary>
        [DataMember(Name = "TranCode")]
        [XmlElement("TranCode")]
        public string TranCode
        {
            get { return this.tranCode; }
            set { this.tranCode = value; }
        }

        /// <summary>
        /// 接口的版本号
        /// </summary>
        [DataMember(Name = "Version")]
        [XmlElement("Version")]
        public string Version
        {
            get { return this.version; }
            set { this.version = value; }
        }
    }

    /// <summary>
    /// 交通银行支付查询请求消息体
    /// </summary>
    [DataContract]
    [XmlRoot("Body")]
    public class BcmPayQueryRequestBody
    {
        /// <summary>
        /// 交易类型用POS①支付PAY②支付撤销VOID③退货转账REFUND表示.
        /// </summary>
        private string tranType;

        /// <summary>
        /// POS系统流水号（必输项）
        /// </summary>
        private string merTranNo;

        /// <summary>
        /// 响应的字段的标识,选项为SubOpenID，BankTranNo，ThirdParty，ThirdPartyTranNo
        /// </summary>
        private PayQueryRequireFieldsData requireFields;

        /// <summary>
        /// 交易类型用POS①支付PAY②支付撤销VOID③退货转账REFUND表示.
        /// </summary>
        [XmlElement("TranType")]
        [DataMember(Name = "TranType")]
        public string TranType
        {
            get { return this.tranType; }
            set { this.tranType = value; }
        }

        /// <summary>
        /// POS系统流水号（必输项）
        /// </summary>
        [DataMember(Name = "MerTranNo")]
        [XmlElement("MerTranNo")]
        public string MerTranNo
        {
            get { return this.merTranNo; }
            set { this.merTranNo = value; }
        }

        /// <summary>
        /// 响应的字段的标识,选项为SubOpenID，BankTranNo，ThirdParty，ThirdPartyTranNo
        /// </summary>
        [DataMember(Name = "RequireFields")]
        [XmlElement("RequireFields")]
        public PayQueryRequireFieldsData RequireFields
        {
            get { return this.requireFields; }
            set { this.requireFields = value; }
        }

        public BcmPayQueryRequestBody()
        {
            // Defaults to PAY; to query a VOID or REFUND transaction, a caller has to overwrite
            // TranType after construction.
            this.TranType = "PAY";
            this.RequireFields = new PayQueryRequireFieldsData();
            // RequireField carries XmlElement rather than XmlArray, so the list serializes as four
            // sibling RequireField elements directly inside RequireFields, with no extra wrapper
            // element.
            this.RequireFields.RequireField = new List<string>();
            this.RequireFields.RequireField.Add("SubOpenID");
            this.RequireFields.RequireField.Add("BankTranNo");
            this.RequireFields.RequireField.Add("ThirdParty");
            this.RequireFields.RequireField.Add("ThirdPartyTranNo");
        }
    }

    /// <summary>
    /// 交通银行支付查询请求需返回的字段集合
    /// </summary>
    [DataContract]
    [XmlRoot("RequireFields")]
    public class PayQueryRequireFieldsData
    {
        /// <summary>
        /// 需返回的字段
        /// </summary>
        private List<string> requireField;

        /// <summary>
        /// Null unless assigned. BcmPayQueryRequestBody creates and fills it, and both a null and
        /// an empty list emit no RequireField elements at all.
        /// </summary>
        [XmlElement("RequireField")]
        [DataMember(Name = "RequireField")]
        public List<string> RequireField
        {
            get { return this.requireField; }
            set { this.requireField = value; }
        }
    }
}
