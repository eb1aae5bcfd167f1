/*
 * Carries the header of a Boc pay query reply: a merchant number and an exception string. Each
 * maps to the same lowercase element name under both XML and DataContract serialization.
 */
using tordenia.Util;
using System;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace tordenia.UmsService.Boc {
    [XmlRoot("header")]
    [DataContract]
    public class BocPayQueryResponseHead {

        private string merchantNo;
        [XmlElement("merchantNo")]
        [DataMember(Name = "merchantNo")]
        public string MerchantNo { get { return this.merchantNo; } set { this.merchantNo = value; } }
        private string exception;
        [XmlElement("exception")]
        [DataMember(Name = "exception")]
        public string Exception { get { return this.exception; } set { this.exception = value; } }
    }
}
