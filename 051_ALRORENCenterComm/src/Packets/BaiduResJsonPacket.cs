// Written for the build: the reply packet of the Baidu map gateway (BaiduServiceController sets ResCode and ResMsg).
// Guess: its json fields are its members in lower camel case, as its siblings' (errorCode, errorMsg), and data; nothing in the tree names them.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ALROREN.Center.Comm.Packets
{
    public class BaiduResJsonPacket : JsonPacket
    {
        [JsonProperty(PropertyName = "resCode")]
        public int ResCode { get; set; }

        [JsonProperty(PropertyName = "resMsg")]
        public string ResMsg { get; set; }

        [JsonProperty(PropertyName = "data")]
        public override JToken Data { get; set; }

        public override JObject ToJObject()
        {
            JObject rtn = new JObject();
            rtn["resCode"] = this.ResCode;
            rtn["resMsg"] = this.ResMsg;
            rtn["data"] = this.Data;
            return rtn;
        }
    }
}
