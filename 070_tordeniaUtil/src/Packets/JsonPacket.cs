/*
 * Defines the shape shared by request and response packets: a JToken payload plus a way to
 * serialize the whole packet into a JObject.
 */
using Newtonsoft.Json.Linq;

namespace tordenia.Util.Packets
{
    /// <summary>
    /// JSON包基类
    /// </summary>
    public abstract class JsonPacket
    {
        /// <summary>
        /// 以JSON对象形式获取包数据
        /// </summary>
        /// <returns></returns>
        public abstract JObject ToJObject();

        /// <summary>
        /// 数据
        /// </summary>
        public abstract JToken Data
        {
            get;
            set;
        }
    }
}
