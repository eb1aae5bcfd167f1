/*
 * Base for request packets, adding ways to send this packet and wait for a reply. Each send gets a
 * channel from CommunicateFactory, chosen by CommunicateFactory.ServerType. It opens the channel
 * with OpenSync under a lock on that channel, then calls SendReply. A failed open throws. The
 * generic overloads turn the raw reply into a typed response with Create<T>. SyncSendInit also
 * logs the packet, then closes and disposes its channel.
 */
using System;
using System.Web.Script.Serialization;
using TordeNia.CardSystem.Server.Communicate;
using TordeNia.CardSystem.Server.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TordeNia.CardSystem.Server.Packages.Couns
{
    /// <summary>
    /// 东方考勤机请求信包基类
    /// </summary>
    public class CounsReqPackage : CounsPackage
    {
        /// <summary>
        /// 协议包是否是请求
        /// </summary>
        public override bool IsRequest
        {
            get { return true; }
        }

        /// <summary>
        /// Sends over the Com property, which fetches and opens a channel again on each access.
        /// </summary>
        public virtual Package SyncSend()
        {
            return this.Com.SendReply(this);
        }

        public virtual Package SyncSend(int timeout)
        {
            return this.Com.SendReply(this, timeout);
        }

        public virtual Package SyncSend(string serverIP, string serverPort)
        {
            return SyncSend(serverIP, serverPort, CommunicateFactory.ServerTimeout);
        }

        public virtual Package SyncSend(string serverIP, string serverPort, int timeout)
        {
            return GetCom(serverIP, serverPort, timeout).SendReply(this);
        }

        public T SyncSend<T>() where T : CounsResPackage, new()
        {
            // A null reply gives default(T), which is null for these reference types. Otherwise
            // the reply's Create<T> builds the typed packet.
            Package p = this.SyncSend();
            return p != null ? p.Create<T>() : default(T);
        }

        public T SyncSend<T>(string serverIP, string serverPort) where T : CounsResPackage, new()
        {
            Package p = this.SyncSend(serverIP, serverPort, CommunicateFactory.ServerTimeout);
            return p != null ? p.Create<T>() : default(T);
        }

        public T SyncSend<T>(string serverIP, string serverPort, int timeout) where T : CounsResPackage, new()
        {
            Package p = this.SyncSend(serverIP, serverPort, timeout);
            return p != null ? p.Create<T>() : default(T);
        }

        public virtual Package SyncSendInit(string serverIP, string serverPort, int timeout)
        {
            // The packet is serialized to JSON and logged under "Couns.CounsReqPackage" before
            // anything is sent.
            ILog.Instance().Insert(JsonConvert.SerializeObject(this), "Couns.CounsReqPackage");

            Package p = null;
            // The using block disposes the channel even if SendReply throws, but Close runs only
            // when it returns normally.
            using (ICommunicate _com = this.GetComInit(serverIP, serverPort, timeout))
            {
                p = _com.SendReply(this);
                _com.Close();
            }
            return p;
        }

        /// <summary>
        /// 获取通讯通道
        /// </summary>
        /// <param name="serverIP"></param>
        /// <param name="serverPort"></param>
        /// <returns></returns>
        protected virtual ICommunicate GetCom(string serverIP, string serverPort, int timeout)
        {
            ushort port = 0;
            // TryParse leaves port at 0 when the text is not a valid ushort. An empty or
            // out-of-range port is therefore passed on as 0 instead of being rejected.
            ushort.TryParse(serverPort, out port);
            ICommunicate c = null;
            // ServerType 0 selects the local Couns channel. Any other value uses the generic
            // factory method with the fixed value 258.
            if (CommunicateFactory.ServerType == 0)
            {
                c = CommunicateFactory.CreateLocalCouns(serverIP, port, timeout, null);
            }
            else
            {
                c = CommunicateFactory.Create(serverIP, port, (ushort)258, timeout, null);
            }
            // Locking on the channel object makes callers that hold the same instance open it one
            // at a time.
            lock (c)
            {
                if (!c.OpenSync())
                {
                    throw new Exception("无法连接设备");
                }
            }
            return c;
        }

        protected virtual ICommunicate GetComInit(string serverIP, string serverPort, int timeout)
        {
            ushort port = 0;
            ushort.TryParse(serverPort, out port);
            ICommunicate c = null;
            if (CommunicateFactory.ServerType == 0)
            {
                // Same selection and opening as GetCom, but through the New… factory methods. In
                // the generic case no trailing null argument is passed.
                c = CommunicateFactory.NewLocalCounsCommunicate(serverIP, port, timeout, null);
            }
            else
            {
                c = CommunicateFactory.NewCommunicate(serverIP, port, (ushort)258, timeout);
            }
            lock (c)
            {
                if (!c.OpenSync())
                {
                    throw new Exception("无法连接设备");
                }
            }
            return c;
        }

        protected virtual ICommunicate Com
        {
            get
            {
                ICommunicate c = null;
                if (CommunicateFactory.ServerType == 0)
                {
                    c = CommunicateFactory.CreateLocalCouns();
                }
                else
                {
                    c = CommunicateFactory.Create();
                }
                lock (c)
                {
                    if (!c.OpenSync())
                    {
                        throw new Exception("无法连接设备");
                    }
                }
                return c;
            }
        }
    }
}
