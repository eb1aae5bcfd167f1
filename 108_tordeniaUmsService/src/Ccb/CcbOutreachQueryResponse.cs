/*
 * Wraps a CCB outreach query reply whose root XML element is TX, placing the query result in a
 * TX_INFO child typed as CcbOutreachQueryResponseBody.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using log4net;

namespace tordenia.UmsService.Ccb
{
    [Serializable]
    [DataContract]
    [XmlRoot(ElementName = "TX")]
    public class CcbOutreachQueryResponse : CcbOutreachResponse
    {
        private CcbOutreachQueryResponseBody body;

        [DataMember(Name = "TX_INFO")]
        [XmlElement("TX_INFO")]
        public CcbOutreachQueryResponseBody Body
        {
            get { return body; }
            set { body = value; }
        }

        public CcbOutreachQueryResponse() { }

        /// <summary>
        /// Passes the error code and message to the base response and leaves Body null.
        /// </summary>
        public CcbOutreachQueryResponse(string errCode, string errMsg) : base(errCode, errMsg) { }
    }
}
