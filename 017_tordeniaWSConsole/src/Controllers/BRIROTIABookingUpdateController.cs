/*
 * Ends a booking order. The raw POST body is read, its "data" field is decrypted with 3DES using
 * the configured key and IV, and the JSON is parsed into a BookingUpdateReqModel for
 * BRIROTIAService.BookingUpdate, whose result is returned serialized. Any exception becomes a
 * BaseResModel with resCode "-1" and the exception message.
 */
using tordenia.os.Custom.BRIROTIA;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;

namespace tordenia.WSConsole.Controllers
{
    /// <summary>
    /// 预约停车订单更新(结束)
    /// </summary>
    public class BRIROTIABookingUpdateController : ApiController
    {
        /// <summary>
        /// Resolved once per controller instance.
        /// </summary>
        private BRIROTIAService service = ObjectFactory.GetService<BRIROTIAService>();

        /// <summary>
        /// 预约停车订单更新(结束)
        /// </summary>
        /// <param name="req">请求参数</param>
        [HttpPost]
        public string Post(HttpRequestMessage req)
        {
            try
            {
                HttpRequestMessage request = Request;
                // 访问路径
                var url = Request.RequestUri.LocalPath;

                // 这里拿到的data是加密后的，需要解密
                var strReq = Request.Content.ReadAsStringAsync().Result;
                var jObj = JObject.Parse(strReq);
                // A missing "data" field gives null here, so ToString throws and the catch returns
                // the "-1" response.
                var dataStr = jObj["data"].ToString();
                var dataStrDecryByDes = SecurityUtil.DecryptBy3Des(dataStr, BRIROTIAConfig.Key, BRIROTIAConfig.IV);
                // Everything after the last '}' is cut off, so "{...}" followed by padding becomes
                // "{...}". With no '}' at all, jdx is -1 and Remove(0) leaves an empty string.
                int jdx = dataStrDecryByDes.LastIndexOf("}");
                if (jdx < dataStrDecryByDes.Length - 1)
                    dataStrDecryByDes = dataStrDecryByDes.Remove(jdx + 1);

                Logger.GetRoot().Info("API request -> BookingUpdate: " + dataStrDecryByDes);

                BookingUpdateReqModel req2 = ObjectFactory.JsonDeserialize<BookingUpdateReqModel>(dataStrDecryByDes);
                ResModel<BookingUpdateResModel> resModel = service.BookingUpdate(req2);

                string json = ObjectFactory.JsonSerialize(resModel);
                Logger.GetRoot().Info("API response -> BookingUpdate: " + json);

                return json;
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("API error -> BookingUpdate", e);
                return ObjectFactory.JsonSerialize<BaseResModel>(new BaseResModel { resCode = "-1", resMsg = e.Message });
            }
        }
    }
}
