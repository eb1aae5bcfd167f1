/*
 * Request type carrying the same field names for both XmlSerializer, with root element Document,
 * and DataContract serializers.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.Swiftpass
{
    [XmlRoot("Document")]
    [DataContract]
    public class SwiftpassC2BRequest
    {
        /// <summary>
        /// The attributes apply to MerchantNo despite the blank line before the property.
        /// </summary>
        [XmlElement("merchantNo")]
        [DataMember(Name = "merchantNo")]

        public string MerchantNo { get; set; }

        [XmlElement("PrivateKey")]
        [DataMember(Name = "PrivateKey", IsRequired = false, EmitDefaultValue = false)]
        public string PrivateKey { get; set; }

        [XmlElement("PlatPublicKey")]
        [DataMember(Name = "PlatPublicKey", IsRequired = false, EmitDefaultValue = false)]
        public string PlatPublicKey { get; set; }
    }
}
