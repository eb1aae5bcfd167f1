/*
 * Describes the XML response of a Bank of China C2B scan-code payment, rooted at res, with a
 * header and a body. The body holds the order serial, the UnionPay QR string, its expiry, and the
 * transaction code and message. The parameterless constructor leaves both parts null for a
 * serializer to fill, while the status constructor builds only a header.
 */
using tordenia.Util;
using CCBSign;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace tordenia.UmsService.Boc
{
    /// <summary>
    /// 中国银行扫码支付C2B响应
    /// </summary>
    [DataContract]
    [XmlRoot("res")]
    public class BocC2BPayResponse
    {
        /// <summary>
        /// 响应Head
        /// </summary>
        [DataMember(Name = "header")]
        [XmlElement("header")]
        public BocC2BResponseHead Head { get; set; }
        /// <summary>
        /// 响应内容
        /// </summary>
        [DataMember(Name = "body")]
        [XmlElement("body")]
        public BocC2BPayResponBody Body { get; set; }

        /// <summary>
        /// 初始化
        /// </summary>
        public BocC2BPayResponse()
        {

        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="hdlSts">C->处理中-等待异步通知；Z->交易成功；F->交易失败；S->请求已受理；其他->交易失败</param>
        public BocC2BPayResponse(string hdlSts)
        {
            // Only the header is created, so Body stays null and an XmlSerializer writes no body
            // element. HdlSts takes one of the status letters listed above, such as Z for success.
            Head = new BocC2BResponseHead();
            Head.HdlSts = hdlSts;
        }

        
    }
    /// <summary>
    /// 中国银行扫码支付C2B响应BODY
    /// </summary>
    [XmlRoot("body")]
    [DataContract]
    public class BocC2BPayResponBody
    {
        /// <summary>
        /// 网关流水号：即订单号，可用于后续的交易查询。
        /// </summary>
        [DataMember(Name = "orderSeq")]
        [XmlElement("orderSeq")]
        public string OrderSeq { get; set; }
        /// <summary>
        /// 银联二维码串：即银联二维码值，商户通过此值展现银联二维码图片(请根据银联相关规范，展现成如下样式二维码图片：https://mybank.icbc.com.cn/servlet/com.icbc.inbs.servlet.ICBCINBSEStablishSessionServlet?last_view=biz_node_static_file&node=41759&object_id=190569)，供客户扫描并完成支付。
        /// </summary>
        [DataMember(Name = "qrCode",IsRequired = false)]
        [XmlElement("qrCode")]
        public string QRCode { get; set; }
        /// <summary>
        /// 二维码有效期:二维码对应的失效时间(格式:yyyyMMddHHmmss)，请商户根据该时间判断生成的银联二维码是否失效。
        /// </summary>
        [DataMember(Name = "qrValidTime", IsRequired = false)]
        [XmlElement("qrValidTime")]
        public string QRValidTime { get; set; }
        /// <summary>
        /// 交易返回码:000000代表正常，F00098-交易超时，F00099-交易取消，RE0001-重复交易，请求方不应按交易失败处理。
        /// </summary>
        [DataMember(Name = "tranCode", IsRequired = false)]
        [XmlElement("tranCode")]
        public string TranCode { get; set; }
        /// <summary>
        /// 交易返回信息
        /// </summary>
        [DataMember(Name = "tranMsg", IsRequired = false)]
        [XmlElement("tranMsg")]
        public string TranMsg { get; set; }
    }
}
