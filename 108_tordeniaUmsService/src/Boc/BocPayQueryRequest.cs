/*
 * Describes the BOC C2B payment-query request, adding an order-number string and its signature to
 * the inherited request fields. Each property has an XmlElement and a DataMember with the same
 * name. That means XmlSerializer output under the Document root and data-contract output use the
 * same keys.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Web;
using System.Xml;
using System.Xml.Serialization;
using log4net;
using tordenia.Util;

namespace tordenia.UmsService.Boc
{
    [XmlRoot("Document")]
    [DataContract]
    public class BocPayQueryRequest : BocC2BRequest
    {
        private string orderNos;

        private string signData;

        [DataMember(Name = "orderNos")]
        [XmlElement("orderNos")]
        public string OrderNos
        {
            get { return orderNos; }
            set { orderNos = value; }
        }

        [DataMember(Name = "signData")]
        [XmlElement("signData")]
        public string SignData
        {
            get { return signData; }
            set { signData = value; }
        }

        public BocPayQueryRequest() { }
    }
}
