// Written for the build: the request packet of the Yg gateway, in the form of its sibling NorretecReqJsonPacket.Create
// (the posted json is the packet's data).
using Newtonsoft.Json.Linq;

namespace ALROREN.Center.Comm.Packets
{
    public class YgReqJsonPacket : JsonPacket
    {
        public override JToken Data { get; set; }

        public static YgReqJsonPacket Create(JObject jObject)
        {
            return new YgReqJsonPacket { Data = jObject };
        }

        public override JObject ToJObject()
        {
            return Data as JObject;
        }
    }
}
