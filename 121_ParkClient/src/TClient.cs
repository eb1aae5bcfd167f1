/*
 * Sends one request per call over a fresh connection to port 8555. It connects, writes one framed
 * message, reads one framed reply, then closes both stream and socket. A failed connect returns a
 * locally built result 2 JSON instead.
 */
using System;
using System.Net.Sockets;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Web;

namespace ParkClient
{
    class TClient : TCPConfig
    {
        public string tcpSendData(string sendMessage)
        {
            DateTime st = DateTime.Now;
            TcpClient tcpClient = tcpC(8555);
            String returnData = "";
            JObject retObj = new JObject();
            if (tcpClient.Connected)
            {
                NetworkStream ntwStream = tcpClient.GetStream();
                TCPData tcpData = new TCPData();
                if (ntwStream.CanWrite)
                {
                    tcpData.sendData(ntwStream, sendMessage);
                }
                // The reply is read on the same stream before it closes, so each call carries
                // exactly one request and one reply.
                returnData = tcpData.receiveData(ntwStream, tcpClient);
                ntwStream.Close();
                tcpClient.Close();
            }
            else
            {
                retObj.Add("seqno", "");
                retObj.Add("result", 2);
                retObj.Add("msg", "网络连接失败！");
                retObj.Add("systime", String.Format("{0:yyyyMMddHHmmss}", st));
                returnData = retObj.ToString();
            }
            return returnData;
        }
    }
}
