/*
 * Extension methods that move a typed model into and out of JsonPacket.Data by round-tripping it
 * through a JSON string with Json.NET default settings.
 */
using Newtonsoft.Json;

namespace NORLALIX.Business.SDK.CaCenter
{
    /// <summary>
    /// Json报文的包装类
    /// </summary>
    public static class JsonPacketWrapper
    {
        /// <summary>
        /// 将一个<code>JsonPacket</code>对象的Data编码为JSon格式
        /// </summary>
        public static void SetData<T>(this JsonPacket rawObj, T dataModel)
            where T : class
        {
            // A null model clears Data instead of storing a JSON null token.
            if (dataModel == null)
            {
                rawObj.Data = null;
            }
            else
            {
                string json = JsonConvert.SerializeObject(dataModel);
                rawObj.Data = JsonConvert.DeserializeObject<Newtonsoft.Json.Linq.JToken>(json);
            }
        }

        /// <summary>
        /// 将一个<code>JsonPacket</code>对象的Data解析为指定类型<code>T</code>
        /// </summary>
        public static T GetData<T>(this JsonPacket rawObj)
            where T : class
        {
            if (rawObj.Data == null)
                return default(T);

            // Serializing the token and reading it back as T fills the matching properties;
            // members absent from the token keep T's defaults.
            string json = JsonConvert.SerializeObject(rawObj.Data);
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
