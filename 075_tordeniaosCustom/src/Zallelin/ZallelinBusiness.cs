/*
 * Talks to a remote platform over HTTP. GetToken requests a credential for an application name
 * with a GET, and UpLoadParkLot posts a serialized parking entry and exit request. Each method
 * turns a send failure into a failure response carrying the exception message. Otherwise it
 * deserializes the reply text into a ZallelinResponse.
 */
using System;
using tordenia.os.Util;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace tordenia.os.Custom.Zallelin
{
    /// <summary>
    /// 苏州产业园平台相关业务
    /// </summary>
    public class ZallelinBusiness : ZallelinService
    {
        /// <summary>
        /// 获取安全凭证
        /// </summary>
        /// <param name="appName">应用名称</param>
        /// <returns>请求结果</returns>
        [OperationContract]
        public ZallelinResponse GetToken(string appName)
        {
            // An empty name returns a failure before any request is made.
            if (string.IsNullOrEmpty(appName))
            {
                return new ZallelinResponse(ZallelinConfig.STATUS_FAUIL, "应用名称为空");
            }

            ZallelinResponse result = null;
            HttpWebResponse response = null;
            // The name is appended to the query string as given; for example, appName app gives
            // .../api/cas/getToken.do?appName=app.
            string url = string.Format("{0}?appName={1}", ZallelinConfig.Url + "/api/cas/getToken.do", appName);

            try
            {
                Logger.GetRoot().Info(string.Format("【苏州产业园平台】准备获取安全凭证：url：{0} appName：{1}", url, appName));
                response = HttpHelper.CreateGetHttpResponse(url, 10000);
            }
            catch (WebException e)
            {
                Logger.GetRoot().Error("【苏州产业园平台】获取token失败", e);
                result = new ZallelinResponse(ZallelinConfig.STATUS_FAUIL, e.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("【苏州产业园平台】获取token失败", e);
                result = new ZallelinResponse(ZallelinConfig.STATUS_FAUIL, e.Message);
            }

            try
            {
                // A failed request leaves response null, so the caller gets the failure result
                // built above.
                if (response == null)
                {
                    Logger.GetRoot().Error("无应答内容。");
                    return result;
                }

                string responseString = HttpHelper.GetResponseString(response);
                Logger.GetRoot().Info("【苏州产业园平台】获取安全凭证：" + responseString);

                result = ObjectFactory.JsonDeserialize<ZallelinResponse>(responseString);
            }
            catch (Exception e)
            {
                // If reading or deserializing the reply throws, the error is only logged and
                // result stays null, so the caller receives null.
                Logger.GetRoot().Error("获取安全凭证时出现错误。", e);
            }

            return result;
        }


        /// <summary>
        /// 上传停车场进出信息
        /// </summary>
        /// <param name="request">参数</param>
        /// <returns>请求结果</returns>
        public ZallelinResponse UpLoadParkLot(ZallelinRequest request)
        {
            ZallelinResponse result = null;

            string responseString = null;
            string url = ZallelinConfig.Url + "/api/access/push.do";

            // The request is serialized once, before the send, and that same text is both logged
            // and posted.
            string postData = ObjectFactory.JsonSerializeWithFormat<ZallelinRequest>(request);
            Logger.GetRoot().Info(string.Format("【苏州产业园平台-推送出入场信息】：url:{0} /r/n postdata:{1}", url, postData));

            try
            {
                // ZallelinUtil posts with the configured application name and returns the reply
                // text directly, so no HttpWebResponse is handled here.
                responseString = ZallelinUtil.CreatePostHttpResponse(ZallelinConfig.AppName, url, postData, ZallelinConfig.AccessPushdoTimeout);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("【苏州产业园平台-推送出入场信息】失败", e);
                result = new ZallelinResponse(ZallelinConfig.STATUS_FAUIL, e.Message);
            }

            try
            {
                // Parsing runs only when the send has not already set a failure. A parse error
                // becomes a failure whose message includes the exception text.
                if (result == null)
                {
                    Logger.GetRoot().Debug("【苏州产业园平台-推送出入场信息】返回数据：\r\n" + responseString);
                    result = ObjectFactory.JsonDeserialize<ZallelinResponse>(responseString);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析【苏州产业园平台-推送出入场信息】返回的结果", e);
                result = new ZallelinResponse(ZallelinConfig.STATUS_FAUIL, "无法解析【苏州产业园平台-推送出入场信息】返回的结果" + e.Message);
            }

            return result;
        }
    }
}
