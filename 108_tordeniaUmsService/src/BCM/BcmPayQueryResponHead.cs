/*
 * Maps the Head element of the bank's payment-query reply: response type, code, message and time,
 * all as strings. The names are the same for both serializers.
 */
namespace tordenia.UmsService.BCM
{
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [XmlRoot("Head"), DataContract]
    public class BcmPayQueryResponHead
    {
        [DataMember(Name="RspType"), XmlElement("RspType")]
        public string RspType { get; set; }

        [XmlElement("RspCode"), DataMember(Name="RspCode")]
        public string RspCode { get; set; }

        [DataMember(Name="RspMsg"), XmlElement("RspMsg")]
        public string RspMsg { get; set; }

        [XmlElement("RspTime"), DataMember(Name="RspTime")]
        public string RspTime { get; set; }
    }
}
