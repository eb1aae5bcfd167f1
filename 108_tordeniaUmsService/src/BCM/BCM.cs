/*
 * Models the reply to a scanned payment as a Document root holding a Head and a Body. Each member
 * uses the same element name for XML serialization and data-contract serialization, so both
 * formats yield the same structure. The Head carries the response type, code, message and time,
 * and the Body carries the display text and the merchant transaction number. The two-argument
 * constructor builds a reply that has a Head but no Body.
 */
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using tordenia.UmsService;
using log4net;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace tordenia.UmsService.BCM
{
    /// <summary>
    /// 被扫支付应答
    /// </summary>
    [XmlRootAttribute(ElementName = "Document")]
    [DataContract(Name = "BcmC2BPayResponse")]
    public class BcmC2BPayResponse
    {
        /// <summary>		
        /// 报文头
        /// </summary>
        [DataMember(Name = "Head")]
        [XmlElement(ElementName = "Head")]
        public BcmC2BPayResponHead Head
        {
            get;
            set;
        }

        /// <summary>
        /// 报文体
        /// </summary>
        [DataMember(Name = "Body")]
        [XmlElement(ElementName = "Body")]
        public BcmC2BPayResponBody Body
        {
            get;
            set;
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to rebuild the object when
        /// reading. This one leaves Head and Body null until the serializer fills them.
        /// </summary>
        public BcmC2BPayResponse()
        {

        }
        /// <summary>
        /// Sets only the code and message. RspType and RspTime stay null and no Body is created, so
        /// anything reading this reply must cope with a missing Body.
        /// </summary>
        public BcmC2BPayResponse(string code, string msg)
        {
            Head = new BcmC2BPayResponHead();
            Head.RspCode = code;
            Head.RspMsg = msg;
        }
    }

    /// <summary>
    /// 被扫支付应答报文头
    /// </summary>
    [XmlRootAttribute(ElementName = "Head")]
    [DataContract]
    public class BcmC2BPayResponHead
    {
        /// <summary>
        /// 应答类型  0000 C2B
        /// </summary>
        [DataMember(Name = "RspType")]
        [XmlElement(ElementName = "RspType")]
        public string RspType
        {
            get;
            set;
        }

        /// <summary>
        /// 应答码
        /// </summary>
        [DataMember(Name = "RspCode")]
        [XmlElement(ElementName = "RspCode")]
        public string RspCode
        {
            get;
            set;
        }

        /// <summary>
        /// 应答信息
        /// </summary>
        [DataMember(Name = "RspMsg")]
        [XmlElement(ElementName = "RspMsg")]
        public string RspMsg
        {
            get;
            set;
        }

        /// <summary>
        /// 应答时间 格式：yyyyMMddHHmmss
        /// </summary>
        [DataMember(Name = "RspTime")]
        [XmlElement(ElementName = "RspTime")]
        public string RspTime
        {
            // Held as a string rather than a DateTime, so the yyyyMMddHHmmss layout is never
            // checked here and whoever sets it must format it.
            get;
            set;
        }
    }
    /// <summary>
    /// 被扫支付应答报文体
    /// </summary>
    [DataContract]
    [XmlRootAttribute(ElementName = "Body")]
    public class BcmC2BPayResponBody
    {
        /// <summary>
        /// 交易显示关码内容。
        /// 交易成功时，返回：交易成功
        /// 交易失败时返回：交易失败
        /// 交易未明是时返回：交易正在进行
        /// </summary>
        [DataMember(Name = "DisplayCodeText")]
        [XmlElement(ElementName = "DisplayCodeText")]
        public string DisplayCodeText
        {
            get;
            set;
        }

        /// <summary>
        /// 商户交易号
        /// </summary>
        [DataMember(Name = "PayMerTranNo")]
        [XmlElement(ElementName = "PayMerTranNo")]
        public string PayMerTranNo
        {
            get;
            set;
        }
    }

}
