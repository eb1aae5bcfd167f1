/*
 * Response to a scan-to-pay message, read from or written to an XML root named res, carrying an
 * optional qrCode element on top of what the base response holds. Each constructor only forwards
 * the status, code and message to the matching base constructor.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Swiftpass
{
    /// <summary>
    /// 扫码付消息响应
    /// </summary>
    [XmlRoot("res")]
    [DataContract]
    public class SwiftpassC2BPayResponse : SwiftpassC2BResponse
    {
        private string _qrCode;

        /// <summary>
        /// 授权码
        /// </summary>
        [DataMember(Name = "qrCode", IsRequired = false)]
        [XmlElement("qrCode")]
        public string QRCode
        {
            get { return _qrCode; }
            set { _qrCode = value; }
        }
        public SwiftpassC2BPayResponse() : base() { }
        public SwiftpassC2BPayResponse(string status, string errmsg) : base(status, errmsg) { }
        public SwiftpassC2BPayResponse(string status, string errcode, string errmsg) : base(status, errcode, errmsg) { }
    }

}
