/*
 * Maps the body element of a C2B payment reply: the order sequence number, the QR code text with
 * its validity time, and a transaction code and message.
 */
namespace tordenia.UmsService.Boc
{
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [DataContract]
    [XmlRoot("body")]
    public class BocC2BPayResponBody
    {
        /// <summary>
        /// Only orderSeq omits IsRequired=false. Since DataMember's IsRequired already defaults to
        /// false, every member here may be absent.
        /// </summary>
        [XmlElement("orderSeq"), DataMember(Name="orderSeq")]
        public string OrderSeq { get; set; }

        [XmlElement("qrCode"), DataMember(Name="qrCode", IsRequired=false)]
        public string QRCode { get; set; }

        [XmlElement("qrValidTime"), DataMember(Name="qrValidTime", IsRequired=false)]
        public string QRValidTime { get; set; }

        [DataMember(Name="tranCode", IsRequired=false), XmlElement("tranCode")]
        public string TranCode { get; set; }

        [XmlElement("tranMsg"), DataMember(Name="tranMsg", IsRequired=false)]
        public string TranMsg { get; set; }
    }
}
