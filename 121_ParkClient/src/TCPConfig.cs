/*
 * Holds the server host in a static field shared by every TCPConfig, TClient and LongComet, and
 * opens TCP clients to it. A failed connect is only printed, and it returns an unconnected client
 * that callers test through Connected.
 */
using System;
using System.Net.Sockets;
using System.Net;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Web;

namespace ParkClient
{
    class TCPConfig
    {
        static String IP = "203.0.113.1";

        public void setIP(String newIP)
        {
            IP = newIP;
        }

        //打开TCP客户端
        public TcpClient tcpC(int port)
        {
            TcpClient tcpClient = new TcpClient();
            try
            {
                tcpClient.Connect(System.Net.Dns.GetHostAddresses(IP), port);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return tcpClient;
        }
    }
}
