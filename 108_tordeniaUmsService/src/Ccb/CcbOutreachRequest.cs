/*
 * Envelope for requests to the bank's outreach interface. It is serialized as XML root "TX", with
 * operator credentials, transaction code and language as child elements and the transaction body
 * under "TX_INFO". The KnownType attributes let DataContractSerializer handle Body when it holds a
 * refund or query body subclass.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Ccb
{
    [Serializable]
    [DataContract]
    [XmlRoot("TX")]
    [KnownType(typeof(CcbOutreachRefundRequestBody))]
    [KnownType(typeof(CcbOutreachQueryRequestBody))]
    public class CcbOutreachRequest
    {
        private string _requestSn;  // 请求序列号
        private string _custId;     // 操作员代码
        private string _userId;     // 操作员柜员号
        private string _password;   // 操作员密码
        private string _txCode;     // 交易代码
        private string _language;   // 语言种类
        private CcbOutreachRequestBody _body; // 请求交易体

        [XmlElement("REQUEST_SN"), DataMember(Name = "REQUEST_SN")]
        public string RequestSn
        {
            get { return _requestSn; }
            set { _requestSn = value; }
        }

        [XmlElement("CUST_ID"), DataMember(Name = "CUST_ID")]
        public string CustId
        {
            get { return _custId; }
            set { _custId = value; }
        }

        [XmlElement("USER_ID"), DataMember(Name = "USER_ID")]
        public string UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        [XmlElement("PASSWORD"), DataMember(Name = "PASSWORD")]
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        [XmlElement("TX_CODE"), DataMember(Name = "TX_CODE")]
        public string TxCode
        {
            get { return _txCode; }
            set { _txCode = value; }
        }

        [XmlElement("LANGUAGE"), DataMember(Name = "LANGUAGE")]
        public string Language
        {
            get { return _language; }
            set { _language = value; }
        }

        /// <summary>
        /// Declared as the base body type. The concrete refund or query body assigned here decides
        /// the content of TX_INFO.
        /// </summary>
        [XmlElement("TX_INFO"), DataMember(Name = "TX_INFO")]
        public CcbOutreachRequestBody Body
        {
            get { return _body; }
            set { _body = value; }
        }

        /// <summary>
        /// Language defaults to "CN". All other members stay null until set.
        /// </summary>
        public CcbOutreachRequest()
        {
            Language = "CN";
        }

        /// <summary>
        /// Fills every header field in one call, and also sets Language to "CN". Body is not set
        /// here, so the caller must assign it before serializing.
        /// </summary>
        public CcbOutreachRequest(string requestSn, string custId, string userId, string password, string txCode)
        {
            RequestSn = requestSn;
            CustId = custId;
            UserId = userId;
            Password = password;
            TxCode = txCode;
            Language = "CN";
        }
    }
}
