using tordenia.os.Communicator;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Util;

namespace tordenia.WSConsole
{
    /// <summary>
    /// The one ClientCommunicator the console runs: CommunicatorUtil picks the class by config.server.flag.
    /// </summary>
    public partial class Main
    {
        private ClientCommunicator _communicator;

        partial void StartCommunicator()
        {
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
        }
    }
}
