/*
 * Models the server's login reply as XML under an OSCP root, with Ver and Osn as attributes and
 * the login payload as a login child element. The overrides mark it as a response that does not
 * come from the client, and its content is produced as XML through ToXml. The byte-body path goes
 * unused: PackBody yields null and SetBody refuses input.
 */
using System.Xml.Serialization;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;

namespace tordenia.os.Custom.LORRADOR
{
    [XmlRoot("OSCP")]
    public class LoginRes : ServerResPackage
    {
        private string _ver;
        /// <summary> Xml中表示版本号的属性的值 </summary>
        [XmlAttribute("Ver")]
        public string Ver
        {
            get { return _ver; }
            set { _ver = value; }
        }

        private string _osn;
        /// <summary> Xml中表示序列号的属性的值 </summary>
        [XmlAttribute("Osn")]
        public string Osn
        {
            get { return _osn; }
            set { _osn = value; }
        }

        private LoginDataRes _loginDataRes;
        /// <summary> Xml中表示业务数据的属性的值 </summary>
        [XmlElement("login")]
        public LoginDataRes LoginDataRes
        {
            get { return _loginDataRes; }
            set { _loginDataRes = value; }
        }

        public override bool IsRequest
        {
            get { return false; }
        }

        public override bool FromClient
        {
            get { return false; }
        }

        public override string GetPackageName()
        {
            return "login";
        }

        public override string ToXml()
        {
            string result = ObjectFactory.XmlSerialize<LoginRes>(this);

            return result;
        }

        public override void SetBody(byte[] body)
        {
            // like HBRes: the server only sends this reply, so a byte body is never parsed into it
            throw new System.NotSupportedException();
        }

        protected override byte[] PackBody()
        {
            // No binary body is built; the package content comes from the XML that ToXml returns.
            return null;
        }

        public override string PackageKeyValue
        {
            // The key equals the package name, so every LoginRes instance shares the key "login".
            get
            {
                return this.GetPackageName();
            }
        }
    }
}
