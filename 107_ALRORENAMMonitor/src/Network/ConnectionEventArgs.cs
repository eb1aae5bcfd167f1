/*
 * Carries the connection whose change is reported; the constructor sets it, and handlers can only
 * read it.
 */
using System;

namespace ALROREN.AM.Monitor.Network
{
    /// <summary>
    /// 连接发生变化时的事件参数
    /// </summary>
    public class ConnectionEventArgs : EventArgs
    {
        /// <summary>
        /// 当前状态
        /// </summary>
        public NetworkConnection Connection
        {
            get;
            private set;
        }

        public ConnectionEventArgs(NetworkConnection connection)
        {
            this.Connection = connection;
        }
    }
}
