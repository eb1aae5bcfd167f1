// Written for the build: the reply packet of the HanWang gateway (HanWangServiceController sets result and message).
// Guess: its json fields are named as its lower-case members (result, message) and data; nothing in the tree names them.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ALROREN.Center.Comm.Packets
{
    public class HanWangResJsonPacket : JsonPacket
    {
        public int result { get; set; }

        public string message { get; set; }

        [JsonProperty(PropertyName = "data")]
        public override JToken Data { get; set; }

        public override JObject ToJObject()
        {
            JObject rtn = new JObject();
            rtn["result"] = this.result;
            rtn["message"] = this.message;
            rtn["data"] = this.Data;
            return rtn;
        }
    }
}
