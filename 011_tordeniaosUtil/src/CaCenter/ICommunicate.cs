using Newtonsoft.Json.Linq;

namespace tordenia.os.Util.CaCenter
{
   /// <summary>
   /// Both overloads take the message as a JObject or as raw text, plus a send timeout. Both return
   /// the reply as a JObject.
   /// </summary>
   public interface ICommunicate
    {
        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="sendTimeout"></param>
        /// <returns></returns>
        JObject Send(JObject obj, int sendTimeout);

        /// <summary>
         /// 发送消息
         /// </summary>
         /// <param name="data"></param>
         /// <param name="sendTimeout"></param>
         /// <returns></returns>
        JObject Send(string data, int sendTimeout);
    }
}
