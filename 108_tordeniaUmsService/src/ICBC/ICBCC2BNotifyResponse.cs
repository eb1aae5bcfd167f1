/*
 * Builds the reply sent back for an ICBC C2B notification: a numeric return code, a message, and a
 * message id that each new instance generates for itself.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.ICBC
{
    /// <summary>
    /// 回调结果消息体
    /// </summary>
    [DataContract]
    [Serializable]
    public class ICBCC2BNotifyResponse
    {
        /// <summary>
        /// The return code is an int here, while the refund response keeps its return_code as a
        /// string.
        /// </summary>
        private int returnCode;
        /// <summary>
        /// 响应头错误码
        /// </summary>
        [DataMember(Name = "return_code")]
        public int ReturnCode
        {
            get { return returnCode; }
            set { returnCode = value; }
        }

        private string returnMsg;
        /// <summary>
        /// 响应头错误消息
        /// </summary>
        [DataMember(Name = "return_msg")]
        public string ReturnMsg
        {
            get { return returnMsg; }
            set { returnMsg = value; }
        }

        private string msgId;
        /// <summary>
        /// 报文编号，每次发起请求时都应唯一，通常用于日志跟踪
        /// </summary>
        [DataMember(Name = "msg_id")]
        public string MsgId
        {
            get { return msgId; }
            set { msgId = value; }
        }

        public ICBCC2BNotifyResponse()
        {
            // Guid.ToString() yields 36 characters in 8-4-4-4-12 groups. Removing the four hyphens
            // leaves a 32-character hex id that differs per instance.
            string str = Guid.NewGuid().ToString();
            MsgId = str.Replace("-", "");
        }
    }
}
