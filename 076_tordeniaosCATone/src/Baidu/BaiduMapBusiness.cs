/*
 * Pushes parking booking orders to the Baidu platform and fetches Baidu user details from an
 * authorisation code, wrapping every outcome in a ResResult. A push serialises the order to JSON,
 * encrypts it with the partner key through BaiduMapUtil, and posts it beside the plain partner_id.
 * It then reads the JSON reply and counts the push as successful only when the reply's errono
 * field is 0. The push runs in two stages: sending, whose exceptions set the result, and reading
 * the reply, which runs only when sending left no result.
 */
using System;
using System.Collections.Generic;
using System.Net;

using tordenia.os.Util;

using Newtonsoft.Json.Linq;
using HttpPostData = TordeNia.Common.HttpPostData;

namespace tordenia.os.CATone.Baidu
{
    /// <summary>
    /// Business layer over BaiduMapService; every method returns a ResResult instead of throwing,
    /// and ErrCode 1 marks every failure.
    /// </summary>
    public class BaiduMapBusiness : BaiduMapService
    {
        /// <summary>
        /// 推送预约停车订单到百度平台
        /// </summary>
        /// <param name="partnerId">合作方唯一标识，分配的partner id</param>
        /// <param name="key">用于参数加密的partner key</param>
        /// <param name="info">预约订单</param>
        public virtual ResResult PushParkBookingOrder(string partnerId, string key, BaiduBookingOrder info)
        {
            // A null order is rejected before any serialisation or network call.
            if (info == null)
            {
                return new ResResult(1, "预约订单为空");
            }
            ResResult result = null;
            HttpWebResponse response = null;
            try
            {
                //请求的数据
                string orderData = ObjectFactory.JsonSerializeNoFormat<BaiduBookingOrder>(info);
                //对数据加密
                string encryptData = BaiduMapUtil.Encrypt(orderData, key);
                //服务器地址
                string url = BaiduMapUtil.PushParkBookingOrderAddress;
                //请求的参数: partner_id 明文，订单加密后放在 data 中
                List<HttpPostData> parameterList = new List<HttpPostData>();
                HttpPostData parameter = new HttpPostData();
                parameter.Prop = "partner_id";
                parameter.Value = partnerId;
                parameterList.Add(parameter);
                parameter = new HttpPostData();
                parameter.Prop = "data";
                parameter.Value = encryptData;
                parameterList.Add(parameter);
                //发送请求
                Logger.GetRoot().Info(string.Format("正在推送预约停车订单:{0}\r\n{1}\r\n{2}", url, orderData, encryptData));
                // The timeout comes from BaiduMapUtil. A timeout or HTTP error surfaces as a
                // WebException, which is caught below.
                response = HttpHelper.CreatePostHttpResponse4File(url, parameterList, BaiduMapUtil.PushParkBookingOrderTimeout);
            }
            catch (WebException wex)
            {
                Logger.GetRoot().Error("推送预约停车订单时出现错误", wex);
                // WebException and other exceptions are handled alike: they are logged, and the
                // exception message is returned with code 1.
                result = new ResResult(1, wex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("推送预约停车订单时出现错误", ex);
                result = new ResResult(1, ex.Message);
            }
            try
            {
                // The result is still null only when the send stage threw nothing, so a failed
                // send skips parsing the reply.
                if (result == null)
                {
                    result = new ResResult();
                    // A null response means no reply arrived, and it is reported as code 1.
                    if (response != null)
                    {
                        //返回的数据，如 {"errono":0,"erromsg":"",...}
                        string jsonData = HttpHelper.GetResponseString(response);
                        Logger.GetRoot().Info("返回数据：\r\n" + jsonData);
                        // JObject.Parse throws on a body that is not JSON; the outer handler
                        // catches that and returns code 1.
                        JObject resObj = JObject.Parse(jsonData);
                        // The errono token is compared as text, so both 0 and "0" count as
                        // success. A reply of {"errono":5,"erromsg":"bad"} gives code 1 with an
                        // ErrMsg that ends in bad.
                        if (resObj != null && resObj["errono"] != null && resObj["errono"].ToString() == "0")
                        {
                            result.Success = true;
                        }
                        else
                        {
                            result.ErrCode = 1;
                            result.ErrMsg = string.Format("推送失败：{0}", resObj != null && resObj["erromsg"] != null ? resObj["erromsg"].ToString() : "");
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
                Logger.GetRoot().Error("无法解析推送预约停车订单的结果", ex);
                result = new ResResult(1, ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 根据授权码获取百度用户信息，成功时用户信息(BaiduUserInfo)放在 Data2 中
        /// </summary>
        /// <param name="code">授权码，从百度授权页面回调url中获取</param>
        /// <param name="apiKey">key</param>
        /// <param name="secretKey">密钥</param>
        /// <param name="redirectUri">回调地址</param>
        public virtual ResResult GetBaiduUserInfo(string code, string apiKey, string secretKey, string redirectUri)
        {
            try
            {
                // A null user means there was no answer. A non-empty Error field means the lookup
                // failed, and ErrorDescription is passed back to the caller.
                BaiduUserInfo userInfo = BaiduMapUtil.GetBaiduUserInfo(code, apiKey, secretKey, redirectUri);
                if (userInfo == null)
                {
                    return new ResResult(1, "服务器未应答");
                }
                if (!string.IsNullOrEmpty(userInfo.Error))
                {
                    return new ResResult(1, string.Format("获取百度用户信息失败：{0}", userInfo.ErrorDescription));
                }
                // On success userInfo travels inside the result with code 0, and Success has to be
                // set explicitly.
                ResResult result = new ResResult(0, "", userInfo);
                result.Success = true;
                return result;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取百度用户信息时出现错误", ex);
                return new ResResult(1, ex.Message);
            }
        }
    }
}
