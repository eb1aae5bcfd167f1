/*
 * Base class for WebSocket requests sent by the client; FromClient is always true, and Response
 * does nothing unless a subclass overrides it.
 */
using System;
using tordenia.os.Communicator.Communicate;

namespace tordenia.os.Communicator.Packages
{
    // WebSocket客户端请求
    [Serializable]
    public abstract class ClientReqPackageWebsocket : ReqPackage
    {
 
        public override bool FromClient
        {
            get { return true; }
        }

        public virtual void Response(Communicate.ClientCommunicatorWebSocket ClientCommunicator)
        {
        }
       
    }
}
