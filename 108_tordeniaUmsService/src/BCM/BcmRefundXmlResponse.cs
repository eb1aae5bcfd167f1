/*
 * Models a refund reply as a Document root holding a Head and a Body. Each part carries the same
 * element name for both XmlSerializer and DataContract serialization, so either serializer reads
 * and writes the same names.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace tordenia.UmsService.BCM {
    /// <summary>
    /// 中小规模商户退货响应
    /// </summary>
    [DataContract(Name = "BcmRefundXmlResponse")]
    [XmlRoot("Document")]
    public class BcmRefundXmlResponse {
        private BcmRefundResponHead head;

        [XmlElement("Head")]
        [DataMember(Name = "Head")]
        public BcmRefundResponHead Head { get { return this.head; } set { this.head = value; } }

        private BcmRefundResponBody body;

        [DataMember(Name = "Body")]

        [XmlElement("Body")]
        public BcmRefundResponBody Body { get { return this.body; } set { this.body = value; } }
    }

}
