/*
 * Request body for a BOC payment query, written either as an XML document rooted at a Document
 * element or through DataContract, carrying the order numbers to look up and their signature.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace tordenia.UmsService.Boc
{
    [DataContract]
    [XmlRoot("Document")]
    public class BocPayQueryRequest:BocC2BRequest
    {
        /// <summary>
        /// 批量订单号：商户订单号和银行订单号二选一，以英文分号分隔）（X）
        /// </summary>
        [DataMember(Name = "orderNos")]
        [XmlElement("orderNos")]
        public string OrderNos { get; set; }

        /// <summary>
        /// 电子签名（Y）
        /// </summary>
        [DataMember(Name = "signData")]
        [XmlElement("signData")]
        public string SignData { get; set; }

    }

}
