/*
 * Posts parking-lot records and a heartbeat to a remote platform as signed JSON, and turns each
 * reply into a ResResult. The records are entries, exits, images, charges, gate openings, face
 * matches, fee rules, space counts and deletions. Each public method builds its URL from
 * ReportDataConfig.ServerUrl plus a method path, hands its payload to GetResponse, then reads the
 * reply's "status" and "message" fields. GetResponse wraps the payload in a ReqJsonPacket stamped
 * with the branch identity from the "c" configuration section, a timestamp and a random nonce,
 * signs it with the branch private key and posts it. The methods share no instance state; the
 * ResResult passed into GetResponse is the only way transport errors reach the caller.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using ALROREN.Center.Comm;
using ALROREN.Center.Comm.Packets;
using ALROREN.Center.Configurations;
using ALROREN.Center.ReportData;
using ALROREN.Center.WSModel;
using ResResult = ALROREN.Center.WSModel.ResResult;
using Logger = ALROREN.Center.Comm.Logger;
using HttpHelper = ALROREN.Center.Comm.HttpHelper;
using ALROREN.Pub;
using TordeNia.Common;
using tordenia.os.Util;
using ALROREN.Pub.Face;


namespace ALROREN.Center.ReportData
{
    /// <summary>
    /// Each public method returns ErrCode 0 only when the platform answers with a status that
    /// parses to true. ErrCode 1 covers a false status, a missing reply and any exception;
    /// exceptions are caught inside each method and never rethrown.
    /// </summary>
    public class ReportDataBusiness : ReportDataService
    {
        /// <summary>
        /// 发送心跳
        /// </summary>
        /// <returns></returns>
        public ResResult Heartbeat()
        {
            // The result starts as success with an empty message. GetResponse writes into it only
            // when sending or parsing fails, so after a null reply it already holds the transport
            // error.
            ResResult ret = new ResResult(0, "");
            //调用中心的地方平台服务
            string requestUrl = ReportDataConfig.ServerUrl + "/" + ReportDataConfig.Method_ParkHeartbeat;
            try
            {
                // The heartbeat's data is an empty list, so only the signed envelope (branch,
                // timestamp, nonce) carries information.
                JObject responseData = GetResponse<List<string>>(requestUrl, new List<string>(), ret);
                if (responseData == null)
                {
                    // The transport error set by GetResponse is kept and prefixed, e.g. "服务器无应答"
                    // becomes "推送心跳信息失败.服务器无应答".
                    var msg = string.Format("推送心跳信息失败.{0}", ret.ErrMsg);
                    ret.ErrMsg = msg;
                    Logger.GetRoot().Error(msg);
                    return ret;
                }
                Logger.GetRoot().Info("推送心跳信息的返回数据：\r\n" + responseData.ToString(Newtonsoft.Json.Formatting.None));
                // bool.Parse accepts "true" in any letter case, which is what a JSON true renders
                // as. A missing "status" throws NullReferenceException and any other text throws
                // FormatException; both end in the catch below with ErrCode 1.
                if (bool.Parse(responseData["status"].ToString()))
                {
                    // On success the platform's message still replaces the empty text, so callers
                    // can see a non-empty ErrMsg alongside ErrCode 0.
                    ret.ErrMsg=responseData["message"].ToString();
                    ret.ErrCode=0;                   
                }
                else
                {
                    // A false status is a refusal by the platform, not a transport error, so only
                    // the platform's message is reported, without the local prefix used for a null
                    // reply.
                    ret.ErrCode = 1;
                    ret.ErrMsg = responseData["message"].ToString();
                    Logger.GetRoot().Error("推送心跳信息失败." + ret.ErrMsg);
                }
            }
            catch (Exception ex)
            {
                // This catch also receives failures GetResponse raises outside its own try, such
                // as a missing "c" section, and a reply lacking "status" or "message". The fresh
                // ResResult drops any partial state and carries only the exception text.
                var msg = string.Format("无法解析推送心跳信息的返回数据.url:{0}", requestUrl);
                Logger.GetRoot().Error(msg, ex);
                ret = new ResResult(1, ex.Message);
            }

            return ret;
        }




        /// <summary>
        /// 上传车辆入场记录
        /// </summary>
        /// <returns></returns>
        public ResResult UploadParkIn(List<ParkInDataModel> inDataList)
        {
            // All entry records in the list go out as one batch, and the reply gives one status
            // for the whole batch, not one per record.
            ResResult ret = new ResResult(0, "");
            //调用中心的地方平台服务
            string requestUrl = ReportDataConfig.ServerUrl + "/" + ReportDataConfig.Method_ParkInData;
            try
            {
                // The list is passed through as given; GetResponse does not check it for null
                // before attaching it to the packet.
                JObject responseData = GetResponse<List<ParkInDataModel>>(requestUrl, inDataList, ret);
                if (responseData == null)
                {
                    var msg = string.Format("推送车辆入场记录失败.{0}", ret.ErrMsg);
                    ret.ErrMsg = msg;
                    Logger.GetRoot().Error(msg);
                    return ret;
                }
                Logger.GetRoot().Info("推送车辆入场记录的返回数据：\r\n" + responseData.ToString(Newtonsoft.Json.Formatting.None));
                if (bool.Parse(responseData["status"].ToString()))
                {
                    ret.ErrMsg = responseData["message"].ToString();
                    ret.ErrCode = 0;
                }
                else
                {
                    ret.ErrCode = 1;
                    ret.ErrMsg = responseData["message"].ToString();
                    // Only the platform's message is logged here. The records themselves appear
                    // only in GetResponse's debug log of the request body, cut to 1000 characters.
                    Logger.GetRoot().Error("推送车辆入场记录失败." + ret.ErrMsg);
                }
            }
            catch (Exception ex)
            {
                // The URL is logged so that this endpoint can be told apart from the others that
                // share the same handling pattern.
                var msg = string.Format("无法解析推送车辆入场记录的返回数据.url:{0}", requestUrl);
                Logger.GetRoot().Error(msg, ex);
                ret = new ResResult(1, ex.Message);
            }

            return ret;
        }

        /// <summary>
        /// 上传车辆出场
        /// </summary>
        /// <returns></returns>
        public ResResult UploadParkInOut(List<ParkOutDataModel> outDataList)
        {
            // Despite the method name, only exit records (ParkOutDataModel) are sent, and only to
            // the exit-data path.
            ResResult ret = new ResResult(0, "");
            //调用中心的地方平台服务
            string requestUrl = ReportDataConfig.ServerUrl + "/" + ReportDataConfig.Method_ParkOutdata;
            try
            {
                // Same flow as the entry upload: a null reply returns early with the transport
                // error, otherwise the status decides ErrCode.
                JObject responseData = GetResponse<List<ParkOutDataModel>>(requestUrl, outDataList, ret);
                if (responseData == null)
                {
                    var msg = string.Format("推送车辆出场记录失败.{0}", ret.ErrMsg);
                    ret.ErrMsg = msg;
                    Logger.GetRoot().Error(msg);
                    return ret;
                }
                Logger.GetRoot().Info("推送车辆出场记录的返回数据：\r\n" + responseData.ToString(Newtonsoft.Json.Formatting.None));
                if (bool.Parse(responseData["status"].ToString()))
                {
                    ret.ErrCode = 0;
                    ret.ErrMsg = responseData["message"].ToString();
                }
                else
                {
                    ret.ErrCode = 1;
                    ret.ErrMsg = responseData["message"].ToString();
                    Logger.GetRoot().Error("推送车辆出场记录失败." + ret.ErrMsg);
                }
            }
            catch (Exception ex)
            {
                var msg = string.Format("无法解析推送车辆出场记录的返回数据.url:{0}", requestUrl);
                Logger.GetRoot().Error(msg, ex);
                ret = new ResResult(1, ex.Message);
            }

            return ret;
        }

        /// <summary>
        /// 上传车辆出入场图片
        /// </summary>
        /// <returns></returns>
        public ResResult UploadParkInOutImage(List<ParkInOutImageModel> inOutImageList)
        {
            // Image records go in one request like the other lists, so large image payloads make
            // one large body.
            ResResult ret = new ResResult(0, "");
            string requestUrl = ReportDataConfig.ServerUrl + "/" + ReportDataConfig.Method_ParkInOutImage;
            try
            {
                JObject responseData = GetResponse<List<ParkInOutImageModel>>(requestUrl, inOutImageList, ret);
                if (responseData == null)
                {
                    var msg = string.Format("推送车辆进出场图片记录失败.{0}", ret.ErrMsg);
                    ret.ErrMsg = msg;
                    Logger.GetRoot().Error(msg);
                    return ret;
                }
                // Only the first element's cardInId and plateNo are logged. An empty list makes
                // inOutImageList[0] throw here, after the request was already sent and answered.
                // The catch below then reports ErrCode 1 whatever the platform replied.
                Logger.GetRoot().Info(string.Format("推送车辆进出场图片的返回数据：[序号={0},车牌={1}]\r\n{2}", inOutImageList[0].cardInId, inOutImageList[0].plateNo, responseData.ToString(Newtonsoft.Json.Formatting.None)));
                if (bool.Parse(responseData["status"].ToString()))
                {
                    ret.ErrCode = 0;
                    ret.ErrMsg = responseData["message"].ToString();
                }
                else
                {
                    ret.ErrCode = 1;
                    ret.ErrMsg = responseData["message"].ToString();
                    Logger.GetRoot().Error("推送车辆进出场记录失败." + ret.ErrMsg);
                }
            }
            catch (Exception ex)
            {
                var msg = string.Format("无法解析推送车辆进出场图片记录的返回数据.url:{0}", requestUrl);
                Logger.GetRoot().Error(msg, ex);
                ret = new ResResult(1, ex.Message);
            }

            return ret;
        }

        /// <summary>
        /// 上传临停车辆缴费记录
        /// </summary>
        /// <returns></returns>
        public ResResult UploadTempCarCharge(List<ParkTempCarChargeModel> tempCarChargeList)
        {
            // Temporary-car charge records, posted as one batch to the temp-charge path.
            ResResult ret = new ResResult(0, "");
            string requestUrl = ReportDataConfig.ServerUrl + "/" + ReportDataConfig.Method_ParkTempCarCharge;
            try
            {
                // The generic argument names the list type so the packet is filled with the charge
                // models as given.
                JObject responseData = GetResponse<List<ParkTempCarChargeModel>>(requestUrl, tempCarChargeList, ret);
                if (responseData == null)
                {
                    var msg = string.Format("推送临停车辆收费记录失败.{0}", ret.ErrMsg);
                    ret.ErrMsg = msg;
                    Logger.GetRoot().Error(msg);
                    return ret;
                }
                Logger.GetRoot().Info("推送临停车辆收费记录的返回数据：\r\n" + responseData.ToString(Newtonsoft.Json.Formatting.None));
                if (bool.Parse(responseData["status"].ToString()))
                {
                    ret.ErrCode = 0;
                    ret.ErrMsg = responseData["message"].ToString();
                }
                else
                {
                    ret.ErrCode = 1;
                    ret.ErrMsg = responseData["message"].ToString();
                    Logger.GetRoot().Error("推送临停车辆收费记录失败." + ret.ErrMsg);
                }
            }
            catch (Exception ex)
            {
                var msg = string.Format("无法解析推送临停车辆收费记录的返回数据.url:{0}", requestUrl);
                Logger.GetRoot().Error(msg, ex);
                ret = new ResResult(1, ex.Message);
            }

            return ret;
        }

        /// <summary>
        /// 上传月卡缴费记录
        /// </summary>
        /// <returns></returns>
        public ResResult UploadMCarCharge(List<ParkMonthlyCarChargeModel> monthlyCarChargeList)
        {
            // Monthly-card charge records, handled the same way as temporary charges but sent to
            // their own path.
            ResResult ret = new ResResult(0, "");
            string requestUrl = ReportDataConfig.ServerUrl + "/" + ReportDataConfig.Method_ParkMonthlyCarCharge;
            try
            {
                JObject responseData = GetResponse<List<ParkMonthlyCarChargeModel>>(requestUrl, monthlyCarChargeList, ret);
                if (responseData == null)
                {
                    var msg = string.Format("推送月卡缴费记录失败.{0}", ret.ErrMsg);
                    ret.ErrMsg = msg;
                    Logger.GetRoot().Error(msg);
                    return ret;
                }
                Logger.GetRoot().Info("推送月卡缴费记录的返回数据：\r\n" + responseData.ToString(Newtonsoft.Json.Formatting.None));
                if (bool.Parse(responseData["status"].ToString()))
                {
                    ret.ErrCode = 0;
                    ret.ErrMsg = responseData["message"].ToString();
                }
                else
                {
                    ret.ErrCode = 1;
                    ret.ErrMsg = responseData["message"].ToString();
                    Logger.GetRoot().Error("推送月卡缴费记录失败." + ret.ErrMsg);
                }
            }
            catch (Exception ex)
            {
                var msg = string.Format("无法解析推送月卡缴费记录的返回数据.url:{0}", requestUrl);
                Logger.GetRoot().Error(msg, ex);
                ret = new ResResult(1, ex.Message);
            }

            return ret;
        }

        /// <summary>
        /// 上传异常开闸记录
        /// </summary>
        /// <returns></returns>
        public ResResult UploadAbnormalOpenGate(List<ParkAbnormalOpenGateModel> abnormalOpenGateList)
        {
            // Abnormal gate-opening records; a false status is logged with the platform's message
            // only.
            ResResult ret = new ResResult(0, "");
            string requestUrl = ReportDataConfig.ServerUrl + "/" + ReportDataConfig.Method_ParkAbnormalOpenGate;
            try
            {
                JObject responseData = GetResponse<List<ParkAbnormalOpenGateModel>>(requestUrl, abnormalOpenGateList, ret);
                if (responseData == null)
                {
                    var msg = string.Format("推送车场异常开闸记录失败.{0}", ret.ErrMsg);
                    ret.ErrMsg = msg;
                    Logger.GetRoot().Error(msg);
                    return ret;
                }
                Logger.GetRoot().Info("推送车场异常开闸记录的返回数据：\r\n" + responseData.ToString(Newtonsoft.Json.Formatting.None));
                if (bool.Parse(responseData["status"].ToString()))
                {
                    ret.ErrCode = 0;
                    ret.ErrMsg = responseData["message"].ToString();
                }
                else
                {
                    ret.ErrCode = 1;
                    ret.ErrMsg = responseData["message"].ToString();
                    Logger.GetRoot().Error("推送车场异常开闸记录失败." + ret.ErrMsg);
                }
            }
            catch (Exception ex)
            {
                var msg = string.Format("无法解析推送车场异常开闸记录的返回数据.url:{0}", requestUrl);
                Logger.GetRoot().Error(msg, ex);
                ret = new ResResult(1, ex.Message);
            }

            return ret;
        }

        /// <summary>
        /// 上传手动开闸记录
        /// </summary>
        /// <returns></returns>
        public ResResult UploadManualOpenGate(List<ParkManualOpenGateModel> manualOpenList)
        {
            // Manual gate-opening records, posted as one batch to the manual-open path.
            ResResult ret = new ResResult(0, "");
            string requestUrl = ReportDataConfig.ServerUrl + "/" + ReportDataConfig.Method_ParkManualOpenGate;
            try
            {
                JObject responseData = GetResponse<List<ParkManualOpenGateModel>>(requestUrl, manualOpenList, ret);
                if (responseData == null)
                {
                    var msg = string.Format("推送停车场手动开闸记录失败.{0}", ret.ErrMsg);
                    ret.ErrMsg = msg;
                    Logger.GetRoot().Error(msg);
                    return ret;
                }
                Logger.GetRoot().Info("推送停车场手动开闸记录的返回数据：\r\n" + responseData.ToString(Newtonsoft.Json.Formatting.None));
                if (bool.Parse(responseData["status"].ToString()))
                {
                    ret.ErrCode = 0;
                    ret.ErrMsg = responseData["message"].ToString();
                }
                else
                {
                    ret.ErrCode = 1;
                    ret.ErrMsg = responseData["message"].ToString();
                    Logger.GetRoot().Error("推送停车场手动开闸记录失败." + ret.ErrMsg);
                }
            }
            catch (Exception ex)
            {
                var msg = string.Format("无法解析推送停车场手动开闸记录的返回数据.url:{0}", requestUrl);
                Logger.GetRoot().Error(msg, ex);
                ret = new ResResult(1, ex.Message);
            }
            return ret;

        }

        /// <summary>
        /// 上报人脸对比信息的记录
        /// </summary>
        /// <param name="vioRecordModels"></param>
        /// <returns></returns>
        public ResResult UploadFaceComparisonRecord(List<VIORecordModel> vioRecordModels)
        {
            ResResult ret = new ResResult(0, "");
            try
            {
                // Unlike the other uploads, no method path is appended: face-comparison records
                // are posted to ServerUrl itself, which is also why the catch below logs
                // ServerUrl.
                JObject responseData = GetResponse<List<VIORecordModel>>(ReportDataConfig.ServerUrl, vioRecordModels, ret);
                if (responseData == null)
                {
                    var msg = string.Format("推送人脸比对信息数据失败.{0}", ret.ErrMsg);
                    ret.ErrMsg = msg;
                    Logger.GetRoot().Error(msg);
                    return ret;
                }
                Logger.GetRoot().Info("推送人脸比对信息数据的返回数据：\r\n" + responseData.ToString(Newtonsoft.Json.Formatting.None));
                if (bool.Parse(responseData["status"].ToString()))
                {
                    ret.ErrCode = 0;
                    ret.ErrMsg = responseData["message"].ToString();
                }
                else
                {
                    ret.ErrCode = 1;
                    ret.ErrMsg = responseData["message"].ToString();
                    Logger.GetRoot().Error("推送人脸比对信息数据失败." + ret.ErrMsg);
                }
            }
            catch (Exception ex)
            {
                var msg = string.Format("无法解析推送人脸比对信息数据的返回数据.url:{0}", ReportDataConfig.ServerUrl);
                Logger.GetRoot().Error(msg, ex);
                ret = new ResResult(1, ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// 上传临停收费标准信息
        /// </summary>
        /// <param name="chargeRuleModels"></param>
        /// <returns></returns>
        public ResResult UploadTempCarChargeRule(List<ParkTempCarChargeRuleModel> chargeRuleModels)
        {
            // Fee-rule records for temporary parking go to their own path; ErrCode follows the
            // reply's status as elsewhere.
            ResResult ret = new ResResult(0, "");
            //调用中心的地方平台服务
            string requestUrl = ReportDataConfig.ServerUrl + "/" + ReportDataConfig.Method_ParkTempCarChargeRule;
            try
            {
                JObject responseData = GetResponse<List<ParkTempCarChargeRuleModel>>(requestUrl, chargeRuleModels, ret);
                if (responseData == null)
                {
                    var msg = string.Format("推送临停车辆收费标准信息失败.{0}", ret.ErrMsg);
                    ret.ErrMsg = msg;
                    Logger.GetRoot().Error(msg);
                    return ret;
                }
                Logger.GetRoot().Info("推送临停车辆收费标准信息的返回数据：\r\n" + responseData.ToString(Newtonsoft.Json.Formatting.None));
                if (bool.Parse(responseData["status"].ToString()))
                {
                    ret.ErrMsg = responseData["message"].ToString();
                    ret.ErrCode = 0;
                }
                else
                {
                    ret.ErrCode = 1;
                    ret.ErrMsg = responseData["message"].ToString();
                    Logger.GetRoot().Error("推送临停车辆收费标准信息失败." + ret.ErrMsg);
                }
            }
            catch (Exception ex)
            {
                var msg = string.Format("无法解析推送临停车辆收费标准信息的返回数据.url:{0}", requestUrl);
                Logger.GetRoot().Error(msg, ex);
                ret = new ResResult(1, ex.Message);
            }

            return ret;
        }

        /// <summary>
        /// 推送车场车位车数基础信息
        /// </summary>
        /// <param name="parkLotNumber"></param>
        /// <returns></returns>
        public ResResult PushParklotInfo(ParkLotNumberModel parkLotNumber)
        {
            ResResult ret = new ResResult(0, "");

            string requestUrl = ReportDataConfig.ServerUrl + "/" + ReportDataConfig.Method_PushParklotInfo;
            try
            {
                // A single ParkLotNumberModel is sent rather than a list; any class type satisfies
                // GetResponse's constraint.
                JObject responseData = GetResponse<ParkLotNumberModel>(requestUrl, parkLotNumber, ret);
                if (responseData == null)
                {
                    var msg = string.Format("推送停车场车位信息失败.{0}", ret.ErrMsg);
                    ret.ErrMsg = msg;
                    Logger.GetRoot().Error(msg);
                    return ret;
                }
                Logger.GetRoot().Info("推送停车场车位信息的返回数据：\r\n" + responseData.ToString(Newtonsoft.Json.Formatting.None));
                if (bool.Parse(responseData["status"].ToString()))
                {
                    ret.ErrCode = 0;
                    ret.ErrMsg = responseData["message"].ToString();
                }
                else
                {
                    ret.ErrCode = 1;
                    ret.ErrMsg = responseData["message"].ToString();
                    Logger.GetRoot().Error("推送停车场车位信息失败." + ret.ErrMsg);
                }
            }
            catch (Exception ex)
            {
                var msg = string.Format("无法解析推送停车场车位信息的返回数据.url:{0}", requestUrl);
                Logger.GetRoot().Error(msg, ex);
                ret = new ResResult(1, ex.Message);
            }

            return ret;
        }

        /// <summary>
        /// 推送场内车删除信息
        /// </summary>
        /// <param name="parkingDeleteInfos"></param>
        /// <returns></returns>
        public ResResult PushParkingDeleteInfos(List<ParkingDeleteInfo> parkingDeleteInfos)
        {
            // Deletion records for cars inside the lot, posted as one batch.
            ResResult ret = new ResResult(0, "");

            //调用中心的地方平台服务
            string requestUrl = ReportDataConfig.ServerUrl + "/" + ReportDataConfig.Method_PushParkingDeleteInfos;
            try
            {
                JObject responseData = GetResponse<List<ParkingDeleteInfo>>(requestUrl, parkingDeleteInfos, ret);
                if (responseData == null)
                {
                    var msg = string.Format("推送场内车删除信息失败.{0}", ret.ErrMsg);
                    ret.ErrMsg = msg;
                    Logger.GetRoot().Error(msg);
                    return ret;
                }
                Logger.GetRoot().Info("推送场内车删除信息的返回数据：\r\n" + responseData.ToString(Newtonsoft.Json.Formatting.None));
                if (bool.Parse(responseData["status"].ToString()))
                {
                    ret.ErrCode = 0;
                    ret.ErrMsg = responseData["message"].ToString();
                }
                else
                {
                    ret.ErrCode = 1;
                    ret.ErrMsg = responseData["message"].ToString();
                    Logger.GetRoot().Error("推送场内车删除信息失败." + ret.ErrMsg);
                }
            }
            catch (Exception ex)
            {
                var msg = string.Format("无法解析推送场内车删除信息的返回数据.url:{0}", requestUrl);
                Logger.GetRoot().Error(msg, ex);
                ret = new ResResult(1, ex.Message);
            }

            return ret;
        }

        /// <summary>
        /// Builds, signs and posts one request and returns the reply as a JObject. It returns null
        /// when there is no reply or when sending or parsing threw, and in that case sets ret to
        /// ErrCode 1 with a message. On success it leaves ret unchanged. Exceptions raised before
        /// its try, such as reading a missing configuration section, propagate to the caller.
        /// </summary>
        public static JObject GetResponse<TData>(string url, TData dataField, ResResult ret)
            where TData : class
        {
            HttpWebResponse responseMessage = null;
            // The "c" section supplies the branch number, name and private key. If it is absent or
            // of another type, the as-cast yields null and the next line throws
            // NullReferenceException outside the try.
            CenterSection section = ConfigurationManager.GetSection("c") as CenterSection;
            string no = section.Branch.No;
            var requestData = new ReqJsonPacket();
            requestData.From = section.Branch.Name;
            requestData.BranchNo = no;
            // Local time to the second, as year-month-day then hour:minute:second on a 24-hour
            // clock.
            requestData.Timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Data is cleared here and then filled from dataField by SetData.
            requestData.Data = null;
            // Four bytes give a nonce between 0 and 4294967295; the random provider is disposed
            // straight after filling them.
            byte[] nonceBytes = new byte[4];
            using (var rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(nonceBytes);
            }
            // Yields the four random bytes as a decimal string, so nonces rarely repeat.
            requestData.Nonce = BitConverter.ToUInt32(nonceBytes, 0).ToString();
            JsonPacketWrapper.SetData<TData>(requestData, dataField);
            // Signing happens once the timestamp, nonce and data are all set, and before ToJObject
            // converts the packet for sending.
            requestData.Signs(section.Branch.PrivateKey);
            // strErr is used only to build the log line; the caller sees the bare exception
            // message through ret.
            string strErr = "";
            JObject ret1 = null;
            try
            {

                // Conversion and serialization sit inside the try, so a failure there is reported
                // through ret and a null return instead of being thrown.
                JObject postData = requestData.ToJObject();

                string postContent = Newtonsoft.Json.JsonConvert.SerializeObject(postData, Newtonsoft.Json.Formatting.None);
                // Long bodies are cut for the debug log, e.g. a 2500-character body logs only its
                // first 1000 characters.
                Logger.GetRoot().Debug(string.Format("正在发送数据：{0}", postContent.Length > 1000 ? postContent.Substring(0, 1000) : postContent));
                // The prefix check ignores case, so "HTTPS" also goes through HttpHelper; every
                // other URL is sent by DefaultHttpCommunicate.
                if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
                {
                    // The timeout is configured in seconds and converted to milliseconds, e.g. 30
                    // becomes 30000.
                    responseMessage = HttpHelper.CreatePostHttpResponse(url, postContent, ReportDataConfig.Timeout * 1000, "application/json", null, null, null, null);
                    // No response object means no reply at all, so ret gets ErrCode 1 and
                    // "服务器无应答", and null is returned at once.
                    if (responseMessage == null)
                    {
                        ret.ErrCode = 1;
                        ret.ErrMsg = "服务器无应答";
                        return null;
                    }
                    string msg = HttpHelper.GetResponseString(responseMessage);
                    // JObject.Parse throws on text that is not a JSON object; the general catch
                    // below turns that into ErrCode 1 and a null return.
                    ret1 = JObject.Parse(msg);
                }
                else
                {
                    // The plain path hands over the JObject itself rather than the serialized
                    // string, with the same millisecond timeout.
                    var communicate = new DefaultHttpCommunicate(url);
                    ret1 = communicate.Send(postData, ReportDataConfig.Timeout * 1000);
                }
            }
            catch (WebException ex)
            {
                strErr = string.Format("发送数据异常.{0}", ex.Message);
                Logger.GetRoot().Error(strErr, ex);
                ret.ErrCode = 1;
                ret.ErrMsg = ex.Message;
            }
            catch (Exception ex)
            {
                strErr = string.Format("发送数据异常.{0}", ex.Message);
                Logger.GetRoot().Error(strErr, ex);
                ret.ErrCode = 1;
                ret.ErrMsg = ex.Message;
            }
            // ret1 stays null whenever a catch ran, because it is assigned only after a successful
            // parse or Send.
            return ret1;
        }
    }
}
