/*
 * Abstract base for JSON packets: subclasses supply a data token and build their own JObject
 * representation.
 */
using Newtonsoft.Json.Linq;

namespace TordeNia.Touch.Common
{
    public abstract class JsonPacket
    {
        /// <summary>
        /// 数据对象
        /// </summary>
        public abstract JToken Data { get; set; }
        /// <summary>
        /// 返回Json数据包对象
        /// </summary>
        public abstract JObject ToJObject();

        protected JsonPacket() { }
    }

}
