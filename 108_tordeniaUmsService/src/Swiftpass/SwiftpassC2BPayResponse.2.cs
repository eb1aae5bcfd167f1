/*
 * Extends the Swiftpass C2B response with a QR code string. The derived XmlRoot "res" replaces the
 * base "header" root when XmlSerializer handles this type, and each constructor passes its
 * arguments straight to the matching base constructor.
 */
using tordenia.UmsService;
using tordenia.Util;
using System.Xml.Serialization;
using System.Runtime.Serialization;


namespace tordenia.UmsService.Swiftpass
{
    [DataContract]
    [XmlRoot("res")]
    public class SwiftpassC2BPayResponse : SwiftpassC2BResponse
    {
        private string _qrCode;

        [XmlElement("qrCode")]
        [DataMember(Name = "qrCode", IsRequired=false)]
        public string QRCode
        {
            get { return _qrCode; }
            set { _qrCode = value; }
        }
        public SwiftpassC2BPayResponse():base()
        {
        }

        public SwiftpassC2BPayResponse(string status, string errmsg) : base(status,errmsg)
        {
        }

        public SwiftpassC2BPayResponse(string status, string errcode, string errmsg)
            : base(status, errcode,errmsg)
        {
        }
    }
}
