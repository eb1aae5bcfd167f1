/*
 * Holds the verify ticket that WeChat pushes to a third-party platform. XmlSerializer maps it onto
 * a root element named "xml" with AppId, CreateTime, InfoType and ComponentVerifyTicket child
 * elements. CTime is filled in the constructor with the local time the object was built, so
 * callers can judge how old the ticket is.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.WXServices.ThirdParty
{
    /// <summary>
    /// 第三方平台
    /// 用于接收微信发送的验证票据（component_verify_ticket）
    /// </summary>
    [Serializable]
    [XmlRootAttribute(ElementName = "xml")]
    public class WXComponentVerifyTicket
    {
        private string _appId;
        private long _createTime;
        private string _infoType;
        private string _ticket;

        /// <summary>
        /// XmlSerializer ignores the DataMember attribute on CTime and treats it as an ordinary
        /// public property, so it is written as a CTime element.
        /// </summary>
        private DateTime _cTime;

        public WXComponentVerifyTicket()
        {
            // XmlSerializer calls this constructor before filling properties, so a CTime element
            // in the input overwrites this local time.
            CTime = DateTime.Now;
        }

        /// <summary>
        /// 第三方平台
        /// </summary>
        [XmlElement(ElementName = "AppId")]
        public string AppId
        {
            get { return _appId; }
            set { _appId = value; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        [XmlElement(ElementName = "CreateTime")]
        public long CreateTime
        {
            get { return _createTime; }
            set { _createTime = value; }
        }

        /// <summary>
        /// InfoTyep
        /// component_verify_ticket
        /// </summary>
        [XmlElement(ElementName = "InfoType")]
        public string InfoType
        {
            get { return _infoType; }
            set { _infoType = value; }
        }

        /// <summary>
        /// 验证票据（component_verify_ticket）
        /// 用于换取componentAccessToken
        /// </summary>
        [XmlElement(ElementName = "ComponentVerifyTicket")]
        public string ComponentVerifyTicket
        {
            get { return _ticket; }
            set { _ticket = value; }
        }

        /// <summary>
        /// 对象创建时间
        /// 可用于判断过期情况
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public DateTime CTime
        {
            get { return _cTime; }
            set { _cTime = value; }
        }
    }
}
