/*
 * Models the CCB outreach request envelope, serialized as XML with root TX and element names such
 * as REQUEST_SN, or through DataContract under the same names. The header fields identify the
 * request, customer, operator and transaction code, while Body holds the transaction-specific
 * part. The KnownType attributes let DataContract serialization accept the refund and query body
 * types in that base-typed property.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using tordenia.Util;
using Newtonsoft.Json;

namespace tordenia.UmsService.Ccb
{
    /// <summary>
    /// 建行外联请求实体
    /// </summary>
    [Serializable, DataContract, XmlRoot("TX")]
    [KnownType(typeof(CcbOutreachRefundRequestBody))]
    [KnownType(typeof(CcbOutreachQueryRequestBody))]
    public class CcbOutreachRequest
    {
        /// <summary>
        /// 请求序列号
        /// </summary>
        [XmlElement("REQUEST_SN"), DataMember(Name = "REQUEST_SN")]
        public string RequestSn { get; set; }

        /// <summary>
        /// 客户代码
        /// </summary>
        [XmlElement("CUST_ID"), DataMember(Name = "CUST_ID")]
        public string CustId { get; set; }

        /// <summary>
        /// 操作员代码
        /// </summary>
        [XmlElement("USER_ID"), DataMember(Name = "USER_ID")]
        public string UserId { get; set; }

        /// <summary>
        /// 操作员密码
        /// </summary>
        [XmlElement("PASSWORD"), DataMember(Name = "PASSWORD")]
        public string Password { get; set; }

        /// <summary>
        /// 交易代码
        /// </summary>
        [XmlElement("TX_CODE"), DataMember(Name = "TX_CODE")]
        public string TxCode { get; set; }

        /// <summary>
        /// 语言种类
        /// </summary>
        [XmlElement("LANGUAGE"), DataMember(Name = "LANGUAGE")]
        public string Language { get; set; }

        /// <summary>
        /// 交易体
        /// </summary>
        [XmlElement("TX_INFO"), DataMember(Name = "TX_INFO")]
        public CcbOutreachRequestBody Body { get; set; }

        /// <summary>
        /// Both constructors default Language to "CN"; this one leaves every other field null for a
        /// serializer or caller to fill.
        /// </summary>
        public CcbOutreachRequest()
        {
            this.Language = "CN";
        }

        /// <summary>
        /// Body is not set here, so it stays null until assigned.
        /// </summary>
        public CcbOutreachRequest(string requestSn, string custId, string userId, string password, string txCode)
        {
            this.RequestSn = requestSn;
            this.CustId = custId;
            this.UserId = userId;
            this.Password = password;
            this.TxCode = txCode;
            this.Language = "CN";
        }
    }
}
