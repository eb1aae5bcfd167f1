/*
 * Concrete base for outreach reply bodies, with no members of its own. XmlInclude and
 * ServiceKnownType let a field of this type carry the query, refund or connect body subtypes
 * through XmlSerializer and WCF.
 */
namespace tordenia.UmsService.Ccb
{
    using System;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.Xml.Serialization;

    [Serializable, ServiceKnownType(typeof(CcbOutreachQueryResponseBody)), ServiceKnownType(typeof(CcbOutreachRefundResponseBody)), ServiceKnownType(typeof(CcbOutreachConnectResponseBody)), XmlInclude(typeof(CcbOutreachConnectResponseBody)), XmlInclude(typeof(CcbOutreachQueryResponseBody)), XmlInclude(typeof(CcbOutreachRefundResponseBody)), DataContract]
    public class CcbOutreachResponseBody
    {
    }
}
