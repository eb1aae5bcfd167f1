/*
 * Base for JSON request packets; each subclass supplies QueryFormat as a Json.NET token.
 */
using System.Security.Cryptography;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace NORLALIX.Business.SDK.CaCenter
{
    /// <summary>
    /// JSON请求包的基类
    /// </summary>
    public abstract class ReqJsonPacketBase : JsonPacket
    {

        public abstract JToken QueryFormat { get; set; }
    }
}
