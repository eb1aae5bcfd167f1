/*
 * Declares a contract for sending JSON to the cloud, either as a JObject or as a raw string, with
 * a timeout in seconds, and receiving a JObject reply.
 */
using Newtonsoft.Json.Linq;

namespace TordeNia.Touch.Common
{
    public interface ICommunicate
    {
        /// <summary>
        /// 向云端发送Json数据对象
        /// </summary>
        /// <param name="obj">json数据对象</param>
        /// <param name="sendTimeout">超时时间,单位s</param>
        /// <returns></returns>
        JObject Send(JObject obj, int sendTimeout);

        /// <summary>
        /// 向云端发送Json数据
        /// </summary>
        /// <param name="data">json数据</param>
        /// <param name="sendTimeout">超时时间,单位s</param>
        /// <returns></returns>
        JObject Send(string data, int sendTimeout);
    }
}
