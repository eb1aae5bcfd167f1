/*
 * Holds one MQTT message as a topic string plus raw payload bytes, with a helper that decodes the
 * payload as UTF-8 text.
 */
using System.Text;

namespace TordeNia.CardSystem.Server.Communicate.Mqtt
{
    public class MqttApplicationMessage 
    {
        public MqttApplicationMessage() { }

        public MqttApplicationMessage(string topic, byte[] payload)
        {
            Topic = topic;
            Payload = payload;
        }

        public string Topic { get; set; }
        public byte[] Payload { get; set; }

        /// <summary>
        /// 将 Payload 转换成字符串
        /// </summary>
        /// <returns></returns>
        public string ConvertPayloadToString()
        {
            // A null or zero-length payload gives null, not an empty string.
            if (Payload == null || Payload.Length == 0)
            {
                return null;
            }

            return Encoding.UTF8.GetString(Payload);
        }
    }
}
