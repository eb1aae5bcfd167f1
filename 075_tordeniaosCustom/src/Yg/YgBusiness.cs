/*
 * Posts a combined parking entry/exit record to Yg as JSON and returns a ResResult.
 * UploadParkInOut serializes the request and posts it through HttpHelper with the configured
 * timeout. It then reads the body and builds a YgParkInOutResponse from it, succeeding only when
 * ResultType is 200. Errors while posting, and errors while reading or parsing the reply, both end
 * in ResResult(1, message).
 */
using System;
using System.Net;
using Newtonsoft.Json;
using tordenia.os.Util;
using tordenia.os.Park.Area;

namespace tordenia.os.Custom.Yg
{
    public class YgBusiness : YgService
    {
        #region 停车场出入场
        /// <summary>
        /// 上报停车场出入场记录
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ResResult UploadParkInOut(YgParkInOutRequest request)
        {
            ResResult res = null;
            HttpWebResponse httpRes = null;
            try
            {
                string url = YgConfig.UploadParkInOutAddress;
                var data = ObjectFactory.JsonSerializeNoFormat(request);

                Logger.GetRoot().Info(string.Format("url:{0}, data:\r\n{1}", url, data));

                httpRes = CreatePostHttpResponse(url, data, YgConfig.UploadParkInOutTimeout);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("上报停车场出入场记录时出现错误", ex);
                res = new ResResult(1, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上报停车场出入场记录时出现错误", ex);
                res = new ResResult(1, ex.Message);
            }

            try
            {
                if (res == null)
                {
                    // A null response with no exception yields a fresh ResResult with only ErrMsg
                    // set. Its code is whatever ResResult's parameterless constructor leaves.
                    res = new ResResult();

                    if (httpRes != null)
                    {
                        string body = HttpHelper.GetResponseString(httpRes);

                        Logger.GetRoot().Info("返回数据：\r\n" + body);

                        YgParkInOutResponse resData = new YgParkInOutResponse(body);
                        if (resData.ResultType == 200)
                        {
                            res.Success = true;
                        }
                        else
                        {
                            res.ErrMsg = string.Format("推送失败：{0}", resData.Message);
                            Logger.GetRoot().Error(res.ErrMsg);
                        }
                        // The parsed reply is attached on both success and failure, so callers can
                        // read its message or other fields from Data2.
                        res.Data2 = resData;
                    }
                    else
                    {
                        res.ErrMsg = "服务器未应答，推送失败";
                        Logger.GetRoot().Error(res.ErrMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上报停车场出入场记录的结果", ex);
                res = new ResResult(1, ex.Message);
            }
            return res;
        }
        #endregion


        #region 工具方法
        /// <summary>
        /// 创建POST方式的HTTP请求
        /// </summary>
        /// <returns></returns>
        private static HttpWebResponse CreatePostHttpResponse(string posturl, string postData, int timeout = 10000/* 10 seconds */)
        {
            // The timeout is passed through unchanged. The default of 10000 applies only when a
            // caller leaves it out, and UploadParkInOut always passes YgConfig's value.
            return HttpHelper.CreatePostHttpResponseJson(posturl, postData, timeout);
        }
        #endregion
    }
}
