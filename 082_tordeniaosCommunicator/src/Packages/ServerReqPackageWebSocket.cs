/*
 * Base class for WebSocket requests that come from the server; FromClient is always false, and
 * each subclass must implement Response to answer through the client communicator.
 */
using System;

namespace tordenia.os.Communicator.Packages
{
	//基础WebSocket类型--服务器请求
	[Serializable]
	public abstract class ServerReqPackageWebSocket : ReqPackage
	{

        //提供客户端WebSocket Client

        public abstract void Response(Communicate.ClientCommunicatorWebSocket clientCommunicator);
 
        public override bool FromClient
        {
            get
            {
                return false;
            }
        }
	}
}
