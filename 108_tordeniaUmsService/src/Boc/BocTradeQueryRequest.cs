/*
 * Declares a request that adds orderNo and signData to BocC2BRequest's fields, serializable as XML
 * under a Document root and through data contracts.
 */
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace tordenia.UmsService.Boc
{
    [DataContract]
    [XmlRoot("Document")]
    public class BocTradeQueryRequest : BocC2BRequest
    {
         /// <summary>
        /// 请求方系统订单号
        /// </summary>
        [DataMember(Name = "orderNo")]
        [XmlElement("orderNo")]
        public string OrderNo { get; set; }

         /// <summary>
        /// 签名 张贴发送XML串的尾部, 交易请求根元素结束标签之后
        /// </summary>
        [DataMember(Name = "signData")]
        [XmlElement("signData")]
        public string SignData { get; set; }
    }
}
