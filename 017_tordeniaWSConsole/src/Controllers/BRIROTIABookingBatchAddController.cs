/*
 * Accepts a JSON body whose "data" field holds 3DES-encrypted text, decrypts it with the
 * configured key and IV, and deserializes it into a batch booking request. The request is passed
 * to BRIROTIAService, and the serialized result is returned as a string. Any failure returns a
 * resCode "-1" response carrying the exception message.
 */
using tordenia.os.Custom.BRIROTIA;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.Web.Http;

namespace tordenia.WSConsole.Controllers
{
    /// <summary>
    /// 华为ROMA预约录入控制器
    /// </summary>
    public class BRIROTIABookingBatchAddController : ApiController
    {
        BRIROTIAService service = ObjectFactory.GetService<BRIROTIAService>();
        /// <summary>
        /// 预约录入请求
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public string Post(HttpRequestMessage req)
        {
            try
            {
                var request = Request;
                var  reqpath = Request.RequestUri.LocalPath;//请求路径    
                string reqString = Request.Content.ReadAsStringAsync().Result;
                // A body without "data" throws here and ends in the "-1" response.
                string data = JObject.Parse(reqString)["data"].ToString();
                string reqData = SecurityUtil.DecryptBy3Des(data, BRIROTIAConfig.Key, BRIROTIAConfig.IV);
                // Text after the last '}' is cut off before deserializing. If no '}' exists, end
                // is -1 and Remove(0) leaves an empty string.
                var end = reqData.LastIndexOf('}');
                if (end < reqData.Length - 1)
                {
                    reqData = reqData.Remove(end + 1);
                }
                Logger.GetRoot().Info("API request -> BookingBatchAdd: " + reqData);
                var prarm = ObjectFactory.JsonDeserialize<BookingBatchAddReqModel>(reqData);                
                var resModel = service.BookingBatchAdd(prarm);
                var result = ObjectFactory.JsonSerialize(resModel);
                Logger.GetRoot().Info("API response -> BookingBatchAdd: " + result);
                return result;
            }
            catch (Exception error)
            {
                Logger.GetRoot().Error("API error -> BookingBatchAdd", error);
                return ObjectFactory.JsonSerialize<BaseResModel>(new BaseResModel { resCode = "-1", resMsg = error.Message });
            }

        }
    }
}
