/*
 * Abstract base for JSON packets: subclasses hold the payload as a JToken in Data and render
 * themselves through ToJObject.
 */
using Newtonsoft.Json.Linq;

namespace NORLALIX.Business.SDK.CaCenter
{
    /// <summary>
    /// Json包抽象类
    /// </summary>
    public abstract class JsonPacket
    {

        /// <summary>
        /// 获取JSon格式的Data,如果未设置返回NULL
        /// </summary>
        public abstract JToken Data { get; set; }

        public abstract JObject ToJObject();
    }
}
