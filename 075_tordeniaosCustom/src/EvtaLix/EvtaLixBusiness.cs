/*
 * Reports a park's real-time free and total spaces to a configured address and turns the reply
 * into a WSResult. The request is posted with an empty body, and the reply is parsed only if
 * posting raised no exception. Each failure path returns a WSResult with code "0" and a message
 * instead of throwing.
 */
using tordenia.os.Util;

namespace tordenia.os.Custom.EvtaLix
{
    public class EvtaLixBusiness : EvtaLixService
    {
        public WSResult UploadRealtimeSurplusCar(string parkId,int available,int total)
        {
            WSResult wsr = null;
            System.Net.HttpWebResponse response = null;

            var url = Config.Get("evtalix.upload.realtimeSpaces.address");
            // Example: parkId P1, total 100 and available 20 give
            // address?parkId=P1&total=100&Surplus=20, with the values inserted as given.
            url = string.Format("{0}?parkId={1}&total={2}&Surplus={3}", url, parkId,total,available);
            Logger.GetRoot().Debug("params:\r\n" + url);

            try
            {
                response = HttpHelper.CreatePostHttpResponse(url, string.Empty, EvtaLixConfig.UploadRealtimeCarNumTimeout, "application/x-www-form-urlencoded");
            }
            catch (System.Net.WebException ex)
            {
                Logger.GetRoot().Error("无法上报停车场实时剩余车位", ex);
                wsr = new WSResult("0", ex.Message);
            }
            catch (System.Exception ex)
            {
                Logger.GetRoot().Error("无法上报停车场实时剩余车位", ex);
                wsr = new WSResult("0", "无法上报停车场实时剩余车位");
            }

            try
            {
                // wsr is still null only when the post succeeded, so it serves as the success flag
                // for parsing.
                if (wsr == null)
                {
                    var responseStr = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Debug("返回数据：\r\n" + responseStr);

                    // The reply may quote its JSON with single quotes, which must become double
                    // quotes before deserializing.
                    responseStr = responseStr.Replace("'", "\"");//JSON 对象的键值对需要用双引号引起来，不能用单引号！
                    Logger.GetRoot().Debug("返回数据（单引号转双引号）：\r\n" + responseStr);

                    wsr = ObjectFactory.JsonDeserialize<WSResult>(responseStr);
                }
            }
            catch (System.Exception ex)
            {
                Logger.GetRoot().Error("无法解析上报停车场实时剩余车位的结果", ex);
                wsr = new WSResult("0", "无法解析上报停车场实时剩余车位的结果");
            }


            return wsr;
        }
    }
}
