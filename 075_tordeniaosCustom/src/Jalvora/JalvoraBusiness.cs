/*
 * Pushes parking events, monthly-card payments and device status to remote HTTP endpoints as JSON
 * and turns each reply into a ResResult. Every upload method follows the same two stages: it
 * builds a JSON body, logs URL and body, and posts it with a per-endpoint address and timeout from
 * JalvoraConfig, turning any exception while posting into ResResult(1, message). Only when posting
 * did not fail is the reply read and classified: code "200" is success, a reply with a msg is also
 * marked success with the msg kept as ErrMsg under a "not resent" message, and anything else,
 * including no reply, gets ErrCode 1. The PR methods post through a helper that adds a Basic
 * Authorization header.
 */
using tordenia.os.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net;

namespace tordenia.os.Custom.Jalvora
{
    /// <summary>
    /// The upload methods shown here keep no fields of their own; each call builds, sends and
    /// classifies one request.
    /// </summary>
    public class JalvoraBusiness : JalvoraService
    {
        #region API   
        /// <summary>
        /// 4.1停车数据实时推送接口
        /// </summary>
        /// <param name="carNum"></param>
        /// <param name="carParkId"></param>
        /// <param name="startTime"></param>
        /// <returns></returns>
        public ResResult UploadParkIn(string carNum, string carParkId, DateTime startTime)
        {
            // Stays null unless posting throws; the second stage uses this to know whether a reply
            // should be read.
            ResResult response = null;
            HttpWebResponse httpResponse = null;

            string url = JalvoraConfig.UploadParkInAddress;
            // The entry body holds exactly three fields: carNum, carParkId and startTime.
            JObject data = new JObject();
            data["carNum"] = carNum;
            data["carParkId"] = carParkId;
            // The start time is turned into text by DateUtil before it goes into the body.
            data["startTime"] = DateUtil.Format(startTime);
            // The full request is logged before sending, so the log holds it even when the post
            // fails.
            Logger.GetRoot().Info(string.Format("发送数据:{0}\r\n{1}", url, data.ToString(Formatting.None)));
            try
            {
                // Exceptions from posting are caught by two handlers that do the same thing: log
                // the error and set error code 1 with the exception message.
                httpResponse = CreatePostHttpResponse(url, data, JalvoraConfig.UploadParkInTimeout);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("车辆入场实时推送时出现错误", ex);
                response = new ResResult(1, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("车辆入场实时推送时出现错误", ex);
                response = new ResResult(1, ex.Message);
            }
            // A separate try, so that a failure while reading or parsing the reply is reported as
            // its own error and not as a posting error.
            try
            {
                if (response == null)
                {
                    response = new ResResult();
                    // A null response here means the helper returned without a reply and without
                    // throwing.
                    if (httpResponse != null)
                    {
                        // The reply is read as a string and logged in full before parsing, so an
                        // unparsable reply still shows in the log.
                        string responseString = HttpHelper.GetResponseString(httpResponse);
                        Logger.GetRoot().Info("返回数据：\r\n" + responseString);
                        // JObject.Parse throws on a body that is not a JSON object, such as plain
                        // text or an array; that lands in the catch below and yields ErrCode 1.
                        JObject responseData = JObject.Parse(responseString);
                        // The code is compared as text, so both a numeric 200 and the string "200"
                        // count as success.
                        if (responseData != null && responseData["code"] != null && responseData["code"].ToString() == "200")
                        {
                            response.Success = true;
                        }
                        else if (responseData != null && responseData["msg"] != null)
                        {
                            // A non-200 reply that carries msg still sets Success, matching the
                            // message that the record is not resent; the server's msg is kept in
                            // ErrMsg and logged as a warning, not as an error.
                            response.Success = true;
                            response.ErrMsg = string.Format("推送失败，不再续传：{0}", responseData["msg"].ToString());
                            Logger.GetRoot().Warn(response.ErrMsg);
                        }
                        else
                        {
                            // Neither code 200 nor msg present: reported as a failure with ErrCode
                            // 1.
                            response.ErrCode = 1;
                            response.ErrMsg = string.Format("推送失败，原因未知");
                            Logger.GetRoot().Error(response.ErrMsg);
                        }
                    }
                    else
                    {
                        // No reply object at all is also a failure with ErrCode 1.
                        response.ErrCode = 1;
                        response.ErrMsg = "服务器未应答，推送失败";
                        Logger.GetRoot().Error(response.ErrMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors while reading or parsing the reply replace any partial result with
                // ErrCode 1 and the exception message.
                Logger.GetRoot().Error("无法解析车辆入场实时推送的结果", ex);
                response = new ResResult(1, ex.Message);
            }
            return response;
        }
        /// <summary>
        /// 车辆出场实时推送接口
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="should"></param>
        /// <param name="employeeId"></param>
        /// <returns></returns>
        public ResResult UploadParkInOut(string orderId, decimal should, string employeeId)
        {
            // Same two-stage send and reply classification as UploadParkIn, for a vehicle leaving
            // the lot.
            ResResult response = null;
            HttpWebResponse httpResponse = null;

            string url = JalvoraConfig.UploadParkInOutAddress;
            // The exit body holds exactly orderId, should and employeeId.
            JObject data = new JObject();
            data["orderId"] = orderId;
            // The amount goes into the body as a string from decimal.ToString, which keeps the
            // scale and follows the current culture: 12.50m is sent as "12.50" under a culture
            // that uses a dot.
            data["should"] = should.ToString();
            data["employeeId"] = employeeId;
            Logger.GetRoot().Info(string.Format("发送数据:{0}\r\n{1}", url, data.ToString(Formatting.None)));
            try
            {
                // Uses its own address and timeout from JalvoraConfig; no Authorization header is
                // added.
                httpResponse = CreatePostHttpResponse(url, data, JalvoraConfig.UploadParkInOutTimeout);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("车辆出场实时推送时出现错误", ex);
                response = new ResResult(1, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("车辆出场实时推送时出现错误", ex);
                response = new ResResult(1, ex.Message);
            }
            try
            {
                if (response == null)
                {
                    response = new ResResult();
                    if (httpResponse != null)
                    {
                        string responseString = HttpHelper.GetResponseString(httpResponse);
                        Logger.GetRoot().Info("返回数据：\r\n" + responseString);
                        JObject responseData = JObject.Parse(responseString);
                        // Success rules match UploadParkIn: code 200 or any msg sets Success.
                        if (responseData != null && responseData["code"] != null && responseData["code"].ToString() == "200")
                        {
                            response.Success = true;
                        }
                        else if (responseData != null && responseData["msg"] != null)
                        {
                            response.Success = true;
                            response.ErrMsg = string.Format("推送失败，不再续传：{0}", responseData["msg"].ToString());
                            Logger.GetRoot().Warn(response.ErrMsg);
                        }
                        else
                        {
                            response.ErrCode = 1;
                            response.ErrMsg = string.Format("推送失败，原因未知");
                            Logger.GetRoot().Error(response.ErrMsg);
                        }
                    }
                    else
                    {
                        // No reply gives ErrCode 1.
                        response.ErrCode = 1;
                        response.ErrMsg = "服务器未应答，推送失败";
                        Logger.GetRoot().Error(response.ErrMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure reading or parsing the reply replaces the result with ErrCode 1.
                Logger.GetRoot().Error("无法解析车辆出场实时推送的结果", ex);
                response = new ResResult(1, ex.Message);
            }
            return response;
        }
        /// <summary>
        /// 4.3月卡缴费记录推送接口
        /// </summary>
        /// <param name="mCardCharge"></param>
        /// <returns></returns>
        public ResResult UploadMCardCharge(JalvoraMCardChargeModel mCardCharge)
        {
            ResResult response = null;
            HttpWebResponse httpResponse = null;

            string url = JalvoraConfig.UploadMCardChargeAddress;
            // The whole charge model becomes the body through Json.NET's JObject.FromObject, so
            // the field names and values come from the model's properties as Json.NET maps them.
            JObject data = JObject.FromObject(mCardCharge);
            Logger.GetRoot().Info(string.Format("发送数据:{0}\r\n{1}", url, data.ToString(Formatting.None)));
            try
            {
                // Posted without an Authorization header, like the two real-time pushes above.
                httpResponse = CreatePostHttpResponse(url, data, JalvoraConfig.UploadMCardChargeTimeout);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("上传月卡缴费记录时出现错误", ex);
                response = new ResResult(1, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传月卡缴费记录时出现错误", ex);
                response = new ResResult(1, ex.Message);
            }
            try
            {
                if (response == null)
                {
                    // A fresh result starts the reply stage; the branches below set its flags.
                    response = new ResResult();
                    if (httpResponse != null)
                    {
                        string responseString = HttpHelper.GetResponseString(httpResponse);
                        Logger.GetRoot().Info("返回数据：\r\n" + responseString);
                        JObject responseData = JObject.Parse(responseString);
                        // Reply classification is identical to the other uploads.
                        if (responseData != null && responseData["code"] != null && responseData["code"].ToString() == "200")
                        {
                            response.Success = true;
                        }
                        else if (responseData != null && responseData["msg"] != null)
                        {
                            response.Success = true;
                            response.ErrMsg = string.Format("推送失败，不再续传：{0}", responseData["msg"].ToString());
                            Logger.GetRoot().Warn(response.ErrMsg);
                        }
                        else
                        {
                            response.ErrCode = 1;
                            response.ErrMsg = string.Format("推送失败，原因未知");
                            Logger.GetRoot().Error(response.ErrMsg);
                        }
                    }
                    else
                    {
                        response.ErrCode = 1;
                        response.ErrMsg = "服务器未应答，推送失败";
                        Logger.GetRoot().Error(response.ErrMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                // Reply read or parse errors become ErrCode 1 with the exception message.
                Logger.GetRoot().Error("无法解析上传月卡缴费记录的结果", ex);
                response = new ResResult(1, ex.Message);
            }
            return response;
        }
        /// <summary>
        /// 4.4中心-停车场入场数据上传
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResResult UploadParkInToPR(ParkInToPRModel model)
        {
            ResResult response = null;
            HttpWebResponse httpResponse = null;

            string url = JalvoraConfig.UploadParkInToPRAddress;
            // The body is the serialized model, as in UploadMCardCharge.
            JObject data = JObject.FromObject(model);
            Logger.GetRoot().Info(string.Format("发送数据:{0}\r\n{1}", url, data.ToString(Formatting.None)));
            try
            {
                // The ToPR helper attaches the Basic Authorization header, which the plain helper
                // does not.
                httpResponse = CreatePostHttpResponseToPR(url, data, JalvoraConfig.UploadParkInToPRTimeout);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("上传入场信息时出现错误", ex);
                response = new ResResult(1, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传入场信息时出现错误", ex);
                response = new ResResult(1, ex.Message);
            }
            try
            {
                if (response == null)
                {
                    response = new ResResult();
                    if (httpResponse != null)
                    {
                        // Read and logged in full before parsing, as in the other uploads.
                        string responseString = HttpHelper.GetResponseString(httpResponse);
                        Logger.GetRoot().Info("返回数据：\r\n" + responseString);
                        JObject responseData = JObject.Parse(responseString);
                        if (responseData != null && responseData["code"] != null && responseData["code"].ToString() == "200")
                        {
                            response.Success = true;
                        }
                        else if (responseData != null && responseData["msg"] != null)
                        {
                            // A msg without code 200 again counts as Success, so a rejected entry
                            // record is not reported as a failure.
                            response.Success = true;
                            response.ErrMsg = string.Format("推送失败，不再续传：{0}", responseData["msg"].ToString());
                            Logger.GetRoot().Warn(response.ErrMsg);
                        }
                        else
                        {
                            response.ErrCode = 1;
                            response.ErrMsg = string.Format("推送失败，原因未知");
                            Logger.GetRoot().Error(response.ErrMsg);
                        }
                    }
                    else
                    {
                        response.ErrCode = 1;
                        response.ErrMsg = "服务器未应答，推送失败";
                        Logger.GetRoot().Error(response.ErrMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上传入场信息的结果", ex);
                response = new ResResult(1, ex.Message);
            }
            return response;
        }
        /// <summary>
        /// 4.4中心-停车场出场数据上传
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResResult UploadParkOutToPR(ParkOutToPRModel model)
        {
            ResResult response = null;
            HttpWebResponse httpResponse = null;

            string url = JalvoraConfig.UploadParkOutToPRAddress;
            JObject data = JObject.FromObject(model);
            Logger.GetRoot().Info(string.Format("发送数据:{0}\r\n{1}", url, data.ToString(Formatting.None)));
            try
            {
                // Exit data uses the same authorized helper with its own address and timeout.
                httpResponse = CreatePostHttpResponseToPR(url, data, JalvoraConfig.UploadParkOutToPRTimeout);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("上传出场信息时出现错误", ex);
                response = new ResResult(1, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传出场信息时出现错误", ex);
                response = new ResResult(1, ex.Message);
            }
            try
            {
                if (response == null)
                {
                    response = new ResResult();
                    if (httpResponse != null)
                    {
                        string responseString = HttpHelper.GetResponseString(httpResponse);
                        Logger.GetRoot().Info("返回数据：\r\n" + responseString);
                        // A reply that is not a JSON object throws here and ends as ErrCode 1 in
                        // the catch below.
                        JObject responseData = JObject.Parse(responseString);
                        if (responseData != null && responseData["code"] != null && responseData["code"].ToString() == "200")
                        {
                            response.Success = true;
                        }
                        else if (responseData != null && responseData["msg"] != null)
                        {
                            response.Success = true;
                            response.ErrMsg = string.Format("推送失败，不再续传：{0}", responseData["msg"].ToString());
                            Logger.GetRoot().Warn(response.ErrMsg);
                        }
                        else
                        {
                            response.ErrCode = 1;
                            response.ErrMsg = string.Format("推送失败，原因未知");
                            Logger.GetRoot().Error(response.ErrMsg);
                        }
                    }
                    else
                    {
                        // No reply gives ErrCode 1.
                        response.ErrCode = 1;
                        response.ErrMsg = "服务器未应答，推送失败";
                        Logger.GetRoot().Error(response.ErrMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上传出场信息的结果", ex);
                response = new ResResult(1, ex.Message);
            }
            return response;
        }
        /// <summary>
        /// 4.5设备在线状态上传
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResResult UploadDeviceInfoToPR(DeviceInfoToPRModel model)
        {
            ResResult response = null;
            HttpWebResponse httpResponse = null;

            string url = JalvoraConfig.UploadDeviceInfoToPRAddress;
            JObject data = JObject.FromObject(model);
            Logger.GetRoot().Info(string.Format("发送数据:{0}\r\n{1}", url, data.ToString(Formatting.None)));
            try
            {
                // Device status also goes through the authorized helper.
                httpResponse = CreatePostHttpResponseToPR(url, data, JalvoraConfig.UploadDeviceInfoToPRTimeout);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("上传设备信息时出现错误", ex);
                response = new ResResult(1, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传设备信息时出现错误", ex);
                response = new ResResult(1, ex.Message);
            }
            try
            {
                if (response == null)
                {
                    response = new ResResult();
                    if (httpResponse != null)
                    {
                        string responseString = HttpHelper.GetResponseString(httpResponse);
                        Logger.GetRoot().Info("返回数据：\r\n" + responseString);
                        // Parse failures fall through to the catch below with ErrCode 1.
                        JObject responseData = JObject.Parse(responseString);
                        if (responseData != null && responseData["code"] != null && responseData["code"].ToString() == "200")
                        {
                            response.Success = true;
                        }
                        else if (responseData != null && responseData["msg"] != null)
                        {
                            // Same rule as the other uploads: a msg without code 200 is kept as a
                            // warning and marked as Success.
                            response.Success = true;
                            response.ErrMsg = string.Format("推送失败，不再续传：{0}", responseData["msg"].ToString());
                            Logger.GetRoot().Warn(response.ErrMsg);
                        }
                        else
                        {
                            response.ErrCode = 1;
                            response.ErrMsg = string.Format("推送失败，原因未知");
                            Logger.GetRoot().Error(response.ErrMsg);
                        }
                    }
                    else
                    {
                        response.ErrCode = 1;
                        response.ErrMsg = "服务器未应答，推送失败";
                        Logger.GetRoot().Error(response.ErrMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                // Reply read or parse errors become ErrCode 1.
                Logger.GetRoot().Error("无法解析上传设备信息的结果", ex);
                response = new ResResult(1, ex.Message);
            }
            return response;
        }
        #endregion
        #region Util

        /// <summary>  
        /// 创建POST方式的HTTP请求  
        /// </summary>  
        /// <param name="posturl">请求的URL</param>  
        /// <param name="postData">POST的JSON数据</param>  
        /// <param name="timeout">请求的超时时间</param>  
        /// <returns></returns> 
        static HttpWebResponse CreatePostHttpResponse(string posturl, JObject postData, int timeout = 10000)
        {
            // Sends the body as compact single-line JSON with content type application/json,
            // leaving the four null arguments unset. The 10000 default applies only when a caller
            // omits the timeout, which none of the methods here do.
            return HttpHelper.CreatePostHttpResponse(posturl, postData.ToString(Formatting.None), timeout, "application/json", null, null, null, null);
        }
        /// <returns></returns> 
        static HttpWebResponse CreatePostHttpResponseToPR(string posturl, JObject postData, int timeout = 10000)
        {
            // A fresh header collection is built on each call, so headers never carry over between
            // requests; the Authorization value is a fixed Basic credential.
            WebHeaderCollection headers = new WebHeaderCollection();
            headers.Add("Authorization", "Basic <BASE64_CREDENTIALS>");
            // Apart from the headers argument, this call matches the one in
            // CreatePostHttpResponse.
            return HttpHelper.CreatePostHttpResponse(posturl, postData.ToString(Formatting.None), timeout, "application/json", null, null, headers, null);
        }
        #endregion
    }
}
