using Newtonsoft.Json.Linq;

namespace ALROREN.Center.Comm
{
    /// <summary>
    /// 通信接口(发送数据)
    /// </summary>
    public interface ICommunicate
    {
        /// <summary>
        /// 发送一个JObject
        /// </summary>
        /// <param name="obj">Jobject</param>
        /// <returns></returns>
        JObject Send(JObject obj, int sendTimeout);

        /// <summary>
        /// 发送一个JSTRING
        /// </summary>
        /// <param name="data">Jstring</param>
        /// <returns></returns>
        JObject Send(string data, int sendTimeout);
    }
}
