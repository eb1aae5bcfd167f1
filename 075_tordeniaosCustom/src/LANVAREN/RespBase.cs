using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.LANVAREN
{
    /// <summary>
    ///  返回基础类
    /// </summary>
    [DataContract]
    public class RespBase
    {
        /// <summary>
        /// 应答码
        /// </summary>
        [DataMember, JsonProperty("id")]
        public string Code { get; set; }

        /// <summary>
        ///  应答消息
        /// </summary>
        [DataMember, JsonProperty("message")]
        public string Message { get; set; }
    }
}
