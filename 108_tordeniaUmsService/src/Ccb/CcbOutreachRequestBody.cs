/*
 * Abstract base for outreach request bodies. XmlInclude lets XmlSerializer write and read the
 * connect, query and refund subtypes through a field of this type, and ServiceKnownType does the
 * same for WCF contracts.
 */
namespace tordenia.UmsService.Ccb
{
    using System;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.Xml.Serialization;

    [Serializable, ServiceKnownType(typeof(CcbOutreachConnectRequestBody)), ServiceKnownType(typeof(CcbOutreachQueryRequestBody)), ServiceKnownType(typeof(CcbOutreachRefundRequestBody)), XmlInclude(typeof(CcbOutreachConnectRequestBody)), XmlInclude(typeof(CcbOutreachQueryRequestBody)), XmlInclude(typeof(CcbOutreachRefundRequestBody)), DataContract]
    public abstract class CcbOutreachRequestBody
    {
        protected CcbOutreachRequestBody()
        {
        }
    }
}
