/*
 * Handles WebSocket messages for the server passed to the base class. Process tests whether a
 * message's path starts with the intercom service prefix, but both branches return true. Close
 * releases nothing.
 */
using System;
using tordenia.os.Communicator.WebSockets;
using tordenia.os.Util;

namespace tordenia.os.CATone.IntercomRecord
{
    public class CaWebSocketIntercomProcessor : CaWebSocketProcessorBase
    {
        private const string INTERCOM_SERVICE = "/IntercomService/";

        public CaWebSocketIntercomProcessor(ICaWebSocketServer server)
            : base(server)
        {
        }

        public override bool Process(CaWebSocketMessage message)
        {
            // IndexOf(...) != 0 holds when the path does not begin with "/IntercomService/",
            // ignoring case. A Message-type frame with a null or empty Value also takes this
            // branch.
            if (message.Path.IndexOf(INTERCOM_SERVICE, StringComparison.OrdinalIgnoreCase) != 0 || (message.MessageType == CaWebSocketMessageType.Message && string.IsNullOrEmpty(message.Value)))
            {
                return true;
            }
            return true;
        }

        public override void Close()
        {
        }
    }
}
