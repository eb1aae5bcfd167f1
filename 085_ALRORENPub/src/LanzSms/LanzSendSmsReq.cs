/*
 * Request body for sending an SMS, serialized by data contract. Each member's wire key is fixed by
 * its DataMember Name, so renaming a property leaves the payload unchanged. The backing fields sit
 * behind simple get/set properties that do no validation. Only ReturnXj gets a non-default
 * starting value.
 */
using System.Runtime.Serialization;

namespace ALROREN.Pub.LanzSms
{
    [DataContract]
    public class LanzSendSmsReq
    {
        private string _userId;
        private string _account;
        private string _passWord;
        private string _content;
        private string _phones;
        private int _postFixNum;
        private string _sendDate;
        private string _sendTime;
        private int _returnXj;

        public LanzSendSmsReq()
        {
            // Only instances built in code start at 1. Data-contract deserialization skips
            // constructors, so a payload without ReturnXJ leaves the value at 0.
            ReturnXj = 1;
        }

        [DataMember(Name = "UserID")]
        public string UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }
        [DataMember(Name = "Account")]
        public string Account
        {
            get { return _account; }
            set { _account = value; }
        }
        [DataMember(Name = "PassWord")]
        public string PassWord
        {
            get { return _passWord; }
            set { _passWord = value; }
        }
        [DataMember(Name = "Content")]
        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }
        [DataMember(Name = "Phones")]
        public string Phones
        {
            get { return _phones; }
            set { _phones = value; }
        }
        [DataMember(Name = "PostFixNum")]
        public int PostFixNum
        {
            get { return _postFixNum; }
            set { _postFixNum = value; }
        }
        /// <summary>
        /// SendDate and SendTime are strings, so whatever format the caller supplies is passed
        /// through unchanged. Nothing here parses them.
        /// </summary>
        [DataMember(Name = "SendDate")]
        public string SendDate
        {
            get { return _sendDate; }
            set { _sendDate = value; }
        }
        [DataMember(Name = "SendTime")]
        public string SendTime
        {
            get { return _sendTime; }
            set { _sendTime = value; }
        }
        /// <summary>
        /// The wire key "ReturnXJ" differs in case from the property name. The Name setting keeps
        /// the payload key fixed.
        /// </summary>
        [DataMember(Name = "ReturnXJ")]
        public int ReturnXj
        {
            get { return _returnXj; }
            set { _returnXj = value; }
        }
    }
}
