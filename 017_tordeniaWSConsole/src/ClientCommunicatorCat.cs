/*
 * Adapts the default client communicator to the CAT server by supplying its own heartbeat and
 * login packages, its package parser and the response type codes that answer them. Login uses the
 * park ID from Config, which must parse as an integer, and the "system.appSecret" setting. The
 * override for server responses does nothing here.
 */
using tordenia.os.Communicator.Packages;
using tordenia.os.CATone.Server;
using tordenia.os.Util;
using tordenia.os.Gate.Card;
using tordenia.os.Common;
using System.IO;

namespace tordenia.WSConsole
{
    /// <summary>
    /// CAT服务器通讯处理
    /// </summary>
    public class ClientCommunicatorCat : ClientCommunicatorDefault
    {
        public ClientCommunicatorCat(string ip, int port)
            : base(ip, port)
        {
        }

        /// <summary>
        /// 创建心跳请求包
        /// </summary>
        public override Package CreateHealthCheckReqPackage()
        {
            return CatHealthCheckReqPackage.Create();
        }

        /// <summary>
        /// 获取包解析器
        /// </summary>
        public override PackageParser GetPackageParser()
        {
            return new CatPackageParser();
        }

        /// <summary>
        /// 创建登录请求包
        /// </summary>
        protected override Package CreateLoginReqPackage()
        {
            // int.Parse throws if Config.ParkID is not an integer, so login cannot be built
            // without a numeric park ID.
            return CatLoginReqPackage.Create(int.Parse(Config.ParkID), Config.Get("system.appSecret"));
        }

        /// <summary>
        /// 获取登录响应包
        /// </summary>
        protected override int GetLoginResPackageType()
        {
            // Type code of the login response; the heartbeat response code below is 0x8002.
            return 0x8001;
        }

        /// <summary>
        /// 获取心跳响应包
        /// </summary>
        protected override int GetHealthCheckResPackageType()
        {
            return 0x8002;
        }

        /// <summary>
        /// The body is empty, so responses from the CAT server lead to no action here.
        /// </summary>
        protected override void DoServerResponse(Package reqPackage, ServerResPackage resPackage)
        {
        }
    }
}
