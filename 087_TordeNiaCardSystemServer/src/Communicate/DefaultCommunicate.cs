/*
 * Sends and receives Package objects through an ATL COM object that owns the TCP connection. The
 * constructor connects immediately, so Open and OpenSync only report true. Outgoing packages are
 * stamped with the local port as source address, turned into strings by the shared IStringPack
 * under a lock, and handed to the COM object; incoming strings go the reverse way and are passed
 * to an optional ILogPackage. MultiSendReply joins several packed packages with commas, lets the
 * COM object send them and gather replies within a timeout, then splits and unpacks the replies by
 * position; SendReply is the single-package case. Dispose and Close release the COM connection.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.Collections.Generic;
using TordeNia.CardSystem.Server.HealthCheck;
using TordeNia.CardSystem.Server.Packages;
using ATLComLib;

namespace TordeNia.CardSystem.Server.Communicate
{
    /// <summary>
    /// 基于MSSQL的通讯
    /// 
    /// 通讯方式 1、由ATL的Com组建来统一的实现TCP连接
    /// </summary>
    public class DefaultCommunicate : ICommunicate, IDisposable
    {
        /// <summary>
        /// Makes Dispose close the COM connection only once per instance. Close can still be called
        /// directly.
        /// </summary>
        private bool _disposed = false;
        /// <summary>
        /// Performs connect, single send, receive and batch send-and-reply. It is created and
        /// connected in the constructor and used by every other member.
        /// </summary>
        private ATLComLib.Communicate _com;
        /// <summary>
        /// Shared by the send and receive paths. Every Pack and UnPack call is wrapped in
        /// lock(_pack), so the packer is used by one thread at a time.
        /// </summary>
        private IStringPack _pack;
        private string _ip = null;
        private UInt16 _serverPort = 0;
        /// <summary>
        /// Used both to bind the local end of the connection and as the SrcAddr stamped on every
        /// outgoing package.
        /// </summary>
        private UInt16 _localPort = 0;
        /// <summary>
        /// 是否启用日志记录
        /// </summary>
        private ILogPackage _logger; 

        #region ICommunicate接口成员

        public event EventHandler<CommunicatorConnectingEventArgs> Connecting;

        public event EventHandler<HealthCheckEventArgs> HealthCheck;

        public event EventHandler<PackageSendedEventArgs> Sended;

        public event EventHandler<PackageReceivedEventArgs> Received;

        public event EventHandler<PackageResponsingEventArgs> Responsing;

        public event EventHandler<PackageResponsedEventArgs> Responsed;

        public int Status
        {
            get 
            {
                int nStatus = 0;

                try
                {
                    _com.GetConnectStatus(ref nStatus);
                }
                catch
                {
                    
                }
                
                return nStatus;
            }
        }

        /// <summary>
        /// Milliseconds; the constructors without a timeout set it to 2000. The MultiSendReply and
        /// SendReply overloads that take no timeout use it, and the Send overloads ignore it.
        /// </summary>
        public int Timeout { get; set; }

        public IEnumerable<IConnection> Connections { get; protected set; }

        /// <summary>
        /// Each convenience constructor ends in the five-argument one. Without a packer a
        /// ParkStringPack is used, and without a timeout 2000 ms is used.
        /// </summary>
        public DefaultCommunicate(string ip, UInt16 serverPort, UInt16 localPort)
            : this(new ParkStringPack(), ip, serverPort, localPort)
        {
        }

        public DefaultCommunicate(IStringPack pack, string ip, UInt16 serverPort, UInt16 localPort)
            : this(pack, ip, serverPort, localPort, 2000)
        {
        }

        public DefaultCommunicate(string ip, UInt16 serverPort, UInt16 localPort, int timeout)
            : this(new ParkStringPack(), ip, serverPort, localPort, timeout)
        {
            
        }

        public DefaultCommunicate(IStringPack pack, string ip, UInt16 serverPort, UInt16 localPort, int timeout)
        {
            this._ip = ip;
            this._serverPort = serverPort;
            this._localPort = localPort;
            this.Timeout = timeout;
            this._pack = pack;

            this._com = new ATLComLib.Communicate();

            int nConnectID = 0, nStatus = 0;

            // The ports are cast to Int16, which keeps the bits but reads ports above 32767 as
            // negative; for example, 40000 becomes -25536.
            this._com.Connect(_ip, (Int16)_serverPort, (Int16)_localPort, ref nConnectID, ref nStatus);
            // Records the endpoint, the connection ID returned by Connect, and the timeout.
            ILog.Instance().Insert("ip:" + _ip + ",_serverPort:" + _serverPort.ToString() + ",_localPort:" + _localPort.ToString()
                + ",status:" + nConnectID.ToString() + ",timeout:" + Timeout.ToString(), "ReqPackage");
        }

        /// <summary>
        /// The constructor has already connected, so both open methods return true without doing
        /// anything.
        /// </summary>
        public virtual bool Open()
        {
            return true;
        }

        public virtual bool OpenSync()
        {
            return true;
        }

        /// <summary>
        /// 添加客户端
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port">监听端口</param>
        /// <returns></returns>
        public virtual IConnection AddClient(String ip, UInt16 port)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 创建心跳包
        /// </summary>
        /// <returns></returns>
        public virtual Package CreateHealthCheckReqPackage()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 发送数据包
        /// </summary>
        /// <param name="package"></param>
        /// <returns></returns>
        public int Send(Package package)
        {
            int id = 0;

            package.SrcAddr = this._localPort;
            package.DestAddr = package.DestAddr;

            String packageString = null;

            lock (_pack)
            {
                packageString = _pack.Pack(package);
            }

            try
            {
                _com.SendMsg(packageString, packageString.Length, ref id);
               
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return id;
        }
        /// <summary>
        /// 发送数据包
        /// </summary>
        /// <param name="package"></param>
        /// <param name="destIP"></param>
        /// <returns></returns>
        public int Send(Package package,string destIP)
        {
            return Send(package);
        }


        /// <summary>
        /// 发送数据包
        /// </summary>
        /// <param name="package"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public int Send(Package package, int timeout)
        {
            return Send(package);
        }

        /// <summary>
        /// 发送数据包
        /// </summary>
        /// <param name="packages"></param>
        /// <returns></returns>
        public int Send(IEnumerable<Package> packages)
        {
            int result = 0;

            foreach (Package package in packages)
            {
                if (Send(package) != 0)
                {
                    result = -1;
                }
            }

            return result;
        }       

        /// <summary>
        /// 接收数据包
        /// </summary>
        /// <returns></returns>
        public Package Receive()
        {
            string packageString = null;
            int id = -1;

            try
            {
                _com.GetMsg(ref packageString, ref id);
            }
            catch (Exception)
            {                
                
            }

            // A null, empty or whitespace string means nothing was received.
            if (String.IsNullOrWhiteSpace(packageString))
            {
                packageString = null;
                return null;
            }

            Package package=null;
            lock(_pack)
            {
                package = _pack.UnPack(packageString);
            }

            packageString = null;

            this.Log(package);
            return package;
        }

        /// <summary>
        /// Does nothing until a logger is assigned through the Logger setter.
        /// </summary>
        private void Log(Package package)
        {
            if (this._logger != null)
            {
                this._logger.Log(package);
            }
        }

        /// <summary>
        /// 多次发送一次回答
        /// </summary>
        /// <param name="packages"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public IEnumerable<Package> MultiSendReply(IEnumerable<Package> packages, int timeout)
        {
            StringBuilder builder = new StringBuilder();

            // Used both to join the outgoing strings and to split the reply, and also passed to
            // the COM call as its filter. A packed string containing a comma would shift every
            // later position.
            string delearder = ",";

            // Select is lazy, but ToArray forces it, so every package is stamped, logged and
            // packed before anything is sent.
            string[] buffers = packages.Select(i =>
                {
                    i.SrcAddr = this._localPort;
                    i.DestAddr = i.DestAddr;

                    this.Log(i);
                    string strBuf = null;
                    lock (_pack)
                    {
                        strBuf = _pack.Pack(i);
                    }
                    return strBuf;
                }).ToArray();

            string strBuffers = String.Join(delearder, buffers);

//消息应答格式定义
//1、通信子系统收到调用方的请求 int MultipleSendMsg(string sInMsgs,string &sOutMsgs,string sFilter,int nTimeOut,int &nOutCount);
//2、发送消息
//3、等待应答消息，总等待时间nTimeOut毫秒。
//4、接收到任何满足sFilter的消息立即返回应答消息。如果没有任何满足sFilter的消息返回空串。
//5、返回格式固定为：msg1,msg2,msg3，...,msgn, msgi表示nTimeOut时间内，收到的第i条应答消息（符合sFilter格式）。
//6、如果某个应答消息没有获取到，对应位置为空串。

            string struPackages = null;
            int nCount = 0;

            int nStatus = 0;

            try
            {
                _com.MultipleSendMsg(strBuffers, ref struPackages, delearder, timeout, ref nCount);
                nStatus = this.Status;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // When no reply at all arrives, the method returns null rather than an empty list.
            if (String.IsNullOrWhiteSpace(struPackages))
            {
                struPackages = null;
                return null;
            }

            // StringSplitOptions.None keeps empty slots, so the nth reply stays at index n.
            string[] packageStrs = struPackages.Split(new string[] { delearder }, StringSplitOptions.None);

            struPackages = null;

            if (packageStrs == null ||
                packageStrs.Length == 0) return null;

            Package package = null;
            List<Package> lstPackages = new List<Package>();

            foreach (string packageString in packageStrs)
            {
                if (String.IsNullOrWhiteSpace(packageString))
                {
                    // This placeholder keeps later replies aligned with their requests.
                    lstPackages.Add(null);
                    continue;
                }

                lock (_pack)
                {
                    package = _pack.UnPack(packageString);
                }
                lstPackages.Add(package);
                this.Log(package);
            }

            return lstPackages;
        }

        public IEnumerable<Package> MultiSendReply(IEnumerable<Package> packages)
        {
            return MultiSendReply(packages, Timeout);
        }

        /// <summary>
        /// Wraps the package in a one-element sequence. It returns null when the batch result is
        /// null; otherwise it returns the first entry, which is itself null when no reply came.
        /// </summary>
        public Package SendReply(Package package, int timeout)
        {
            IEnumerable<Package> packages = MultiSendReply(Enumerable.Repeat<Package>(package, 1), timeout);

            if (packages != null && packages.Count() > 0)
            {
                return packages.First();
            }

            return null;
        }

        /// <summary>
        /// Uses the Timeout property, which is 2000 ms unless another value was given.
        /// </summary>
        public Package SendReply(Package package)
        {
            return SendReply(package, Timeout);
        }
        /// <summary>
        /// 创建解包器
        /// </summary>
        /// <returns></returns>
        public virtual IPack CreatePackageParser()
        {
            return new BytePack();
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        //虚保护方法
        protected virtual void Dispose(bool disposing)
        {
            // Only the first call closes the COM connection; later calls do nothing.
            if (!this._disposed)
            {
                //如果disposing为true,则内存和非托管资源进行释放
                //如果disposing为flase,则只释放非托管资源
                if (disposing)
                {
                    //托管资源的释放*****************************
                    
                }
                //非托管资源的释放*****************************
                this.Close();
                
                //让类型知道已经释放
                this._disposed = true;
            }
        }

        #endregion

        #region Close

        /// <summary>
        /// Does not set the disposed flag, so a later Dispose still calls _com.Close.
        /// </summary>
        public void Close()
        {
            _com.Close();
        }

        #endregion

        #region Logger

        /// <summary>
        /// Write-only; assigning null turns package logging off again.
        /// </summary>
        public ILogPackage Logger
        {
            set { this._logger = value; }
        }

        #endregion
    }
}
