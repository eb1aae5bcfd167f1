/*
 * Base class for requests sent to a device, with every way of sending them. Setting DeviceSN
 * derives the per-device topic, and the constructor stamps a fixed version string. Each send path
 * first gets an opened ICommunicate: the Com property from the factory's default connection,
 * GetCom from explicit server settings, and GetComInit as a separate connection that SyncSendInit
 * closes after one exchange. Send only transmits, SyncSend returns the reply Package, and
 * SyncSend<T> casts that reply to the expected response type.
 */
using System;
using System.Runtime.Serialization;

using TordeNia.CardSystem.Server.Communicate;
using TordeNia.Common.Log;

namespace TordeNia.CardSystem.Server.Packages.ZS
{
    public class ZSReqPackage : ZSPackage
    {
        /// <summary>
        /// Fixed at true for requests; ZSResPackage returns false.
        /// </summary>
        public override bool IsRequest
        {
            get { return true; }
        }

        private string _deviceSN = null;
        /// <summary>
        /// 设备SN
        /// </summary>
        public virtual string DeviceSN
        {
            set 
            { 
                // The topic is derived only when DeviceSN is set, so set DeviceSN before sending.
                // For serial ABC the topic is face/ABC/request; a null serial gives face//request.
                this.Topic = string.Format("face/{0}/request", value);
                _deviceSN = value; 
            }
            get
            {
                return _deviceSN;
            }
        }

        /// <summary>
        /// 设备ID
        /// </summary>
        [DataMember(Name = "client_id", EmitDefaultValue = false)]
        public virtual string ClientId { get; set; }

        /// <summary>
        /// 版本
        /// </summary>
        [DataMember(Name = "version")]
        public virtual string Version 
        {
            get;
            set;
        }

        public ZSReqPackage()
            :base()
        {
            // Every request carries this fixed string in its version member unless a caller
            // overwrites it before sending.
            this.Version = "14.2.3.202312051";
        }

        #region 通信
        /// <summary>
        /// 通信对象
        /// </summary>
        protected virtual ICommunicate Com
        {
            get
            {
                // Each access goes to the factory and opens the connection again, and a plain
                // Exception is thrown when OpenSync reports failure.
                ICommunicate com = CommunicateFactory.CreateLocalZS();
                // The lock is on the connection object itself, so if the factory hands the same
                // instance to several threads, their OpenSync calls do not overlap.
                lock (com)
                {
                    if (!com.OpenSync())
                    {
                        throw new Exception("无法连接服务器");
                    }
                }
                return com;
            }
        }

        /// <summary>
        /// 发送数据包(异步)
        /// </summary>
        public virtual int Send()
        {
            // Transmits without waiting for a reply and returns whatever the connection's Send
            // reports.
            return this.Com.Send(this);
        }

        /// <summary>
        /// 发送数据包
        /// </summary>
        /// <param name="serverIP"></param>
        /// <param name="serverPort"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="clientId"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public virtual int Send(string serverIP, string serverPort
            , string userName, string password, string clientId, int timeout)
        {
            // The connection is created with CommunicateFactory.ServerTimeout, while the timeout
            // argument goes to the send call itself.
            return GetCom(serverIP, serverPort, userName, password, clientId, CommunicateFactory.ServerTimeout).Send(this, timeout);
        }

        /// <summary>
        /// 发送数据并获取应答数据
        /// </summary>
        /// <returns></returns>
        public virtual Package SyncSend()
        {
            return this.Com.SendReply(this);
        }

        /// <summary>
        /// 发送数据并获取应答数据
        /// </summary>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public virtual Package SyncSend(int timeout)
        {
            return this.Com.SendReply(this, timeout);
        }

        /// <summary>
        /// 发送数据并获取应答数据
        /// </summary>
        /// <param name="serverIP"></param>
        /// <param name="serverPort"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="clientId"></param>
        /// <returns></returns>
        public virtual Package SyncSend(string serverIP, string serverPort
            , string userName, string password, string clientId)
        {
            return SyncSend(serverIP, serverPort, userName, password, clientId, CommunicateFactory.ServerTimeout);
        }

