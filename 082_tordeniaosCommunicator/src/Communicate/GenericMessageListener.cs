/*
 * Adapts the ONS MQ message listener to ClientConnectionOnsMq: each consumed message's body is
 * passed to GenericReceivedCallBack with Success, or with an empty body and Failed if reading or
 * handling it throws.
 */
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using tordenia.os.Util.ONSMQ;
using System;
using Action = tordenia.os.Util.ONSMQ.Action;

namespace tordenia.os.Communicator.Communicate
{
    public class GenericMessageListener : MessageListener
    {
        /// <summary>
        /// OnsMQ的作用类型
        /// </summary>
        public ClientConnectionOnsMq ClientConnectionOnsMq { get; protected set; }
        /// <summary>
        /// 构造函数，传入客户端类型
        /// </summary>
        /// <param name="clientConnectionOnsMq"></param>
        public GenericMessageListener(ClientConnectionOnsMq clientConnectionOnsMq)
        {
            this.ClientConnectionOnsMq = clientConnectionOnsMq;
        }

        ~GenericMessageListener()
        {

        }
        /// <summary>
        /// 消费收到的消息
        /// </summary>
        /// <param name="value"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public override Action consume(Message value, ConsumeContext context)
        {
            try
            {
                var strBody = value.getBody();
                ClientConnectionOnsMq.GenericReceivedCallBack(strBody, value, RecievedStatus.Success);
            }
            catch (Exception)
            {
                // The original message is still passed so the callback can inspect it.
                ClientConnectionOnsMq.GenericReceivedCallBack("", value, RecievedStatus.Failed);
            }

            // The message is committed in both outcomes; a failure is reported only through the
            // Failed callback.
            return Action.CommitMessage;
        }
    }
}
