// Replacement for SuperSocket's configuration and engine types (library not served): the members CaWebSocketServer sets.
namespace SuperSocket.SocketBase
{
    public enum SocketMode { Tcp, Udp }

    public enum CloseReason { Unknown, ServerShutdown, ClientClosing, ServerClosing, ApplicationError, SocketError, TimeOut, ProtocolError, InternalError }
}

namespace SuperSocket.SocketBase.Config
{
    using SuperSocket.SocketBase;

    public class RootConfig
    {
    }

    public class CertificateConfig
    {
        public string FilePath { get; set; }
        public string Password { get; set; }
    }

    /// <summary>
    /// Every property starts at its type default (0, false or null) in this stub, whereas
    /// SuperSocket's ServerConfig constructor fills in nonzero defaults such as the listen backlog.
    /// </summary>
    public class ServerConfig
    {
        public string Name { get; set; }
        public string Ip { get; set; }
        public int Port { get; set; }
        public SocketMode Mode { get; set; }
        public int MaxConnectionNumber { get; set; }
        public bool ClearIdleSession { get; set; }
        public int ClearIdleSessionInterval { get; set; }
        public int ListenBacklog { get; set; }
        public int ReceiveBufferSize { get; set; }
        public int SendBufferSize { get; set; }
        public int KeepAliveInterval { get; set; }
        public int KeepAliveTime { get; set; }
        public bool SyncSend { get; set; }
        /// <summary>"None", "Tls" ... : a certificate turns TLS on</summary>
        public string Security { get; set; }
        public CertificateConfig Certificate { get; set; }
    }
}

namespace SuperSocket.SocketEngine
{
    public class SocketServerFactory
    {
    }
}
