using System;

namespace TordeNia.CardSystem.Server.Communicate.Udp
{
    /// <summary>
    /// One received datagram: the sender's address and port as Receive reported them, and the
    /// payload decoded as UTF-8 text.
    /// </summary>
    public class ShortUDPServiceComResponse
    {
        /// <summary>
        /// 远程主机IP
        /// </summary>
        public String RemoteIP { get; set; }
        /// <summary>
        /// 远程主机端口
        /// </summary>
        public Int32 RemotePort { get; set; }
        /// <summary>
        /// 消息
        /// </summary>
        public String Message { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ShortUDPServiceComResponse()
        {

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="remoteIP">远程主机IP</param>
        /// <param name="remotePort">远程主机端口</param>
        /// <param name="message">消息</param>
        public ShortUDPServiceComResponse(String remoteIP, Int32 remotePort, String message)
        {
            RemoteIP = remoteIP;
            RemotePort = remotePort;
            Message = message;
        }
    }
}
