/*
 * Carries client request data to event handlers and gives them a slot for the server's reply. The
 * requests and the request type are fixed by the constructor. Response is the only publicly
 * settable member, so a handler fills it in and the code that raised the event reads it back
 * afterwards.
 */
using System;

namespace tordenia.os.Util
{
    public class ClientSyncCommunicatorEventArgs : EventArgs
    {
        /// <summary>
        /// 客户端命令数据信息
        /// </summary>
        public ClientSyncCommunicatorRequest Request
        {
            get;
            private set;
        }

        /// <summary>
        /// 客户端命令数据信息2
        /// </summary>
        public ClientSyncCommunicatorRequest Request2
        {
            // Stays null when one of the single-request constructors was used.
            get;
            private set;
        }

        /// <summary>
        /// 命令类型
        /// </summary>
        public ClientSyncCommunicatorRequestType RequestType
        {
            // Undefined whenever the constructor used takes no type argument.
            get;
            private set;
        }

        /// <summary>
        /// 服务器返回的数据（在WCF应用时可自定义服务器返回信息，否则默认形式print）
        /// </summary>
        public ClientSyncCommunicatorResponse Response
        {
            get;
            // Starts null and holds a value only if some handler assigned one.
            set;
        }

        public ClientSyncCommunicatorEventArgs(ClientSyncCommunicatorRequest data)
        {
            Request = data;
            RequestType = ClientSyncCommunicatorRequestType.Undefined;
        }

        public ClientSyncCommunicatorEventArgs(ClientSyncCommunicatorRequest data, ClientSyncCommunicatorRequestType requestType)
        {
            Request = data;
            RequestType = requestType;
        }

        public ClientSyncCommunicatorEventArgs(ClientSyncCommunicatorRequest data, ClientSyncCommunicatorRequest data2)
        {
            Request = data;
            Request2 = data2;
            RequestType = ClientSyncCommunicatorRequestType.Undefined;
        }

        public ClientSyncCommunicatorEventArgs(ClientSyncCommunicatorRequest data, ClientSyncCommunicatorRequest data2, ClientSyncCommunicatorRequestType requestType)
        {
            Request = data;
            Request2 = data2;
            RequestType = requestType;
        }
    }
}
