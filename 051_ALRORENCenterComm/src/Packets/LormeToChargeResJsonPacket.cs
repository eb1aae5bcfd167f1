// Written for the build: the packet of the LormeTo gateway (LormeToServiceController hands the request to its handler in
// Data and answers with ShakeFlag and ResultCode).
// Guess: its json fields are its members in lower camel case, as its siblings' (errorCode, errorMsg), and data; nothing in the tree names them.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ALROREN.Center.Comm.Packets
{
    public class LormeToChargeResJsonPacket : JsonPacket
    {
        [JsonProperty(PropertyName = "shakeFlag")]
        public int ShakeFlag { get; set; }

        [JsonProperty(PropertyName = "resultCode")]
        public int ResultCode { get; set; }

        [JsonProperty(PropertyName = "data")]
        public override JToken Data { get; set; }

        public override JObject ToJObject()
        {
            JObject rtn = new JObject();
            rtn["shakeFlag"] = this.ShakeFlag;
            rtn["resultCode"] = this.ResultCode;
            rtn["data"] = this.Data;
            return rtn;
        }
    }
}
