/*
 * Holds either a status change, set by the first constructor, or a received text message with the
 * queue or topic it came from, set by the second. A handler can tell the two apart by whether
 * Message is set.
 */
using System;
using Apache.NMS;

namespace tordenia.os.Util.ActiveMQ
{
    /// <summary>
    /// AMQCommunicate 的状态变化与收到消息的事件参数：Status 0 成功，1 失败
    /// </summary>
    public class AMQCommunicateEventArgs : EventArgs
    {
        public int Status { get; set; }

        public string StatusMessage { get; set; }

        /// <summary>收到消息的队列或主题名</summary>
        public string Destination { get; set; }

        public ITextMessage Message { get; set; }

        public AMQCommunicateEventArgs(int status, string statusMessage)
        {
            Status = status;
            StatusMessage = statusMessage;
        }

        /// <summary>
        /// Status is not set here, so a message event always reports 0.
        /// </summary>
        public AMQCommunicateEventArgs(string destination, string statusMessage, ITextMessage message)
        {
            Destination = destination;
            StatusMessage = statusMessage;
            Message = message;
        }
    }
}
