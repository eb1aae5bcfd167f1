/*
 * Common envelope of CCB outreach replies under the TX root: request serial number, customer id,
 * transaction code, return code and message, and language. KnownType entries admit the refund,
 * connect and query subtypes, which add their own bodies.
 */
namespace tordenia.UmsService.Ccb
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable, XmlRoot("TX"), DataContract, KnownType(typeof(CcbOutreachRefundResponse)), KnownType(typeof(CcbOutreachConnectResponse)), KnownType(typeof(CcbOutreachQueryResponse))]
    public class CcbOutreachResponse
    {
        private string requestSn;
        private string custId;
        private string txCode;
        private string errCode;
        private string errMsg;
        private string language;

        public CcbOutreachResponse()
        {
        }

        /// <summary>
        /// Used for replies built locally on failure; every other field stays null.
        /// </summary>
        public CcbOutreachResponse(string errCode, string errMsg)
        {
            this.ErrCode = errCode;
            this.ErrMsg = errMsg;
        }

        [XmlElement("REQUEST_SN"), DataMember(Name="REQUEST_SN")]
        public string RequestSn
        {
            get { return this.requestSn; }
            set { this.requestSn = value; }
        }

        [XmlElement("CUST_ID"), DataMember(Name="CUST_ID")]
        public string CustId
        {
            get { return this.custId; }
            set { this.custId = value; }
        }

        [DataMember(Name="TX_CODE"), XmlElement("TX_CODE")]
        public string TxCode
        {
            get { return this.txCode; }
            set { this.txCode = value; }
        }

        /// <summary>
        /// ErrCode and ErrMsg map to RETURN_CODE and RETURN_MSG on the wire, so searching the XML
        /// by property name will not find them.
        /// </summary>
        [DataMember(Name="RETURN_CODE"), XmlElement("RETURN_CODE")]
        public string ErrCode
        {
            get { return this.errCode; }
            set { this.errCode = value; }
        }

        [DataMember(Name="RETURN_MSG"), XmlElement("RETURN_MSG")]
        public string ErrMsg
        {
            get { return this.errMsg; }
            set { this.errMsg = value; }
        }

        [XmlElement("LANGUAGE"), DataMember(Name="LANGUAGE")]
        public string Language
        {
            get { return this.language; }
            set { this.language = value; }
        }
    }
}