        /// <summary>
        /// 发送数据并获取应答数据
        /// </summary>
        /// <param name="serverIP"></param>
        /// <param name="serverPort"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="clientId"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public virtual Package SyncSend(string serverIP, string serverPort
            , string userName, string password, string clientId, int timeout)
        {
            // Here the timeout configures the connection, and SendReply is called without one.
            return GetCom(serverIP, serverPort, userName, password, clientId, timeout).SendReply(this);
        }

        /// <summary>
        /// 发送数据并获取应答的特定类型数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T SyncSend<T>() where T : ZSResPackage, new()
        {
            Package p = this.SyncSend();
            // A null reply gives null, but a reply of a different Package type makes the cast
            // throw InvalidCastException. UnPack picks the reply type from its cmd, so T must be
            // the response class registered for that code.
            if (p != null)
                return (T)p;
            else
                return null;
        }

        /// <summary>
        /// 发送数据并获取应答的特定类型数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="serverIP"></param>
        /// <param name="serverPort"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public T SyncSend<T>(string serverIP, string serverPort
            , string userName, string password, string clientId) where T : ZSResPackage, new()
        {
            Package p = this.SyncSend(serverIP, serverPort, userName, password, clientId, CommunicateFactory.ServerTimeout);
            if (p != null)
                return (T)p;
            else
                return null;
        }

        /// <summary>
        /// 发送数据并获取应答的特定类型数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="serverIP"></param>
        /// <param name="serverPort"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="clientId"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public T SyncSend<T>(string serverIP, string serverPort
            , string userName, string password, string clientId, int timeout) where T : ZSResPackage, new()
        {
            Package p = this.SyncSend(serverIP, serverPort, userName, password, clientId, timeout);
            if (p != null)
                return (T)p;
            else
                return null;
        }

        /// <summary>
        /// 发送初始化请求包
        /// </summary>
        /// <param name="serverIP"></param>
        /// <param name="serverPort"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="clientId"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public virtual Package SyncSendInit(string serverIP, string serverPort
            , string userName, string password, string clientId, int timeout)
        {
            // Writes the request, body included, to the log as JSON before the exchange.
            ILog.Instance().Insert(Newtonsoft.Json.JsonConvert.SerializeObject(this), "ZS.ZSReqPackage");
            Package res = null;
            // If SendReply throws, Close is skipped, but Dispose still runs when the using block
            // ends.
            using (ICommunicate com = GetComInit(serverIP, serverPort, userName, password, clientId, timeout))
            {
                res = com.SendReply(this);
                com.Close();
            }
            return res;
        }

        /// <summary>
        /// 获取并打开长连接
        /// </summary>
        /// <param name="serverIP"></param>
        /// <param name="serverPort"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="clientId"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        protected virtual ICommunicate GetCom(string serverIP, string serverPort
            , string userName, string password,string clientId, int timeout)
        {
            ushort port = 0;
            // An unparsable or out-of-range port string leaves port at 0 without raising an error;
            // "8080" gives 8080, while "70000" or "" gives 0.
            ushort.TryParse(serverPort, out port);
            // The explicit cast of null fixes the argument's type as ILogPackage for overload
            // selection.
            ICommunicate com = CommunicateFactory.CreateLocalZS(serverIP, port, userName, password, clientId, timeout, (ILogPackage)null);
            lock (com)
            {
                if (!com.OpenSync())
                {
                    throw new Exception("无法连接服务器");
                }
            }
            return com;
        }
        /// <summary>
        /// 获取并打开临时的连接
        /// </summary>
        /// <param name="serverIP"></param>
        /// <param name="serverPort"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        protected virtual ICommunicate GetComInit(string serverIP, string serverPort
            , string userName, string password, string clientId, int timeout)
        {
            ushort port = 0;
            ushort.TryParse(serverPort, out port);
            // Differs from GetCom only in calling NewLocalZSCommunicate. The caller owns the
            // returned connection, as SyncSendInit shows by closing and disposing it.
            ICommunicate com = CommunicateFactory.NewLocalZSCommunicate(serverIP, port, userName, password, clientId, timeout, null);
            lock (com)
            {
                if (!com.OpenSync())
                {
                    throw new Exception("无法连接服务器");
                }
            }
            return com;
        }

        #endregion
    }
}
