/*
 * Plain holder for one published message: the publisher key, the topic it goes to and the message
 * text. All three are mutable string properties with no checks, and the parameterless constructor
 * leaves them null.
 */
using System;

namespace tordenia.os.Custom.SelvaVex
{
    public class TransMessage
    {
        public TransMessage()
        {
        }

        /// <summary>
        /// Assigns the three values as given; nulls pass through unchanged.
        /// </summary>
        public TransMessage(String publisherKey, String topic, String message)
        {
            PublisherKey = publisherKey;
            Topic = topic;
            Message = message;
        }

        private string mPublisherKey;
        /// <summary>
        /// 发布者Key
        /// </summary>
        public string PublisherKey
        {
            get { return mPublisherKey; }
            set { mPublisherKey = value; }
        }

        private string mTopic;
        /// <summary>
        /// Topic
        /// </summary>
        public string Topic
        {
            get { return mTopic; }
            set { mTopic = value; }
        }

        private string mMessage;
        /// <summary>
        /// Message
        /// </summary>
        public string Message
        {
            get { return mMessage; }
            set { mMessage = value; }
        }

    }
}
