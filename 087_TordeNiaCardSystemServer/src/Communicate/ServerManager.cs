/*
 * Holds the registry of local client connections, keyed by ID, and the queue of requests that were
 * forwarded upstream and still await a reply. ServerCommunicate adds a client on accept and
 * removes it on failure, queues requests with AddReqPackage, and drains them with TakePackages by
 * host and command. Sends look up the client first and throw ClientOfflineException when it is
 * missing. The registry is guarded by locking the Hashtable, the queue by locking the list.
 */
using TordeNia.CardSystem.Server.Packages;
using TordeNia.Common.Configuration;
using TordeNia.Common.Log;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace TordeNia.CardSystem.Server.Communicate
{
  public class ServerManager
  {
    private Hashtable _clientConnections = new Hashtable();
    private List<Package> _packages = new List<Package>();

    public ServerStatus Status { get; private set; }

    public int Timeout { get; set; }

    /// <summary>
    /// Returns a snapshot copy, or null when the registry is empty. An exception during copying is
    /// swallowed and whatever was copied so far is returned.
    /// </summary>
    public IList<ClientConnection> ClientConnections
    {
      get
      {
        IList<ClientConnection> list = (IList<ClientConnection>) new List<ClientConnection>();
        try
        {
          if (this._clientConnections == null)
            return (IList<ClientConnection>) null;
          ICollection values = this._clientConnections.Values;
          if (values == null || values.Count == 0)
            return (IList<ClientConnection>) null;
          foreach (ClientConnection clientConnection in (IEnumerable) values)
            list.Add(clientConnection);
        }
        catch (Exception)
        {
        }
        return list;
      }
    }

    public void Start()
    {
      this.Status = ServerStatus.Free;
    }

    /// <summary>
    /// Closes every registered connection and empties the registry.
    /// </summary>
    public void Stop()
    {
      this.Status = ServerStatus.Closed;
      lock (this._clientConnections)
      {
        foreach (ClientConnection clientConnection in (IEnumerable) this._clientConnections.Values)
          clientConnection.Close();
        this._clientConnections.Clear();
      }
    }

    public ClientConnection GetClient(string clientId)
    {
      lock (this._clientConnections)
      {
        ClientConnection connection = this._clientConnections[(object) clientId] as ClientConnection;
        // When the config key CheckClientConnectionOnOffLine is "true", a failed lookup also logs
        // every client currently online.
        if (connection == null && "true".Equals(Config.Get("CheckClientConnectionOnOffLine")))
        {
          Logger.Warn(string.Format("【{0}】客户端不在线，开始检查在线的客户端...", (object) clientId));
          foreach (ClientConnection clientConnection in (IEnumerable) this._clientConnections.Values)
            Logger.Info(string.Format("【{0},{1}】客户端在线。", (object) clientConnection.ID, (object) clientConnection.RemoteAddress));
        }
        return connection;
      }
    }

    /// <summary>
    /// For a duplicate ID, the old connection is removed and closed first; without this,
    /// Hashtable.Add would throw.
    /// </summary>
    public void AddClient(string clientId, ClientConnection client)
    {
      lock (this._clientConnections)
      {
        ClientConnection clientConnection = (ClientConnection) this._clientConnections[(object) clientId];
        if (clientConnection != null)
        {
          try
          {
            this._clientConnections.Remove((object) clientId);
            clientConnection.Close();
          }
          catch
          {
          }
        }
        this._clientConnections.Add((object) clientId, (object) client);
      }
      if (this.Status != ServerStatus.Free)
        return;
      this.Start();
    }

    /// <summary>
    /// Does not close the connection; callers close it first. A null or empty ID is ignored.
    /// </summary>
    public void RemoveClient(string clientId)
    {
      if (string.IsNullOrEmpty(clientId))
        return;
      lock (this._clientConnections)
      {
        if (!this._clientConnections.ContainsKey((object) clientId))
          return;
        this._clientConnections.Remove((object) clientId);
      }
    }

    /// <summary>
    /// A queued request matches when its DestAddr2 equals serverIP and either its Command equals
    /// command or it belongs to one of three fixed pairs; for example, queued 36 matches incoming
    /// 33. Matches are removed from the queue; the inner lock re-enters the same monitor. Any
    /// exception yields null.
    /// </summary>
    public List<Package> TakePackages(string serverIP, ushort command)
    {
      List<Package> packages;
      lock (this._packages)
      try
      {
        packages = this._packages.FindAll((Predicate<Package>) (a => a.DestAddr2 == serverIP && (a.Command == command || a.Command == (ushort) 36 && command == (ushort) 33 || a.Command == (ushort) 57 && command == (ushort) 56 || a.Command == (ushort) 28 && command == (ushort) 29)));
        if (packages != null && packages.Count > 0)
        {
          lock (this._packages)
          {
            foreach (Package package in packages)
            {
              this._packages.Remove(package);
              Logger.Debug(string.Format("从管理器队列中移除客户端[{2}]的请求报文[{0},{1}]。", (object) package.PackageKeyValue, (object) package.GetPackageName(), (object) serverIP));
            }
          }
        }
      }
      catch (Exception)
      {
        packages = (List<Package>) null;
      }
      return packages;
    }

    /// <summary>
    /// Drains every queued request for a host; used when an upstream connection is being reopened.
    /// </summary>
    public List<Package> TakePackages(string serverIP)
    {
      List<Package> packages;
      lock (this._packages)
      try
      {
        packages = this._packages.FindAll((Predicate<Package>) (a => a.DestAddr2 == serverIP));
        if (packages != null && packages.Count > 0)
        {
          lock (this._packages)
          {
            foreach (Package package in packages)
            {
              this._packages.Remove(package);
              Logger.Debug(string.Format("从管理器队列中移除客户端[{2}]的请求报文[{0},{1}]。", (object) package.PackageKeyValue, (object) package.GetPackageName(), (object) serverIP));
            }
          }
        }
      }
      catch (Exception)
      {
        packages = (List<Package>) null;
      }
      return packages;
    }

    public void AddReqPackage(Package package)
    {
      lock (this._packages)
        this._packages.Add(package);
      if (this.Status != ServerStatus.Free)
        return;
      this.Start();
    }

    public void Send(string clientId, Package package)
    {
      this.Send(clientId, new List<Package>() { package });
    }

    public void Send(string clientId, List<Package> packageList)
    {
      this.Send(clientId, packageList, 0);
    }

    /// <summary>
    /// The single-package and list overloads pass 0 as maxCountOnEverySend.
    /// </summary>
    public void Send(string clientId, List<Package> packageList, int maxCountOnEverySend)
    {
      ClientConnection client = this.GetClient(clientId);
      if (client == null)
        throw new ClientOfflineException();
      client.Send((IEnumerable<Package>) packageList, maxCountOnEverySend);
    }

    /// <summary>
    /// Only ClientOfflineException is handled: the client is closed and removed, and the exception
    /// is rethrown.
    /// </summary>
    public virtual Package SendSync(string clientId, Package reqPackage, int timeout = 5000)
    {
      ClientConnection client = this.GetClient(clientId);
      if (client == null)
        throw new ClientOfflineException();
      try
      {
        return client.SendReply(reqPackage, timeout);
      }
      catch (ClientOfflineException ex)
      {
        Logger.Error(string.Format("发送报文时发生错误，客户端【{0},{1}】被移除。", (object) client.ID, (object) client.RemoteAddress));
        client.Close();
        this.RemoveClient(clientId);
        throw ex;
      }
    }
  }
}
