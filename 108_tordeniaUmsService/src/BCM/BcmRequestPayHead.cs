/*
 * Header shared by the pay and query requests. It holds the platform number, request time,
 * transaction code and version as strings. Both request constructors fill all four, and nothing
 * here checks them.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace tordenia.UmsService.BCM
{
    /// <summary>
    /// When nested, the parent's XmlElement names this element Head; XmlRoot matters only when the
    /// type is serialized on its own.
    /// </summary>
    [XmlRoot("Head")]
    [DataContract(Name = "BcmRequestPayHead")]
    public class BcmRequestPayHead
    {
        /// <summary>
        /// 商户平台编号
        /// </summary>
        [XmlElement("MerPtcId")]
        [DataMember(Name = "MerPtcId")]
        public String MerPtcId { get; set; }

        /// <summary>
        /// 交易请求时间
        /// </summary>
        [XmlElement("ReqTime")]
        [DataMember(Name = "ReqTime")]
        public String ReqTime { get; set; }

        /// <summary>
        /// 交易码
        /// </summary>
        [XmlElement("TranCode")]
        [DataMember(Name = "TranCode")]
        public String TranCode { get; set; }

        /// <summary>
        /// 版本
        /// </summary>
        [XmlElement("Version")]
        [DataMember(Name = "Version")]
        public String Version { get; set; }
    }
}
