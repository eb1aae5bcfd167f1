/*
 * Defines a device description exchanged as a data contract, and a client communicator that
 * connects to an MQTT broker. The communicator opens one MqttClientConnection with user name,
 * password and client id. It gives the connection the upload topic, with a wildcard in place of
 * %s, as its topic list, and parses payloads with SKLocalPack.
 */
using System;
using System.Linq;
using TordeNia.CardSystem.Server.Communicate.Mqtt;
using TordeNia.CardSystem.Server.Communicate.SK;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Packages.SK;
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Communicate.SK
{
    /// <summary>
    /// Serialized under the DataMember names shown, so SN is read and written under the key sn.
    /// Renaming a property leaves the wire name unchanged, but changing Name does not.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SKDeviceInfo
    {
        /// <summary>
        /// 设备序列号
        /// </summary>
        [DataMember(Name = "sn")]
        public long SN { get; set; }

        /// <summary>
        /// 目标机器 IP
        /// </summary>
        [DataMember(Name = "ip")]
        public string IP { get; set; }

        /// <summary>
        /// 子网掩码
        /// </summary>
        [DataMember(Name = "mask")]
        public string Mask { get; set; }

        /// <summary>
        /// 网关
        /// </summary>
        [DataMember(Name = "gateway")]
        public string Gateway { get; set; }

        /// <summary>
        /// MAC
        /// </summary>
        [DataMember(Name = "mac")]
        public string Mac { get; set; }


        /// <summary>
        /// 通讯协议
        /// </summary>
        [DataMember(Name = "protocol")]
        public int Protocol { get; set; }

        /// <summary>
        /// 服务器域名
        /// </summary>
        [DataMember(Name = "server_name")]
        public string ServerName { get; set; }

        /// <summary>
        /// 服务器端口
        /// </summary>
        [DataMember(Name = "server_port")]
        public int ServerPort { get; set; }

        /// <summary>
        /// 设备的固件版本，格式： Dver2.8-Built(May 25 2012 10:15:09)
        /// </summary>
        [DataMember(Name = "version")]
        public String Version { get; set; }
    }

    /// <summary>
    /// 工控机对Mqtt服务器代理端的通讯类
    /// </summary>
    public class SKMqttClientCommunicate:NetworkCommunicate
    {
        /// <summary>
        /// %s marks one topic level. The constructor replaces it with the MQTT single-level
        /// wildcard +, giving /dataUpload/+, which matches /dataUpload/ followed by any one
        /// segment. These are mutable static fields, read each time an instance is constructed.
        /// </summary>
        static public string UP_TOPIC = "/dataUpload/%s";
        static public string DOWN_TOPIC = "/sendCmd/%s";

        /// <summary>
        /// Uses a 5000 timeout, longer than the 2000 default of the Couns communicators.
        /// </summary>
        public SKMqttClientCommunicate(string serverIP, ushort serverPort,string userName, string password, string clientId)
            : this(serverIP, serverPort, userName, password, clientId, 5000)
        {
        }

        public SKMqttClientCommunicate(string serverIP, ushort serverPort, string userName, string password, string clientId, int timeout)
        {
            ReconnectOnClosed = true;
            Timeout = timeout;

            // Only one connection is made, wrapped by Enumerable.Repeat as a one-element
            // Connections sequence.
            IConnection conn = new MqttClientConnection(this, serverIP, serverPort, userName, password, clientId, new string[] { UP_TOPIC.Replace("%s","+") });
            InitConnection(conn);
            Connections = Enumerable.Repeat<IConnection>(conn, 1);
        }

        public override IPack CreatePackageParser()
        {
            return new SKLocalPack();
        }  
    }
}
