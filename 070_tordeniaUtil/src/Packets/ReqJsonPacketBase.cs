/*
 * Adds an abstract query-format token to the request side of JsonPacket.
 */
using Newtonsoft.Json.Linq;

namespace tordenia.os.Util.CaCenter
{
    /// <summary>
    /// 请求包基类
    /// </summary>
    public abstract class ReqJsonPacketBase : JsonPacket
    {
        public abstract JToken QueryFormat { get; set; }
    }
}
