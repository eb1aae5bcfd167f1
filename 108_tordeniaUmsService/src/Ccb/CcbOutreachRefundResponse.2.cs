/*
 * Response to a CCB refund, written as an XML TX element whose TX_INFO child holds the refund
 * details, with a second form that carries only an error.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Xml;

namespace tordenia.UmsService.Ccb
{
    [DataContract]
    [XmlRoot("TX")]
    [Serializable]
    public class CcbOutreachRefundResponse : CcbOutreachResponse
    {
        public CcbOutreachRefundResponse() { }

        /// <summary>
        /// Builds an error-only response; Body is left null.
        /// </summary>
        public CcbOutreachRefundResponse(string errCode, string errMsg)
            : base(errCode, errMsg)
        {

        }

        [DataMember(Name="TX_INFO")]
        [System.Xml.Serialization.XmlElementAttribute("TX_INFO")]
        public CcbOutreachRefundResponseBody Body { get; set; }
    }

}
