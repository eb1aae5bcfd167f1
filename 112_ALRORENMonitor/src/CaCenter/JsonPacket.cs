/*
 * Abstract JSON packets hold a Data token and render themselves as a JObject; request packets add
 * a QueryFormat token.
 */
using Newtonsoft.Json.Linq;

namespace ALROREN.Monitor.CaCenter
{
    public abstract class JsonPacket
    {
        public abstract JToken Data { get; set; }
        public abstract JObject ToJObject();
    }

    public abstract class ReqJsonPacketBase : JsonPacket
    {
        public abstract JToken QueryFormat { get; set; }
    }
}
