/*
 * Receives RocketMQ messages and turns each one into a commit-or-retry decision: consume stores
 * the message, hands its body string to the overridable Process, and maps the integer result back
 * to the broker. Subclasses override Process, use ParseMessage to turn the body into a typed
 * model, and read CurrentMessage for the topic and tag.
 */
using System;
using tordenia.os.Util;
using Newtonsoft.Json;
using tordenia.os.Util.ONSMQ;
using Action = tordenia.os.Util.ONSMQ.Action;
using tordenia.os.Util.RocketMQ;
using tordenia.os.Communicator.Packages;
using tordenia.os.Park.Car;

namespace tordenia.os.Custom.PELDEDEX
{
    public class MQBaseProcessor : MessageListener
    {
        public RocketMQCommunicate MQSeviceClient { get; protected set; }
        public LogListView LogListView { get; set; }
        /// <summary>
        /// Holds the message most recently passed to consume; subclasses read it during Process.
        /// </summary>
        public Message CurrentMessage { get; protected set; }

        public MQBaseProcessor(RocketMQCommunicate mqSeviceClient, LogListView logListView)
        {
            MQSeviceClient = mqSeviceClient;
            LogListView = logListView;
        }

        public override Action consume(Message message, ConsumeContext context)
        {
            try
            {
                CurrentMessage = message;
                string body = message.getBody();
                int nRet = Process(body);
                // Only a zero result commits the message; any other value, or an exception, asks
                // the broker to deliver it again later.
                if (nRet == 0)
                    return Action.CommitMessage;
                else
                    return Action.ReconsumeLater;
            }
            catch (Exception)
            {
                return Action.ReconsumeLater;
            }
        }

        public TResult ParseMessage<TResult>(string jsonText) where TResult : class
        {
            TResult data = null;
            string logText = "";
            try
            {
                logText = string.Format("接收到MQ消息:jsonText={0}", jsonText);
                Logger.GetRoot().Info(logText);
                // Returns null when deserialization throws; the error is logged rather than
                // rethrown, so callers must check for null.
                data = JsonConvert.DeserializeObject<TResult>(jsonText);
            }
            catch (Exception ex)
            {
                logText = string.Format("解析数据错误.{0},jsonText={1}", ex.Message, jsonText);
                Logger.GetRoot().Info(logText, ex);
            }
            return data;
        }

        public virtual int Process(string jsonText)
        {
            return 0;
        }

    }
}
