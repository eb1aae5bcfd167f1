/*
 * Event arguments for MQTT traffic, carrying topic, message text, a status code with its
 * description and an arbitrary Tag for the handler.
 */
using System;

namespace ALROREN.Monitor.MQTT
{
    public class MQTTCommunicateArgs : EventArgs
    {
        /// <summary>
        /// 主题
        /// </summary>
        public string Topic { get; set; }

        /// <summary>
        /// 消息内容
        /// </summary>
        public string MessageContent { get; set; }

        /// <summary>
        /// 状态码
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// 状态描述信息
        /// </summary>
        public string StatusMessage { get; set; }

        /// <summary>
        /// 自定义对象
        /// </summary>
        public object Tag { get; set; }
        
        public MQTTCommunicateArgs()
        {
            
        }

        /// <summary>
        /// Sets only the status pair; Topic, MessageContent and Tag stay null.
        /// </summary>
        public MQTTCommunicateArgs(int status, string statusMessage) : this()
        {
            this.Status = status;
            this.StatusMessage = statusMessage;
        }
        
        /// <summary>
        /// Chains to the status constructor, then assigns all four values, so Status and
        /// StatusMessage get the same values twice; Tag stays null.
        /// </summary>
        public MQTTCommunicateArgs(int status, string statusMessage, string messageContent, string topic):this(status, statusMessage)
        {
            this.Status = status;
            this.StatusMessage = statusMessage;
            this.MessageContent = messageContent;
            this.Topic = topic;
        }
    }
}
