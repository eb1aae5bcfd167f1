/*
 * Query reply for the CCB outreach interface: the common TX fields from the base plus a query body
 * read from the TX_INFO element. The two-argument constructor builds an error reply with no body.
 */
namespace tordenia.UmsService.Ccb
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable, XmlRoot("TX"), DataContract]
    public class CcbOutreachQueryResponse : CcbOutreachResponse
    {
        private CcbOutreachQueryResponseBody body;

        public CcbOutreachQueryResponse()
        {
        }

        public CcbOutreachQueryResponse(string errCode, string errMsg) : base(errCode, errMsg)
        {
        }

        [DataMember(Name="TX_INFO"), XmlElement("TX_INFO")]
        public CcbOutreachQueryResponseBody Body
        {
            get { return this.body; }
            set { this.body = value; }
        }
    }
}
