/*
 * Request packet whose JsonProperty attributes map each backing field to a lowercase wire name, so
 * Newtonsoft serialization emits data, timestamp, format, appkey, v and sign as the request body.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace ALROREN.Center.Comm.Packets
{
    public class LormeToReqJsonPacket : JsonPacket
    {
        private JToken _data;
        private string _timestamp;//时间戳	string(20)	必须	时间戳，单位:秒。（和测试账户的时间会进行对比，必须符合相近的时间）
        private string _format;//格式	string(20)	必须	使用的数据传输格式，目前支持xml, json, 缺省json
        private string _appkey;//秘钥	string(20)	必须	应用秘钥，平台同应用管理员分配
        private string _v;//版本	string(10)	必须	Api协议版本目前为1.0
        private string _sign;//签名，参考签名规则	string(32)	必须	建议与代码方式生成的签名保持一致

        /// <summary>
        /// Overrides the base packet's Data so its wire name is data; JsonPacketWrapper.SetData and
        /// GetData read and write through this property.
        /// </summary>
        [JsonProperty(PropertyName = "data")]
        public override JToken Data
        {
            get { return _data; }
            set { _data = value; }
        }
        [JsonProperty(PropertyName = "timestamp")]
        public string Timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }

        [JsonProperty(PropertyName = "format")]
        public string Format
        {
            get { return _format; }
            set { _format = value; }
        }

        [JsonProperty(PropertyName = "appkey")]
        public string Appkey
        {
            get { return _appkey; }
            set { _appkey = value; }
        }

        [JsonProperty(PropertyName = "v")]
        public string V
        {
            get { return _v; }
            set { _v = value; }
        }

        [JsonProperty(PropertyName = "sign")]
        public string Sign
        {
            get { return _sign; }
            set { _sign = value; }
        }

        /// <summary>
        /// Builds a JObject with no members; none of the fields above are copied into it.
        /// </summary>
        public override JObject ToJObject()
        {
            JObject rtn = new JObject();

            return rtn;
        }

        /// <summary>
        /// The parameterless constructor leaves every field null, so callers fill the properties
        /// before serializing.
        /// </summary>
        public LormeToReqJsonPacket()
        {
        }
    }

}
