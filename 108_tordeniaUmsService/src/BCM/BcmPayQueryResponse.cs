/*
 * Root Document element of the bank's payment-query reply, pairing one Head with one Body; either
 * stays null when its element is absent.
 */
namespace tordenia.UmsService.BCM
{
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [DataContract(Name="BcmPayQueryResponse"), XmlRoot("Document")]
    public class BcmPayQueryResponse
    {
        [DataMember(Name="Head"), XmlElement("Head")]
        public BcmPayQueryResponHead Head { get; set; }

        [XmlElement("Body"), DataMember(Name="Body")]
        public BcmPayQueryResponBody Body { get; set; }
    }
}
