using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using tordenia.Util;

namespace tordenia.UmsService.BCM
{
    /// <summary>
    /// 网购结果查询业务体
    /// </summary>
    [XmlRoot("Body")]
    [DataContract(Name = "BcmB2CQueryBody")]
    public class BcmB2CQueryBody
    {
        /// <summary>
        /// 该笔交易的商户侧订单号 原始的商户订单号
        /// 不能为空
        /// </summary>
        [XmlElement("PayMerTranNo")]
        [DataMember(Name = "PayMerTranNo")]
        public String PayMerTranNo { get; set; }

        /// <summary>
        /// 开始时间 
        /// yyyyMMddHHmmss
        /// 留空
        /// </summary>
        [XmlElement("StartDateTime")]
        [DataMember(Name = "StartDateTime")]
        public String StartDateTime { get; set; }

        /// <summary>
        /// 结束时间
        /// yyyyMMddHHmmss
        /// 留空
        /// </summary>
        [XmlElement("EndDateTime")]
        [DataMember(Name = "EndDateTime")]
        public String EndDateTime { get; set; }

        /// <summary>
        /// 分页页码 默认1
        /// </summary>
        [XmlElement("Page")]
        [DataMember(Name = "Page")]
        public Int32 Page { get; set; }

        /// <summary>
        /// 每页条数  默认10
        /// </summary>
        [XmlElement("Count")]
        [DataMember(Name = "Count")]
        public Int32 Count { get; set; }
    }
}
