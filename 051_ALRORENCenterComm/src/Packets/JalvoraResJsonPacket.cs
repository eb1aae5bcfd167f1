// Written for the build: the reply packet of the Jalvora gateway (JalvoraServiceController sets Code and Message).
// Guess: its json fields are those of its sibling WelvavelResJsonPacket (code, message, data); nothing in the tree names them.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ALROREN.Center.Comm.Packets
{
    public class JalvoraResJsonPacket : JsonPacket
    {
        [JsonProperty(PropertyName = "code")]
        public int Code { get; set; }

        [JsonProperty(PropertyName = "message")]
        public string Message { get; set; }

        [JsonProperty(PropertyName = "data")]
        public override JToken Data { get; set; }

        public override JObject ToJObject()
        {
            JObject rtn = new JObject();
            rtn["code"] = this.Code;
            rtn["message"] = this.Message;
            rtn["data"] = this.Data;
            return rtn;
        }
    }
}
