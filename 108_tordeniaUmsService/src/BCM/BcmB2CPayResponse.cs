using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace tordenia.UmsService.BCM
{
    /// <summary>
    /// 网购交易返回体
    /// </summary>
    [XmlRoot("Document", Namespace = "")]
    [DataContract(Name = "BcmB2CPayResponse")]
    public class BcmB2CPayResponse : BcmBaseResponse
    {
        /// <summary>
        /// 报文体
        /// </summary>
        [XmlElement("Body")]
        [DataMember(Name = "Body")]
        public BcmB2CResponseBody Body { get; set; }
    }
}
