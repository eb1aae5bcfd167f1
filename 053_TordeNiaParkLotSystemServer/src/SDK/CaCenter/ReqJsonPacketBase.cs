/*
 * Abstract JSON packet base whose subclasses expose a settable QueryFormat token.
 */
using Newtonsoft.Json.Linq;

namespace TordeNia.ParkLotSystem.Server.SDK.CaCenter
{
    public abstract class ReqJsonPacketBase : JsonPacket
    {
        public abstract JToken QueryFormat { get; set; }
    }
}
