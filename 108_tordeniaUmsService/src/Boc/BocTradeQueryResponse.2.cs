/*
 * Data contracts for a bank trade-query reply. The reply carries a header and a body, and the body
 * holds a list of transaction records. Every member has both a DataMember name and an XmlElement
 * name, and the two names always match. So the same object gives the same element names under
 * DataContractSerializer and under XmlSerializer. BocPayQueryResponseHead is declared here, but
 * BocTradeQueryResponse does not use it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.Boc
{
    /// <summary>
    /// 查询应答报文头
    /// </summary>
    [XmlRoot("header")]
    [DataContract]
    public class BocPayQueryResponseHead
    {
        /// <summary>
        /// 商户号
        /// </summary>
        [DataMember(Name = "merchantNo")]
        [XmlElement("merchantNo")]
        public string MerchantNo {
            get;
            set;
        }

        /// <summary>
        /// 异常信息
        /// </summary>
        [XmlElement("exception")]
        [DataMember(Name = "exception")]
        public string Exception {
            get;
            set;
        }
    }

    /// <summary>
    /// 交易查询应答
    /// </summary>
    [DataContract]
    [XmlRoot("res")]
    public class BocTradeQueryResponse
    {
        /// <summary>
        /// Head is typed as BocC2BResponseHead, not as BocPayQueryResponseHead from this file. Its
        /// HdlSts property is the one the status constructor sets.
        /// </summary>
        [DataMember(Name = "header")]
        [XmlElement("header")]
        public BocC2BResponseHead Head {
            get;
            set;
        }

        [DataMember(Name = "body")]
        [XmlElement("body")]
        public BocTradeQueryResponseBody Body {
            get;
            set;
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to rebuild the object. This one
        /// leaves Head and Body null until the payload fills them.
        /// </summary>
        public BocTradeQueryResponse()
        {
        }

        /// <summary>
        /// Builds a reply that has only a status. It creates a new header and sets HdlSts alone, so
        /// every other header field stays null. Body also stays null, so callers must check Body
        /// before reading OrderTrans.
        /// </summary>
        public BocTradeQueryResponse(string hdlSts)
        {
            Head = new BocC2BResponseHead();
            Head.HdlSts = hdlSts;
        }
    }

    /// <summary>
    /// 交易查询应答报文体
    /// </summary>
    [XmlRoot("body")]
    [DataContract]
    public class BocTradeQueryResponseBody
    {
        /// <summary>
        /// 二维码超时标志
        /// </summary>
        [XmlElement("qrOvertimeFlag")]
        [DataMember(Name = "qrOvertimeFlag", IsRequired = false)]
        public string QROvertimeFlag {
            get;
            set;
        }

        /// <summary>
        /// 交易明细
        /// </summary>
        [DataMember(Name = "orderTrans", IsRequired = false)]
        [XmlElement("orderTrans")]
        public List<BocTradeQueryResponseBodyItem> OrderTrans {
            // XmlElement on a List makes XmlSerializer write one <orderTrans> element per record
            // directly inside <body>, with no wrapper element. The list is null when the payload
            // has no records.
            get;
            set;
        }
    }

    /// <summary>
    /// 交易明细
    /// </summary>
    [DataContract]
    [XmlRoot("orderTrans")]
    public class BocTradeQueryResponseBodyItem
    {
        [XmlElement("tranSeq")]
        [DataMember(Name = "tranSeq")]
        public string TranSeq {
            get;
            set;
        }

        [DataMember(Name = "merchantNo", IsRequired = false)]
        [XmlElement("merchantNo")]
        public string MerchantNo {
            get;
            set;
        }

        [XmlElement("orderNo")]
        [DataMember(Name = "orderNo", IsRequired = false)]
        public string OrderNo {
            get;
            set;
        }

        [XmlElement("custTranId")]
        [DataMember(Name = "custTranId", IsRequired = false)]
        public string CustTranId {
            get;
            set;
        }

        [XmlElement("tranCode")]
        [DataMember(Name = "tranCode", IsRequired = false)]
        public string TranCode {
            get;
            set;
        }

        [DataMember(Name = "tranTime", IsRequired = false)]
        [XmlElement("tranTime")]
        public string TranTime {
            get;
            set;
        }

        /// <summary>
        /// The amount is kept as the raw string from the payload. This class does no parsing or
        /// unit conversion.
        /// </summary>
        [DataMember(Name = "tranAmount", IsRequired = false)]
        [XmlElement("tranAmount")]
        public string TranAmount {
            get;
            set;
        }

        [XmlElement("tranStatus")]
        [DataMember(Name = "tranStatus", IsRequired = false)]
        public string TranStatus {
            get;
            set;
        }

        [DataMember(Name = "unionPaySeq", IsRequired = false)]
        [XmlElement("unionPaySeq")]
        public string UnionPaySeq {
            get;
            set;
        }
    }
}
