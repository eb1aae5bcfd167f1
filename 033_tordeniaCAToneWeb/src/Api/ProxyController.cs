/*
 * Forwards a JSON request through the inherited PostPark and wraps the reply in a ResJsonPacket.
 * It logs the request, with its "key" field removed, and the reply, each cut to 1000 characters.
 */
using System;
using Newtonsoft.Json.Linq;
using tordenia.Util;
using tordenia.CATone.WSProxy;
using tordenia.os.Util.CaCenter;
using tordenia.Util.Packets;

namespace tordenia.CATone.Web.Api
{
    public class ProxyController : ProxyControllerBase
    {
        public override Object Post(JObject value,String url)
        {
            ResJsonPacket resPacket = new ResJsonPacket();
            try
            {
                // The request is deep-cloned so that removing "key" for the log leaves the
                // original value, still holding the key, for PostPark.
                JObject logValue = (JObject)value.DeepClone();
                logValue.Remove("key");
                string reqStr = logValue.ToString(Newtonsoft.Json.Formatting.None);
                //日志记录请求信息
                Logger.GetRoot().Info(string.Format("{0} Proxy--req:{1}", url, reqStr.Length > 1000 ? reqStr.Substring(0, 1000) : reqStr));

                //处理请求
                JObject res = PostPark(value, url);

                resPacket = ResJsonPacket.Create(res);
            }
            catch (Exception ex)
            {
                // Any exception becomes a failed packet with code 500 and the exception message,
                // and it is still logged and returned.
                resPacket.Code = 500;
                resPacket.Status = false;
                resPacket.Message = ex.Message;
            }

            var resJobj = resPacket.ToJObject();
            var resData = resJobj.ToString(Newtonsoft.Json.Formatting.None);
            //日志记录返回信息
            Logger.GetRoot().Info(string.Format("{0} Proxy--res:{1}", url, resData.Length > 1000 ? resData.Substring(0, 1000) : resData));

            return resJobj;
        }

        protected override ReqJsonPacket ConvertToReqJsonPacket(JObject value)
        {
            // Incoming JSON is converted with ReqJsonPacket.FromCloud, passing true.
            return ReqJsonPacket.FromCloud(value, true);
        }
    }
}
