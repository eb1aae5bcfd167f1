/*
 * Event data for a message: its topic, content, a numeric status with its text, and an untyped Tag
 * the caller may fill. Each constructor sets more fields than the last, and the four-argument one
 * chains to the two-argument one.
 */
using System;

namespace tordenia.os.Util.EMQ
{
    public class EMQCommunicateArgs : EventArgs
    {
        public string Topic { get; set; }

        public string MessageContent { get; set; }

        public int Status { get; set; }

        public string StatusMessage { get; set; }

        public object Tag { get; set; }

        public EMQCommunicateArgs()
        {

        }

        public EMQCommunicateArgs(int status, string statusMessage) : this()
        {
            Status = status;
            StatusMessage = statusMessage;
        }

        public EMQCommunicateArgs(int status, string statusMessage, string messageContent, string topic) : this(status, statusMessage)
        {
            Status = status;
            StatusMessage = statusMessage;
            MessageContent = messageContent;
            Topic = topic;
        }
    }
}
