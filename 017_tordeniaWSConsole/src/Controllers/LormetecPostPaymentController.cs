/*
 * Takes a payment request body and builds a PostPayment with fresh timestamps and the configured
 * app and park IDs. It signs selected fields with LormetecConfig.SignParams and forwards the
 * request to LormetecService.PostPayment, returning that service's response. Any failure becomes a
 * response with resCode "1" and the exception message.
 */
using System;
using System.Collections.Generic;
using System.Web.Http;
using tordenia.os.Custom.Lormetec;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace tordenia.WSConsole.Controllers
{
    /// <summary>
    /// 无感支付；扣款接口
    /// </summary>
    public class LormetecPostPaymentController : ApiController
    {
        /// <summary>
        /// 无感支付；扣款接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        [HttpPost, HttpGet]
        public LormetecDownResponse Post([FromBody] JObject req)
        {
            var result = new LormetecDownResponse();

            var lormetecService = ObjectFactory.GetService<LormetecService>();
            try
            {
                Logger.GetRoot().InfoFormat("示例客户乙无感支付扣款接口参数：{0}", JsonConvert.SerializeObject(req));
                // A null body returns resCode "1" directly, without calling the service.
                if (null == req) return new LormetecDownResponse("1", "请求参数为空");
                // If the converter returns null, the next reads of param throw. A parse error
                // therefore ends in the catch with resCode "1".
                var param = ConvertToPostPayment(req);
                // Eight fields are signed: parkId comes from config and the other seven from the
                // built request. appId is set on the request but is not part of the signature.
                var sign = new Dictionary<string, string>();
                sign.Add("parkId", LormetecConfig.ParkID);
                sign.Add("ts", param.ts.ToString());
                sign.Add("reqId", param.reqId.ToString());
                sign.Add("plateNo", param.plateNo);
                sign.Add("orderNo", param.orderNo);
                sign.Add("money", param.money.ToString());
                sign.Add("entryTime", param.entryTime);
                sign.Add("elapsedTime", param.elapsedTime.ToString());

                // The signature is stored in key before the request is sent.
                param.key = LormetecConfig.SignParams(sign);
                result = lormetecService.PostPayment(param);
            }
            catch (Exception ex)
            {
                result.resCode = "1";
                result.resMsg = ex.Message;
            }
            return result;
        }

        #region Convert

        /// <summary>
        /// 无感支付;扣款接口参数转换
        /// </summary>
        /// <param name="req">JSON数据，包含请求参数信息</param>
        /// <returns>扣款请求实体对象</returns>
        private PostPayment ConvertToPostPayment(JObject req)
        {
            try
            {
                // reqId and ts come from two separate CreateTimestamp calls. money and elapsedTime
                // must parse as Int32. A missing or non-numeric field throws, which is logged and
                // turned into null.
                return new PostPayment
                {
                    reqId = DateUtil.CreateTimestamp(),
                    appId = LormetecConfig.Appid,
                    parkId = LormetecConfig.ParkID,
                    ts = DateUtil.CreateTimestamp(),
                    plateNo = req["plateNo"].ToString(),
                    orderNo = req["orderNo"].ToString(),
                    money = Convert.ToInt32(req["money"].ToString()),
                    entryTime = req["entryTime"].ToString(),
                    elapsedTime = Convert.ToInt32(req["elapsedTime"].ToString()),
                };
            }
            catch (Exception ex)
            {
                Logger.GetRoot().ErrorFormat("示例客户乙无感支付扣款接口参数错误：{0}", ex.StackTrace);
                return null;
            }
        }
        #endregion
    }
}
