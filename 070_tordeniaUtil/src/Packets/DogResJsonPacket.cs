/*
 * Holds a server response (success flag, status code, message and JSON payload) and flattens it
 * into a JObject with lower-case keys through ToJObject.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

using tordenia.os.Util.CaCenter;

namespace tordenia.Util.Packets
{
    /// <summary>
    /// 服务端响应JSON包格式
    /// </summary>
    public class DogResJsonPacket : JsonPacket
    {

        /// <summary>
        /// 是否成功
        /// </summary>
        public bool Status { get; set; }

        /// <summary>
        /// 状态码
        /// </summary>
        public int Code { get; set; }

        /// <summary>
        /// 消息
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 数据
        /// </summary>
        public override JToken Data { get; set; }

        public DogResJsonPacket()
        {

        }

        /// <param name="code">状态码</param>
        /// <param name="message">消息</param>
        public DogResJsonPacket(int code, string message)
        {
            // Status keeps its default of false, so a packet built this way reports failure unless
            // Status is set afterwards.
            this.Code = code;
            this.Message = message;
        }

        public override JObject ToJObject()
        {
            JObject obj = new JObject();
            obj["status"] = this.Status;
            obj["code"] = Code;
            // status and code are always written. message is left out when null or empty, and data
            // is left out when null.
            if (!string.IsNullOrEmpty(Message))
            {
                obj["message"] = Message;
            }
            if (this.Data != null)
            {
                // Data is stored as serialized text, not as a nested token. JToken.ToString
                // indents it, and readers get a JSON string they must parse a second time.
                obj["data"] = this.Data.ToString();
            }

            return obj;
        }
    }
}
