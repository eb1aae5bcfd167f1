using Newtonsoft.Json.Linq;

namespace ALROREN.Center.Comm.Packets
{
    /// <summary>
    /// Request请求类
    /// </summary>
    public abstract class ReqJsonPacketBase : JsonPacket
    {
        /// <summary>
        /// QueryFormat
        /// </summary>
        public abstract JToken QueryFormat { get; set; }
    }
}
