/*
 * Keeps a registry of ClientConnection objects keyed by client ID in a Hashtable that lookups,
 * additions, removals, Stop and SendSync's eviction lock on. The Send overloads resolve the ID and
 * pass the packages to that connection, and a missing ID becomes ClientOfflineException. SendSync
 * also closes and evicts a connection whose send reported ClientOfflineException, but only if the
 * table still holds that same instance. Stop takes a snapshot of the table, empties it and closes
 * the connections outside the lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using tordenia.os.Communicator.Packages;
using System.Net.Sockets;
using tordenia.os.Util;
using System.Threading;

namespace tordenia.os.Communicator.Communicate
{
    /// <summary>
    /// 管理与客户端的连接
    /// </summary>
    public class ServerManager
    {
        /// <summary>
        /// 服务器状态
        /// </summary>
        private ServerStatus _status;
        /// <summary>
        /// 获取或设置服务器状态
        /// </summary>
        public ServerStatus Status
        {
            get { return _status; }
            private set { _status = value; }
        }

        private int _tt = 0;
        /// <summary>
        /// 超时时间
        /// </summary>
        public int Timeout
        {
            get { return _tt; }
            set { _tt = value; }
        }

        private Hashtable _clientConnections = new Hashtable();
        /// <summary>
        /// 所有与客户端的连接
        /// </summary>
        public IList<ClientConnection> ClientConnections
        {
            // Returns null rather than an empty list when no connection is registered, and any
            // exception during copying is swallowed, so the list built so far is returned.
            get
            {
                IList<ClientConnection> list = new List<ClientConnection>();
                try
                {
                    if (_clientConnections == null)
                    {
                        return null;
                    }
                    ICollection icTemp = _clientConnections.Values;
                    if (icTemp == null || icTemp.Count == 0)
                    {
                        return null;
                    }
                    foreach (ClientConnection conn in icTemp)
                    {
                        list.Add(conn);
                    }
                }
                catch (Exception)
                {

                }

                return list;
            }
        }

        public void Start()
        {
            Status = ServerStatus.Free;
        }

        public void Stop()
        {
            Status = ServerStatus.Closed;
            // Connections are copied and the table cleared under the lock, while closing happens
            // after the lock is released so socket work does not block other callers.
            List<ClientConnection> closing = new List<ClientConnection>();
            lock (_clientConnections)
            {
                foreach (ClientConnection conn in _clientConnections.Values)
                {
                    closing.Add(conn);
                }
                _clientConnections.Clear();
            }
            foreach (ClientConnection conn in closing)
            {
                try
                {
                    conn.Close();
                }
                catch { }
            }
        }

        /// <summary>
        /// 根据客户端ID获取到连接信息，如果没有则返回null
        /// </summary>
        /// <param name="clientId">客户端ID</param>
        public ClientConnection GetClient(string clientId)
        {
            lock (_clientConnections)
            {
                ClientConnection client = _clientConnections[clientId] as ClientConnection;
                // Only the exact string "true" enables the diagnostic listing of every online
                // client; the result is still null.
                if (client == null && "true".Equals(Config.Get("CheckClientConnectionOnOffLine")))
                {
                    Logger.GetRoot().Warn(string.Format("【{0}】客户端不在线，开始检查在线的客户端...", clientId));
                    foreach (ClientConnection conn in _clientConnections.Values)
                    {
                        Logger.GetRoot().Info(string.Format("【{0},{1}】客户端在线。", conn.ID, conn.RemoteAddress));
                    }
                }
                return client;
            }
        }

        /// <summary>
        /// 增加一个客户端连接，如果该客户端连接已经存在，则先移除原来的客户端连接
        /// </summary>
        public void AddClient(string clientId, ClientConnection client)
        {
            ClientConnection oldClient;
            lock (_clientConnections)
            {
                // An existing entry must be removed first, because Hashtable.Add throws on a
                // duplicate key. The old connection is closed and any exception from Close is
                // swallowed.
                oldClient = _clientConnections[clientId] as ClientConnection;
                if (oldClient != null)
                {
                    try
                    {
                        _clientConnections.Remove(clientId);
                        oldClient.Close();
                    }
                    catch { }
                }

                _clientConnections.Add(clientId, client);
            }

            if (Status == ServerStatus.Free)
            {
                Start();
            }
        }
        /// <summary>
        /// 移除一个客户端连接
        /// </summary>
        public void RemoveClient(string clientId)
        {
            // Hashtable.Remove throws on a null key, so null and empty IDs are ignored here;
            // removal never closes the connection.
            if (string.IsNullOrEmpty(clientId))
            {
                return;
            }
            lock (_clientConnections)
            {
                _clientConnections.Remove(clientId);
            }
        }

        /// <summary>
        /// 根据客户端ID发送报文
        /// </summary>
        /// <param name="clientId">客户端ID</param>
        /// <param name="package">报文信息</param>
        public void Send(string clientId, Package package)
        {
            List<Package> list = new List<Package>();
            list.Add(package);
            Send(clientId, list);
        }

        /// <summary>
        /// 根据客户端ID发送报文
        /// </summary>
        /// <param name="clientId">客户端ID</param>
        /// <param name="packageList">报文信息</param>
        public void Send(string clientId, List<Package> packageList)
        {
            Send(clientId, packageList, 0);
        }

        /// <summary>
        /// 根据客户端ID发送报文
        /// </summary>
        /// <param name="clientId">客户端ID</param>
        /// <param name="packageList">报文信息</param>
        /// <param name="maxCountOnEverySend">每次发送时最大数量</param>
        public void Send(string clientId, List<Package> packageList, int maxCountOnEverySend)
        {
            // The lookup holds the lock only briefly, and the send itself runs outside it, so a
            // slow send does not block the registry.
            ClientConnection client = GetClient(clientId);
            if (client != null)
            {
                client.Send(packageList, maxCountOnEverySend);
            }
            else
            {
                throw new ClientOfflineException();
            }
        }

        /// <summary>
        /// 同步发送
        /// </summary>
        public virtual Package SendSync(string clientId, Package reqPackage, int timeout = 5000)//超时时间改为5秒
        {
            ClientConnection client = GetClient(clientId);
            if (client != null)
            {
                try
                {
                    // A timeout returns null, and exceptions other than ClientOfflineException
                    // propagate without evicting the client.
                    return client.SendSync(reqPackage, timeout);
                }
                catch (ClientOfflineException ex)
                {
                    //发送报文发生异常时移除客户端，否则客户端即使断线重连还是不能收到正常连接ID信息
                    Logger.GetRoot().Error(string.Format("发送报文时发生错误，客户端【{0},{1}】被移除。", client.ID, client.RemoteAddress));
                    client.Close();
                    lock (_clientConnections)
                    {
                        // The identity check keeps a newer connection, which AddClient may have
                        // registered under the same ID meanwhile, from being removed.
                        if (ReferenceEquals(_clientConnections[clientId], client))
                        {
                            _clientConnections.Remove(clientId);
                        }
                    }
                    throw ex;
                }
            }
            else
            {
                throw new ClientOfflineException();
            }
        }
    }
}
