/*
 * Base for commands the server sends to devices. Setting DeviceSN also sets Topic to /sendCmd/
 * followed by the serial. Each send gets a communicator from the factory, opens it synchronously
 * and throws if the open fails. Send only transmits, SyncSend returns the reply, and the generic
 * SyncSend casts that reply. SyncSendInit logs the request JSON and uses a separately created
 * communicator, which it closes and disposes.
 */
using System;
using TordeNia.CardSystem.Server.Communicate;
using Newtonsoft.Json;

namespace TordeNia.CardSystem.Server.Packages.SK
{
    /// <summary>
    /// 硕科请求基类
    /// </summary>
    public class SKReqPackage : SKPackage
    {
        public override bool IsRequest
        {
            get
            {
                return true;
            }
        }

        private string _deviceSN = null;
        public virtual string DeviceSN
        {
            get
            {
                return _deviceSN;
            }
            set
            {
                // Serial "A1" gives "/sendCmd/A1"; a null serial still gives "/sendCmd/".
                Topic = string.Format("/sendCmd/{0}", value);
                _deviceSN = value;
            }
        }

        protected virtual ICommunicate Com
        {
            get
            {
                // Every read of Com asks the factory again and opens the result, and each Send and
                // SyncSend call goes through here.
                var com = CommunicateFactory.CreateLocalSK();
                // Locking on the returned object keeps callers that receive the same instance from
                // opening it at the same time.
                lock (com)
                {
                    if (!com.OpenSync())
                        throw new Exception("无法连接服务器");
                }
                return com;
            }
        }

        public virtual int Send()
        {
            return this.Com.Send(this);
        }

        public virtual int Send(string serverIP, string serverPort, string userName,
            string password, string clientId, int timeout)
        {
            // The connection is created with the factory's ServerTimeout; the caller's timeout
            // applies only to this send.
            return GetCom(serverIP, serverPort, userName, password, clientId,
                CommunicateFactory.ServerTimeout).Send(this, timeout);
        }

        public virtual Package SyncSend()
        {
            return this.Com.SendReply(this);
        }

        public virtual Package SyncSend(int timeout)
        {
            return this.Com.SendReply(this, timeout);
        }
        public virtual Package SyncSend(string serverIP, string serverPort, string userName,
            string password, string clientId)
        {
            return SyncSend(serverIP, serverPort, userName, password, clientId,
                CommunicateFactory.ServerTimeout);
        }

        public virtual Package SyncSend(string serverIP, string serverPort, string userName,
            string password, string clientId, int timeout)
        {
            // Here the timeout goes to the communicator factory, not to SendReply.
            return GetCom(serverIP, serverPort, userName, password, clientId, timeout).SendReply(this);
        }

        public T SyncSend<T>() where T : SKResPackage, new()
        {
            Package pack = SyncSend();
            // A reply of another type makes the cast throw InvalidCastException; a null reply
            // stays null.
            if (pack != null)
                return (T)pack;
            return null;
        }

        public T SyncSend<T>(string serverIP, string serverPort, string userName,
            string password, string clientId) where T : SKResPackage, new()
        {
            Package pack = SyncSend(serverIP, serverPort, userName, password, clientId,
                CommunicateFactory.ServerTimeout);
            if (pack != null)
                return (T)pack;
            return null;
        }

        public T SyncSend<T>(string serverIP, string serverPort, string userName,
            string password, string clientId, int timeout) where T : SKResPackage, new()
        {
            Package pack = SyncSend(serverIP, serverPort, userName, password, clientId, timeout);
            if (pack != null)
                return (T)pack;
            return null;
        }

        public virtual Package SyncSendInit(string serverIP, string serverPort, string userName,
            string password, string clientId, int timeout)
        {
            ILog.Instance().Insert(JsonConvert.SerializeObject(this), "SK.SKReqPackage");
            Package pack = null;
            // The using block disposes the communicator even if SendReply throws; Close runs only
            // when it returns.
            using (var com = GetComInit(serverIP, serverPort, userName, password, clientId, timeout))
            {
                pack = com.SendReply(this);
                com.Close();
            }
            return pack;
        }

        protected virtual ICommunicate GetCom(string serverIP, string serverPort, string userName,
            string password, string clientId, int timeout)
        {
            ushort port = 0;
            // Port text that cannot be parsed or is out of range, such as "abc" or "70000", leaves
            // port at 0.
            ushort.TryParse(serverPort, out port);
            var com = CommunicateFactory.CreateLocalSK(serverIP, port, userName,
                password, clientId, timeout, (ILogPackage)null);
            lock (com)
            {
                if (!com.OpenSync())
                    throw new Exception("无法连接服务器");
            }
            return com;
        }

        /// <summary>
        /// 仅初始化使用
        /// </summary>
        protected virtual ICommunicate GetComInit(string serverIP, string serverPort, string userName,
            string password, string clientId, int timeout)
        {
            ushort port = 0;
            ushort.TryParse(serverPort, out port);
            // Unlike GetCom, this uses NewLocalSKCommunicate instead of CreateLocalSK, and
            // SyncSendInit disposes the result.
            var com = CommunicateFactory.NewLocalSKCommunicate(serverIP, port, userName,
                password, clientId, timeout, null);
            lock (com)
            {
                if (!com.OpenSync())
                    throw new Exception("无法连接服务器");
            }
            return com;
        }
    }
}
