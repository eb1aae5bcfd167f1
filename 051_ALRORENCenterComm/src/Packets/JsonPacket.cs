using Newtonsoft.Json.Linq;

namespace ALROREN.Center.Comm.Packets
{
    /// <summary>
    /// json包抽像类
    /// </summary>
    public abstract class JsonPacket
    {

        /// <summary>
        /// 消息主体Data
        /// </summary>
        public abstract JToken Data { get; set; }

        /// <summary>
        /// 转换成json数据
        /// </summary>
        public abstract JObject ToJObject();

    }
}
