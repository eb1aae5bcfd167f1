/*
 * Keeps one long-lived TCP connection to port 8556 in static fields, so every instance shares it.
 * openConn connects and exchanges the first framed message. After that, callBack reads later
 * pushed frames and breakConn sends a closing message, all over the same stream.
 */
using System;
using System.Net.Sockets;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Web;

namespace ParkClient
{
    class LongComet : TCPConfig
    {
        private TCPData tcpData = new TCPData();
        /// <summary>
        /// Static, so a later openConn on any instance replaces the shared connection for all
        /// instances.
        /// </summary>
        private static TcpClient tcpClient = null;
        private static NetworkStream ntwStream = null;
        public string testReceData = "";
        public string key = "";

        public string openConn(string param)
        {
            DateTime st = DateTime.Now;
            tcpClient = tcpC(8556);
            String result = "";
            if (tcpClient.Connected)
            {
                ntwStream = tcpClient.GetStream();
                tcpData.sendData(ntwStream, param);
                result = tcpData.receiveData(ntwStream, tcpClient);
            }
            else
            {
                JObject retObj = new JObject();
                retObj.Add("seqno", "");
                retObj.Add("result", 2);
                retObj.Add("systime", String.Format("{0:yyyyMMddHHmmss}", st));
                retObj.Add("msg", "网络连接失败！");
                result = retObj.ToString();
            }
            return result;
        }

        /// <summary>
        /// Sends nothing and blocks until the server pushes its next length-prefixed frame;
        /// openConn must have set the stream first.
        /// </summary>
        public String callBack()
        {
            JObject sendObj = new JObject();
            String receMsg = tcpData.receiveData(ntwStream, tcpClient);
            return receMsg;
        }

        public void testConn()
        {
            JObject sendObj = new JObject();
            sendObj.Add("seqno", DateTime.Now.ToLongTimeString());
            sendObj.Add("code", 201);
            sendObj.Add("key", key);
            tcpData.sendData(ntwStream, sendObj.ToString());
            Console.WriteLine(testReceData);
        }

        /// <summary>
        /// Writes param over the existing stream and reads one reply; the socket and stream stay
        /// assigned afterwards.
        /// </summary>
        public String breakConn(String param)
        {
            tcpData.sendData(ntwStream, param);
            String result = tcpData.receiveData(ntwStream, tcpClient);
            return result;
        }
    }
}
