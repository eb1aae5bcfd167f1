/*
 * Reply package for the TCP service proxy, carrying a JSON payload as an opaque string. Create
 * builds one from the caller's version, the success status flag and the command ID PACKAGE_TYPE,
 * and returns it typed as the base Package.
 */
using System.Collections.Generic;
using static tordenia.os.Communicator.ServerConfig;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;

namespace tordenia.os.CATone.Server
{
    /// <summary>
    /// TCP服务代理应答包
    /// </summary>
    public partial class CatServerProxyResPackage : ClientResPackage
    {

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

        /// <summary>
        /// Replies built here are always marked successful.
        /// </summary>
        public static Package Create(int version, string proxyData)
        {
            // ProxyData is stored as given; the JSON is neither parsed nor validated.
            CatServerProxyResPackage res = new CatServerProxyResPackage
            {
                Version     = version,
                Status      = PackageConfig.SuccessFlag,
                CommandID   = PACKAGE_TYPE,
                ProxyData   = proxyData
            };

            return res;
        }

    }
}
