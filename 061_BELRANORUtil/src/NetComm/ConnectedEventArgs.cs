/*
 * Carries the remote endpoint of a new connection, a status code and two free-form objects for
 * event handlers.
 */
using System;
using System.Net;

namespace BELRANOR.Util.NetComm
{
    /// <summary>
    /// 连接成功后触发的事件参数
    /// </summary>
    public class ConnectedEventArgs : EventArgs
    {
        /// <summary>
        /// 远程连接节点
        /// </summary>
        public EndPoint RemoteEndPoint { get; private set; }

        /// <summary>
        /// 数据标记
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// 数据来源
        /// </summary>
        public object Source { get; set; }

        public int Status { get; set; }

        /// <summary>
        /// Status defaults to 0 when omitted. RemoteEndPoint can only be set here, since its setter
        /// is private.
        /// </summary>
        public ConnectedEventArgs(EndPoint remoteEndpoint, int status = 0)
        {
            this.RemoteEndPoint = remoteEndpoint;
            this.Status = status;
        }
    }
}
