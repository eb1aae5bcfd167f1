using tordenia.os.Communicator;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.SYVENEX;
using tordenia.os.Util;

namespace tordenia.WSConsole
{
    /// <summary>
    /// The one communicator the console runs: config.server.protocol picks the kind (2 WebSocket, 3 MQ, else the
    /// socket, as HealthChecker reads it), CommunicatorUtil picks the class by config.server.flag.
    /// </summary>
    public partial class Main
    {
        private ClientCommunicator _communicator;
        private ClientCommunicatorWebSocket _communicatorWebSocket;
        private ClientCommunicatorMQ _communicatorMQ;

        partial void StartCommunicator()
        {
            if (ServerConfig.Protocol == 2)
            {
                // SYVENEX's platform takes the park and its login in the address (SYVENEXConfig.ServerAdress)
                _communicatorWebSocket = CommunicatorUtil.CreateCommunicator("SYVENEX".Equals(Config.Get("config.server.flag")) ? SYVENEXConfig.ServerAdress : ServerConfig.ServerWsAdress, lvLogInfo);
                _communicatorWebSocket.Timeout = ServerConfig.PackageConfig.PackageTimeout * 1000;
                _communicatorWebSocket.Connecting += (sender, e) => lvLogInfo.Info(LogType.ClientConnection, string.Format("{0} {1}", _communicatorWebSocket.ServerUri, e.Type));
                _communicatorWebSocket.Open();
                return;
            }
            if (ServerConfig.Protocol == 3)
            {
                _communicatorMQ = CommunicatorUtil.CreateCommunicatorONSMQ(lvLogInfo);
                _communicatorMQ.Timeout = ServerConfig.PackageConfig.PackageTimeout * 1000;
                _communicatorMQ.Connecting += (sender, e) => lvLogInfo.Info(LogType.ClientConnection, string.Format("{0}:{1} {2}", ServerConfig.ServerIP, ServerConfig.ServerPort, e.Type));
                _communicatorMQ.Open();
                return;
            }
            _communicator = CommunicatorUtil.CreateCommunicator(ServerConfig.ServerIP, ServerConfig.ServerPort, lvLogInfo);
            // CreateCommunicator leaves the package timeout to its owner: the setting is in seconds, the
            // communicator counts milliseconds
            _communicator.Timeout = ServerConfig.PackageConfig.PackageTimeout * 1000;
            _communicator.Connecting += (sender, e) => lvLogInfo.Info(LogType.ClientConnection,
                string.Format("{0}:{1} {2}", ServerConfig.ServerIP, ServerConfig.ServerPort, e.Type));
            _communicator.Open();
        }

        partial void StopCommunicator()
        {
            if (_communicator != null)
            {
                _communicator.Close();
                _communicator = null;
            }
            if (_communicatorWebSocket != null)
            {
                _communicatorWebSocket.Close();
                _communicatorWebSocket = null;
            }
            if (_communicatorMQ != null)
            {
                _communicatorMQ.Close();
                _communicatorMQ = null;
            }
        }
    }
}
