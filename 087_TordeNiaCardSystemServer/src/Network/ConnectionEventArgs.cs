using System;

namespace TordeNia.CardSystem.Server.Network
{
    using System;

    /// <summary>
    /// 连接事件参数
    /// </summary>
    public class ConnectionEventArgs : EventArgs
    {
        /// <summary>
        /// 网络连接对象
        /// </summary>
        public NetworkConnection Connection { get; private set; }  

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="connection"></param>
        public ConnectionEventArgs(NetworkConnection connection)
        {
            // The connection is stored as given; null is not checked.
            this.Connection = connection;
        } 
    }
}
