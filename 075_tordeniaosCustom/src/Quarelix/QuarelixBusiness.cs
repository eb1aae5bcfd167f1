/*
 * Posts a vehicle entry/exit record to the configured address and turns each outcome into a
 * QuarelixWSResult. The record is serialized to formatted JSON and logged, then sent as a
 * form-urlencoded POST with the configured timeout. A send failure gives a fail result at once.
 * Otherwise the response body is read and parsed.
 */
using System;
using tordenia.os.Util;
using System.Net;

namespace tordenia.os.Custom.Quarelix
{
    public class QuarelixBusiness : QuarelixService
    {
        public QuarelixWSResult UploadParkInOut(QuarelixParkInOut parkInOut)
        {
            QuarelixWSResult wsResult = null;

            HttpWebResponse response = null;

            string address = QuarelixConfig.UploadParkInOutAddress;
            string paramString = ObjectFactory.JsonSerializeWithFormat<QuarelixParkInOut>(parkInOut);
            Logger.GetRoot().Info(string.Format("address:{0}\r\nparams:\r\n{1}", address, paramString));

            try
            {
                response = HttpHelper.CreatePostHttpResponse(address, paramString, QuarelixConfig.UploadParkInOutTimeout, "application/x-www-form-urlencoded", null, null, null, null);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("无法上报停车场出入场记录", ex);
                // A WebException keeps its own message in the result; any other exception gets a
                // fixed message.
                wsResult = new QuarelixWSResult { status = "fail", message = ex.Message };
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法上报停车场出入场记录", ex);
                wsResult = new QuarelixWSResult { status = "fail", message = "无法上报停车场出入场记录" };
            }

            try
            {
                // Runs only when the send step set no result, so the response is read only after a
                // request that did not throw.
                if (wsResult == null)
                {
                    string result = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Info("返回数据：\r\n" + result);
                    // Single quotes become double quotes before parsing, so a body such as
                    // {'status':'success'} deserializes. The swap hits every quote in the body,
                    // including any inside values.
                    result = result.Replace("'", "\"");
                    Logger.GetRoot().Debug("返回数据（单引号转双引号）：\r\n" + result);
                    wsResult = ObjectFactory.JsonDeserialize<QuarelixWSResult>(result);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上报停车场出入场记录的结果", ex);
                wsResult = new QuarelixWSResult { status = "fail", message = "无法解析上报停车场出入场记录的结果" };
            }

            return wsResult;
        }
    }
}
