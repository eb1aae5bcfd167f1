/*
 * Wraps each endpoint of the parking platform in a method that turns a request into JSON, POSTs it
 * to SzZhtcConfig.Url plus the endpoint name, and turns the JSON reply into a response type for
 * that endpoint. Every method except UploadPicture works in two phases. The first try block sends
 * the request. If sending fails, the method builds a response with SzZhtcConfig.STATUS_FAIL. The
 * second try block reads and parses the reply only when no failure object exists yet. Callers
 * therefore see a failure as a fail-status response instead of an exception. UploadPicture is the
 * exception and returns null on any failure. The class keeps no state of its own and reads all
 * URLs, timeouts and the user id from SzZhtcConfig.
 */
using System;
using System.Net;
using tordenia.os.Util;
using RestSharp;

namespace tordenia.os.Custom.SzZhtc
{
    public class SzZhtcBusiness : SzZhtcService
    {
        /// <summary>
        /// 安全认证
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SzZhtcToken Login(SzZhtcRequest request)
        {
            // Stays null unless a failure is caught. The second block treats null as the signal
            // that the POST produced a response worth reading.
            SzZhtcToken szZhtcToken = null;
            HttpWebResponse httpWebResponse = null;
            // The endpoint name is joined directly to the base with no separator. A base ending in
            // "/" gives ".../login", but a base without the slash merges the two into one path
            // segment.
            string pickUrl = SzZhtcConfig.Url + "login";
            try
            {
                string requestData = ObjectFactory.JsonSerializeWithFormat(request);
                // Only the URL is logged for login. The endpoint methods below also log the
                // serialized request body.
                Logger.GetRoot().Info(string.Format("深圳市停车库（场）管理系统与智慧停车一键预约平台安全认证-URL: {0}", pickUrl));
                // Login posts through HttpHelper with LoginTimeout and no user id. Every other
                // endpoint here posts through SzZhtcUtil and passes SzZhtcConfig.UserId.
                httpWebResponse = HttpHelper.CreatePostHttpResponse(pickUrl, requestData, SzZhtcConfig.LoginTimeout, "application/json", null, null, null, null);
            }
            catch (WebException webEx)
            {
                Logger.GetRoot().Error("深圳市停车库（场）管理系统与智慧停车一键预约平台安全认证失败", webEx);
                // A WebException keeps only its own message. The generic catch below adds the step
                // description in front of the message instead.
                szZhtcToken = new SzZhtcToken(SzZhtcConfig.STATUS_FAIL, webEx.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("深圳市停车库（场）管理系统与智慧停车一键预约平台安全认证失败", ex);
                szZhtcToken = new SzZhtcToken(SzZhtcConfig.STATUS_FAIL, "深圳市停车库（场）管理系统与智慧停车一键预约平台安全认证失败" + ex.Message);
            }
            try
            {
                // Skipped when sending already failed, so the fail object built above is returned
                // unchanged instead of reading a null response.
                if (szZhtcToken == null)
                {
                    string data = HttpHelper.GetResponseString(httpWebResponse);
                    Logger.GetRoot().Info("深圳市停车库（场）管理系统与智慧停车一键预约平台安全认证返回数据：\r\n" + data);
                    // A failure to read the stream or to deserialize the JSON jumps to the catch
                    // below. The raw body has already been logged by then, which helps with
                    // diagnosis.
                    szZhtcToken = ObjectFactory.JsonDeserialize<SzZhtcToken>(data);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析安全认证的结果", ex);
                // Any earlier result is replaced with a fail token carrying a fixed message. The
                // exception detail appears only in the log.
                szZhtcToken = new SzZhtcToken(SzZhtcConfig.STATUS_FAIL, "无法解析安全认证的结果");
            }
            return szZhtcToken;
        }

        /// <summary>
        /// 心跳接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SzZhtcHeartBeats HeartBeats(SzZhtcRequest request)
        {
            // Same two-phase pattern as Login: null here means the send succeeded and the reply
            // still needs parsing.
            SzZhtcHeartBeats szZhtcHeartBeats = null;
            HttpWebResponse httpWebResponse = null;
            string pickUrl = SzZhtcConfig.Url + "heartBeats";
            try
            {
                string requestData = ObjectFactory.JsonSerializeWithFormat(request);
                // Logs both the URL and the formatted JSON body before sending, so the log holds
                // the exact payload even when the POST throws.
                Logger.GetRoot().Info(string.Format("深圳市停车库（场）管理系统与智慧停车一键预约平台心跳接口-URL: {0} /r/n {1}", pickUrl, requestData));
                // Sends with HeartBeatsTimeout. The endpoint methods that follow pass this same
                // timeout.
                httpWebResponse = SzZhtcUtil.CreatePostHttpResponse(SzZhtcConfig.UserId, pickUrl, requestData, SzZhtcConfig.HeartBeatsTimeout, "");
            }
            catch (WebException webEx)
            {
                Logger.GetRoot().Error("深圳市停车库（场）管理系统与智慧停车一键预约平台心跳接口失败", webEx);
                // A network-level failure becomes a STATUS_FAIL heartbeat result carrying only the
                // WebException message.
                szZhtcHeartBeats = new SzZhtcHeartBeats(SzZhtcConfig.STATUS_FAIL, webEx.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("深圳市停车库（场）管理系统与智慧停车一键预约平台心跳接口失败", ex);
                szZhtcHeartBeats = new SzZhtcHeartBeats(SzZhtcConfig.STATUS_FAIL, "深圳市停车库（场）管理系统与智慧停车一键预约平台心跳接口失败" + ex.Message);
            }
            try
            {
                // Parsing happens only when no failure object was created during sending.
                if (szZhtcHeartBeats == null)
                {
                    string data = HttpHelper.GetResponseString(httpWebResponse);
                    Logger.GetRoot().Info("深圳市停车库（场）管理系统与智慧停车一键预约平台心跳接口返回数据： /r/n" + data);
                    szZhtcHeartBeats = ObjectFactory.JsonDeserialize<SzZhtcHeartBeats>(data);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析心跳接口的结果", ex);
                // Parse failures give a fixed message. The caller sees STATUS_FAIL in either phase
                // and must read the message to tell them apart.
                szZhtcHeartBeats = new SzZhtcHeartBeats(SzZhtcConfig.STATUS_FAIL, "无法解析心跳接口的结果");
            }
            return szZhtcHeartBeats;
        }


        /// <summary>
        /// 停车库（场）信息上报
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SzZhtcParkInfoResponse ParkInfo(SzZhtcRequest request)
        {
            // The result type carries a "data" list of parkCode entries returned by the platform.
            SzZhtcParkInfoResponse szZhtcParkInfoResponse = null;
            HttpWebResponse httpWebResponse = null;
            string pickUrl = SzZhtcConfig.Url + "parkInfo";
            try
            {
                string requestData = ObjectFactory.JsonSerializeWithFormat(request);
                Logger.GetRoot().Info(string.Format("深圳市停车库（场）管理系统与智慧停车一键预约平台停车库（场）信息上报-URL: {0} /r/n {1}", pickUrl, requestData));
                // The user id comes from configuration, not from the request object, so every call
                // is sent under the configured account.
                httpWebResponse = SzZhtcUtil.CreatePostHttpResponse(SzZhtcConfig.UserId, pickUrl, requestData, SzZhtcConfig.HeartBeatsTimeout, "");
            }
            catch (WebException webEx)
            {
                Logger.GetRoot().Error("深圳市停车库（场）管理系统与智慧停车一键预约平台停车库（场）信息上报失败", webEx);
                szZhtcParkInfoResponse = new SzZhtcParkInfoResponse(SzZhtcConfig.STATUS_FAIL, webEx.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("深圳市停车库（场）管理系统与智慧停车一键预约平台停车库（场）信息上报失败", ex);
                szZhtcParkInfoResponse = new SzZhtcParkInfoResponse(SzZhtcConfig.STATUS_FAIL, "深圳市停车库（场）管理系统与智慧停车一键预约平台停车库（场）信息上报失败" + ex.Message);
            }
            try
            {
                // Reached with a non-null response only when the send did not throw.
                if (szZhtcParkInfoResponse == null)
                {
                    string data = HttpHelper.GetResponseString(httpWebResponse);
                    Logger.GetRoot().Info("深圳市停车库（场）管理系统与智慧停车一键预约平台停车库（场）信息上报返回数据： /r/n" + data);
                    szZhtcParkInfoResponse = ObjectFactory.JsonDeserialize<SzZhtcParkInfoResponse>(data);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析停车库（场）信息上报的结果", ex);
                // Replaces any partly built result, so the caller never gets a half-parsed
                // park-info reply.
                szZhtcParkInfoResponse = new SzZhtcParkInfoResponse(SzZhtcConfig.STATUS_FAIL, "无法解析停车库（场）信息上报的结果");
            }
            return szZhtcParkInfoResponse;
        }


        /// <summary>
        /// 停车库（场）出入口信息上报
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SzZhtcEnterRecordResponse EntranceExitInfo(SzZhtcRequest request)
        {
            // The result is typed as SzZhtcEnterRecordResponse. EnterRecord and ExitRecord
            // deserialize into the same class.
            SzZhtcEnterRecordResponse szZhtcEnterRecordResponse = null;
            HttpWebResponse httpWebResponse = null;
            string pickUrl = SzZhtcConfig.Url + "entranceExitInfo";
            try
            {
                string requestData = ObjectFactory.JsonSerializeWithFormat(request);
                Logger.GetRoot().Info(string.Format("深圳市停车库（场）管理系统与智慧停车一键预约平台停车库（场）出入口信息上报-URL: {0} /r/n {1}", pickUrl, requestData));
                // Uses the shared SzZhtcUtil post path with the configured user id and
                // HeartBeatsTimeout, like the other report endpoints.
                httpWebResponse = SzZhtcUtil.CreatePostHttpResponse(SzZhtcConfig.UserId, pickUrl, requestData, SzZhtcConfig.HeartBeatsTimeout, "");
            }
            catch (WebException webEx)
            {
                Logger.GetRoot().Error("深圳市停车库（场）管理系统与智慧停车一键预约平台停车库（场）出入口信息上报失败", webEx);
                szZhtcEnterRecordResponse = new SzZhtcEnterRecordResponse(SzZhtcConfig.STATUS_FAIL, webEx.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("深圳市停车库（场）管理系统与智慧停车一键预约平台停车库（场）出入口信息上报失败", ex);
                szZhtcEnterRecordResponse = new SzZhtcEnterRecordResponse(SzZhtcConfig.STATUS_FAIL, "深圳市停车库（场）管理系统与智慧停车一键预约平台停车库（场）出入口信息上报失败" + ex.Message);
            }
            try
            {
                // Parsing is skipped when a fail object already exists.
                if (szZhtcEnterRecordResponse == null)
                {
                    string data = HttpHelper.GetResponseString(httpWebResponse);
                    Logger.GetRoot().Info("深圳市停车库（场）管理系统与智慧停车一键预约平台停车库（场）出入口信息上报返回数据： /r/n" + data);
                    szZhtcEnterRecordResponse = ObjectFactory.JsonDeserialize<SzZhtcEnterRecordResponse>(data);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析停车库（场）出入口信息上报的结果", ex);
                szZhtcEnterRecordResponse = new SzZhtcEnterRecordResponse(SzZhtcConfig.STATUS_FAIL, "无法解析停车库（场）出入口信息上报的结果");
            }
            return szZhtcEnterRecordResponse;
        }

        /// <summary>
        /// 停车库（场）内车位数上报
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SzZhtcParkSpaceInfoResponse ParkSpaceInfo(SzZhtcRequest request)
        {
            // The result type is SzZhtcParkSpaceInfoResponse. Its (code, msg) constructor is used
            // below for both failure phases.
            SzZhtcParkSpaceInfoResponse szZhtcParkSpaceInfoResponse = null;
            HttpWebResponse httpWebResponse = null;
            string pickUrl = SzZhtcConfig.Url + "parkSpaceInfo";
            try
            {
                string requestData = ObjectFactory.JsonSerializeWithFormat(request);
                Logger.GetRoot().Info(string.Format("深圳市停车库（场）管理系统与智慧停车一键预约平台停车库（场）内车位数上报-URL: {0} /r/n {1}", pickUrl, requestData));
                // Posts the serialized space-count request under the configured user id.
                httpWebResponse = SzZhtcUtil.CreatePostHttpResponse(SzZhtcConfig.UserId, pickUrl, requestData, SzZhtcConfig.HeartBeatsTimeout, "");
            }
            catch (WebException webEx)
            {
                Logger.GetRoot().Error("深圳市停车库（场）管理系统与智慧停车一键预约平台停车库（场）内车位数上报失败", webEx);
                szZhtcParkSpaceInfoResponse = new SzZhtcParkSpaceInfoResponse(SzZhtcConfig.STATUS_FAIL, webEx.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("深圳市停车库（场）管理系统与智慧停车一键预约平台停车库（场）内车位数上报失败", ex);
                szZhtcParkSpaceInfoResponse = new SzZhtcParkSpaceInfoResponse(SzZhtcConfig.STATUS_FAIL, "深圳市停车库（场）管理系统与智慧停车一键预约平台停车库（场）内车位数上报失败" + ex.Message);
            }
            try
            {
                // Parsing is skipped when sending already produced a fail object.
                if (szZhtcParkSpaceInfoResponse == null)
                {
                    string data = HttpHelper.GetResponseString(httpWebResponse);
                    Logger.GetRoot().Info("深圳市停车库（场）管理系统与智慧停车一键预约平台停车库（场）内车位数上报返回数据： /r/n" + data);
                    // On success the "data" list is whatever the platform returned. An absent list
                    // stays null in the result.
                    szZhtcParkSpaceInfoResponse = ObjectFactory.JsonDeserialize<SzZhtcParkSpaceInfoResponse>(data);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析停车库（场）内车位数上报的结果", ex);
                szZhtcParkSpaceInfoResponse = new SzZhtcParkSpaceInfoResponse(SzZhtcConfig.STATUS_FAIL, "无法解析停车库（场）内车位数上报的结果");
            }
            return szZhtcParkSpaceInfoResponse;
        }

        /// <summary>
        /// 车辆入场上报
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SzZhtcEnterRecordResponse EnterRecord(SzZhtcRequest request)
        {
            // Vehicle-entry replies share SzZhtcEnterRecordResponse with the entrance/exit and
            // exit reports.
            SzZhtcEnterRecordResponse szZhtcEnterRecordResponse = null;
            HttpWebResponse httpWebResponse = null;
            string pickUrl = SzZhtcConfig.Url + "enterRecord";
            try
            {
                string requestData = ObjectFactory.JsonSerializeWithFormat(request);
                Logger.GetRoot().Info(string.Format("深圳市停车库（场）管理系统与智慧停车一键预约平台车辆入场上报-URL: {0} /r/n {1}", pickUrl, requestData));
                // The endpoint path is "enterRecord", joined to the configured base URL.
                httpWebResponse = SzZhtcUtil.CreatePostHttpResponse(SzZhtcConfig.UserId, pickUrl, requestData, SzZhtcConfig.HeartBeatsTimeout, "");
            }
            catch (WebException webEx)
            {
                Logger.GetRoot().Error("深圳市停车库（场）管理系统与智慧停车一键预约平台车辆入场上报失败", webEx);
                szZhtcEnterRecordResponse = new SzZhtcEnterRecordResponse(SzZhtcConfig.STATUS_FAIL, webEx.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("深圳市停车库（场）管理系统与智慧停车一键预约平台车辆入场上报失败", ex);
                szZhtcEnterRecordResponse = new SzZhtcEnterRecordResponse(SzZhtcConfig.STATUS_FAIL, "深圳市停车库（场）管理系统与智慧停车一键预约平台车辆入场上报失败" + ex.Message);
            }
            try
            {
                // The reply is read only after a send that did not throw.
                if (szZhtcEnterRecordResponse == null)
                {
                    string data = HttpHelper.GetResponseString(httpWebResponse);
                    Logger.GetRoot().Info("深圳市停车库（场）管理系统与智慧停车一键预约平台车辆入场上报返回数据： /r/n" + data);
                    szZhtcEnterRecordResponse = ObjectFactory.JsonDeserialize<SzZhtcEnterRecordResponse>(data);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析车辆入场上报的结果", ex);
                szZhtcEnterRecordResponse = new SzZhtcEnterRecordResponse(SzZhtcConfig.STATUS_FAIL, "无法解析车辆入场上报的结果");
            }
            return szZhtcEnterRecordResponse;
        }

        /// <summary>
        /// 车辆出场上报
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SzZhtcEnterRecordResponse ExitRecord(SzZhtcRequest request)
        {
            // Although this reports an exit, the variable and result type are the entry-record
            // response class shared with EnterRecord.
            SzZhtcEnterRecordResponse szZhtcEnterRecordResponse = null;
            HttpWebResponse httpWebResponse = null;
            string pickUrl = SzZhtcConfig.Url + "exitRecord";
            try
            {
                string requestData = ObjectFactory.JsonSerializeWithFormat(request);
                Logger.GetRoot().Info(string.Format("深圳市停车库（场）管理系统与智慧停车一键预约平台车辆出场上报-URL: {0} /r/n {1}", pickUrl, requestData));
                // Sent to "exitRecord" with the same user id and timeout as the entry report.
                httpWebResponse = SzZhtcUtil.CreatePostHttpResponse(SzZhtcConfig.UserId, pickUrl, requestData, SzZhtcConfig.HeartBeatsTimeout, "");
            }
            catch (WebException webEx)
            {
                Logger.GetRoot().Error("深圳市停车库（场）管理系统与智慧停车一键预约平台车辆出场上报失败", webEx);
                szZhtcEnterRecordResponse = new SzZhtcEnterRecordResponse(SzZhtcConfig.STATUS_FAIL, webEx.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("深圳市停车库（场）管理系统与智慧停车一键预约平台车辆出场上报失败", ex);
                szZhtcEnterRecordResponse = new SzZhtcEnterRecordResponse(SzZhtcConfig.STATUS_FAIL, "深圳市停车库（场）管理系统与智慧停车一键预约平台车辆出场上报失败" + ex.Message);
            }
            try
            {
                // Parsing is skipped when a send failure already produced the result.
                if (szZhtcEnterRecordResponse == null)
                {
                    string data = HttpHelper.GetResponseString(httpWebResponse);
                    Logger.GetRoot().Info("深圳市停车库（场）管理系统与智慧停车一键预约平台车辆出场上报返回数据： /r/n" + data);
                    szZhtcEnterRecordResponse = ObjectFactory.JsonDeserialize<SzZhtcEnterRecordResponse>(data);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析车辆出场上报的结果", ex);
                szZhtcEnterRecordResponse = new SzZhtcEnterRecordResponse(SzZhtcConfig.STATUS_FAIL, "无法解析车辆出场上报的结果");
            }
            return szZhtcEnterRecordResponse;
        }

        /// <summary>
        /// 停车场内车辆信息上报
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SzZhtcParkCarInfoResponse ParkCarInfo(SzZhtcRequest request)
        {
            // The reply to the in-lot vehicle report is parsed into SzZhtcParkCarInfoResponse.
            SzZhtcParkCarInfoResponse szZhtcParkCarInfoResponse = null;
            HttpWebResponse httpWebResponse = null;
            string pickUrl = SzZhtcConfig.Url + "parkCarInfo";
            try
            {
                string requestData = ObjectFactory.JsonSerializeWithFormat(request);
                Logger.GetRoot().Info(string.Format("深圳市停车库（场）管理系统与智慧停车一键预约平台停车场内车辆信息上报-URL: {0} /r/n {1}", pickUrl, requestData));
                // Uses the same POST helper and timeout as the other report endpoints.
                httpWebResponse = SzZhtcUtil.CreatePostHttpResponse(SzZhtcConfig.UserId, pickUrl, requestData, SzZhtcConfig.HeartBeatsTimeout, "");
            }
            catch (WebException webEx)
            {
                Logger.GetRoot().Error("深圳市停车库（场）管理系统与智慧停车一键预约平台停车场内车辆信息上报失败", webEx);
                szZhtcParkCarInfoResponse = new SzZhtcParkCarInfoResponse(SzZhtcConfig.STATUS_FAIL, webEx.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("深圳市停车库（场）管理系统与智慧停车一键预约平台停车场内车辆信息上报失败", ex);
                szZhtcParkCarInfoResponse = new SzZhtcParkCarInfoResponse(SzZhtcConfig.STATUS_FAIL, "深圳市停车库（场）管理系统与智慧停车一键预约平台停车场内车辆信息上报失败" + ex.Message);
            }
            try
            {
                // Parsing is skipped when sending failed.
                if (szZhtcParkCarInfoResponse == null)
                {
                    string data = HttpHelper.GetResponseString(httpWebResponse);
                    Logger.GetRoot().Info("深圳市停车库（场）管理系统与智慧停车一键预约平台停车场内车辆信息上报返回数据： /r/n" + data);
                    szZhtcParkCarInfoResponse = ObjectFactory.JsonDeserialize<SzZhtcParkCarInfoResponse>(data);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析停车场内车辆信息上报的结果", ex);
                szZhtcParkCarInfoResponse = new SzZhtcParkCarInfoResponse(SzZhtcConfig.STATUS_FAIL, "无法解析停车场内车辆信息上报的结果");
            }
            return szZhtcParkCarInfoResponse;
        }

        /// <summary>
        /// 拉取补报车辆信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public SzZhtcReplenishCarInfoResponse ReplenishCarInfo(SzZhtcRequest request)
        {
            // The reply of the replenish endpoint is parsed into SzZhtcReplenishCarInfoResponse.
            SzZhtcReplenishCarInfoResponse szzhtcReplenishCarInfoResponse = null;
            HttpWebResponse httpWebResponse = null;
            string pickUrl = SzZhtcConfig.Url + "replenishCarInfo";
            try
            {
                string requestData = ObjectFactory.JsonSerializeWithFormat(request);
                Logger.GetRoot().Info(string.Format("深圳市停车库（场）管理系统与智慧停车一键预约平台拉取补报车辆信息-URL: {0} /r/n {1}", pickUrl, requestData));
                // Uses the same POST helper, configured user id and HeartBeatsTimeout as the
                // report endpoints.
                httpWebResponse = SzZhtcUtil.CreatePostHttpResponse(SzZhtcConfig.UserId, pickUrl, requestData, SzZhtcConfig.HeartBeatsTimeout, "");
            }
            catch (WebException webEx)
            {
                Logger.GetRoot().Error("深圳市停车库（场）管理系统与智慧停车一键预约平台拉取补报车辆信息失败", webEx);
                szzhtcReplenishCarInfoResponse = new SzZhtcReplenishCarInfoResponse(SzZhtcConfig.STATUS_FAIL, webEx.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("深圳市停车库（场）管理系统与智慧停车一键预约平台拉取补报车辆信息失败", ex);
                szzhtcReplenishCarInfoResponse = new SzZhtcReplenishCarInfoResponse(SzZhtcConfig.STATUS_FAIL, "深圳市停车库（场）管理系统与智慧停车一键预约平台拉取补报车辆信息失败" + ex.Message);
            }
            try
            {
                // Parsing is skipped when a send failure already produced the result.
                if (szzhtcReplenishCarInfoResponse == null)
                {
                    string data = HttpHelper.GetResponseString(httpWebResponse);
                    Logger.GetRoot().Info("深圳市停车库（场）管理系统与智慧停车一键预约平台拉取补报车辆信息返回数据： /r/n" + data);
                    szzhtcReplenishCarInfoResponse = ObjectFactory.JsonDeserialize<SzZhtcReplenishCarInfoResponse>(data);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析拉取补报车辆信息的结果", ex);
                // A parse failure yields STATUS_FAIL with a fixed message, like every other
                // endpoint method except UploadPicture.
                szzhtcReplenishCarInfoResponse = new SzZhtcReplenishCarInfoResponse(SzZhtcConfig.STATUS_FAIL, "无法解析拉取补报车辆信息的结果");
            }
            return szzhtcReplenishCarInfoResponse;
        }

        /// <summary>
        /// 上传公共图片
        /// </summary>
        /// <returns></returns>
        public SzZhtcPictureResponse UploadPicture(SzZhtcPictureRequest request, string path)
        {
            // Unlike the other methods, this result is never filled with a fail object. It stays
            // null on every failure path.
            SzZhtcPictureResponse szZhtcPictureResponse = null;
            string data = "";

            // Like the other endpoints, "picture" is appended straight to SzZhtcConfig.Url.
            string pickUrl = string.Format(SzZhtcConfig.Url + "{0}", "picture");
            // Form fields sent with the image. Request fields are read here, outside any try, so a
            // null request throws to the caller.
            System.Collections.Specialized.NameValueCollection parameters = new System.Collections.Specialized.NameValueCollection();
            parameters.Add("id", request.Id);
            parameters.Add("fileName", request.FileName);
            // ImageBizType is converted with ToString before it is added as a form value.
            parameters.Add("imageBizType", request.ImageBizType.ToString());
            parameters.Add("timestamp", request.Timestamp);
            parameters.Add("pickTime", request.PickTime);

            // Logs the file name and local path before the upload starts.
            Logger.GetRoot().Info(string.Format("上传图片的名称：{0}，上传图片的路径：{1}", request.FileName, path));

            try
            {
                // Posts the fields and the file at path in one request with PictureTimeout. No
                // user id is passed, unlike the report endpoints.
                data = SzZhtcUtil.HttpPostData(pickUrl, SzZhtcConfig.PictureTimeout, request.FileName, path, parameters);
            }
            catch (WebException webEx)
            {
                Logger.GetRoot().Error("车场服务器无法上传公共图片", webEx);
                // Returns null instead of a fail-status object, so callers must null-check before
                // reading Id.
                return null;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传公共图片异常", ex);
                return null;
            }
            try
            {
                // The reply is logged at Debug level, not Info as in the other endpoint methods.
                Logger.GetRoot().Debug("返回数据：\r\n" + data);
                szZhtcPictureResponse = ObjectFactory.JsonDeserialize<SzZhtcPictureResponse>(data);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上传公共图片的结果", ex);
                // A parse failure also returns null, so a null result does not show whether the
                // upload or the parsing failed.
                return null;
            }
            return szZhtcPictureResponse;
        }
    }
}
