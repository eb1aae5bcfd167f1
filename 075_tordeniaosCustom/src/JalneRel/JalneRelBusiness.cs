/*
 * Pushes parking-lane events to the JalneRel platform as JSON POSTs: NoticeCarInOut reports a
 * vehicle entering or leaving, and NoticeGateState reports a change in a barrier's limit state.
 * Each public method first validates its input field by field and returns a ResResult with code 1
 * on the first failure. It then serialises the object, posts it through the private
 * CreatePostHttpResponse helper with a timeout from JalneRelConfig, and turns the reply into a
 * ResResult. Sending and parsing sit in separate try blocks, and a non-null result after the first
 * block is what makes a send failure skip parsing.
 */
using System;
using System.Net;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;
using System.Globalization;

namespace tordenia.os.Custom.JalneRel
{
    /// <summary>
    /// 协同端的业务处理
    /// </summary>
    public class JalneRelBusiness : JalneRelService
    {
        /// <summary>
        /// 通知车辆进出场
        /// </summary>
        /// <param name="parkInOutInfo">进出场信息</param>
        /// <returns>通知是否成功</returns>
        public ResResult NoticeCarInOut(ParkInOutInfo parkInOutInfo)
        {
            // Only the out target for TryParseExact below; the parsed value is never read, the
            // check just rejects strings that do not match the format.
            var tmpTime = DateTime.MinValue;
            // Checks run in a fixed order and the first failing one decides the message, so an
            // object missing both DeviceID and PlateNo is reported as missing the device ID.
            if (parkInOutInfo == null)
            {
                return new ResResult(1, "参数为空");
            }
            else if (string.IsNullOrEmpty(parkInOutInfo.ServiceKey))
            {
                return new ResResult(1, "请求密钥为空");
            }
            else if (string.IsNullOrEmpty(parkInOutInfo.DeviceID))
            {
                return new ResResult(1, "设备ID为空");
            }
            else if (string.IsNullOrEmpty(parkInOutInfo.ControllerNo))
            {
                return new ResResult(1, "车道编号为空");
            }
            else if (string.IsNullOrEmpty(parkInOutInfo.FullName))
            {
                return new ResResult(1, "车道名称为空");
            }
            else if (string.IsNullOrEmpty(parkInOutInfo.InOut))
            {
                return new ResResult(1, "进出场类型为空");
            }
            else if (parkInOutInfo.InOut != "0" && parkInOutInfo.InOut != "1")
            {
                // InOut is a string code and only the exact strings "0" and "1" pass; anything
                // else, such as "2" or " 1", ends here.
                return new ResResult(1, "进出场类型无效");
            }
            else if (string.IsNullOrEmpty(parkInOutInfo.PlateNo))
            {
                return new ResResult(1, "车牌号为空");
            }
            else if (string.IsNullOrEmpty(parkInOutInfo.PlateColor))
            {
                return new ResResult(1, "车牌颜色为空");
            }
            else if (string.IsNullOrEmpty(parkInOutInfo.Time))
            {
                return new ResResult(1, "发生时间为空");
            }
            else if (!DateTime.TryParseExact(parkInOutInfo.Time, "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.CurrentCulture, DateTimeStyles.None, out tmpTime))
            {
                // Reached when Time is set but does not match yyyy-MM-dd HH:mm:ss.fff exactly; for
                // example, a value without the three millisecond digits fails.
                return new ResResult(1, "发生时间的日期格式非法");
            }
            else if (string.IsNullOrEmpty(parkInOutInfo.Image))
            {
                return new ResResult(1, "车辆图片为空");
            }

            // Stays null while the send succeeds; the catch blocks below set it, and that non-null
            // value makes the parsing block skip its work.
            ResResult result = null;
            var response = (HttpWebResponse)null;

            // The target URL is read from configuration on every call, and no default is supplied
            // here.
            var callUrl = Config.Get("jalnerel.notice.carInOut.address");
            // The whole input object, including ServiceKey and Image, is serialised unformatted
            // and becomes the request body.
            var postData = ObjectFactory.JsonSerializeNoFormat<ParkInOutInfo>(parkInOutInfo);

            Logger.GetRoot().Info(string.Format("url: {0}, data:\r\n{1}", callUrl, postData));

            try
            {
                // Any exception from the send is logged and turned into code 1 carrying the
                // exception message; the two catches differ only in the exception type.
                response = CreatePostHttpResponse(callUrl, postData, JalneRelConfig.NoticeCarInOutTimeout);
            }
            catch (WebException webex)
            {
                Logger.GetRoot().Error("通知车牌识别结果时出现错误", webex);
                result = new ResResult(1, webex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("通知车牌识别结果时出现错误", ex);
                result = new ResResult(1, ex.Message);
            }

            try
            {
                if (result == null)
                {
                    // A fresh result for the reply path; Success is set to true only when the
                    // reply's code is "0".
                    result = new ResResult();

                    // A null response without an exception yields the "server did not answer"
                    // message instead of a parse attempt.
                    if (response != null)
                    {
                        var content = HttpHelper.GetResponseString(response);
                        Logger.GetRoot().Info("返回数据：\r\n" + content);
                        // JObject.Parse throws when the body is not a JSON object, and the outer
                        // catch turns that into code 1 with the parser's message.
                        var json = JObject.Parse(content);
                        // Success needs a top-level code whose text is exactly "0"; a numeric 0
                        // also matches because its ToString is "0". The reply's data token is then
                        // passed back unchanged.
                        if (json != null && json["code"] != null && json["code"].ToString() == "0")
                        {
                            result.Success = true;
                            result.Data = json["data"];
                        }
                        else
                        {
                            // Any other reply takes msg as the error text; if the body has no msg
                            // key, ToString on the null token throws and the outer catch replaces
                            // the result with code 1.
                            result.ErrMsg = json["msg"].ToString();
                            Logger.GetRoot().Error(string.Format("推送失败：{0}", result.ErrMsg));
                        }
                    }
                    else
                    {
                        result.ErrMsg = "服务器未应答，推送失败";
                        Logger.GetRoot().Error(result.ErrMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析通知车牌识别结果的结果", ex);
                result = new ResResult(1, ex.Message);
            }

            return result;
        }

        /// <summary>
        /// 通知闸杆状态
        /// </summary>
        /// <param name="gateState">闸杆状态</param>
        /// <returns>通知是否成功</returns>
        public ResResult NoticeGateState(GateState gateState)
        {
            // Out target only, as in NoticeCarInOut.
            var tmpTime = DateTime.MinValue;
            // Same ordered validation as NoticeCarInOut, but without the plate number, plate
            // colour or image checks; GateLimitState is checked last instead.
            if (gateState == null)
            {
                return new ResResult(1, "参数为空");
            }
            else if (string.IsNullOrEmpty(gateState.ServiceKey))
            {
                return new ResResult(1, "请求密钥为空");
            }
            else if (string.IsNullOrEmpty(gateState.DeviceID))
            {
                return new ResResult(1, "设备ID为空");
            }
            else if (string.IsNullOrEmpty(gateState.ControllerNo))
            {
                return new ResResult(1, "车道编号为空");
            }
            else if (string.IsNullOrEmpty(gateState.FullName))
            {
                return new ResResult(1, "车道名称为空");
            }
            else if (string.IsNullOrEmpty(gateState.InOut))
            {
                return new ResResult(1, "进出场类型为空");
            }
            else if (gateState.InOut != "0" && gateState.InOut != "1")
            {
                return new ResResult(1, "进出场类型无效");
            }
            else if (string.IsNullOrEmpty(gateState.Time))
            {
                return new ResResult(1, "发生时间为空");
            }
            else if (!DateTime.TryParseExact(gateState.Time, "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.CurrentCulture, DateTimeStyles.None, out tmpTime))
            {
                return new ResResult(1, "发生时间的日期格式非法");
            }
            else if (string.IsNullOrEmpty(gateState.GateLimitState))
            {
                return new ResResult(1, "闸杆的限位状态值为空");
            }
            else if (gateState.GateLimitState != "0" && gateState.GateLimitState != "1")
            {
                // GateLimitState follows the same rule as InOut: only "0" or "1" is accepted.
                return new ResResult(1, "闸杆的限位状态值无效");
            }

            ResResult result = null;
            var response = (HttpWebResponse)null;

            var callUrl = Config.Get("jalnerel.notice.gateState.address");
            var postData = ObjectFactory.JsonSerializeNoFormat<GateState>(gateState);

            Logger.GetRoot().Info(string.Format("url: {0}, data:\r\n{1}", callUrl, postData));

            try
            {
                // Uses its own configured timeout, UploadGateStateTimeout, not the one for car
                // in/out notices.
                response = CreatePostHttpResponse(callUrl, postData, JalneRelConfig.UploadGateStateTimeout);
            }
            catch (WebException webex)
            {
                Logger.GetRoot().Error("通知闸杆状态变化时出现错误", webex);
                result = new ResResult(1, webex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("通知闸杆状态变化时出现错误", ex);
                result = new ResResult(1, ex.Message);
            }

            try
            {
                // Reply handling matches NoticeCarInOut: code "0" means success with data copied,
                // and otherwise msg becomes the error.
                if (result == null)
                {
                    result = new ResResult();

                    if (response != null)
                    {
                        var content = HttpHelper.GetResponseString(response);
                        Logger.GetRoot().Info("返回数据：\r\n" + content);
                        var json = JObject.Parse(content);
                        if (json != null && json["code"] != null && json["code"].ToString() == "0")
                        {
                            result.Success = true;
                            result.Data = json["data"];
                        }
                        else
                        {
                            result.ErrMsg = json["msg"].ToString();
                            Logger.GetRoot().Error(string.Format("推送失败：{0}", result.ErrMsg));
                        }
                    }
                    else
                    {
                        result.ErrMsg = "服务器未应答，推送失败";
                        Logger.GetRoot().Error(result.ErrMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析通知闸杆状态变化的结果", ex);
                result = new ResResult(1, ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Shared send helper for both notices; the 10000 default applies only when a caller omits
        /// the timeout, and both callers here pass a configured value. The remaining HttpHelper
        /// arguments are passed as null.
        /// </summary>
        private static HttpWebResponse CreatePostHttpResponse(string posturl, string postData, int timeout = 10000)
        {
            var headers = new WebHeaderCollection();
            // Every JalneRel post carries this custom header and is sent as application/json.
            headers.Add("X-Requested-With", "Tordenia");
            return HttpHelper.CreatePostHttpResponse(posturl, postData, timeout, "application/json", null, null, headers, null);
        }
    }
}
