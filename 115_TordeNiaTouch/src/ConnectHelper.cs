/*
 * Checks whether a host is reachable, by an ICMP ping to a parsed IP address or by opening a TCP
 * connection to an IP and port. Both methods are static and keep no state.
 */
using System.Windows;

using System.Net.Sockets;
using System;
using System.Net.NetworkInformation;
using TordeNia.Touch.Services;

namespace TordeNia.Touch
{
    public class ConnectHelper
    {
        /// <summary>
        /// ping 检测
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static bool IsCanPing(string ip, int timeout)
        {
            System.Net.IPAddress tempIP;
            // A host name or any unparsable string skips the ping and gives false.
            if (System.Net.IPAddress.TryParse(ip, out tempIP))
            {
                using (System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping())
                {
                    // Send waits up to timeout milliseconds, and any status but Success, such as
                    // TimedOut, gives false.
                    System.Net.NetworkInformation.PingReply pingReply = ping.Send(tempIP, timeout);
                    if (pingReply != null && pingReply.Status == System.Net.NetworkInformation.IPStatus.Success)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 检测连接ip和端口
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <returns></returns>
        public static bool IsCanConnect(string ip, string port)
        {
            try
            {
                // The constructor connects synchronously, so reaching this body means the
                // connection was made, and disposing closes it at once. A non-numeric port throws
                // FormatException before any connection is tried.
                using (var tcpclient = new TcpClient(ip, Convert.ToInt32(port)))
                {
                    //如果出现异常则表示链接失败，反之链接成功；连接成功返回 true 失败返回false
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }
}
