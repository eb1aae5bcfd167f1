/*
 * Holds one message-queue task as a data contract. It covers the topic and tag it belongs to, the
 * action, a business key, mode and content, a status code and timestamps. Every property is a
 * DataMember under its own name and simply wraps a private field. No validation or defaults are
 * applied, so unset fields keep the CLR defaults.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Pub.SyncTask
{
    /// <summary>
    /// 任务的model
    /// </summary>
    [DataContract]
    public class MQCommandGetTaskModel
    {
        private long autoID;

        [DataMember]
        public long AutoID
        {
            get { return autoID; }
            set { autoID = value; }
        }
        private string topicName;

        [DataMember]
        public string TopicName
        {
            get { return topicName; }
            set { topicName = value; }
        }
        private string mQTag;

        [DataMember]
        public string MQTag
        {
            get { return mQTag; }
            set { mQTag = value; }
        }
        private string actionName;

        [DataMember]
        public string ActionName
        {
            get { return actionName; }
            set { actionName = value; }
        }
        /// <summary>
        /// A non-nullable DateTime, so an unset value reads as DateTime.MinValue. ExecuteDate is
        /// nullable, which lets "not executed yet" be told apart from any real date.
        /// </summary>
        private DateTime createTime;

        [DataMember]
        public DateTime CreateTime
        {
            get { return createTime; }
            set { createTime = value; }
        }
        private string businessKey;

        [DataMember]
        public string BusinessKey
        {
            get { return businessKey; }
            set { businessKey = value; }
        }
        private int businessMode;

        [DataMember]
        public int BusinessMode
        {
            get { return businessMode; }
            set { businessMode = value; }
        }
        private string businessContent;

        [DataMember]
        public string BusinessContent
        {
            get { return businessContent; }
            set { businessContent = value; }
        }
        private int status;

        [DataMember]
        public int Status
        {
            get { return status; }
            set { status = value; }
        }
        private DateTime? executeDate;

        [DataMember]
        public DateTime? ExecuteDate
        {
            get { return executeDate; }
            set { executeDate = value; }
        }
    }
}
