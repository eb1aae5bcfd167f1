/*
 * Each upload turns its model into compact JSON and passes it to Post with the endpoint name, its
 * own timeout setting and a label for the log lines. Post joins JyConfig.UploadHostAddress with
 * the method name, logs the request and the reply, and deserializes the reply into JyResponse.
 * Post never throws: a missing reply, a null parse result and any exception all come back as a
 * JyResponse carrying JyConfig.FAIL and a message.
 */
using System;
using System.Net;
using tordenia.os.Util;

namespace tordenia.os.Custom.Jy
{
    /// <summary>
    /// 停车场平台上报：车位数、车辆入场、车辆出场（JSON POST 到 jy.upload.host.address 下的接口）
    /// </summary>
    public class JyBusiness : JyService
    {
        /// <summary>
        /// 上报车位数
        /// </summary>
        public JyResponse UpdateParkingCount(JyParkingCountModel request)
        {
            return Post("updateParkingCount", ObjectFactory.JsonSerializeNoFormat(request), JyConfig.UploadParkingCountTimeout, "车位数");
        }

        /// <summary>
        /// 上报车辆入场
        /// </summary>
        public JyResponse UploadVehicleIn(JyVehicleInModel request)
        {
            return Post("uploadVehicleIn", ObjectFactory.JsonSerializeNoFormat(request), JyConfig.UploadVehicleInTimeout, "车辆入场");
        }

        /// <summary>
        /// 上报车辆出场
        /// </summary>
        public JyResponse UploadVehicleOut(JyVehicleOutModel request)
        {
            return Post("uploadVehicleOut", ObjectFactory.JsonSerializeNoFormat(request), JyConfig.UploadVehicleOutTimeout, "车辆出场");
        }

        private JyResponse Post(string method, string data, int timeout, string desc)
        {
            try
            {
                // For example, UploadVehicleIn posts to the host address combined with
                // "uploadVehicleIn".
                string url = HttpHelper.CombinePath(JyConfig.UploadHostAddress, method);
                Logger.GetRoot().Info(string.Format("上报{0}，url:{1}, data:\r\n{2}", desc, url, data));
                using (HttpWebResponse httpRes = HttpHelper.CreatePostHttpResponseJson(url, data, timeout))
                {
                    // A null response means no reply was obtained, and it is reported without
                    // reading a body.
                    if (httpRes == null)
                    {
                        return new JyResponse(JyConfig.FAIL, "服务器未应答");
                    }
                    string body = HttpHelper.GetResponseString(httpRes);
                    Logger.GetRoot().Info(string.Format("上报{0}返回数据：\r\n{1}", desc, body));
                    JyResponse res = ObjectFactory.JsonDeserializeWithFormat<JyResponse>(body);
                    // Deserializing an empty body can give null, which is turned into FAIL with
                    // its own message.
                    return res ?? new JyResponse(JyConfig.FAIL, "应答为空");
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上报{0}时出现错误", desc), ex);
                return new JyResponse(JyConfig.FAIL, ex.Message);
            }
        }
    }
}
