/*
 * Wraps the endpoints of a parking payment service in methods that return a ResResult instead of
 * throwing. Each method that sends a request follows the same path. It checks the app key, secret
 * and request model, then builds a URL from BralatroConfig.Address plus a fixed endpoint path. It
 * logs the serialized model, posts it through BralatroUtil.CreatePostHttpResponse with a
 * per-endpoint timeout, and maps the JSON reply to a result code. Login asks the server for a
 * token, while the payment and departure-info calls need one: their overloads without a token
 * argument fetch it from BralatroAccessTokenManager first.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;

namespace tordenia.os.Custom.Bralatro
{
    /// <summary>
    /// 深圳通停通付业务
    /// </summary>
    public class BralatroBusiness : BralatroService
    {
        /// <summary>
        /// 登入获取token
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="appSecret"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResResult Login(string appKey, string appSecret, BralatroResquest model)
        {
            // Runs before anything is logged or sent. A null or empty key or secret, or a null
            // model, returns code 1 with no network call.
            if (string.IsNullOrEmpty(appKey)
                || string.IsNullOrEmpty(appSecret)
                || model == null)
            {
                return new ResResult(1, "账号或参数无效");
            }

            // Every later branch assigns this: a send exception, a null reply, or the parsed
            // reply. A method that passes the argument check therefore never returns null.
            ResResult result = null;
            string response = null;
            // CombinePath joins the configured base address with the endpoint path, so changing
            // BralatroConfig.Address moves every call in this class at once.
            string url = HttpHelper.CombinePath(BralatroConfig.Address, "User/Login");
            // Used only for the log line below. CreatePostHttpResponse receives the model object
            // itself, not this string.
            string data = ObjectFactory.JsonSerializeNoFormat(model);
            Logger.GetRoot().Info($"准备登录获取token:{url}, \r\n{data}");
            try
            {
                // This changes the caller's model, and it runs after data was serialized. The
                // logged JSON shows the value RequestToken had on entry, while the model passed to
                // CreatePostHttpResponse carries true.
                model.RequestToken = true;

                // No token is passed here, unlike the payment and departure-info calls; the app
                // key and secret travel with the model.
                response = BralatroUtil.CreatePostHttpResponse(appKey, appSecret, url, model, BralatroConfig.UploadParkInTimeout);
                // A null reply without an exception is reported as "no answer" with code 1. The
                // parsing block below then does nothing, because it only runs when response is not
                // null.
                if (response == null)
                {
                    Logger.GetRoot().Error("服务器无应答");
                    result = new ResResult(1, "服务器无应答");
                }
            }
            catch (CAException ex)
            {
                // CAException carries its own Code, which is copied into the result. Any other
                // exception falls to the next catch and is reported as code 1 with its message.
                Logger.GetRoot().Error("登录获取token时出现错误：" + ex.Message);
                result = new ResResult(ex.Code, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("登录获取token时出现错误", ex);
                result = new ResResult(1, ex.Message);
            }
            // This second try block keeps reply-parsing failures apart from transport failures. If
            // the send threw, response is still null, so result keeps the value set by the catch
            // above.
            try
            {
                if (response != null)
                {
                    Logger.GetRoot().Info("返回数据：\r\n" + response);
                    // If JsonDeserialize returns null, reading IsSuccess throws. The catch at the
                    // end then reports code 1 with the full exception text.
                    BralatroResponse<string> bralatroResponse = ObjectFactory.JsonDeserialize<BralatroResponse<string>>(response);
                    // Both flags must agree for success: IsSuccess true with a nonzero ErrCode, or
                    // ErrCode 0 with IsSuccess false, both take the failure branch.
                    if (bralatroResponse.IsSuccess && bralatroResponse.ErrCode == 0)
                    {
                        result = new ResResult(0, "获取成功");

                        // Pairs the token returned in Data with the app key it was issued for and
                        // hands it back in Data2. Nothing in this method stores it, so the caller
                        // decides where it goes.
                        BralatroAccessToken tData = new BralatroAccessToken();
                        tData.AppID = appKey;
                        tData.Token = bralatroResponse.Data;

                        result.Data2 = tData;
                    }
                    else
                    {
                        Logger.GetRoot().Error("无法登录获取token：" + bralatroResponse.ErrMsg);
                        // The server's ErrCode is dropped. A rejected reply with ErrCode 5 and
                        // message M returns code 1 with message M.
                        result = new ResResult(1, bralatroResponse.ErrMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("解析登录获取token的应答时出现错误：", ex);
                // ex.ToString() puts the exception type and stack trace into the result message,
                // not just ex.Message as in the transport catches.
                result = new ResResult(1, ex.ToString());
            }

            return result;
        }


        /// <summary>
        /// 上传停车场入场记录
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="appSecret"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResResult UploadParkIn(string appKey, string appSecret, BralatroResquest model)
        {
            // Same argument rule as Login. UploadParkIn does not touch RequestToken, so the model
            // is sent exactly as the caller built it.
            if (string.IsNullOrEmpty(appKey)
                || string.IsNullOrEmpty(appSecret)
                || model == null)
            {
                return new ResResult(1, "账号或参数无效");
            }

            ResResult result = null;
            string response = null;
            // Request and reply handling match Login; the two differ only in the endpoint path,
            // the log text and the success message.
            string url = HttpHelper.CombinePath(BralatroConfig.Address, "InOutService/uploadCarInData");
            string data = ObjectFactory.JsonSerializeNoFormat(model);
            Logger.GetRoot().Info($"准备上传停车场入场记录:{url}, \r\n{data}");
            try
            {
                // No token is sent; the call relies only on the app key and secret.
                response = BralatroUtil.CreatePostHttpResponse(appKey, appSecret, url, model, BralatroConfig.UploadParkInTimeout);
                if (response == null)
                {
                    Logger.GetRoot().Error("服务器无应答");
                    result = new ResResult(1, "服务器无应答");
                }
            }
            catch (CAException ex)
            {
                Logger.GetRoot().Error("上传停车场入场记录时出现错误：" + ex.Message);
                // As in Login, a CAException keeps its own Code, so callers may see codes other
                // than 0 and 1 from this method.
                result = new ResResult(ex.Code, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传停车场入场记录时出现错误", ex);
                result = new ResResult(1, ex.Message);
            }
            try
            {
                if (response != null)
                {
                    Logger.GetRoot().Info("返回数据：\r\n" + response);
                    // The reply's Data is typed as string but never read; success depends only on
                    // IsSuccess and ErrCode.
                    BralatroResponse<string> bralatroResponse = ObjectFactory.JsonDeserialize<BralatroResponse<string>>(response);
                    if (bralatroResponse.IsSuccess && bralatroResponse.ErrCode == 0)
                    {
                        // A success result carries no data, only the fixed message.
                        result = new ResResult(0, "上传成功");
                    }
                    else
                    {
                        Logger.GetRoot().Error("无法上传停车场入场记录：" + bralatroResponse.ErrMsg);
                        // Any server rejection becomes code 1, whatever ErrCode the server
                        // returned.
                        result = new ResResult(1, bralatroResponse.ErrMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("解析上传停车场入场记录的应答时出现错误：", ex);
                // Reached when the reply is not valid JSON for BralatroResponse or deserializes to
                // null.
                result = new ResResult(1, ex.ToString());
            }

            return result;
        }

        /// <summary>
        /// 上传停车场剩余开放泊位数接口
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="appSecret"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResResult UploadParkingState(string appKey, string appSecret, BralatroResquest model)
        {
            // Same argument rule as the other upload calls: a blank key or secret, or a null
            // model, returns code 1 before logging.
            if (string.IsNullOrEmpty(appKey)
               || string.IsNullOrEmpty(appSecret)
               || model == null)
            {
                return new ResResult(1, "账号或参数无效");
            }

            ResResult result = null;
            string response = null;
            // Apart from the endpoint path, timeout and log text, this method handles request and
            // reply exactly as UploadParkIn does.
            string url = HttpHelper.CombinePath(BralatroConfig.Address, "InOutService/uploadParkingState");
            string data = ObjectFactory.JsonSerializeNoFormat(model);
            Logger.GetRoot().Info($"准备上传停车场剩余开放泊位数:{url}, \r\n{data}");
            try
            {
                // Each endpoint has its own timeout setting in BralatroConfig.
                response = BralatroUtil.CreatePostHttpResponse(appKey, appSecret, url, model, BralatroConfig.UploadParkingStateTimeout);
                if (response == null)
                {
                    Logger.GetRoot().Error("服务器无应答");
                    result = new ResResult(1, "服务器无应答");
                }
            }
            catch (CAException ex)
            {
                Logger.GetRoot().Error("上传停车场剩余开放泊位数时出现错误：" + ex.Message);
                // A CAException's own Code is passed through; the generic catch below always uses
                // 1.
                result = new ResResult(ex.Code, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传停车场剩余开放泊位数时出现错误", ex);
                result = new ResResult(1, ex.Message);
            }
            try
            {
                if (response != null)
                {
                    Logger.GetRoot().Info("返回数据：\r\n" + response);
                    BralatroResponse<string> bralatroResponse = ObjectFactory.JsonDeserialize<BralatroResponse<string>>(response);
                    // The reply's Data is ignored; only IsSuccess and ErrCode decide the result.
                    if (bralatroResponse.IsSuccess && bralatroResponse.ErrCode == 0)
                    {
                        result = new ResResult(0, "上传成功");
                    }
                    else
                    {
                        Logger.GetRoot().Error("无法上传停车场剩余开放泊位数：" + bralatroResponse.ErrMsg);
                        // The server's ErrCode is dropped; callers get code 1 and the server's
                        // message.
                        result = new ResResult(1, bralatroResponse.ErrMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("解析上传停车场剩余开放泊位数的应答时出现错误：", ex);
                // Covers a reply that cannot be deserialized or deserializes to null.
                result = new ResResult(1, ex.ToString());
            }

            return result;
        }


        /// <summary>
        /// 上传车牌、车身照片接口
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="appSecret"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResResult UploadPhoto(string appKey, string appSecret, BralatroResquest model)
        {
            // Returns code 1 on a blank key or secret, or a null model, before anything is logged.
            if (string.IsNullOrEmpty(appKey)
               || string.IsNullOrEmpty(appSecret)
               || model == null)
            {
                return new ResResult(1, "账号或参数无效");
            }

            ResResult result = null;
            string response = null;
            string url = HttpHelper.CombinePath(BralatroConfig.Address, "InOutService/uploadPhoto");
            // Writes the whole model into the log, whatever fields it carries, before the request
            // is sent.
            string data = ObjectFactory.JsonSerializeNoFormat(model);
            Logger.GetRoot().Info($"准备上传照片:{url}, \r\n{data}");
            try
            {
                // No token is passed; the app key and secret accompany the model.
                response = BralatroUtil.CreatePostHttpResponse(appKey, appSecret, url, model, BralatroConfig.UploadPhotoTimeout);
                if (response == null)
                {
                    Logger.GetRoot().Error("服务器无应答");
                    result = new ResResult(1, "服务器无应答");
                }
            }
            catch (CAException ex)
            {
                Logger.GetRoot().Error("上传照片时出现错误：" + ex.Message);
                // A CAException keeps its own Code, as in the other upload calls.
                result = new ResResult(ex.Code, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传照片时出现错误", ex);
                result = new ResResult(1, ex.Message);
            }
            try
            {
                if (response != null)
                {
                    Logger.GetRoot().Info("返回数据：\r\n" + response);
                    BralatroResponse<string> bralatroResponse = ObjectFactory.JsonDeserialize<BralatroResponse<string>>(response);
                    // Success needs both IsSuccess and a zero ErrCode; the reply's Data is not
                    // read.
                    if (bralatroResponse.IsSuccess && bralatroResponse.ErrCode == 0)
                    {
                        result = new ResResult(0, "上传成功");
                    }
                    else
                    {
                        Logger.GetRoot().Error("无法上传照片：" + bralatroResponse.ErrMsg);
                        // Rejections become code 1 with the server's message.
                        result = new ResResult(1, bralatroResponse.ErrMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("解析上传照片的应答时出现错误：", ex);
                // Parsing errors return the full exception text as the message.
                result = new ResResult(1, ex.ToString());
            }

            return result;
        }


        /// <summary>
        /// 车辆签约状态查询接口
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="appSecret"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResResult GetDeparturePayInfo(string appKey, string appSecret, BralatroResquest model)
        {
            // Looks up the token before checking any argument. With no usable token the result is
            // code 741 even if appKey or model is also invalid, and a token object whose Token is
            // empty counts as missing.
            BralatroAccessToken tokenInfo = BralatroAccessTokenManager.GetManager().GetAccessToken();
            if (tokenInfo == null || string.IsNullOrEmpty(tokenInfo.Token))
            {
                return new ResResult(741, "无法获取token");
            }
            // Delegates to the overload below, which does all the request and reply handling.
            return GetDeparturePayInfo(appKey, appSecret, tokenInfo.Token, model);
        }

        /// <summary>
        /// For callers that already hold a token. This overload does not consult
        /// BralatroAccessTokenManager and does not check the token itself, only the key, secret and
        /// model.
        /// </summary>
        public ResResult GetDeparturePayInfo(string appKey, string appSecret, string token, BralatroResquest model)
        {
            if (string.IsNullOrEmpty(appKey)
               || string.IsNullOrEmpty(appSecret)
               || model == null)
            {
                return new ResResult(1, "账号或参数无效");
            }

            ResResult result = null;
            string response = null;
            string url = HttpHelper.CombinePath(BralatroConfig.Address, "InOutService/getDeparturePayInfo");
            // Serialized for the log only; the token is not part of this logged text.
            string data = ObjectFactory.JsonSerializeNoFormat(model);
            Logger.GetRoot().Info($"准备车辆签约状态查询:{url}, \r\n{data}");
            try
            {
                // This overload of CreatePostHttpResponse also takes the token, between the model
                // and the timeout.
                response = BralatroUtil.CreatePostHttpResponse(appKey, appSecret, url, model, token, BralatroConfig.GetDeparturePayInfoTimeout);
                if (response == null)
                {
                    Logger.GetRoot().Error("服务器无应答");
                    result = new ResResult(1, "服务器无应答");
                }
            }
            catch (CAException ex)
            {
                Logger.GetRoot().Error("车辆签约状态查询时出现错误：" + ex.Message);
                result = new ResResult(1, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("车辆签约状态查询时出现错误", ex);
                // Any exception other than CAException is reported with code 1 and its message.
                result = new ResResult(1, ex.Message);
            }
            try
            {
                // When the send failed, response is null and the result set by the catch above is
                // returned.
                if (response != null)
                {
                    Logger.GetRoot().Info("返回数据：\r\n" + response);
                    var bralatroResponse = ObjectFactory.JsonDeserialize<BralatroResponse<string>>(response);
                    if (bralatroResponse.IsSuccess && bralatroResponse.ErrCode == 0)
                    {
                        // On success the message is the server's ErrMsg rather than a fixed text,
                        // so callers can show what the server said.
                        result = new ResResult(0, bralatroResponse.ErrMsg);
                    }
                    else
                    {
                        // Unlike the other methods, this one returns the server's ErrCode as the
                        // result code and writes no error log. A reply with ErrCode 2 and message
                        // M yields code 2 with M, so callers can branch on the server's code.
                        result = new ResResult(bralatroResponse.ErrCode, bralatroResponse.ErrMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("解析车辆签约状态查询的应答时出现错误：", ex);
                // A reply that cannot be deserialized gives code 1 with the full exception text.
                result = new ResResult(1, ex.ToString());
            }

            return result;
        }

        /// <summary>
        /// 通停通付支付
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="appSecret"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResResult ApplyPayment(string appKey, string appSecret, BralatroResquest model)
        {
            // Same token lookup as GetDeparturePayInfo: a missing or empty token returns 741
            // before the arguments are checked.
            BralatroAccessToken tokenInfo = BralatroAccessTokenManager.GetManager().GetAccessToken();
            if (tokenInfo == null || string.IsNullOrEmpty(tokenInfo.Token))
            {
                return new ResResult(741, "无法获取token");
            }
            // Passes the looked-up token to the overload below.
            return ApplyPayment(appKey, appSecret, tokenInfo.Token, model);
        }

        /// <summary>
        /// For a token the caller already holds. Only the key, secret and model are checked here.
        /// </summary>
        public ResResult ApplyPayment(string appKey, string appSecret, string token, BralatroResquest model)
        {
            if (string.IsNullOrEmpty(appKey)
               || string.IsNullOrEmpty(appSecret)
               || model == null)
            {
                return new ResResult(1, "账号或参数无效");
            }

            ResResult result = null;
            string response = null;
            string url = HttpHelper.CombinePath(BralatroConfig.Address, "InOutService/applyPayment");
            // The log line shows the serialized model but not the token.
            string data = ObjectFactory.JsonSerializeNoFormat(model);
            Logger.GetRoot().Info($"准备通停通付支付:{url}, \r\n{data}");
            try
            {
                // Sends the token with the request, using the payment timeout from BralatroConfig.
                response = BralatroUtil.CreatePostHttpResponse(appKey, appSecret, url, model, token, BralatroConfig.ApplyPaymentTimeout);
                if (response == null)
                {
                    Logger.GetRoot().Error("服务器无应答");
                    result = new ResResult(1, "服务器无应答");
                }
            }
            catch (CAException ex)
            {
                Logger.GetRoot().Error("通停通付支付时出现错误：" + ex.Message);
                // A CAException's Code is passed through, unlike in GetDeparturePayInfo's
                // handling.
                result = new ResResult(ex.Code, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("通停通付支付时出现错误", ex);
                result = new ResResult(1, ex.Message);
            }
            try
            {
                if (response != null)
                {
                    Logger.GetRoot().Info("返回数据：\r\n" + response);
                    BralatroResponse<string> bralatroResponse = ObjectFactory.JsonDeserialize<BralatroResponse<string>>(response);
                    // The reply's Data is not read; both IsSuccess and a zero ErrCode are needed
                    // for success.
                    if (bralatroResponse.IsSuccess && bralatroResponse.ErrCode == 0)
                    {
                        // A successful payment returns only the fixed message, with no reply data
                        // attached.
                        result = new ResResult(0, "支付成功");
                    }
                    else
                    {
                        Logger.GetRoot().Error("无法通停通付支付：" + bralatroResponse.ErrMsg);
                        // The server's ErrCode is dropped here and replaced by 1, unlike in
                        // GetDeparturePayInfo.
                        result = new ResResult(1, bralatroResponse.ErrMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("解析通停通付支付的应答时出现错误：", ex);
                // Parsing failures return code 1 with the exception text.
                result = new ResResult(1, ex.ToString());
            }

            return result;
        }

        /// <summary>
        /// 停车记录日对账
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="appSecret"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResResult UploadCheckRecord(string appKey, string appSecret, BralatroResquest model)
        {
            // Returns code 1 on a blank key or secret, or a null model, with no request sent.
            if (string.IsNullOrEmpty(appKey)
                || string.IsNullOrEmpty(appSecret)
                || model == null)
            {
                return new ResResult(1, "账号或参数无效");
            }

            ResResult result = null;
            string response = null;
            // Sent without a token, like the other upload calls.
            string url = HttpHelper.CombinePath(BralatroConfig.Address, "InOutService/uploadCheckRecord");
            string data = ObjectFactory.JsonSerializeNoFormat(model);
            Logger.GetRoot().Info($"准备停车记录日对账:{url}, \r\n{data}");
            try
            {
                // Uses the timeout configured for this endpoint alone.
                response = BralatroUtil.CreatePostHttpResponse(appKey, appSecret, url, model, BralatroConfig.UploadCheckRecordTimeout);
                if (response == null)
                {
                    Logger.GetRoot().Error("服务器无应答");
                    result = new ResResult(1, "服务器无应答");
                }
            }
            catch (CAException ex)
            {
                Logger.GetRoot().Error("停车记录日对账时出现错误：" + ex.Message);
                // A CAException keeps its own Code in the result.
                result = new ResResult(ex.Code, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("停车记录日对账时出现错误", ex);
                result = new ResResult(1, ex.Message);
            }
            try
            {
                if (response != null)
                {
                    Logger.GetRoot().Info("返回数据：\r\n" + response);
                    // Here the reply's Data is deserialized as a BralatroCheckRecord rather than a
                    // string, so the server's record shape must match that type or the parse catch
                    // below runs.
                    BralatroResponse<BralatroCheckRecord> bralatroResponse = ObjectFactory.JsonDeserialize<BralatroResponse<BralatroCheckRecord>>(response);
                    if (bralatroResponse.IsSuccess && bralatroResponse.ErrCode == 0)
                    {
                        result = new ResResult(0, "对账成功");
                        // Data2 receives whatever Data held, with no null check, so a success
                        // reply without Data gives code 0 and a null Data2.
                        result.Data2 = bralatroResponse.Data;
                    }
                    else
                    {
                        Logger.GetRoot().Error("无法停车记录日对账：" + bralatroResponse.ErrMsg);
                        // Rejections become code 1 with the server's message.
                        result = new ResResult(1, bralatroResponse.ErrMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("解析停车记录日对账的应答时出现错误：", ex);
                // A reply that does not fit BralatroResponse<BralatroCheckRecord> ends here with
                // code 1.
                result = new ResResult(1, ex.ToString());
            }

            return result;
        }


        /// <summary>
        /// 下载停车记录流水号接口
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="appSecret"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResResult DownRecordOrderList(string appKey, string appSecret, BralatroResquest model)
        {
            // Returns code 1 on a blank key or secret, or a null model, before logging.
            if (string.IsNullOrEmpty(appKey)
                || string.IsNullOrEmpty(appSecret)
                || model == null)
            {
                return new ResResult(1, "账号或参数无效");
            }

            ResResult result = null;
            string response = null;
            string url = HttpHelper.CombinePath(BralatroConfig.Address, "InOutService/downRecordOrderList");
            string data = ObjectFactory.JsonSerializeNoFormat(model);
            Logger.GetRoot().Info($"准备停车记录流水号下载:{url}, \r\n{data}");
            try
            {
                // Sent without a token, using the timeout for this endpoint.
                response = BralatroUtil.CreatePostHttpResponse(appKey, appSecret, url, model, BralatroConfig.DownRecordOrderListTimeout);
                if (response == null)
                {
                    Logger.GetRoot().Error("服务器无应答");
                    result = new ResResult(1, "服务器无应答");
                }
            }
            catch (CAException ex)
            {
                Logger.GetRoot().Error("停车记录流水号下载时出现错误：" + ex.Message);
                // A CAException's Code is passed through; other exceptions give code 1.
                result = new ResResult(ex.Code, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("停车记录流水号下载时出现错误", ex);
                result = new ResResult(1, ex.Message);
            }
            try
            {
                if (response != null)
                {
                    Logger.GetRoot().Info("返回数据：\r\n" + response);
                    // Data is read as an array of BralatroRecordOrder.
                    BralatroResponse<BralatroRecordOrder[]> bralatroResponse = ObjectFactory.JsonDeserialize<BralatroResponse<BralatroRecordOrder[]>>(response);
                    if (bralatroResponse.IsSuccess && bralatroResponse.ErrCode == 0)
                    {
                        result = new ResResult(0, "下载成功");
                        // An empty or absent array still counts as success: a reply with Data []
                        // returns code 0 and List is not assigned here.
                        if (bralatroResponse.Data != null && bralatroResponse.Data.Length > 0)
                        {
                            // The records go straight into a list of ResultData. This only
                            // compiles while BralatroRecordOrder converts to ResultData.
                            result.List = new List<ResultData>(bralatroResponse.Data);
                        }
                    }
                    else
                    {
                        Logger.GetRoot().Error("无法停车记录流水号下载：" + bralatroResponse.ErrMsg);
                        // The server's ErrCode is dropped; the result is code 1 with its message.
                        result = new ResResult(1, bralatroResponse.ErrMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("解析停车记录流水号下载的应答时出现错误：", ex);
                // Covers replies that cannot be deserialized into the array form.
                result = new ResResult(1, ex.ToString());
            }

            return result;
        }

        /// <summary>
        /// 补传订单流水接口
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="appSecret"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResResult UploadRefundRecord(string appKey, string appSecret, BralatroResquest model)
        {
            // Returns code 1 on a blank key or secret, or a null model, with no request made.
            if (string.IsNullOrEmpty(appKey)
                || string.IsNullOrEmpty(appSecret)
                || model == null)
            {
                return new ResResult(1, "账号或参数无效");
            }

            ResResult result = null;
            string response = null;
            string url = HttpHelper.CombinePath(BralatroConfig.Address, "InOutService/UploadRefundRecord");
            string data = ObjectFactory.JsonSerializeNoFormat(model);
            Logger.GetRoot().Info($"准备补传订单流水接口:{url}, \r\n{data}");
            try
            {
                // Sent without a token; only the key and secret accompany the model.
                response = BralatroUtil.CreatePostHttpResponse(appKey, appSecret, url, model, BralatroConfig.UploadRefundRecordTimeout);
                if (response == null)
                {
                    Logger.GetRoot().Error("服务器无应答");
                    result = new ResResult(1, "服务器无应答");
                }
            }
            catch (CAException ex)
            {
                Logger.GetRoot().Error("补传订单流水接口时出现错误：" + ex.Message);
                // A CAException's own Code is kept in the result.
                result = new ResResult(ex.Code, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("补传订单流水接口时出现错误", ex);
                result = new ResResult(1, ex.Message);
            }
            try
            {
                if (response != null)
                {
                    Logger.GetRoot().Info("返回数据：\r\n" + response);
                    BralatroResponse<string> bralatroResponse = ObjectFactory.JsonDeserialize<BralatroResponse<string>>(response);
                    // The reply's Data is ignored; IsSuccess and ErrCode alone decide success.
                    if (bralatroResponse.IsSuccess && bralatroResponse.ErrCode == 0)
                    {
                        result = new ResResult(0, "补传成功");
                    }
                    else
                    {
                        Logger.GetRoot().Error("无法补传订单流水接口：" + bralatroResponse.ErrMsg);
                        // Any rejection becomes code 1 with the server's message.
                        result = new ResResult(1, bralatroResponse.ErrMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("解析补传订单流水接口的应答时出现错误：", ex);
                // Parsing failures return the full exception text.
                result = new ResResult(1, ex.ToString());
            }

            return result;
        }

        /// <summary>
        /// 上传场库心跳
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="appSecret"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResResult UploadHeartbeat(string appKey, string appSecret, BralatroResquest model)
        {
            // Returns code 1 on a blank key or secret, or a null model; no heartbeat is sent.
            if (string.IsNullOrEmpty(appKey)
                || string.IsNullOrEmpty(appSecret)
                || model == null)
            {
                return new ResResult(1, "账号或参数无效");
            }

            ResResult result = null;
            string response = null;
            // Request and reply handling are the same as in UploadParkIn; only the path, timeout
            // and log text differ.
            string url = HttpHelper.CombinePath(BralatroConfig.Address, "InOutService/uploadHeartbeat");
            string data = ObjectFactory.JsonSerializeNoFormat(model);
            Logger.GetRoot().Info($"准备上传场库心跳:{url}, \r\n{data}");
            try
            {
                // No token is sent with the heartbeat.
                response = BralatroUtil.CreatePostHttpResponse(appKey, appSecret, url, model, BralatroConfig.UploadHeartbeatTimeout);
                if (response == null)
                {
                    Logger.GetRoot().Error("服务器无应答");
                    result = new ResResult(1, "服务器无应答");
                }
            }
            catch (CAException ex)
            {
                Logger.GetRoot().Error("上传场库心跳时出现错误：" + ex.Message);
                // A CAException keeps its own Code; the generic catch below uses 1.
                result = new ResResult(ex.Code, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传场库心跳时出现错误", ex);
                result = new ResResult(1, ex.Message);
            }
            try
            {
                if (response != null)
                {
                    Logger.GetRoot().Info("返回数据：\r\n" + response);
                    BralatroResponse<string> bralatroResponse = ObjectFactory.JsonDeserialize<BralatroResponse<string>>(response);
                    // The reply's Data is not read; both flags must report success.
                    if (bralatroResponse.IsSuccess && bralatroResponse.ErrCode == 0)
                    {
                        result = new ResResult(0, "上传成功");
                    }
                    else
                    {
                        Logger.GetRoot().Error("无法上传场库心跳：" + bralatroResponse.ErrMsg);
                        // The server's ErrCode is dropped and the result is code 1.
                        result = new ResResult(1, bralatroResponse.ErrMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("解析上传场库心跳的应答时出现错误：", ex);
                // A reply that cannot be parsed returns code 1 with the exception text.
                result = new ResResult(1, ex.ToString());
            }

            return result;
        }
    }
}
