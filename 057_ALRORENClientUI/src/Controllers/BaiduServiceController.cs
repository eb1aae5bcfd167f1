/*
 * Serves parking requests coming from the Baidu Map side. It parses a multipart body, checks
 * partner_id against configuration, decrypts the "data" field with the configured sk, and sends
 * the resulting JSON to the handler configured for the route url. Any failure, including a missing
 * field or a decryption or parse error, becomes ResCode 1 with the exception message. Each request
 * and response is logged with a millisecond timestamp.
 */
using System;
using System.Net.Http;
using System.Web.Http;
using ALROREN.Service.Configurations;
using ALROREN.Service.Handlers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ALROREN.Center.Comm.Packets;
using ALROREN.Center.Comm;
using ALROREN.Center.WSModel;
using ALROREN.Service.Handlers.Customs;
using ALROREN.Center.Comm.Constants;
using ALROREN.Service.Handlers.Results;
using tordenia.AlipayServices.WebPay;
using log4net;
using System.Security.Cryptography;
using tordenia.os.Custom.Baidu;
using tordenia.os.Custom;

namespace ALROREN.Client.UI.Controllers
{
    public class BaiduServiceController : ApiController
    {
        public Object Post(HttpRequestMessage httpRequest,string url)
        {
            BaiduResJsonPacket resPacket = new BaiduResJsonPacket();
            JObject reqObj;
            String dataTxt, baiduPartnerId, baiduSk, data;
            ReqJsonPacket reqPackage;
            try
            {

                // The body is read synchronously as text because it is multipart, not JSON.
                var txt = Request.Content.ReadAsStringAsync().Result;
                var m = new HttpMultipartParser(txt);
                if (!m.Success)
                {
                    // An unparseable body is logged but cut to its first 1000 characters.
                    Models.Logger.Log(string.Format("{0} BaiduService-req({2}):{1}\r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), txt.Length>1000?txt.Substring(0,1000):txt, url));
                    throw new Exception("请求数据格式不能正确");
                }
                reqObj = JObject.FromObject(m.Parameters);
                dataTxt = reqObj.ToString(Formatting.None);
                Models.Logger.Log(string.Format("{0} BaiduService-req({2}):{1}\r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), dataTxt, url));
    			
                baiduPartnerId = ConfigUtil.Get("BaiduMap.partnerid");
                baiduSk = ConfigUtil.Get("BaiduMap.sk");
               
                if (string.IsNullOrEmpty(baiduPartnerId) || string.IsNullOrEmpty(baiduSk))
                {
                    throw new Exception("百度账号信息未设置");
                }
                // A missing partner_id makes the indexer return null, so ToString throws into the
                // catch below.
                if (baiduPartnerId != reqObj["partner_id"].ToString())
                {
                    throw new Exception("partner_id无效");
                }
                // Only after partner_id matches is the payload decrypted with the sk. The
                // decrypted text must be a JSON object for JObject.Parse.
                data = BaiduMapUtil.Decrypt(reqObj["data"].ToString(), baiduSk);
                
                reqPackage = new ReqJsonPacket();
                reqPackage.Data =  JObject.Parse(data);

                var eleItem = ServiceUtil.GetElementByUrl(url);
                if (eleItem == null) throw new Exception(string.Format("config中找不到对应的资源:{0}", url));

                IHandler handler = HandlerUtil.CreateHandler(eleItem);
                if (handler == null) throw new Exception(string.Format("createhandler失败,找不到对应的资源:{0}", url));

                // The handler is chosen by looking up url in configuration.
                resPacket = handler.Handle(reqPackage) as BaiduResJsonPacket;
            
            }
            catch (Exception ex)
            {
                resPacket.ResCode = 1;
                resPacket.ResMsg = ex.Message;
            }
            var obj = resPacket.ToJObject();
            Models.Logger.Log(string.Format("{0} BaiduService-res({2}):{1}\r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), obj.ToString(Formatting.None),url));
            return obj;
        }
    }
}
