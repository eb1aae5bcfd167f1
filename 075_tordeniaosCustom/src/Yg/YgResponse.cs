/*
 * Models a Yg result as a ResultData subtype carrying a numeric status code, a message and a
 * success flag, all serialized through DataContract. STATUS_SUCCESS and STATUS_FAILED name the
 * codes 200 and 500, but ResultType accepts any integer.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Yg
{
    [Serializable]
    [DataContract]
    public class YgResponse : Util.ResultData
    {
        /// <summary>
        /// 成功
        /// </summary>
        public const int STATUS_SUCCESS = 200;
        /// <summary>
        /// 失败
        /// </summary>
        public const int STATUS_FAILED = 500;

        private int _ResultType;
        /// <summary>
        /// 请求的状态码 200成功，否则失败
        /// </summary>
        [DataMember]
        public int ResultType
        {
            get { return _ResultType; }
            set { _ResultType = value; }
        }

        private string _Message;
        /// <summary>
        /// 返回的消息提示 
        /// </summary>
        [DataMember]
        public virtual string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }

        private bool _Success;
        /// <summary>
        /// 请求结果是否成功
        /// </summary>
        [DataMember]
        public virtual bool Success
        {
            get { return _Success; }
            set { _Success = value; }
        }

        public YgResponse() { }
        /// <summary>
        /// Sets only ResultType and Message. Success is not derived from the code and stays false
        /// unless assigned, even for STATUS_SUCCESS.
        /// </summary>
        public YgResponse(int code, string message)
        {
            this.ResultType = code;
            this.Message = message;
        }
    }
}
