/*
 * Carries either a status change or a received message for RocketMQCommunicate. Each constructor
 * chains to the shorter one, so the richer forms also set Status and StatusMessage.
 */
using System;
using tordenia.os.Util.ONSMQ;

namespace tordenia.os.Util.RocketMQ
{
    /// <summary>
    /// RocketMQCommunicate 的状态变化与收到消息的事件参数：Status 0 成功，1 失败
    /// </summary>
    public class RocketMQCommunicateArgs : EventArgs
    {
        public int Status { get; set; }

        public string StatusMessage { get; set; }

        public string TextMessage { get; set; }

        public Message Tag { get; set; }

        public RocketMQCommunicateArgs(int status, string statusMessage)
        {
            Status = status;
            StatusMessage = statusMessage;
        }

        public RocketMQCommunicateArgs(int status, string statusMessage, string textMessage)
            : this(status, statusMessage)
        {
            TextMessage = textMessage;
        }

        /// <summary>
        /// Tag holds the ONSMQ Message the text came from.
        /// </summary>
        public RocketMQCommunicateArgs(int status, string statusMessage, string textMessage, Message tag)
            : this(status, statusMessage, textMessage)
        {
            Tag = tag;
        }
    }
}
