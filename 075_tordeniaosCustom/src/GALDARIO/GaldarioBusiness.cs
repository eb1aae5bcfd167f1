/*
 * Reports vehicle entry and exit records by posting them as JSON to a server address read from
 * configuration, then turning the reply into a WSResult. Both methods follow the same sequence:
 * build the URL, serialize and log the request, and post it with a timeout from GaldarioConfig. If
 * the post throws, the method builds a failed result. The reply body is read and deserialized only
 * when the post succeeded. A reply that cannot be read or parsed is also replaced by a failed
 * result. The methods share no state between calls.
 */
using tordenia.os.Util;
using System;
using System.ServiceModel;

namespace tordenia.os.Custom.GALDARIO
{
    public class GaldarioBusiness : GaldarioService
    {
        /// <summary>
        /// 上传进场数据
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract]
        public WSResult CarIn(GaldarioParkInRequest request)
        {
            // A null result marks a successful post. The second try block relies on this to decide
            // whether a response exists to be read.
            WSResult result = null;
            System.Net.HttpWebResponse response = null;
            // Setting GALDARIO.Upload.IsnewType to "1" selects the subsystem path; any other
            // value, including a missing setting, selects the device path.
            var checkUrl = Config.Get("GALDARIO.Upload.IsnewType") == "1" ? Config.Get("GALDARIO.Server") + "/subsystem/capark/parkIn" : Config.Get("GALDARIO.Server") + "/device/capark/parkIn";
            Logger.GetRoot().Debug("params:\r\n" + checkUrl);

            var data = ObjectFactory.JsonSerializeWithFormat(request);
            Logger.GetRoot().Info(string.Format("postdata:{0}", data));

            try
            {
                response = HttpHelper.CreatePostHttpResponse(checkUrl, data, GaldarioConfig.UploadCarInTimeout, "application/json");
            }
            catch (System.Net.WebException ex)
            {
                Logger.GetRoot().Error("无法上报车辆进场记录", ex);
                result = new WSResult(false, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法上报车辆进场记录", ex);
                result = new WSResult(false, "无法上报车辆进场记录");
            }
            try
            {
                // When the post failed, response is still null, so this check stops the code from
                // reading a response that was never received.
                if (result == null)
                {
                    //获取第三方返回的信息
                    var recvjson = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Debug("返回数据：\r\n" + recvjson);
                    // If the body does not parse as a WSResult, the catch below replaces it with a
                    // failed result rather than letting the exception escape.
                    result = ObjectFactory.JsonDeserialize<WSResult>(recvjson);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上报车辆进场记录的结果", ex);
                result = new WSResult(false, "无法解析上报车辆进场记录的结果");
            }

            return result;
        }

        /// <summary>
        /// 上传出场数据
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract]
        public WSResult CarOut(GaldarioParkOutRequest request)
        {
            WSResult result = null;
            System.Net.HttpWebResponse response = null;
            // Uses the same flag test as CarIn, with parkOut in place of parkIn. For a server
            // value S and the flag set to "1", the URL is S/subsystem/capark/parkOut.
            var checkUrl = Config.Get("GALDARIO.Upload.IsnewType") == "1" ? Config.Get("GALDARIO.Server") + "/subsystem/capark/parkOut" : Config.Get("GALDARIO.Server") + "/device/capark/parkOut";
            Logger.GetRoot().Debug("params:\r\n" + checkUrl);

            var data = ObjectFactory.JsonSerializeWithFormat(request);
            Logger.GetRoot().Info(string.Format("postdata:{0}", data));

            try
            {
                // Exit uploads use their own timeout, UploadCarOutTimeout, which is separate from
                // the one used for entry.
                response = HttpHelper.CreatePostHttpResponse(checkUrl, data, GaldarioConfig.UploadCarOutTimeout, "application/json");
            }
            catch (System.Net.WebException ex)
            {
                Logger.GetRoot().Error("无法上报车辆出场记录数据", ex);
                result = new WSResult(false, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法上报车辆出场记录数据", ex);
                result = new WSResult(false, "无法上报车辆出场记录数据");
            }
            try
            {
                if (result == null)
                {
                    //获取第三方返回的信息
                    var recvjson = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Debug("返回数据：\r\n" + recvjson);

                    result = ObjectFactory.JsonDeserialize<WSResult>(recvjson);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上报车辆出场记录的结果", ex);
                result = new WSResult(false, "无法解析上报车辆出场记录的结果");
            }

            return result;
        }

    }
}
