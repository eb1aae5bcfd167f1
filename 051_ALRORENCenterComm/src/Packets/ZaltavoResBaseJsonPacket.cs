// Written for the build: the reply packet of the Zaltavo service (client UI's ZaltavoServiceController sets
// Status and Msg; ZaltavoResStuJsonPacket derives from it).
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ALROREN.Center.Comm.Packets
{
    public class ZaltavoResBaseJsonPacket : JsonPacket
    {
        [JsonProperty(PropertyName = "status")]
        public int Status { get; set; }

        [JsonProperty(PropertyName = "msg")]
        public string Msg { get; set; }

        [JsonProperty(PropertyName = "data")]
        public override JToken Data { get; set; }

        public override JObject ToJObject()
        {
            JObject rtn = new JObject();
            rtn["status"] = this.Status;
            rtn["msg"] = this.Msg;
            rtn["data"] = this.Data;
            return rtn;
        }
    }
}
