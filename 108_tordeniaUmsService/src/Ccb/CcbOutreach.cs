/*
 * Request bodies for outreach calls that can go through both DataContract and XmlSerializer. The
 * abstract base lists its query, refund and connect subclasses as known and included types, so
 * either serializer can handle them through the base type. The refund body maps its properties to
 * upper-case element names.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace tordenia.UmsService.Ccb
{
    [Serializable, DataContract, ServiceKnownType(typeof(CcbOutreachQueryRequestBody)), XmlInclude(typeof(CcbOutreachQueryRequestBody)), ServiceKnownType(typeof(CcbOutreachRefundRequestBody)), XmlInclude(typeof(CcbOutreachRefundRequestBody)), XmlInclude(typeof(CcbOutreachConnectRequestBody)), ServiceKnownType(typeof(CcbOutreachConnectRequestBody))]
    public abstract class CcbOutreachRequestBody
    {
    }

    [Serializable, DataContract]
    public class CcbOutreachRefundRequestBody : CcbOutreachRequestBody
    {
        public CcbOutreachRefundRequestBody()
        {
        }

        /// <summary>
        /// This constructor leaves SignInfo and SignCert null.
        /// </summary>
        public CcbOutreachRefundRequestBody(decimal money, string orderNo, string refundCode)
        {
            Money = money;
            OrderNo = orderNo;
            RefundCode = refundCode;
        }

        [XmlElement("MONEY"), DataMember(Name = "MONEY")]
        public decimal Money { get; set; }

        [XmlElement("ORDER"), DataMember(Name = "ORDER")]
        public string OrderNo { get; set; }

        [XmlElement("REFUND_CODE"), DataMember(Name = "REFUND_CODE")]
        public string RefundCode { get; set; }

        [XmlElement("SIGN_INFO"), DataMember(Name = "SIGN_INFO")]
        public string SignInfo { get; set; }

        [XmlElement("SIGNCERT"), DataMember(Name = "SIGNCERT")]
        public string SignCert { get; set; }
    }
}
