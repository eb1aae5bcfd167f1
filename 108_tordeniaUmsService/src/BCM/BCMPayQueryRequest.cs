/*
 * Defines the XML and data-contract message for a single payout query, with a Document root
 * holding a Head and a Body. The outer constructor builds the head from the current time, a fixed
 * transaction code and version, and the merchant id in BcmBankConfig, then creates a default body.
 * The body constructor sets the transaction type and a fixed list of four requested extension
 * fields. MerTranNo is the only body value the constructors leave unset, so the caller assigns it
 * before serializing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.BCM
{
    /// <summary>
    /// 单笔代付查询请求
    /// MAPIPY5192
    /// </summary>
    [XmlRoot("Document")]
    [DataContract(Name = "BcmPayQueryRequest")]
    public class BcmPayQueryRequest
    {
        private BcmPayQueryRequestHead _Head;
        private BcmPayQueryRequestBody _Body;
        /// <summary>
        /// 报文头
        /// </summary>
        [XmlElement("Head")]
        [DataMember(Name = "Head")]
        public BcmPayQueryRequestHead Head
        {
            get { return _Head; }
            set { _Head = value; }
        }
        /// <summary>
        /// 报文体
        /// </summary>
        [XmlElement("Body")]
        [DataMember(Name = "Body")]
        public BcmPayQueryRequestBody Body
        {
            get { return _Body; }
            set { _Body = value; }
        }
        /// <summary>
        /// Head and Body are both filled here, so a new request is complete apart from MerTranNo;
        /// replacing Head later discards all four head values together.
        /// </summary>
        public BcmPayQueryRequest()
        {
            //报文头
            BcmPayQueryRequestHead head = new BcmPayQueryRequestHead();
            // The timestamp is taken when the object is constructed, not when it is serialized, so
            // a request built early and sent later carries the earlier time.
            head.ReqTime = tordenia.Util.DateUtil.ToLongText(DateTime.Now);
            head.TranCode = "MAPIPY5192";
            head.Version = "1.1.20181206";
            // The merchant id is copied from the static config at construction, so changing
            // BcmBankConfig afterwards does not affect requests that already exist.
            head.MerPtcId = BcmBankConfig.MerPtcId;
            Head = head;
            //报文体
            Body = new BcmPayQueryRequestBody();
        }
    }
    /// <summary>
    /// Plain holder for the four head strings; the backing fields are declared after the
    /// properties, and nothing here checks or formats the values.
    /// </summary>
    [XmlRoot("Head")]
    [DataContract]
    public class BcmPayQueryRequestHead
    {
        [DataMember(Name = "MerPtcId")]
        [XmlElement("MerPtcId")]
        public string MerPtcId
        {
            get { return _MerPtcId; }
            set { _MerPtcId = value; }
        }
        /// <summary>
        /// 请求时间
        /// </summary>
        [XmlElement("ReqTime")]
        [DataMember(Name = "ReqTime")]
        public string ReqTime
        {
            get { return _ReqTime; }
            set { _ReqTime = value; }
        }
        /// <summary>
        /// 交易码MAPIPY5192
        /// </summary>
        [XmlElement("TranCode")]
        [DataMember(Name = "TranCode")]
        public string TranCode
        {
            get { return _TranCode; }
            set { _TranCode = value; }
        }
        /// <summary>
        /// 版本
        /// </summary>
        [DataMember(Name = "Version")]
        [XmlElement("Version")]
        public string Version
        {
            get { return _Version; }
            set { _Version = value; }
        }
        private string _MerPtcId;
        private string _ReqTime;
        private string _TranCode;
        private string _Version;
    }
    /// <summary>
    /// The body keeps its fields first and its properties after, and its constructor supplies every
    /// default except MerTranNo.
    /// </summary>
    [DataContract]
    [XmlRoot("Body")]
    public class BcmPayQueryRequestBody
    {
        private string _TranType;
        /// <summary>
        /// 我们本身传过来的记账单号
        /// </summary>
        private string _MerTranNo;
        /// <summary>
        /// 请求扩展域
        /// </summary>
        private PayQueryRequireFieldsData _RequireFields;

        /// <summary>
        /// 交易类别
        /// </summary>
        [XmlElement("TranType")]
        [DataMember(Name = "TranType")]
        public string TranType
        {
            get { return _TranType; }
            set { _TranType = value; }
        }
        /// <summary>
        /// 我们本身传过来的记账单号
        /// </summary>
        [XmlElement("MerTranNo")]
        [DataMember(Name = "MerTranNo")]
        public string MerTranNo
        {
            get { return _MerTranNo; }
            set { _MerTranNo = value; }
        }
        /// <summary>
        /// 请求扩展域
        /// </summary>
        [DataMember(Name = "RequireFields")]
        [XmlElement("RequireFields")]
        public PayQueryRequireFieldsData RequireFields
        {
            get { return _RequireFields; }
            set { _RequireFields = value; }
        }
        public BcmPayQueryRequestBody()
        {
            // "PAY" is written as a default even though the inline note says the element may be
            // left out, so it is always present unless a caller clears it.
            TranType = "PAY";//交易类型,代付写PAY 非必传 可不带
            // A fresh list is built for every body, so changes to one request's field list never
            // reach another.
            RequireFields = new PayQueryRequireFieldsData();
            RequireFields.RequireField = new List<string>();
            // With XmlElement on a List, XmlSerializer writes each name as its own sibling
            // RequireField element inside RequireFields, with no extra wrapper, for example four
            // RequireField elements for these four names.
            RequireFields.RequireField.Add("SubOpenID");
            RequireFields.RequireField.Add("BankTranNo");
            RequireFields.RequireField.Add("ThirdParty");
            RequireFields.RequireField.Add("ThirdPartyTranNo");
        }
    }
    /// <summary>
    /// Wrapper whose only content is the list of requested field names; a null list writes no
    /// RequireField elements.
    /// </summary>
    [XmlRoot("RequireFields")]
    [DataContract]
    public class PayQueryRequireFieldsData
    {
        private List<string> _RequireField;
        /// <summary>
        /// SubOpenID 微信openid对于支付宝支付或者非支付交易 不传
        /// BankTranNo 银行不会变的交易流水号可传空
        /// ThirdParty 第三方系统标识可传空
        /// ThirdPartyTranNo 第三方的交易流水
        /// </summary>
        [XmlElement("RequireField")]
        [DataMember(Name = "RequireField")]
        public List<string> RequireField
        {
            get { return _RequireField; }
            set { _RequireField = value; }
        }
    }
}
