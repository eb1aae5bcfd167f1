/*
 * Holds the values of a sync task query as a data contract with no logic: a long AutoID, topic,
 * tag and business key strings, three nullable times and two nullable ints.
 */
#region using...
using System;
using System.Web;
using System.Runtime.Serialization;
using tordenia.os.Pub.Operator;
#endregion
namespace tordenia.os.Pub.SyncTask
{
    [DataContractAttribute]
    public class SyncTaskConditionModel
    {

        #region property
        /// <summary>
        /// AutoID is a long, not an int as in the other condition model, and 0 is its unset value.
        /// </summary>
        private long _AutoID;
        [DataMemberAttribute]
        public long AutoID
        {
            get { return _AutoID; }
            set { _AutoID = value; }
        }
        private string _TopicName;
        [DataMemberAttribute]
        public string TopicName
        {
            get { return _TopicName; }
            set { _TopicName = value; }
        }
        private string _MQTag;
        [DataMemberAttribute]
        public string MQTag
        {
            get { return _MQTag; }
            set { _MQTag = value; }
        }
        private DateTime? _CreateTime;
        [DataMemberAttribute]
        public DateTime? CreateTime
        {
            get { return _CreateTime; }
            set { _CreateTime = value; }
        }
        /// <summary>
        /// BeginTime and EndTime are nullable and independent; the class never checks that one
        /// precedes the other, so each stays null until set.
        /// </summary>
        private DateTime? _BeginTime;
        [DataMemberAttribute]
        public DateTime? BeginTime
        {
            get { return _BeginTime; }
            set { _BeginTime = value; }
        }
        private DateTime? _EndTime;
        [DataMemberAttribute]
        public DateTime? EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }
        private string _BusinessKey;
        [DataMemberAttribute]
        public string BusinessKey
        {
            get { return _BusinessKey; }
            set { _BusinessKey = value; }
        }
        /// <summary>
        /// BusinessMode and Status are nullable, so null marks a field left unset, separately from
        /// 0.
        /// </summary>
        private int? _BusinessMode;
        [DataMemberAttribute]
        public int? BusinessMode
        {
            get { return _BusinessMode; }
            set { _BusinessMode = value; }
        }
        private int? _Status;
        [DataMemberAttribute]
        public int? Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        #endregion
    }
}
