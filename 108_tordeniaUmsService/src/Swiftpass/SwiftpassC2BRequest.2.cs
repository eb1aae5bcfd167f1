/*
 * Holds a merchant number and two key strings, marked for both XmlSerializer, under a Document
 * root element, and the DataContract serializers, so either path maps the same element names.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.Swiftpass
{
    [DataContract]
    [XmlRoot("Document")]
    public class SwiftpassC2BRequest
    {
        private string merchantNo;
        private string privateKey;
        private string platPublicKey;

        /// <summary>
        /// 商户号
        /// </summary>
        [XmlElement("merchantNo")]
        [DataMember(Name = "merchantNo")]
        public string MerchantNo
        {
            get { return merchantNo; }
            set { merchantNo = value; }
        } 

        /// <summary>
        /// RSA平台商户私钥进行加密
        /// </summary>
        [XmlElement("PrivateKey")]
        [DataMember(Name = "PrivateKey", IsRequired = false, EmitDefaultValue = false)]
        public string PrivateKey
        {
            // Under DataContract a null key is omitted because EmitDefaultValue is false, while a
            // null MerchantNo is still emitted; XmlSerializer skips null elements in either case.
            get { return privateKey; }
            set { privateKey = value; }
        }

        /// <summary>
        /// RSA平台公钥进行加密
        /// </summary>
        [DataMember(Name = "PlatPublicKey", IsRequired = false, EmitDefaultValue = false)]
        [XmlElement("PlatPublicKey")]
        public string PlatPublicKey
        {
            get { return platPublicKey; }
            set { platPublicKey = value; }
        }
    }
}
