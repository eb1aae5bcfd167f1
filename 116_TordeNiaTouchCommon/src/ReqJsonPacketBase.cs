using Newtonsoft.Json.Linq;

namespace TordeNia.Touch.Common
{
    /// <summary>
    /// Request packet that carries its query format as a JSON token.
    /// </summary>
    public abstract class ReqJsonPacketBase : JsonPacket
    {
        public abstract JToken QueryFormat { get; set; }
    }
}
