// Written for the build: the request packet of the Welvavel gateway, in the form of its sibling NorretecReqJsonPacket.Create
// (the posted json is the packet's data).
using Newtonsoft.Json.Linq;

namespace ALROREN.Center.Comm.Packets
{
    public class WelvavelReqJsonPacket : JsonPacket
    {
        public override JToken Data { get; set; }

        public static WelvavelReqJsonPacket Create(JObject jObject)
        {
            return new WelvavelReqJsonPacket { Data = jObject };
        }

        public override JObject ToJObject()
        {
            return Data as JObject;
        }
    }
}
