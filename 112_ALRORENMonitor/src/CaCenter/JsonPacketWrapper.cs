/*
 * Converts between typed models and the JToken data field of a JsonPacket by round-tripping
 * through compact JSON text. SetData therefore stores a detached token rather than the model
 * itself, and each GetData call builds a new T.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ALROREN.Monitor.CaCenter
{
    /// <summary>
    /// JsonPacket包装器(用于类型转换)
    /// </summary>
    public static class JsonPacketWrapper
    {
        /// <summary>
        /// 设置数据域内容
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="rawObj"></param>
        /// <param name="dataModel"></param>
        public static void SetData<T>(this JsonPacket rawObj, T dataModel) where T : class
        {
            // A null model clears Data instead of being serialized to a JSON null token, so
            // GetData later returns null for it.
            if (dataModel == null)
            {
                rawObj.Data = null;
                return;
            }
            var str = JsonConvert.SerializeObject(dataModel, Formatting.None);
            rawObj.Data = JsonConvert.DeserializeObject<JToken>(str);
        }
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="rawObj"></param>
        /// <returns></returns>
        public static T GetData<T>(this JsonPacket rawObj) where T : class
        {
            if (rawObj.Data == null)
                return null;
            var str = JsonConvert.SerializeObject(rawObj.Data, Formatting.None);
            return JsonConvert.DeserializeObject<T>(str);
        }
    }
}
