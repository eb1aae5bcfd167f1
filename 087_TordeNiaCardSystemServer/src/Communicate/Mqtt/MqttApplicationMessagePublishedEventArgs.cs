/*
 * Event data for a published MQTT message. The message itself is fixed at construction, while
 * client id and SendType can also be set afterwards.
 */
using System;

namespace TordeNia.CardSystem.Server.Communicate.Mqtt
{
    public class MqttApplicationMessagePublishedEventArgs : EventArgs
    {
        public MqttApplicationMessagePublishedEventArgs(MqttApplicationMessage applicationMessage)
        {
            ApplicationMessage = applicationMessage;
        }

        /// <summary>
        /// The constructors chain, so the three-argument form also sets ApplicationMessage and
        /// ClientId; SendType stays 0 unless it is given.
        /// </summary>
        public MqttApplicationMessagePublishedEventArgs(MqttApplicationMessage applicationMessage, string clientId)
            : this(applicationMessage)
        {
            ClientId = clientId;
        }

        public MqttApplicationMessagePublishedEventArgs(MqttApplicationMessage applicationMessage, string clientId, int sendType)
            : this(applicationMessage, clientId)
        {
            SendType = sendType;
        }

        public MqttApplicationMessage ApplicationMessage { get; }
        public string ClientId { get; set; }

        /// <summary>
        /// SendType = 0为不确定或非服务器方式，1，2未定义 3为 发送成功或发送失败（表示有用户监听）
        /// </summary>
        public int SendType { get; set; }
    }
}
