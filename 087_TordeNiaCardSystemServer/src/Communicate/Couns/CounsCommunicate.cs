/*
 * Builds client-side communicators that connect out to one or more devices speaking the Couns byte
 * protocol. Every constructor turns on health checking and reconnect-on-close and stores the
 * timeout. It then creates one ClientConnection per endpoint, runs InitConnection on it and
 * assigns the finished set to Connections. Frames on these connections are parsed by the
 * CounsBytePack that CreatePackageParser returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TordeNia.CardSystem.Server.Communicate.Couns;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Packages.Couns;
using TordeNia.Common.Log;

namespace TordeNia.CardSystem.Server.Communicate.Couns
{
    /// <summary>
    /// 为了挡车器和电视广告的通讯方式，挡车器是我们设计，广告机规约不是我们写的。
    /// 挡车器是一个通讯程序，可以连接多个挡车器设备，分别由多（单）个线程进行维护，一个设备一个线程。
    /// 广告机是一个通讯程序，可以连接多个广告机设备，分别由多（单）个线程进行维护，一个设备一个线程。
    /// </summary>
    public class CounsCommunicate : NetworkCommunicate
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="serverIP">服务器IP地址</param>
        /// <param name="serverPort">服务器监听端口号</param>
        public CounsCommunicate(string serverIP, ushort serverPort) : this(serverIP, serverPort, 2000) { }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="serverIP">服务器IP地址</param>
        /// <param name="serverPort">服务器监听端口号</param>
        /// <param name="timeout">超时时间</param>
        public CounsCommunicate(string serverIP, ushort serverPort, int timeout)
        {
            NeedHealthCheck = true;
            ReconnectOnClosed = true;
            Timeout = timeout;

            IConnection conn = new ClientConnection(this, serverIP, serverPort);
            InitConnection(conn);
            // Enumerable.Repeat with a count of 1 wraps the single connection as a one-element
            // sequence, so Connections has the same shape here as in the multi-device
            // constructors.
            Connections = Enumerable.Repeat<IConnection>(conn, 1);
        }

        /// <summary>
        /// 构造连接多个设备的通讯程序
        /// </summary>
        /// <param name="serverIPs">服务器IP地址列表</param>
        /// <param name="serverPort">服务器监听端口号</param>
        /// <param name="timeout">超时时间</param>
        public CounsCommunicate(string[] serverIPs, ushort serverPort, int timeout)
        {
            NeedHealthCheck = true;
            ReconnectOnClosed = true;
            Timeout = timeout;

            // One connection is made per array entry, all on the same port. A repeated IP yields a
            // second, separate connection to that address. The list capacity is preset to the
            // array length.
            List<IConnection> conns = new List<IConnection>(serverIPs.Length);
            foreach (string serverIP in serverIPs)
            {
                IConnection conn = new ClientConnection(this, serverIP, serverPort);
                InitConnection(conn);
                conns.Add(conn);
            }
            Connections = conns;
        }


        /// <summary>
        /// 构造连接多个设备的通讯程序
        /// </summary>
        /// <param name="devices"></param>
        /// <param name="timeout"></param>
        public CounsCommunicate(List<CommunicateDeviceInfo> devices, int timeout)
        {
            NeedHealthCheck = true;
            ReconnectOnClosed = true;
            Timeout = timeout;

            // A null or empty device list still sets Connections, to an empty list instead of
            // leaving it unassigned, so the communicator is built with zero connections.
            if (devices != null && devices.Count > 0)
            {
                List<IConnection> conns = new List<IConnection>(devices.Count);
                foreach (var item in devices)
                {
                    // Unlike the IP-array constructor, each device brings its own port.
                    IConnection conn = new ClientConnection(this, item.IP, item.Port);
                    InitConnection(conn);
                    conns.Add(conn);
                }
                Connections = conns;
            }
            else
            {
                Connections = new List<IConnection>();
            }
        }

        /// <summary>
        /// 初始化数据包解析类
        /// </summary>
        public override IPack CreatePackageParser()
        {
            // A new parser object is returned on every call.
            return new Packages.Couns.CounsBytePack();
        }

    }
}
