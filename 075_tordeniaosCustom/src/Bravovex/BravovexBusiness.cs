/*
 * Sends records to a remote service over HTTP and reports each outcome as a ResResult. Login
 * obtains a security credential; each Upload method posts one record to its own sync endpoint
 * under BravovexConfig.Address. Every upload wraps the record with ToRequest, logs the URL and
 * body, and posts through BravovexUtil.CreatePostHttpResponse with the caller's appid and a
 * per-type timeout from BravovexConfig. ParseHttpResponse then turns the reply into the result.
 * Upload transport and parse failures are caught and returned as error code 1 instead of thrown.
 * Login records the user ID as the credential's AppID.
 */
using tordenia.os.Util;
using Newtonsoft.Json.Linq;
using System;

namespace tordenia.os.Custom.Bravovex
{
    /// <summary>
    /// 广州市公安局接口服务：服务处理逻辑
    /// </summary>
    public class BravovexBusiness : BravovexService
    {
        #region 应用程序接口
        /// <summary>
        /// 获取注册的账号密码凭证
        /// </summary>
        /// <param name="userId">注册账号</param>
        /// <param name="psw">账号密码</param>
        /// <returns>获取结果</returns>
        public ResResult Login(string userId, string psw)
        {
            // A null or empty user ID or password is rejected with code 1 before any network call
            // is made.
            if (string.IsNullOrEmpty(userId) || string.IsNullOrEmpty(psw))
            {
                return new ResResult(1, "用户名或密码无效");
            }

            ResResult result = null;
            // The password is hashed with SecurityUtil.Md5Hash before it goes into the body. Only
            // userId and the hash are sent, so the plain text never leaves this method.
            string psw_md5 = SecurityUtil.Md5Hash(psw);
            string url = HttpHelper.CombinePath(BravovexConfig.Address, "/viid/login");
            JObject obj = new JObject();
            obj["userId"] = userId;
            obj["password"] = psw_md5;
            try
            {
                Logger.GetRoot().Info(string.Format("准备获取安全凭证：{0}\r\n{1}", url, userId));
                // The login uses a fixed 10000 ms timeout, unlike the upload calls, which take
                // their timeouts from BravovexConfig.
                var response = HttpHelper.CreatePostHttpResponse(url, obj.ToString(Newtonsoft.Json.Formatting.None), 10000, "application/JSON");
                // A missing HTTP response returns null, not a ResResult, so callers must handle
                // null as well as a non-zero ErrCode.
                if (response == null)
                {
                    Logger.GetRoot().Error("无应答内容。");
                    return null;
                }
                string responseResult = HttpHelper.GetResponseString(response);
                Logger.GetRoot().Info("已获取安全凭证应答。");
                // The reply body is deserialized into BravovexSecurityCredential, and its ErrCode
                // and ErrMsg become the result. Only code 0 attaches the credential as Data2,
                // tagged with the user ID as AppID.
                BravovexSecurityCredential credential = ObjectFactory.JsonDeserialize<BravovexSecurityCredential>(responseResult);
                result = new ResResult(credential.ErrCode, credential.ErrMsg);
                if (credential.ErrCode == 0)
                {
                    credential.AppID = userId;
                    result.Data2 = credential;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed. If one occurs before result is assigned, as
                // in a failed request or deserialization, the method returns null.
                Logger.GetRoot().Error("获取安全凭证时出现错误。", ex);
            }
            return result;
        }

        /// <summary>
        /// 智感安防区数据上报
        /// </summary>
        /// <param name="model">智感安防区信息</param>
        /// <returns>操作结果</returns>
        public ResResult UploadSecurityZoneInfo(string appid, BravovexSecurityZoneInfo model)
        {
            // result doubles as a failure flag. It stays null only when the POST returned without
            // throwing, and only then does the parse step below run.
            ResResult result = null;
            string url = HttpHelper.CombinePath(BravovexConfig.Address, "/viid/data/sync/zgafq");
            // The model is sent as the only element of a dataList array; see ToRequest.
            string requestContent = ToRequest(model);
            Logger.GetRoot().Info(string.Format("智感安防区数据上报:{0}\r\n{1}", url, requestContent));
            string response = null;
            try
            {
                // appid is passed along with the URL, body and the zone-specific timeout. Any
                // exception here becomes code 1 with the exception message, and parsing is
                // skipped.
                response = BravovexUtil.CreatePostHttpResponse(appid, url, requestContent, BravovexConfig.UploadSecurityZoneInfoTimeout);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传智感安防区数据时出现错误", ex);
                result = new ResResult(1, ex.Message);
            }
            try
            {
                if (result == null)
                {
                    // A null response string is reported by ParseHttpResponse as code 1. Malformed
                    // JSON or a non-numeric code throws and is caught below, also as code 1.
                    result = ParseHttpResponse(response);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上传智感安防区数据的结果", ex);
                result = new ResResult(1, ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 门禁设备数据上报
        /// </summary>
        /// <param name="model">门禁设备信息</param>
        /// <returns>操作结果</returns>
        public ResResult UploadAcssDeviceInfo(string appid, BravovexAcssDeviceInfo model)
        {
            ResResult result = null;
            // Posts to /viid/data/sync/mj with UploadAcssDeviceInfoTimeout. The request, error and
            // parse handling match UploadSecurityZoneInfo.
            string url = HttpHelper.CombinePath(BravovexConfig.Address, "/viid/data/sync/mj");
            string requestContent = ToRequest(model);
            Logger.GetRoot().Info(string.Format("门禁设备数据上报:{0}\r\n{1}", url, requestContent));
            string response = null;
            try
            {
                response = BravovexUtil.CreatePostHttpResponse(appid, url, requestContent, BravovexConfig.UploadAcssDeviceInfoTimeout);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("门禁设备数据上报时出现错误", ex);
                result = new ResResult(1, ex.Message);
            }
            try
            {
                if (result == null)
                {
                    result = ParseHttpResponse(response);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析门禁设备数据上报的结果", ex);
                result = new ResResult(1, ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 门禁轨迹数据上报
        /// </summary>
        /// <param name="model">门禁轨迹记录</param>
        /// <returns>操作结果</returns>
        public ResResult UploadAcssIORecord(string appid, BravovexAcssIORecord model)
        {
            ResResult result = null;
            // Door trace records post to /viid/data/sync/mjgj with UploadAcssIORecordTimeout.
            string url = HttpHelper.CombinePath(BravovexConfig.Address, "/viid/data/sync/mjgj");
            string requestContent = ToRequest(model);
            Logger.GetRoot().Info(string.Format("门禁轨迹数据上报:{0}\r\n{1}", url, requestContent));
            string response = null;
            try
            {
                response = BravovexUtil.CreatePostHttpResponse(appid, url, requestContent, BravovexConfig.UploadAcssIORecordTimeout);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("门禁轨迹数据上报时出现错误", ex);
                result = new ResResult(1, ex.Message);
            }
            try
            {
                if (result == null)
                {
                    // Reached only when the POST returned without throwing, so one call never
                    // yields two error results.
                    result = ParseHttpResponse(response);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析门禁轨迹数据上报的结果", ex);
                result = new ResResult(1, ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 实有房屋上报
        /// </summary>
        /// <param name="model">房屋信息</param>
        /// <returns>操作结果</returns>
        public ResResult UploadHouseInfo(string appid, BravovexHouseInfo model)
        {
            ResResult result = null;
            // House records post to /viid/data/sync/syfw, timed by UploadHouseInfoTimeout.
            string url = HttpHelper.CombinePath(BravovexConfig.Address, "/viid/data/sync/syfw");
            string requestContent = ToRequest(model);
            Logger.GetRoot().Info(string.Format("实有房屋上报:{0}\r\n{1}", url, requestContent));
            string response = null;
            try
            {
                response = BravovexUtil.CreatePostHttpResponse(appid, url, requestContent, BravovexConfig.UploadHouseInfoTimeout);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("实有房屋上报时出现错误", ex);
                result = new ResResult(1, ex.Message);
            }
            try
            {
                if (result == null)
                {
                    result = ParseHttpResponse(response);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析实有房屋上报的结果", ex);
                result = new ResResult(1, ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 实有人口上报
        /// </summary>
        /// <param name="model">人口信息</param>
        /// <returns>操作结果</returns>
        public ResResult UploadPersonInfo(string appid, BravovexPersonInfo model)
        {
            ResResult result = null;
            // Person records post to /viid/data/sync/syrk, timed by UploadPersonInfoTimeout.
            string url = HttpHelper.CombinePath(BravovexConfig.Address, "/viid/data/sync/syrk");
            string requestContent = ToRequest(model);
            Logger.GetRoot().Info(string.Format("实有人口上报:{0}\r\n{1}", url, requestContent));
            string response = null;
            try
            {
                response = BravovexUtil.CreatePostHttpResponse(appid, url, requestContent, BravovexConfig.UploadPersonInfoTimeout);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("实有人口上报时出现错误", ex);
                result = new ResResult(1, ex.Message);
            }
            try
            {
                if (result == null)
                {
                    result = ParseHttpResponse(response);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析实有人口上报的结果", ex);
                result = new ResResult(1, ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 停车场档案上报
        /// </summary>
        /// <param name="model">停车场信息</param>
        /// <returns>操作结果</returns>
        public ResResult UploadParkingLotInfo(string appid, BravovexParkingLotInfo model)
        {
            ResResult result = null;
            // Parking lot records post to /viid/data/sync/tccda, timed by
            // UploadParkingLotInfoTimeout.
            string url = HttpHelper.CombinePath(BravovexConfig.Address, "/viid/data/sync/tccda");
            string requestContent = ToRequest(model);
            Logger.GetRoot().Info(string.Format("停车场档案上报:{0}\r\n{1}", url, requestContent));
            string response = null;
            try
            {
                response = BravovexUtil.CreatePostHttpResponse(appid, url, requestContent, BravovexConfig.UploadParkingLotInfoTimeout);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("停车场档案上报时出现错误", ex);
                result = new ResResult(1, ex.Message);
            }
            try
            {
                if (result == null)
                {
                    result = ParseHttpResponse(response);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析停车场档案上报的结果", ex);
                result = new ResResult(1, ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 停车场出入口/卡口档案上报
        /// </summary>
        /// <param name="model">停车场/卡口信息</param>
        /// <returns>操作结果</returns>
        public ResResult UploadParkGateInfo(string appid, BravovexParkGateInfo model)
        {
            ResResult result = null;
            // Entrance and checkpoint records post to /viid/data/sync/kk, timed by
            // UploadParkGateInfoTimeout.
            string url = HttpHelper.CombinePath(BravovexConfig.Address, "/viid/data/sync/kk");
            string requestContent = ToRequest(model);
            Logger.GetRoot().Info(string.Format("停车场出入口/卡口档案上报:{0}\r\n{1}", url, requestContent));
            string response = null;
            try
            {
                response = BravovexUtil.CreatePostHttpResponse(appid, url, requestContent, BravovexConfig.UploadParkGateInfoTimeout);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("停车场出入口/卡口档案上报时出现错误", ex);
                result = new ResResult(1, ex.Message);
            }
            try
            {
                if (result == null)
                {
                    result = ParseHttpResponse(response);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析停车场出入口/卡口档案上报的结果", ex);
                result = new ResResult(1, ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 车道档案上报
        /// </summary>
        /// <param name="model">车道信息</param>
        /// <returns>操作结果</returns>
        public ResResult UploadVehicleLaneInfo(string appid, BravovexVehicleLaneInfo model)
        {
            ResResult result = null;
            // Lane records post to /viid/data/sync/cd, timed by UploadVehicleLaneInfoTimeout.
            string url = HttpHelper.CombinePath(BravovexConfig.Address, "/viid/data/sync/cd");
            string requestContent = ToRequest(model);
            Logger.GetRoot().Info(string.Format("车道档案上报:{0}\r\n{1}", url, requestContent));
            string response = null;
            try
            {
                response = BravovexUtil.CreatePostHttpResponse(appid, url, requestContent, BravovexConfig.UploadVehicleLaneInfoTimeout);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("车道档案上报时出现错误", ex);
                result = new ResResult(1, ex.Message);
            }
            try
            {
                if (result == null)
                {
                    result = ParseHttpResponse(response);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析车道档案上报的结果", ex);
                result = new ResResult(1, ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 卡口车辆摄像机设备档案上报
        /// </summary>
        /// <param name="model">摄像机设备信息</param>
        /// <returns>操作结果</returns>
        public ResResult UploadVideoInfo(string appid, BravovexVideoInfo model)
        {
            ResResult result = null;
            // Camera device records post to /viid/data/sync/kkclsxj, timed by
            // UploadVideoInfoTimeout.
            string url = HttpHelper.CombinePath(BravovexConfig.Address, "/viid/data/sync/kkclsxj");
            string requestContent = ToRequest(model);
            Logger.GetRoot().Info(string.Format("卡口车辆摄像机设备档案上报:{0}\r\n{1}", url, requestContent));
            string response = null;
            try
            {
                response = BravovexUtil.CreatePostHttpResponse(appid, url, requestContent, BravovexConfig.UploadVideoInfoTimeout);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("卡口车辆摄像机设备档案上报时出现错误", ex);
                result = new ResResult(1, ex.Message);
            }
            try
            {
                if (result == null)
                {
                    result = ParseHttpResponse(response);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析卡口车辆摄像机设备档案上报的结果", ex);
                result = new ResResult(1, ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 机动车抓拍数据上报
        /// </summary>
        /// <param name="model">车辆信息</param>
        /// <returns>操作结果</returns>
        public ResResult UploadCarInOutData(string appid, BravovexCarInOutData model)
        {
            ResResult result = null;
            // Vehicle capture data posts to /viid/data/sync/jdczp. Its timeout comes from
            // UploadParkInOutTimeout.
            string url = HttpHelper.CombinePath(BravovexConfig.Address, "/viid/data/sync/jdczp");
            string requestContent = ToRequest(model);
            Logger.GetRoot().Info(string.Format("机动车抓拍数据上报:{0}\r\n{1}", url, requestContent));
            string response = null;
            try
            {
                response = BravovexUtil.CreatePostHttpResponse(appid, url, requestContent, BravovexConfig.UploadParkInOutTimeout);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("机动车抓拍数据上报时出现错误", ex);
                result = new ResResult(1, ex.Message);
            }
            try
            {
                if (result == null)
                {
                    result = ParseHttpResponse(response);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析机动车抓拍数据上报的结果", ex);
                result = new ResResult(1, ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 人脸摄像机设备档案上报
        /// </summary>
        /// <param name="model">摄像机设备信息</param>
        /// <returns>操作结果</returns>
        public ResResult UploadFaceDeviceInfo(string appid, BravovexFaceDeviceInfo model)
        {
            ResResult result = null;
            // Face camera device records post to /viid/data/sync/rlsxj, timed by
            // UploadFaceDeviceInfoTimeout.
            string url = HttpHelper.CombinePath(BravovexConfig.Address, "/viid/data/sync/rlsxj");
            string requestContent = ToRequest(model);
            Logger.GetRoot().Info(string.Format("人脸摄像机设备档案上报:{0}\r\n{1}", url, requestContent));
            string response = null;
            try
            {
                response = BravovexUtil.CreatePostHttpResponse(appid, url, requestContent, BravovexConfig.UploadFaceDeviceInfoTimeout);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("人脸摄像机设备档案上报时出现错误", ex);
                result = new ResResult(1, ex.Message);
            }
            try
            {
                if (result == null)
                {
                    result = ParseHttpResponse(response);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析人脸摄像机设备档案上报的结果", ex);
                result = new ResResult(1, ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 人脸抓拍数据上报
        /// </summary>
        /// <param name="model">人脸信息</param>
        /// <returns>操作结果</returns>
        public ResResult UploadFaceRecord(string appid, BravovexFaceRecord model)
        {
            ResResult result = null;
            // Face capture records post to /viid/data/sync/rlzp, timed by UploadFaceRecordTimeout.
            string url = HttpHelper.CombinePath(BravovexConfig.Address, "/viid/data/sync/rlzp");
            string requestContent = ToRequest(model);
            Logger.GetRoot().Info(string.Format("人脸抓拍数据上报:{0}\r\n{1}", url, requestContent));
            string response = null;
            try
            {
                response = BravovexUtil.CreatePostHttpResponse(appid, url, requestContent, BravovexConfig.UploadFaceRecordTimeout);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("人脸抓拍数据上报时出现错误", ex);
                result = new ResResult(1, ex.Message);
            }
            try
            {
                if (result == null)
                {
                    result = ParseHttpResponse(response);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析人脸抓拍数据上报的结果", ex);
                result = new ResResult(1, ex.Message);
            }
            return result;
        }
        #endregion
        #region 基础部分
        /// <summary>
        /// Turns the reply text into a ResResult. Null means the server gave no answer and yields
        /// code 1. A code of "0" means success, with the server message kept in ErrMsg; any other
        /// code is copied into ErrCode. It logs the raw body and each failure, and lets JSON and
        /// integer parsing exceptions propagate to the Upload methods, which map them to code 1.
        /// </summary>
        private ResResult ParseHttpResponse(string res)
        {
            // Success keeps the value a new ResResult starts with; only the code-0 branch sets it
            // to true.
            ResResult result = new ResResult();
            if (res != null)
            {
                Logger.GetRoot().Info("返回数据：\r\n" + res);
                var jObject = JObject.Parse(res);
                // The code is compared as text, so both a JSON number 0 and the string "0" count
                // as success, while "00" does not.
                if (jObject != null && jObject["code"] != null && jObject["code"].ToString() == "0")
                {
                    result.Success = true;
                    result.ErrMsg = jObject["message"].ToString();
                }
                else if (jObject != null && jObject["message"] != null)
                {
                    // Failure with a message: the code must parse as an int. For example, code
                    // 1001 with message x gives ErrCode 1001 and an ErrMsg of the fixed failure
                    // prefix followed by x.
                    result.ErrCode = int.Parse(jObject["code"].ToString());
                    result.ErrMsg = string.Format("推送失败：{0}", jObject["message"].ToString());
                    Logger.GetRoot().Warn(result.ErrMsg);
                }
                else
                {
                    // With no message, the code is still parsed into ErrCode, and a fixed
                    // unknown-reason text is logged as an error rather than a warning.
                    result.ErrCode = int.Parse(jObject["code"].ToString());
                    result.ErrMsg = string.Format("推送失败，原因未知");
                    Logger.GetRoot().Error(result.ErrMsg);
                }
            }
            else
            {
                // No response text is reported as code 1, the same code the callers use for
                // transport and parse exceptions, so ErrCode alone does not tell these cases
                // apart.
                result.ErrCode = 1;
                result.ErrMsg = "服务器未应答，推送失败";
                Logger.GetRoot().Error(result.ErrMsg);
            }
            return result;
        }

        /// <summary>
        /// Wraps one serialized record in the body shape the endpoints take: a record serialized as
        /// {"a":1} becomes {"dataList":[{"a":1}]}. The wrapper is built by string concatenation
        /// around ObjectFactory.JsonSerializeNoFormat, so each call sends exactly one record.
        /// </summary>
        private string ToRequest(ResultData req)
        {
            return "{\"dataList\":[" + ObjectFactory.JsonSerializeNoFormat(req) + "]}";
        }
        #endregion
    }

}
