using Newtonsoft.Json.Linq;

namespace tordenia.os.Util.CaCenter
{
    /// <summary>
    /// 从集成中心返回来的数据包解析后的数据网络包接口定义
    /// </summary>
    public abstract class JsonPacket
    {
        /// <summary>
        /// 将数据网络包转换成JObject对象，从而在接口中被调用者中返回
        /// </summary>
        /// <returns>返回JO对象</returns>
        public abstract JObject ToJObject();

        /// <summary>
        /// 获取数据网络包数据类型，并且返回对应的数值
        /// </summary>
        public abstract JToken Data { get; set; }
    }
}
