/*
 * Reply message for a trade detail query. It is mapped for both XmlSerializer (root "res", child
 * elements "header" and "body") and DataContractSerializer, with the handling status carried in
 * the header.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.Boc
{
    /// <summary>中银扫码交易明细查询应答报文
    /// 
    /// </summary>
    [DataContract]
    [XmlRoot("res")]
    public class BocTradeQueryResponse
    {
        private BocC2BResponseHead _head;
        private BocTradeQueryResponseBody _body;

        [XmlElement("header"), DataMember(Name = "header")]
        public BocC2BResponseHead Head
        {
            get { return _head; }
            set { _head = value; }
        }

        [XmlElement("body"), DataMember(Name = "body")]
        public BocTradeQueryResponseBody Body
        {
            get { return _body; }
            set { _body = value; }
        }

        public BocTradeQueryResponse()
        {
            
        }

        /// <summary>
        /// Builds a reply that sets only the header's HdlSts. Body stays null, so only a status is
        /// returned.
        /// </summary>
        public BocTradeQueryResponse(string hdlSts)
        {
            Head = new BocC2BResponseHead();
            Head.HdlSts = hdlSts;
        }
    }
}
