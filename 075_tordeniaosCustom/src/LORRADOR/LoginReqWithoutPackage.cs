/*
 * Describes an XML message whose root element is OSCP and which carries one login element; both
 * constructors go through the base class, and the second passes it ver and osn.
 */
using System.Xml.Serialization;

namespace tordenia.os.Custom.LORRADOR
{
    [XmlRoot("OSCP")]
    public class LoginReqWithoutPackage : LORRADORBaseWithoutPackage
    {
        private LoginDataReq m_LoginDataReq;

        public LoginReqWithoutPackage() { }
        public LoginReqWithoutPackage(string ver, string osn) : base(ver, osn) { }

        [XmlElement("login")]
        public LoginDataReq LoginDataReq
        {
            get { return m_LoginDataReq; }
            set { m_LoginDataReq = value; }
        }
    }
}
