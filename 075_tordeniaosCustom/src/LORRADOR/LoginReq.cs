using tordenia.os.Util;
using System.Text;
using System.Xml.Serialization;

namespace tordenia.os.Custom.LORRADOR
{
    /// <summary>
    /// 登录请求 (written for the build on the pattern of ParkReq and HBReq: the package ClientCommunicatorLorrador sends
    /// to log in; its body is LoginReqWithoutPackage, and the reply LoginRes is keyed "login")
    /// </summary>
    [XmlRoot("OSCP")]
    public class LoginReq : LORRADORBase
    {
        [XmlElement("login")]
        public LoginDataReq LoginDataReq { get; set; }

        public LoginReq()
        {
        }

        public LoginReq(string ver, string osn) : base(ver, osn)
        {
        }

        public override bool IsRequest
        {
            get { return true; }
        }

        public override bool FromClient
        {
            get { return true; }
        }

        public override byte[] Pack()
        {
            var login = new LoginReqWithoutPackage(Ver, Osn);
            login.LoginDataReq = this.LoginDataReq;
            byte[] bodyBytes = Encoding.UTF8.GetBytes(ObjectFactory.XmlSerialize(login));
            return FormatDataPackage(bodyBytes);
        }

        public override string ToXml()
        {
            return ObjectFactory.XmlSerialize(this);
        }

        public override string GetPackageName()
        {
            return "login";
        }

        public override string PackageKeyValue
        {
            get { return this.GetPackageName(); }
        }
    }
}
