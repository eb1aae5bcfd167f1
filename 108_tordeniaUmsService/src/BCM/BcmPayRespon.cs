/*
 * Maps the bank reply document for both XmlSerializer and data-contract serializers. A Document
 * root holds a Head with the response type, code, message and time. It also holds a Body with the
 * transaction state, state code, state message and merchant transaction number. Every value is a
 * plain string with no conversion here.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.BCM
{
    /// <summary>
    /// XmlRoot and XmlElement names set the XML tags, and DataMember names set the data-contract
    /// ones. Both use the same spelling, so either serializer reads the same element names.
    /// </summary>
    [XmlRoot("Document")]
    [DataContract(Name = "BcmXmlResponse")]
    public class BcmXmlResponse
    {
        private BcmPayResponHead head;

        [XmlElement("Head")]
        [DataMember(Name = "Head")]
        public BcmPayResponHead Head { get { return head; } set { head = value; } }

        private BcmPayResponBody body;

        [XmlElement("Body")]
        [DataMember(Name = "Body")]
        public BcmPayResponBody Body { get { return body; } set { body = value; } }
    }

    /// <summary>
    /// This XmlRoot applies only when Head is serialized on its own; nested inside Document, the
    /// XmlElement on the Head property decides the tag.
    /// </summary>
    [XmlRoot("Head")]
    [DataContract]
    public class BcmPayResponHead
    {
        private string rspType;

        [DataMember(Name = "RspType")]
        [XmlElement("RspType")]
        public string RspType { get { return rspType; } set { rspType = value; } }

        private string rspCode;

        /// <summary>
        /// The element name must match the reply exactly; renaming it changes which replies
        /// fill RspCode.
        /// </summary>
        [DataMember(Name = "RspCode")]
        [XmlElement("RspCode")]
        public string RspCode { get { return rspCode; } set { rspCode = value; } }

        private string rspMsg;

        [XmlElement("RspMsg")]
        [DataMember(Name = "RspMsg")]
        public string RspMsg { get { return rspMsg; } set { rspMsg = value; } }

        private string rspTime;

        [XmlElement("RspTime")]
        [DataMember(Name = "RspTime")]
        public string RspTime { get { return rspTime; } set { rspTime = value; } }
    }

    /// <summary>
    /// As with Head, this XmlRoot matters only for a standalone Body; within Document the Body
    /// property's XmlElement name is used.
    /// </summary>
    [DataContract]
    [XmlRoot("Body")]
    public class BcmPayResponBody
    {
        private string tranState;

        [DataMember(Name = "TranState")]
        [XmlElement("TranState")]
        public string TranState { get { return tranState; } set { tranState = value; } }

        private string tranStateCode;

        [XmlElement("TranStateCode")]
        [DataMember(Name = "TranStateCode")]
        public string TranStateCode { get { return tranStateCode; } set { tranStateCode = value; } }

        private string tranStateMsg;

        [DataMember(Name = "TranStateMsg")]
        [XmlElement("TranStateMsg")]
        public string TranStateMsg { get { return tranStateMsg; } set { tranStateMsg = value; } }
        
        private string payMerTranNo;

        [XmlElement("PayMerTranNo")]
        [DataMember(Name = "PayMerTranNo")]
        public string PayMerTranNo { get { return payMerTranNo; } set { payMerTranNo = value; } }
    }
}
