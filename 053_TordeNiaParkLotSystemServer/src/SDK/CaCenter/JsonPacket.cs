using Newtonsoft.Json.Linq;

namespace TordeNia.ParkLotSystem.Server.SDK.CaCenter
{
    /// <summary>
    /// 解析每行的json数据包
    /// </summary>
    public abstract class JsonPacket
    {
        /// <summary>
        /// 返回 JToken 的 Data
        /// </summary>
        public abstract JToken Data { get; set; }

        /// <summary>
        /// 从原始json命令对象{“name”:””,”reqid”:””,data:{}} 转成命令JObject
        /// </summary>
        /// <returns>返回命令JObject</returns>
        public abstract JObject ToJObject();
    }
}
