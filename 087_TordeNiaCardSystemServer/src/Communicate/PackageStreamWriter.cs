/*
 * Packs a fixed set of packages into byte batches and sends each batch over a socket or publishes
 * it over MQTT. Callers alternate Next, which packs the next batch into a buffer and records it in
 * SendedPackages, with a WritePackage call that sends that buffer. Next returns false once every
 * package has been packed. _sendedCount carries the position between calls, and NeedRetry makes
 * Next keep the previous batch so it is sent again unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.Common.Log;
using uPLibrary.Networking.M2Mqtt;

namespace TordeNia.CardSystem.Server.Communicate
{
    /// <summary>
    /// 把要发送的报文，迭代分割成符合要求大小的报文。 
    /// </summary>
    public class PackageStreamWriter
    {
        /// <summary>
        /// When true, Next returns true without packing, so the last buffer goes out again. Each
        /// WritePackage call clears it.
        /// </summary>
        public bool NeedRetry { get; set; }
        /// <summary>
        /// Packages per batch; 0 puts all remaining packages in a single batch.
        /// </summary>
        public int MaxCountOnEverySend
        {
            get; set;
        }

        private readonly IEnumerable<Package> _packages;

        private byte[] _sendBuffer;

        /// <summary>
        /// Index of the next package to pack, kept across Next calls.
        /// </summary>
        private int _sendedCount;

        public List<Package> SendedPackages { get; set; }

        public IPack Packer { get; private set; }

        /// <summary>
        /// Taken from the first package of the whole set, so every batch is published to that one
        /// topic.
        /// </summary>
        private string _topic = null;

        /// <summary>
        /// 每次发送的最大包数
        /// </summary>
        public PackageStreamWriter(IPack pack, Package package)
        {
            Packer = pack;
            _packages = Enumerable.Repeat(package, 1);
            MaxCountOnEverySend = 0;
        }

        /// <summary>
        /// 每次发送的最大包数
        /// </summary>
        public PackageStreamWriter(IPack pack, IEnumerable<Package> packages)
            : this(pack, packages, 0)
        {
            
        }

        /// <summary>
        /// 每次发送的最大包数
        /// </summary>
        public PackageStreamWriter(IPack pack, IEnumerable<Package> packages, int maxCountOnEverySend)
        {
            Packer = pack;
            _packages = packages;
            MaxCountOnEverySend = maxCountOnEverySend;
        }

        /// <summary>
        /// Next must have run first to fill _sendBuffer. Returns the byte count that one
        /// Socket.Send call reports.
        /// </summary>
        public int WritePackage(Socket socket)
        {
            NeedRetry = false;
            
            int sendCount = socket.Send(_sendBuffer);

            string str = BitConverter.ToString(_sendBuffer).Replace("-", " ");
            Logger.Debug(string.Format("发送报文到[{0}]：\r\n{1}", socket.RemoteEndPoint, str));

            return sendCount;
        }

        public int WritePackage(MqttClient mqttClient)
        {
            NeedRetry = false;
            // When the client is not connected, nothing is sent: the message is only logged and 0
            // is returned.
            if (mqttClient.IsConnected)
            {
                return mqttClient.Publish(this._topic, this._sendBuffer);
            }
            else
            {
                Logger.Debug(string.Format("发布消息[{0},{1}]：\r\n{2}", mqttClient.ClientId, _topic, Encoding.UTF8.GetString(_sendBuffer)));
            }

            return 0;
        }

        /// <summary> 读取下一批报文
        /// </summary>
        /// <returns>读取成功返回true，否则返回false，如果没有报文可以读取则返回false</returns>
        public bool Next()
        {
            if (NeedRetry)
                return true;
            
            // Count() and ToList each enumerate the source again, so a lazily built sequence is
            // re-evaluated on every call.
            if (_packages == null ||_packages.Count() == 0)
                return false;

            // 批量报文
            var totalBuffer = new List<byte>();
            SendedPackages = new List<Package>();
            var tPackages = _packages.ToList();
            // Example: with 5 packages and MaxCountOnEverySend 2, successive calls pack packages
            // 0–1, then 2–3, then 4. A fourth call packs nothing and returns false.
            for (int i = 0; (i < MaxCountOnEverySend || MaxCountOnEverySend == 0) && _sendedCount < tPackages.Count; i++, _sendedCount++)
            {
                var buffer = Packer.Pack(tPackages[_sendedCount]);
                Logger.Debug("打包报文：\r\n" + tPackages[_sendedCount].ToString());
                totalBuffer.AddRange(buffer);
                SendedPackages.Add(tPackages[_sendedCount]);
            }
            _topic = tPackages[0].Topic;
            _sendBuffer = totalBuffer.ToArray();

            return totalBuffer.Count > 0;
        }
    }

}
