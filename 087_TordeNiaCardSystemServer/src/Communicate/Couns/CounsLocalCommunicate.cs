/*
 * Client-side communicator with exactly one connection to a locally attached reader. It is built
 * like the single-IP CounsCommunicate but without turning on health checking. Its frames go
 * through CounsLocalBytePack created with true, where CounsServerCommunicate passes false.
 */
using System.Linq;
using TordeNia.Common.Log;
using TordeNia.CardSystem.Server.Packages;

namespace TordeNia.CardSystem.Server.Communicate.Couns
{
    /// <summary>
    /// 负责通讯程序与本地级联接读卡器的通讯
    /// </summary>
    public class CounsLocalCommunicate : NetworkCommunicate
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="serverIP">服务器IP地址</param>
        /// <param name="serverPort">服务器监听端口号</param>
        public CounsLocalCommunicate(string serverIP, ushort serverPort)
            : this(serverIP, serverPort, 2000)
        {
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="serverIP">服务器IP地址</param>
        /// <param name="serverPort">服务器监听端口号</param>
        /// <param name="timeout">超时时间</param>
        public CounsLocalCommunicate(string serverIP, ushort serverPort, int timeout)
        {
            // NeedHealthCheck is not set here, unlike in CounsCommunicate; only reconnect-on-close
            // and the timeout are configured.
            ReconnectOnClosed = true;
            Timeout = timeout;

            IConnection conn = new ClientConnection(this, serverIP, serverPort);
            InitConnection(conn);
            Connections = Enumerable.Repeat<IConnection>(conn, 1);
        }


        /// <summary>
        /// 初始化本地数据包解析类
        /// </summary>
        public override IPack CreatePackageParser()
        {
            return new Packages.Couns.CounsLocalBytePack(true);
        }
    }
}
