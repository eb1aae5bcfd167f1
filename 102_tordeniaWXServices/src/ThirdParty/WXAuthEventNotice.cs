/*
 * Maps the XML body of an authorization event push, read with XmlSerializer from a root element
 * named xml. Each property binds to the child element of the same name, and the class also
 * inherits WXResponseBase.
 */
namespace tordenia.WXServices.ThirdParty
{
    using System;
    using System.Xml;
    using System.Xml.Serialization;

    [Serializable]
    [XmlRoot(ElementName = "xml")]
    public class WXAuthEventNotice:WXResponseBase
    {
        [XmlElement(ElementName = "AppId")]
        public string AppId { get; set; }

        /// <summary>
        /// CreateTime and AuthorizationCodeExpiredTime are numeric, so non-numeric text in those
        /// elements makes deserialization fail.
        /// </summary>
        [XmlElement(ElementName = "CreateTime")]
        public long CreateTime { get; set; }

        [XmlElement(ElementName = "InfoType")]
        public string InfoType { get; set; }

        [XmlElement(ElementName = "AuthorizerAppid")]
        public string AuthorizerAppid { get; set; }

        [XmlElement(ElementName = "AuthorizationCode")]
        public string AuthorizationCode { get; set; }

        [XmlElement(ElementName = "AuthorizationCodeExpiredTime")]
        public int AuthorizationCodeExpiredTime
        {
            get;
            set;
        }

        [XmlElement(ElementName = "PreAuthCode")]
        public string PreAuthCode { get; set; }
    }
}
