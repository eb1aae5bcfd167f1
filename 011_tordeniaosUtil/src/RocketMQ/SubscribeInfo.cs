/*
 * Holds one subscription: a topic name, a subscription expression and the listener object to pass
 * along with them. The properties only get and set their backing fields without validation, so any
 * of the three may be null.
 */
using System;
using tordenia.os.Util.ONSMQ;

namespace tordenia.os.Util.RocketMQ
{
    public class SubscribeInfo
    {
        private String _sTopic;
        private String _sSubExpression;
        private MessageListener _Listener;

        #region public String Topic
        public String Topic
        {
            get { return _sTopic; }
            set { _sTopic = value; }
        }
        #endregion
        #region public String SubExpression
        public String SubExpression
        {
            get { return _sSubExpression; }
            set { _sSubExpression = value; }
        }
        #endregion
        #region public MessageListener Listener
        public MessageListener Listener
        {
            get { return _Listener; }
            set { _Listener = value; }
        }
        #endregion
    }
}
