/*
 * Serves the Maoku JSON interface. The posted JSON object is wrapped in a request packet and
 * passed to the handler configured for the route url, and the handler's response packet is
 * returned. Every request and response is logged, and any exception becomes ResCode 1 with its
 * message and an error log entry.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.Web.Http;
using ALROREN.Service.Handlers;
using ALROREN.Center.Comm.Packets;
using ALROREN.Service.Configurations;
using ALROREN.Center.Comm;
using ALROREN.Service.Handlers.Customs;

namespace ALROREN.Client.UI.Controllers
{
    public class MaokuServiceController : ApiController
    {
        public Object Post([FromBody]JObject value,string url)
        {
            MaokuResJsonPacket resPacket = new MaokuResJsonPacket();
            string txt;
            try
            {
                // A missing or non-JSON body leaves value null, so this line throws into the catch
                // below.
                txt = value.ToString(Formatting.None);
                Models.Logger.Log(string.Format("{0} MaokuService-req({2}):{1}\r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), txt, url));
                ReqJsonPacket reqPacket = new ReqJsonPacket();
                reqPacket.Data = value;
       
                // An unknown url or a handler that cannot be created raises an exception, and both
                // end up as ResCode 1.
                var eleItem = ServiceUtil.GetElementByUrl(url);
                if (eleItem == null) throw new Exception(string.Format("config中找不到对应的资源:{0}",url));

                IHandler handler = HandlerUtil.CreateHandler(eleItem);
                if (handler == null)throw new Exception(string.Format("createhandler失败,找不到对应的资源:{0}", url));

                resPacket = handler.Handle(reqPacket) as MaokuResJsonPacket;
             
            }
            catch(Exception ex)
            {
                resPacket.ResCode = 1;
                resPacket.ResMsg = ex.Message;
                Logger.GetRoot().Error("猫酷请求接口时出现错误", ex);
            }
            
            JObject obj = resPacket.ToJObject();
            Models.Logger.Log(string.Format("{0} MaokuService-res({2}):{1}\r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), obj.ToString(Formatting.None),url));
            return obj;
        }
      
        
    }
}
