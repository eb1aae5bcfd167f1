/*
 * Carries a communicator's connecting state, optionally with the exception behind it, the protocol
 * involved and a client ID.
 */
using TordeNia.CardSystem.Server.Communicate;
using System;

namespace TordeNia.CardSystem.Server.Communicate
{
    public class CommunicatorConnectingEventArgs : System.EventArgs
    {
        /// <summary>
        /// 连接状态
        /// </summary>
        public CommunicatorConnectingType Type { get; private set; }

        /// <summary>
        /// 内部异常抛出(如果有的话)
        /// </summary>
        public Exception InnerException { get; private set; }

        /// <summary>
        /// Unlike Type and InnerException, which are fixed at construction, these two have public
        /// setters.
        /// </summary>
        public ProtocolType Protocol { get; set; }
        public string ClientId { get; set; }

        public CommunicatorConnectingEventArgs(CommunicatorConnectingType type)
            : this(type, null)
        {
        }

        public CommunicatorConnectingEventArgs(CommunicatorConnectingType type, Exception innerException)
        {
            this.Type = type;
            this.InnerException = innerException;
        }

        /// <summary>
        /// Sets Protocol and leaves InnerException null. The clientId overload chains to this one
        /// and then sets ClientId.
        /// </summary>
        public CommunicatorConnectingEventArgs(CommunicatorConnectingType type, ProtocolType protocol)
        {
            this.Type = type;
            this.Protocol = protocol;
        }

        public CommunicatorConnectingEventArgs(CommunicatorConnectingType type, ProtocolType protocol, string clientId)
            : this(type, protocol)
        {
            this.ClientId = clientId;
        }
    }
}
