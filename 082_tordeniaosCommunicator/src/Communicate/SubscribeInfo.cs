/*
 * Bundles a topic string, a subscription expression string and a MessageListener into one mutable
 * record with plain get/set properties; nothing is validated, so any of the three may be null
 * until a caller sets it.
 */
using tordenia.os.Util.ONSMQ;

namespace tordenia.os.Communicator.Communicate
{
    public class SubscribeInfo
    {
        // 主题
        private string _topic;
        public string Topic
        {
            get { return _topic; }
            set { _topic = value; }
        }

        // 表达式
        private string _subExpression;
        public string SubExpression
        {
            get { return _subExpression; }
            set { _subExpression = value; }
        }

        // 监听器
        private MessageListener _listener;
        public MessageListener Listener
        {
            get { return _listener; }
            set { _listener = value; }
        }


    }
}
