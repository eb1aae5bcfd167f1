using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using tordenia.Util;

namespace tordenia.UmsService.BCM
{
    /// <summary>
    /// 网购查询应答体
    /// </summary>
    [XmlRoot("Body", Namespace = "")]
    [DataContract(Name = "BcmB2CResponseBody")]
    public class BcmB2CResponseBody
    {
        /// <summary>
        /// 条件查询分页结果集
        /// </summary>
        [XmlElement("PayStatus")]
        [DataMember(Name = "PayStatus")]
        public String PayStatus
        { get; set; }

        /// <summary>
        /// 条件查询分页结果集
        /// </summary>
        [XmlElement("PayMerTranNo")]
        [DataMember(Name = "PayMerTranNo")]
        public String PayMerTranNo
        { get; set; }
    }
}
