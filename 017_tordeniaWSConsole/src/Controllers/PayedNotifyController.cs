/*
 * Receives the parking-fee paid notification and passes the raw body text unchanged to
 * RENROFENService.PayedNotify. It returns that service's JSON reply deserialized into a
 * QueryFeeResPack. Any failure while reading, calling or parsing yields a pack with ResultCode
 * FAIL and the exception message appended to the description. The request and the response are
 * both logged at debug level.
 */
using tordenia.os.Custom.RENROFEN;
using tordenia.os.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.Web.Http;

namespace tordenia.WSConsole.Controllers
{
    /// <summary>
    /// 人脸比对预约车辆车费支付成功通知
    /// </summary>
    public class PayedNotifyController : ApiController
    {
        /// <summary>
        /// Filled once per controller instance; the property below fetches the service again only
        /// if this field is still null.
        /// </summary>
        private RENROFENService _renroFenDataService = ObjectFactory.GetService<RENROFENService>();

        /// <summary>
        /// 获取DataService
        /// </summary>
        private RENROFENService renroFenDataService => _renroFenDataService ?? (_renroFenDataService = ObjectFactory.GetService<RENROFENService>());

        /// <summary>
        /// 停车缴费完成通知
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public object Post([FromBody] JObject value)
        {
            BaseResPack baseResPack = new BaseResPack();

            try
            {

                string sourceReqData = Request.Content.ReadAsStringAsync().Result;

                Logger.GetRoot().Debug(string.Format("PayedNotifyController--req:{0}\r\n{1}", Request.RequestUri.OriginalString, sourceReqData));

                string strRes = renroFenDataService.PayedNotify(sourceReqData);
                QueryFeeResPack result = JsonConvert.DeserializeObject<QueryFeeResPack>(strRes);

                // The parsed reply replaces the empty default pack, so the caller gets whatever
                // fields the service set.
                baseResPack = result;
            }
            catch (Exception ex)
            {
                baseResPack.ResultCode = "FAIL";
                baseResPack.ErrCodeDes = "停车缴费完成通知失败!" + ex.Message;
                Logger.GetRoot().Error("停车缴费完成通知失败", ex);
            }

            Logger.GetRoot().Debug(string.Format("PayedNotifyController--res:{0}", JsonConvert.SerializeObject(baseResPack)));
            return baseResPack;
        }
    }
}
