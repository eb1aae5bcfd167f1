/*
 * Holds field names written under RequireFields; XmlElement on the array writes each name as its
 * own RequireField element, with no wrapper.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace tordenia.UmsService.BCM
{
    [XmlRoot("RequireFields")]
    [DataContract(Name = "B2CRequireFieldsData")]
    public class B2CRequireFieldsData
    {
        [XmlElement("RequireField")]
        [DataMember(Name = "RequireField")]
        public string[] RequireField { get; set; }
    }
}
