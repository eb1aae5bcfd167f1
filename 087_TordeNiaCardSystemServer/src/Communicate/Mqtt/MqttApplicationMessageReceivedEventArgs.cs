/*
 * Event data for a received MQTT message. Client id and message are fixed by the constructor,
 * while the flags, reason code and Tag stay settable by whoever holds the object.
 */
using System;

namespace TordeNia.CardSystem.Server.Communicate.Mqtt
{
    public class MqttApplicationMessageReceivedEventArgs : EventArgs
    {
        public MqttApplicationMessageReceivedEventArgs(string clientId, MqttApplicationMessage applicationMessage)
        {
            ClientId = clientId;
            ApplicationMessage = applicationMessage;
        }

        /// <summary>
        /// The two-argument constructor leaves ReasonCode at its default value and all flags false.
        /// </summary>
        public MqttApplicationMessageReceivedEventArgs(string clientId, MqttApplicationMessage applicationMessage, MqttApplicationMessageReceivedReasonCode reasonCode)
            : this(clientId, applicationMessage)
        {
            ReasonCode = reasonCode;
        }

        public string ClientId { get; }
        public MqttApplicationMessage ApplicationMessage { get; }
        public bool ProcessingFailed { get; set; }
        public MqttApplicationMessageReceivedReasonCode ReasonCode { get; set; }
        public bool IsHandled { get; set; }
        public bool AutoAcknowledge { get; set; }

        public object Tag { get; set; }
    }
}
