/*
 * Bridges HTTP POSTs on the yg/api/{addr} route to a configured handler. Post rebuilds the
 * resource URL from the route address, looks up its configuration element, builds a handler for it
 * and returns the handler's packet as JSON. Any exception along that path becomes an error packet
 * with Code 1 and the exception message. The request and the response are each logged with a
 * timestamp and the managed thread id, so the two entries can be paired.
 */
using ALROREN.Center.Comm.Packets;
using ALROREN.Client.UI.Models;
using ALROREN.Service.Configurations;
using ALROREN.Service.Handlers;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.Threading;
using System.Web.Http;

namespace ALROREN.Client.UI.Controllers
{
    public class YgServiceController : ApiController
    {
        /// <summary>
        /// Must match the literal prefix of the "yg/api/{addr}" route so that the rebuilt URL
        /// equals the key used in configuration.
        /// </summary>
        public const string URL_PRE = "yg/api/";

        /// <summary>
        /// addr is bound from the {addr} route segment. For addr "pay/query" the lookup key becomes
        /// "yg/api/pay/query".
        /// </summary>
        public object Post([FromBody] JObject value, string addr)
        {
            // Created before the try so the catch block always has a packet to write the error
            // code and message into.
            YgResJsonPacket resPacket = new YgResJsonPacket();
            string url = string.Format("{0}{1}", URL_PRE, addr);
            try
            {
                string reqStr = value.ToString(Newtonsoft.Json.Formatting.None);
                Logger.Log(string.Format("{1} YgService-req({2},[{3}]):{0}\r\n", reqStr, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), url, Thread.CurrentThread.ManagedThreadId));
                // Runs inside the try, so a body the packet factory rejects is reported as a Code
                // 1 response rather than escaping the action.
                YgReqJsonPacket reqPacket = YgReqJsonPacket.Create(value);

                var element = ServiceUtil.GetElementByUrl(url);
                if (element == null) throw new Exception(string.Format("config中找不到对应的资源:{0}", url));

                IHandler handler = HandlerUtil.CreateHandler(element);
                if (handler == null) throw new Exception(string.Format("createhandler失败,找不到对应的资源:{0}", url));

                // The handler's result is cast with as, so a result of any other packet type
                // becomes null.
                resPacket = handler.Handle(reqPacket) as YgResJsonPacket;
            }
            catch (Exception ex)
            {
                resPacket.Code = 1;
                resPacket.Message = ex.Message;
            }
            JObject resJson = resPacket.ToJObject();
            Logger.Log(string.Format("{1} YgService-res({2},[{3}]):{0}\r\n", resJson.ToString(Newtonsoft.Json.Formatting.None), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), url, Thread.CurrentThread.ManagedThreadId));
            return resJson;
        }
    }
}
