/*
 * Pushes vehicle-entry records and password-free payment deductions to an industrial-park service
 * as flat JSON POSTs. Each public method builds a JObject from its arguments, logs a copy with the
 * key masked, posts it with an appId header through the private helper, and turns the reply into a
 * ResResult. Code 200 is success. A reply with "msg" but no 200 code is also marked Success, with
 * the message in ErrMsg and a warning saying it will not be resent. Anything else, no reply, or
 * any exception gives ErrCode 1. A request failure skips parsing, because the second block runs
 * only while result is still null.
 */
using tordenia.os.Util;
using Newtonsoft.Json.Linq;
using System;
using System.Net;

namespace tordenia.os.Custom.SzIndustrialPark
{
    /// <summary>
    /// 苏州2.5产业园业务对象
    /// </summary>
    public class SzIndustrialParkBusiness : SzIndustrialParkService
    {
        /// <summary>
        /// 上报入场信息
        /// </summary>
        /// <param name="url">地址</param>
        /// <param name="appId">处理请求的应用程序ID</param>
        /// <param name="key">处理请求的密钥</param>
        /// <param name="parkId">推送进场的车场ID</param>
        /// <param name="serviceCode">要调用的服务代码</param>
        /// <param name="ts">当前时间戳</param>
        /// <param name="reqId">推送的唯一值</param>
        /// <param name="trafficId">推送进场的唯一值</param>
        /// <param name="plateNo">推送进场的车牌号</param>
        /// <param name="entryTime">车辆进场时间</param>
        /// <param name="plateColor">车辆颜色</param>
        public ResResult UploadParkIn(string url, string appId, string key,
            int parkId, string serviceCode, string ts, string reqId, string trafficId, string plateNo, string entryTime, string plateColor)
        {
            // Stays null unless sending fails, which is how the parse block below knows whether to
            // run.
            ResResult result = null;
            HttpWebResponse res = null;
            JObject jo = new JObject();
            jo["appId"] = appId;
            jo["key"] = key;
            // parkId is an int, so it is posted as a JSON number while the other fields are
            // strings.
            jo["parkId"] = parkId;
            jo["serviceCode"] = serviceCode;
            jo["ts"] = ts;
            jo["reqId"] = reqId;
            jo["trafficId"] = trafficId;
            jo["plateNo"] = plateNo;
            jo["entryTime"] = entryTime;
            jo["plateColor"] = plateColor;
            // The deep clone lets the log copy hide the key without changing the key in the posted
            // object.
            JObject logJo = (JObject)jo.DeepClone();
            logJo["key"] = "***";
            Logger.GetRoot().Info(string.Format("苏州2.5产业园进场上报发送数据:{0}\r\n{1}", url, logJo.ToString(Newtonsoft.Json.Formatting.None)));
            try
            {
                var header = new WebHeaderCollection();
                // appId travels both as a header and as a body field.
                header.Add("appId",appId);
                res = CreatePostHttpResponse(url, jo, header);
            }
            catch (WebException wex)
            {
                Logger.GetRoot().Error("苏州2.5产业园车辆入场实时推送时出现错误", wex);
                // Transport failure: ErrCode 1 with the exception text, and the parse step is
                // skipped.
                result = new ResResult(1, wex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("苏州2.5产业园车辆入场实时推送时出现错误", ex);
                result = new ResResult(1, ex.Message);
            }
            try
            {
                if (result == null)
                {
                    result = new ResResult();
                    if (res != null)
                    {
                        string xml = HttpHelper.GetResponseString(res);
                        Logger.GetRoot().Info("苏州2.5产业园车辆入场的返回数据：\r\n" + xml);
                        //解析
                        JObject joRes = JObject.Parse(xml);
                        // The code is converted from its text, so both 200 and "200" pass; a
                        // non-numeric code throws and ends as ErrCode 1 through the catch.
                        if (joRes != null && joRes["code"] != null && Convert.ToInt32(joRes["code"].ToString()) == 200)
                        {
                            result.Success = true;
                        }
                        else if (joRes != null && joRes["msg"] != null)
                        {
                            // A rejection that carries a message still sets Success, so Success
                            // alone does not mean accepted; ErrMsg holds the reason.
                            result.Success = true;
                            result.ErrMsg = string.Format("推送失败，不再续传：{0}", joRes["msg"].ToString());
                            Logger.GetRoot().Warn(result.ErrMsg);
                        }
                        else
                        {
                            // Neither code 200 nor msg; for example, {"code":500} lands here with
                            // ErrCode 1.
                            result.ErrCode = 1;
                            result.ErrMsg = string.Format("推送失败，原因未知");
                            Logger.GetRoot().Error(result.ErrMsg);
                        }
                    }
                    else
                    {
                        // No response object at all counts as a failure with ErrCode 1.
                        result.ErrCode = 1;
                        result.ErrMsg = "服务器未应答，推送失败";
                        Logger.GetRoot().Error(result.ErrMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析苏州2.5产业园车辆入场的结果", ex);
                result = new ResResult(1, ex.Message);
            }
            return result;
        }
        /// <summary>
        /// 无感支付扣费
        /// </summary>
        /// <param name="url">服务地址</param>
        /// <param name="appId">处理请求的应用程序ID</param>
        /// <param name="key"></param>
        /// <param name="parkId"></param>
        /// <param name="serviceCode"></param>
        /// <param name="ts"></param>
        /// <param name="reqId">推送的唯一值</param>
        /// <param name="plateNo"></param>
        /// <param name="orderNo">道闸订单号</param>
        /// <param name="money">停车费金额，单位为"分"</param>
        /// <param name="entryTime"></param>
        /// <param name="elapsedTime"></param>
        /// <param name="plateColor"></param>
        public ResResult NoPswPay(string url, string appId, string key,
            int parkId, string serviceCode, string ts, string reqId, string plateNo, string orderNo,
            int money, string entryTime, int elapsedTime, string plateColor)
        {
            ResResult result = null;
            HttpWebResponse res = null;
            JObject jo = new JObject();
            jo["appId"] = appId;
            jo["key"] = key;
            jo["parkId"] = parkId;
            jo["serviceCode"] = serviceCode;
            jo["ts"] = ts;
            jo["reqId"] = reqId;
            jo["plateNo"] = plateNo;
            jo["orderNo"] = orderNo;
            // Per the parameter docs the amount is in fen, posted as an integer; for example,
            // 12.50 yuan is sent as 1250.
            jo["money"] = money;
            jo["entryTime"] = entryTime;
            jo["elapsedTime"] = elapsedTime;
            jo["plateColor"] = plateColor;
            JObject logJo = (JObject)jo.DeepClone();
            logJo["key"] = "***";
            Logger.GetRoot().Info(string.Format("苏州2.5产业园无感支付扣款发送数据:{0}\r\n{1}", url, logJo.ToString(Newtonsoft.Json.Formatting.None)));
            try
            {
                var header = new WebHeaderCollection();
                header.Add("appId",appId);
                res = CreatePostHttpResponse(url, jo, header);
            }
            catch (WebException wex)
            {
                Logger.GetRoot().Error("苏州2.5产业园无感支付扣款时出现错误", wex);
                result = new ResResult(1, wex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("苏州2.5产业园无感支付扣款时出现错误", ex);
                result = new ResResult(1, ex.Message);
            }
            try
            {
                if (result == null)
                {
                    result = new ResResult();
                    if (res != null)
                    {
                        string xml = HttpHelper.GetResponseString(res);
                        Logger.GetRoot().Info("苏州2.5产业园无感支付扣款返回数据：\r\n" + xml);
                        //解析
                        JObject joRes = JObject.Parse(xml);
                        // Unlike the entry upload, a 200 reply may also carry "message", which is
                        // kept as ErrMsg when present.
                        if (joRes != null && joRes["code"] != null && Convert.ToInt32(joRes["code"].ToString()) == 200)
                        {
                            result.Success = true;
                            result.ErrMsg = joRes["message"] != null ? joRes["message"].ToString() : null;
                        }
                        else if (joRes != null && joRes["msg"] != null)
                        {
                            result.Success = true;
                            // Same outcome as the entry upload: Success is set and the text marks
                            // the deduction as not to be resent.
                            result.ErrMsg = string.Format("苏州2.5产业园无感支付扣款推送失败，不再续传：{0}", joRes["msg"].ToString());
                            Logger.GetRoot().Warn(result.ErrMsg);
                        }
                        else
                        {
                            result.ErrCode = 1;
                            result.ErrMsg = string.Format("苏州2.5产业园无感支付扣款推送失败，原因未知");
                            Logger.GetRoot().Error(result.ErrMsg);
                        }
                    }
                    else
                    {
                        result.ErrCode = 1;
                        result.ErrMsg = "服务器未应答，推送失败";
                        Logger.GetRoot().Error(result.ErrMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析苏州2.5产业园无感支付扣款的结果", ex);
                // Also catches a missing or failed response read, reporting it as ErrCode 1.
                result = new ResResult(1, ex.Message);
            }
            return result;
        }
        /// <summary>
        /// 发送请求
        /// </summary>
        /// <param name="posturl"></param>
        /// <param name="postData"></param>
        /// <param name="header"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        private static HttpWebResponse CreatePostHttpResponse(string posturl, JObject postData, WebHeaderCollection header, int timeout = 10000)
        {
            // Serializes the JObject compactly and posts it as application/json with the given
            // headers; neither public method passes a timeout, so both use 10000 ms.
            return HttpHelper.CreatePostHttpResponse(posturl, postData.ToString(Newtonsoft.Json.Formatting.None), timeout, "application/json", null, null, header);
        }
    }
}
