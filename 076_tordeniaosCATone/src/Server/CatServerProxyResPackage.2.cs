using System.Collections.Generic;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using tordenia.os.Communicator.ServerConfig;

namespace tordenia.os.CATone.Server
{
    /// <summary>
    /// TCP服务代理应答包
    /// </summary>
    public class CatServerProxyResPackage : ClientResPackage
    {
        /// <summary>
        /// Command ID written into every reply built by Create.
        /// </summary>
        public const int PACKAGE_TYPE = 32771;

        public CatServerProxyResPackage()
        {
        }

        /// <summary>
        /// Json数据
        /// </summary>
        private string _proxyData;
        public string ProxyData
        {
            get { return _proxyData; }
            set { _proxyData = value; }
        }

        public override string GetPackageName()
        {
            return "服务器代理应答";
        }

        /// <summary>
        /// The body is only the encoded ProxyData string, with no length prefix. SetBody reads the
        /// whole body back as that string, so both ends must use the same ExternalBitConverter
        /// encoding.
        /// </summary>
        protected override byte[] PackBody()
        {
            List<byte> body = new List<byte>();

            body.AddRange(ExternalBitConverter.GetBytes(ProxyData));

            return body.ToArray();
        }

        public override void SetBody(byte[] body)
        {
            ProxyData = ExternalBitConverter.ToString(body, 0, body.Length);
        }

        /// <summary>
        /// With no argument, a fresh sequence number is used as the version.
        /// </summary>
        public static Package Create()
        {
            return Create(PackageUtil.NewSeqNo());
        }

        public static Package Create(int version)
        {
            return Create(version, Config.ParkID);
        }

        /// <summary>
        /// Replies built here are always marked successful.
        /// </summary>
        public static Package Create(int version, string proxyData)
        {
            CatServerProxyResPackage res = new CatServerProxyResPackage
            {
                Version     = version,
                Status      = PackageConfig.SuccessFlag,
                CommandID   = PACKAGE_TYPE,
                ProxyData   = proxyData
            };

            return res;
        }

        /// <summary>
        /// Despite the name, this produces plain "name = value" lines for logging, not XML.
        /// </summary>
        public override string ToXml()
        {
            string xml = string.Empty;

            xml += string.Format("{0}: \r\n", "Head");
            xml += string.Format("{0} = {1}\r\n", "Version", Version);
            xml += string.Format("{0} = {1}\r\n", "Length", Length);
            xml += string.Format("{0} = {1}\r\n", "Status", Status);
            xml += string.Format("{0} = {1}\r\n", "CommandID", CommandID);

            xml += string.Format("{0}: \r\n", "Body");
            xml += string.Format("{0} = {1}",
                                "ProxyData", ProxyData);
            return xml;
        }

    }
}
