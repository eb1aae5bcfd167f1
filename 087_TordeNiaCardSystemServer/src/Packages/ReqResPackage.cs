/*
 * Defines the two package bases: ReqPackage for outgoing requests and ResPackage for replies. A
 * request can go out in four ways: through a default channel from CommunicateFactory.Create(),
 * through a channel built per call from IP and port strings, through a one-shot channel from
 * NewCommunicate that is disposed after the reply, or as a UDP broadcast that collects every
 * answer within a timeout. The typed SyncSend<T> overloads turn the raw reply into the wanted
 * response type with Create<T>. ResPackage adds a bit reader, type-filtered dispatch and display
 * names found by reflection.
 */
using TordeNia.CardSystem.Server.Communicate;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Newtonsoft.Json;

namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// Base for requests: IsRequest is fixed to true, and DestAddr has its own backing field.
    /// </summary>
    public abstract class ReqPackage : Package
    {
        private UInt16 _destAddr;
        public object Custom { get; set; }

        public override bool IsRequest
        {
            get { return true; }
        }

        public override UInt16 DestAddr
        {
            get { return _destAddr; }
            set { _destAddr = value; }
        }
        /// <summary>
        /// 订单卡物理卡类型 0为普通卡，1为续费卡
        /// </summary>
        public Int32 OrderCardPhysicsType = 0;
        /// <summary>
        /// 订单卡的物理卡号
        /// </summary>
        public string OrderCardPhysicsNo = "";



        /// <summary>
        /// Sets the addressing pair to source 0xFEFE and destination 0x0001; X1207 and X1288 set
        /// the same pair in their constructors.
        /// </summary>
        public virtual void SetSerial()
        {

            this.SrcAddr = 0xFEFE;
            this.DestAddr = 0x0001;
        }

        /// <summary>
        /// Each typed overload runs the matching untyped send and converts a non-null reply with
        /// Create&lt;T&gt;; a null reply gives null.
        /// </summary>
        public T SyncSend<T>()
            where T : ResPackage, new()
        {
            Package ret = SyncSend();
            if (ret != null)
            {
                return ret.Create<T>();
            }
            return null;
        }

        public T SyncSend<T>(string ServerIP, string ServerPort, string LocalPort)
            where T : ResPackage, new()
        {
            Package ret = SyncSend(ServerIP, ServerPort, LocalPort);
            if (ret != null)
            {
                return ret.Create<T>();
            }
            return null;
        }

        public T SyncSend<T>(string ServerIP, string ServerPort, string LocalPort, int TimeOut)
            where T : ResPackage, new()
        {
            Package ret = SyncSend(ServerIP, ServerPort, LocalPort, TimeOut);
            if (ret != null)
            {
                return ret.Create<T>();
            }
            return null;
        }

        public T SyncSendInit<T>(string ServerIP, string ServerPort, string LocalPort, int TimeOut)
            where T : ResPackage, new()
        {
            Package ret = SyncSendInit(ServerIP, ServerPort, LocalPort, TimeOut);
            if (ret != null)
            {
                return ret.Create<T>();
            }
            return null;
        }

        public virtual Package SyncSend()
        {
            return this.Com.SendReply(this);
        }

        /// <summary>
        /// Binds local UDP port 15800 and sends the packed request to port 15801, at the broadcast
        /// address unless ip names a host. A background thread receives datagrams and unpacks each
        /// one of at least 15 bytes into the result list. This goes on until the calling thread has
        /// slept for timeout milliseconds; the thread is then aborted and the socket closed. Any
        /// exception, such as the port being bound already or an unparsable ip, returns null
        /// instead of a partial list.
        /// </summary>
        public virtual IEnumerable<Package> UdpSend(int timeout = 2000, string ip = null)
        {
            List<Package> ret = new List<Package>();
            try
            {
                using (UdpClient client = new UdpClient(15800))
                {
                    IPAddress _ip = IPAddress.Broadcast;

                    if (!string.IsNullOrWhiteSpace(ip))
                    {
                        _ip = IPAddress.Parse(ip);
                    }

                    IPEndPoint remote = new IPEndPoint(_ip, 15801);
                    var pack = new BytePack();
                    var bs = pack.Pack(this);
                    client.Send(bs, bs.Length, remote);

                    // Receive blocks, so this loop only ends when Abort or Close interrupts it.
                    Thread tr = new Thread(() =>
                    {
                        while (true)
                        {
                            var b = client.Receive(ref remote);
                            if (b.Length >= 15)
                            {
                                var p = pack.UnPack(b);
                                if (p != null)
                                {
                                    ret.Add(p);
                                }
                            }
                        }
                    });

                    tr.Start();

                    Thread.Sleep(timeout);
                    tr.Abort();
                    client.Close();
                }

                return ret;
            }
            catch
            {
                return null;
            }
        }

        public virtual void Send()
        {
            this.Com.Send(this);
        }

        /// <summary>
        /// Builds a channel from strings. Each port goes through ushort.TryParse, which writes 0 on
        /// failure. An empty, non-numeric or above-65535 port therefore becomes 0, and the 0x0102
        /// starting value of the local port never survives a failed parse. The timeout string is
        /// fixed here, so this overload always uses 2000 ms.
        /// </summary>
        protected virtual ICommunicate GetCom(string ServerIP, string ServerPort, string LocalPort)
        {
            string serverIp = ServerIP;
            string serverPort = ServerPort;
            string localPort = LocalPort;
            string timeOut = "2000";

            ushort _ServerPort = 0;
            ushort _LocalPort = 0x0102;

            int _timeOut = 2000;

            ushort.TryParse(serverPort, out _ServerPort);
            ushort.TryParse(localPort, out _LocalPort);

            if (!string.IsNullOrWhiteSpace(timeOut))
            {
                if (!int.TryParse(timeOut, out _timeOut))
                {
                    _timeOut = 2000;
                }
            }

            return CommunicateFactory.Create(serverIp, _ServerPort, _LocalPort, _timeOut, null);
        }

        /// <summary>
        /// Same port parsing as above, but the caller's timeout is passed through unchanged.
        /// </summary>
        protected virtual ICommunicate GetCom(string ServerIP, string ServerPort, string LocalPort, int itimeout)
        {
            string serverIp = ServerIP;
            string serverPort = ServerPort;
            string localPort = LocalPort;

            ushort _ServerPort = 0;
            ushort _LocalPort = 0x0102;

            ushort.TryParse(serverPort, out _ServerPort);
            ushort.TryParse(localPort, out _LocalPort);
            return CommunicateFactory.Create(serverIp, _ServerPort, _LocalPort, itimeout, null);
        }

        /// <summary>
        /// Parses ports the same way but gets the channel from CommunicateFactory.NewCommunicate;
        /// SyncSendInit disposes that channel after one exchange.
        /// </summary>
        protected virtual ICommunicate GetComInit(string ServerIP, string ServerPort, string LocalPort, int itimeout)
        {
            string serverIp = ServerIP;
            string serverPort = ServerPort;
            string localPort = LocalPort;

            ushort _ServerPort = 0;
            ushort _LocalPort = 0x0102;

            ushort.TryParse(serverPort, out _ServerPort);
            ushort.TryParse(localPort, out _LocalPort);
            return CommunicateFactory.NewCommunicate(serverIp, _ServerPort, _LocalPort, itimeout);
        }

        public virtual void Send(string serverIP, string serverPort, string localPort)
        {
            this.GetCom(serverIP, serverPort, localPort).Send(this);
        }

        public virtual Package SyncSend(string ServerIP, string ServerPort, string LocalPort)
        {
            return this.GetCom(ServerIP, ServerPort, LocalPort).SendReply(this);
        }

        public virtual Package SyncSend(string ServerIP, string ServerPort, string LocalPort, int TimeOut)
        {
            return this.GetCom(ServerIP, ServerPort, LocalPort, TimeOut).SendReply(this);
        }

        public virtual Package SyncSendInit(string ServerIP, string ServerPort, string LocalPort, int TimeOut)
        {
			// The request is serialized to JSON and logged before any traffic, so it is recorded
			// even when the exchange fails.
			ILog.Instance().Insert(Newtonsoft.Json.JsonConvert.SerializeObject(this), "ReqPackage");
            Package ret = null;
            // Close is called explicitly, and the using block then disposes the channel, so the
            // channel serves only this one request.
            using (var com = GetComInit(ServerIP, ServerPort, LocalPort, TimeOut))
            {

                ret = com.SendReply(this);
                com.Close();
            }
            return ret;
        }

        /// <summary>
        /// Evaluated on every access, so Send and SyncSend each ask the factory for a channel
        /// instead of keeping one.
        /// </summary>
        protected virtual ICommunicate Com
        {
            get
            {
                return CommunicateFactory.Create();
            }
        }

        public virtual void AsyncSend(Action<ReqPackage> Callback)
        {
        }
    }

    /// <summary>
    /// Base for replies: IsRequest is fixed to false, and SrcAddr gets its own backing field.
    /// </summary>
    [Serializable]
    public class ResPackage : Package
    {



        private UInt16 _srcAddr;

        public override bool IsRequest
        {
            get { return false; }
        }

        public override UInt16 SrcAddr
        {
            get { return _srcAddr; }
            set { _srcAddr = value; }
        }

        /// <summary>
        /// Bit 0 is the least significant bit, as BitArray orders a byte's bits. For data 0x05,
        /// index 0 and index 2 return true and index 1 returns false. Indexes outside 0 to 7 throw.
        /// </summary>
        public bool ByteToBit(byte data, int index)
        {
            if (index > 7 || index < 0) throw new ArgumentOutOfRangeException("index out of range(0-7)");
            System.Collections.BitArray array = new System.Collections.BitArray(new byte[] { data });
            return array[index];
        }

        /// <summary>
        /// Runs action only when this reply is a T and does nothing otherwise, so a caller can try
        /// several response types in turn.
        /// </summary>
        public virtual void Process<T>(Action<T> action) where T : ResPackage
        {
            var thiz = this as T;
            if (thiz != null) action(thiz);
        }

        /// <summary>
        /// Maps each public instance property carrying a DisplayAttribute to that attribute's Name,
        /// falling back to the property name when Name is empty; properties without the attribute
        /// are left out.
        /// </summary>
        public System.Collections.Generic.IDictionary<string, object> GetDisplayMetas()
        {
            var DictMetas = new System.Collections.Generic.Dictionary<string, object>();

            var props = this.GetType().GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.GetProperty);
            var attrs = from prop in props
                        from attr in prop.GetCustomAttributes(typeof(System.ComponentModel.DataAnnotations.DisplayAttribute), true).OfType<System.ComponentModel.DataAnnotations.DisplayAttribute>()
                        select new { Name = prop.Name, Display = attr.Name };
            foreach (var attr in attrs)
            {
                DictMetas.Add(attr.Name, string.IsNullOrEmpty(attr.Display) ? attr.Name : attr.Display);
            }

            return DictMetas;
        }

    }
}
