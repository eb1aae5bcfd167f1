// Stand-in for the ATLComLib Communicate coclass (the vendor's COM device-communication subsystem): no device subsystem is present, so it never connects, sends nothing and receives nothing.
namespace ATLComLib
{
    public class Communicate : ICommunicate
    {
        /// <summary>Not connected (status 0 means connected to the callers).</summary>
        public const int NotConnected = 1;

        public void Connect(string ipAddr, short port, short localPort, ref int retVal, ref int retAddr)
        {
            retVal = 0;
            retAddr = NotConnected;
        }

        public void Close()
        {
        }

        public void SendMsg(string msgBuf, int msgLen, ref int retVal)
        {
            retVal = -1;
        }

        public void GetMsg(ref string msgBuf, ref int timeout)
        {
            msgBuf = null;
        }

        public void GetConnectStatus(ref int status)
        {
            status = NotConnected;
        }

        /// <summary>No replies: an empty reply string.</summary>
        public void MultipleSendMsg(string msgBuf, ref string retMsgBuf, string split, int timeout, ref int retVal)
        {
            retMsgBuf = string.Empty;
            retVal = 0;
        }
    }
}
