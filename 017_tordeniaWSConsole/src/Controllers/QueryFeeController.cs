/*
 * Passes the raw request body text to RENROFENService.QueryFee and deserializes the returned text
 * into a QueryFeeResPack, which is sent back. On any exception, a base pack is returned instead,
 * with ResultCode "FAIL" and the error text. Request and response are both logged at debug level.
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
    public class QueryFeeController : ApiController
    {
        private RENROFENService _renroFenDataService = ObjectFactory.GetService<RENROFENService>();
        /// <summary>
        /// Fetches the service again if the field is null, so the field initializer is not the only
        /// chance to get it.
        /// </summary>
        private RENROFENService renroFenDataService
        {
            get
            {
                if (this._renroFenDataService == null)
                {
                    this._renroFenDataService = ObjectFactory.GetService<RENROFENService>();
                }
                return this._renroFenDataService;
            }
        }
        public object Post([FromBody]JObject value)
        {
            BaseResPack result = new BaseResPack();
            try
            {
                string reqString = Request.Content.ReadAsStringAsync().Result;
                Logger.GetRoot().Debug(string.Format("QueryFeeController--req:{0}\r\n{1}", base.Request.RequestUri.OriginalString, reqString));
                string resultStr = this.renroFenDataService.QueryFee(reqString);
                QueryFeeResPack par = JsonConvert.DeserializeObject<QueryFeeResPack>(resultStr);
                result = par;
            }
            catch (Exception ex)
            {
                // Failure leaves result as the plain BaseResPack, so a failure reply has no fee
                // fields.
                result.ResultCode = "FAIL";
                result.ErrCodeDes = "查询停车费失败!" + ex.Message;

                Logger.GetRoot().Error("查询停车费失败", ex);
            }
            Logger.GetRoot().Debug(string.Format("QueryFeeController--res:{0}", JsonConvert.SerializeObject(result)));
            return result;
        }
    }
}
