/*
 * Adapts incoming ONS messages to a RocketMQCommunicate: consume passes each message body to the
 * client's GenericReceivedCallBack and tells the consumer whether to commit the message or deliver
 * it again.
 */
using tordenia.os.Util.ONSMQ;
using log4net;
using System;
using Action = tordenia.os.Util.ONSMQ.Action;

namespace tordenia.os.Util.RocketMQ
{
    public class GenericMessageListener : MessageListener
    {
        /// <summary>
        /// 该属性是为了将回传当前监听来消息的RocketMQCommunicate对象
        /// </summary>
        public RocketMQCommunicate MQSeviceClient { get; protected set; }

        /// <summary>
        /// 构造接收消息
        /// </summary>
        /// <param name="mqSeviceClient">传入调度该监听器的RocketMQCommunicate对象</param>
        public GenericMessageListener(RocketMQCommunicate mqSeviceClient)
        {
            this.MQSeviceClient = mqSeviceClient;
        }

        ~GenericMessageListener()
        {
        }

        /// <summary>
        /// 重写消息监听器类中的消费者方法
        /// </summary>
        /// <param name="message"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public override Action consume(Message message, ConsumeContext context)
        {
            try
            {
                string messageBody = message.getBody();

                if (this.MQSeviceClient != null)
                    this.MQSeviceClient.GenericReceivedCallBack(messageBody, message, 0, "接收消息成功");

                // Reached only when the body was read and the callback returned, so the message is
                // committed.
                return Action.CommitMessage;
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by the callback above, is reported with
                // status 1 and an empty body, and the message is marked to be consumed again
                // later.
                if (this.MQSeviceClient != null)
                    this.MQSeviceClient.GenericReceivedCallBack("", message, 1, ex.Message);

                return Action.ReconsumeLater;
            }
        }
    }
}
