/*
 * Defines a response carrying a status code, message and timestamp, serialized under the lowercase
 * names given in each DataMember attribute.
 */
using System.Web;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Custom.Jy
{
    [DataContract]
    public class JyResponse : ClientSyncCommunicatorResponse
    {
        /// <summary>
        /// 状态码
        /// </summary>
        [DataMember(Name = "httpCode")]
        public string HttpCode { get; set; }

        /// <summary>
        /// 消息体
        /// </summary>
        [DataMember(Name = "msg")]
        public string Msg { get; set; }
        /// <summary>
        /// 读卡时间时间戳
        /// </summary>
        [DataMember(Name = "timestamp")]
        public string Timestamp { get; set; }

        /// <summary>
        /// Only the code and message are set here, so Timestamp stays null until assigned.
        /// </summary>
        public JyResponse(string httpCode, string msg)
        {
            this.HttpCode = httpCode;
            this.Msg = msg;
        }
    }
}
