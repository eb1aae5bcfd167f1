/*
 * Reply to the outreach connect transaction, readable both by XmlSerializer with root TX and as a
 * data contract. Its body sits in the TX_INFO element, and the base class carries the error code
 * and message.
 */
namespace tordenia.UmsService.Ccb
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// 建行外联平台连接交易应答 (as CcbOutreachQueryResponse)
    /// </summary>
    [Serializable, XmlRoot("TX"), DataContract]
    public class CcbOutreachConnectResponse : CcbOutreachResponse
    {
        /// <summary>
        /// The parameterless constructor is what the serializers use when reading a reply.
        /// </summary>
        public CcbOutreachConnectResponse()
        {
        }

        /// <summary>
        /// Builds an error reply; Body stays null.
        /// </summary>
        public CcbOutreachConnectResponse(string errCode, string errMsg) : base(errCode, errMsg)
        {
        }

        [DataMember(Name = "TX_INFO"), XmlElement("TX_INFO")]
        public CcbOutreachConnectResponseBody Body { get; set; }
    }
}
