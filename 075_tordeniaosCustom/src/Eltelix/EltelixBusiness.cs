/*
 * Sends parking-lot events, bills, payment steps, photos and heartbeats to a remote platform over
 * HTTP and turns each reply into a result object. Nearly every method has the same shape: it reads
 * an address from EltelixConfig, posts the request through EltelixUtil.PostData, and only if that
 * raised nothing, reads the body with HttpHelper, logs it and deserializes it into
 * ZenrerioWSResult or a subtype. Failures in either step are logged and come back as a result with
 * status "500" rather than as an exception. UploadPhoto builds its own encrypted and signed form
 * body, and UploadHeartbeat also resets the local clock from the server time. UploadBeforePay
 * loads a stored bill, sends it through UploadApplyPayment, saves the deduction reply through a
 * payment service and returns JSON text.
 */
using System;
using System.Net;
using System.Text;
using tordenia.os.Custom.Zenrerio;
using tordenia.os.Pub;
using tordenia.os.Util;
using Newtonsoft.Json;

namespace tordenia.os.Custom.Eltelix
{
    /// <summary>
    /// Declares no fields, so the methods below share nothing but the EltelixConfig addresses and
    /// the helper calls. UploadBeforePay is the only method here that calls another one,
    /// UploadApplyPayment.
    /// </summary>
    public class EltelixBusiness : EltelixService
    {

        #region 上传停车场基本信息变更
        /// <summary>
        /// 上传停车场基本信息变更
        /// </summary>
        /// <param name="request"></param>
        public ZenrerioWSResult UploadParkingInfo(ZenrerioRequest request)
        {
            // Null means no failure so far. The first try block sets it only when posting fails,
            // and the second block checks it to decide whether there is a response to read.
            ZenrerioWSResult result = null;
            HttpWebResponse httpResponse = null;
            // Only this address and the log and error texts set this method apart from most of the
            // methods below. The request body itself is built inside EltelixUtil.PostData from the
            // request object.
            string hlhtUrl = EltelixConfig.UploadParkingInfoAddress;
            try
            {
                // Exceptions raised while posting are caught right here, so they never reach the
                // caller.
                httpResponse = EltelixUtil.PostData(hlhtUrl, request);
            }
            catch (WebException ex)
            {
                // WebException is caught before Exception so that the network error's own message
                // becomes the result text. Any other failure gets a fixed text instead.
                Logger.GetRoot().Error("停车场基本信息变更失败", ex);
                result = new ZenrerioWSResult("500", ex.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("停车场基本信息变更失败", e);
                result = new ZenrerioWSResult("500", "停车场基本信息变更失败");
            }

            try
            {
                // Result is still null here only when PostData raised nothing, so the response is
                // read just in that case. A failed post skips to the return with its 500 result.
                if (result == null)
                {
                    string responseStr = HttpHelper.GetResponseString(httpResponse);
                    // The raw reply is logged before it is parsed, so it stays in the log even
                    // when the parse below fails.
                    Logger.GetRoot().Debug("返回数据：\r\n" + responseStr);
                    result = ObjectFactory.JsonDeserialize<ZenrerioWSResult>(responseStr);
                }
            }
            catch (Exception e)
            {
                // This catch covers both reading the body and parsing it, so a broken stream and
                // bad JSON both end up as the same parse-failure result.
                Logger.GetRoot().Error("无法解析停车场基本信息变更的结果", e);
                result = new ZenrerioWSResult("500", "无法解析停车场基本信息变更的结果");
            }
            return result;
        }
        #endregion

        #region 上传车辆到达记录
        /// <summary>
        /// 上传车辆到达记录
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ZenrerioWSResult UploadCarInData(ZenrerioRequest request)
        {
            // Follows the same post-then-parse flow as UploadParkingInfo, against
            // UploadCarInDataAddress. Only the log and error texts differ.
            ZenrerioWSResult result = null;
            HttpWebResponse httpResponse = null;
            string hlhtUrl = EltelixConfig.UploadCarInDataAddress;
            try
            {
                httpResponse = EltelixUtil.PostData(hlhtUrl, request);
            }
            catch (WebException ex)
            {
                // A network failure returns ex.Message as the error text, and any other failure
                // returns the fixed text below. Both use status "500".
                Logger.GetRoot().Error("上传车辆到达记录失败", ex);
                result = new ZenrerioWSResult("500", ex.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("上传车辆到达记录失败", e);
                result = new ZenrerioWSResult("500", "上传车辆到达记录失败");
            }

            try
            {
                if (result == null)
                {
                    // Reached only after a post that raised nothing. The reply must deserialize
                    // into ZenrerioWSResult, or the catch replaces it with a 500 result.
                    string responseStr = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Debug("返回数据：\r\n" + responseStr);
                    result = ObjectFactory.JsonDeserialize<ZenrerioWSResult>(responseStr);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析上传车辆到达记录的结果", e);
                result = new ZenrerioWSResult("500", "无法解析上传车辆到达记录的结果");
            }
            return result;
        }
        #endregion

        #region 上传车辆离开记录
        /// <summary>
        /// 上传车辆离开记录
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ZenrerioWSResult UploadCarOutData(ZenrerioRequest request)
        {
            // Same flow as the arrival upload, posting to UploadCarOutDataAddress. A failure in
            // either phase becomes a status "500" result instead of an exception.
            ZenrerioWSResult result = null;
            HttpWebResponse httpResponse = null;
            string hlhtUrl = EltelixConfig.UploadCarOutDataAddress;

            try
            {
                httpResponse = EltelixUtil.PostData(hlhtUrl, request);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("上传车辆离开记录失败", ex);
                result = new ZenrerioWSResult("500", ex.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("上传车辆离开记录失败", e);
                result = new ZenrerioWSResult("500", "上传车辆离开记录失败");
            }

            try
            {
                if (result == null)
                {
                    // The response is read only when posting succeeded, because httpResponse is
                    // still null whenever result was set by a catch.
                    string responseStr = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Debug("返回数据：\r\n" + responseStr);
                    result = ObjectFactory.JsonDeserialize<ZenrerioWSResult>(responseStr);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析上传车辆离开记录的结果", e);
                result = new ZenrerioWSResult("500", "无法解析上传车辆离开记录的结果");
            }
            return result;
        }
        #endregion

        #region 上传停车场空闲状态
        /// <summary>
        /// 上传停车场空闲状态
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ZenrerioWSResult UploadParkingState(ZenrerioRequest request)
        {
            // Same flow again, against UploadParkingStateAddress, and the reply is read into the
            // base result type.
            ZenrerioWSResult result = null;
            HttpWebResponse httpResponse = null;
            string hlhtUrl = EltelixConfig.UploadParkingStateAddress;
            try
            {
                httpResponse = EltelixUtil.PostData(hlhtUrl, request);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("上传停车场空闲状态失败", ex);
                result = new ZenrerioWSResult("500", ex.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("上传停车场空闲状态失败", e);
                result = new ZenrerioWSResult("500", "上传停车场空闲状态失败");
            }

            try
            {
                if (result == null)
                {
                    // The body is logged in full at Debug level before it is deserialized.
                    string responseStr = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Debug("返回数据：\r\n" + responseStr);
                    result = ObjectFactory.JsonDeserialize<ZenrerioWSResult>(responseStr);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析上传停车场空闲状态的结果", e);
                result = new ZenrerioWSResult("500", "无法解析上传停车场空闲状态的结果");
            }
            return result;
        }
        #endregion

        #region 上传照片
        /// <summary>
        /// 上传照片
        /// </summary>
        /// <param name="request"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public ZenrerioWSResult UploadPhoto(ZenrerioRequest request, string filePath)
        {
            // Unlike the other uploads, this method skips PostData. It builds a form-encoded body
            // itself and sends it with EltelixUtil.HttpPost.
            ZenrerioWSResult result = null;
            HttpWebResponse httpResponse = null;
            string hlhtUrl = EltelixConfig.UploadPhotoAddress;
            try
            {
                // This cast assumes the caller passes a EltelixUploadPhoto. Any other request
                // type throws and ends up as the generic "上传照片失败" result.
                EltelixUploadPhoto data = (EltelixUploadPhoto)request;
                // Null properties are left out of the JSON, so only the fields set on the photo
                // record are encrypted and sent.
                var jsonSetting = new JsonSerializerSettings();
                jsonSetting.NullValueHandling = NullValueHandling.Ignore;
                var dataJson = JsonConvert.SerializeObject(data,Formatting.None,jsonSetting);
                // The JSON is encrypted with the configured private key as UTF-8. The signature
                // below is computed over this cipher text, not over the JSON, so encryption has to
                // come first.
                string cipher = EltelixUtil.EncryptByRsa(dataJson, EltelixConfig.GetEMQConfig.PrivateKey, "UTF-8");

                // The signature uses the "MD5withRSA" scheme with the same private key. The
                // receiver checks it against the cipher field of the form.
                string sign = EltelixUtil.SignEncryptByRsa(cipher, EltelixConfig.GetEMQConfig.PrivateKey, "MD5withRSA", "UTF-8");

                var file = UploadPhotoModel.GetFileBase64String(filePath);
                // Base64 text can hold '+', '/' and '=', which have meaning in a form body. The
                // file, cipher and sign values are therefore URL-encoded as UTF-8 before they are
                // joined.
                file = System.Web.HttpUtility.UrlEncode(file, System.Text.Encoding.UTF8);

                // The fields are joined as name=value pairs separated by '&'. accessID is inserted
                // exactly as read from configuration, without encoding.
                var content = $"file={file}&cipher={System.Web.HttpUtility.UrlEncode(cipher, System.Text.Encoding.UTF8)}&accessID={EltelixConfig.GetEMQConfig.AccessID}&sign={System.Web.HttpUtility.UrlEncode(sign, System.Text.Encoding.UTF8)}";
                // The plain JSON is logged, not the cipher, and this happens before the post is
                // tried.
                Logger.GetRoot().Info($"params: {dataJson}");
                // An exception from the cast, the encryption, the signing, reading the file or the
                // post lands in the catches below. A missing file or a wrong request type
                // therefore also returns a 500 result.
                httpResponse = EltelixUtil.HttpPost(hlhtUrl, content);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("上传照片失败", ex);
                result = new ZenrerioWSResult("500", ex.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("上传照片失败", e);
                result = new ZenrerioWSResult("500", "上传照片失败");
            }

            try
            {
                if (result == null)
                {
                    // Only the reply differs from the other uploads here: it goes through the same
                    // read, log and deserialize steps.
                    string responseStr = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Debug("返回数据：\r\n" + responseStr);
                    result = ObjectFactory.JsonDeserialize<ZenrerioWSResult>(responseStr);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析上传照片的结果", e);
                result = new ZenrerioWSResult("500", "无法解析上传照片的结果");
            }
            return result;
        }
        #endregion


        /// <summary>
        /// Same post-then-parse flow, against UploadPayRecordAddress. apiName only feeds the log
        /// and error texts.
        /// </summary>
        public ZenrerioWSResult UploadPayRecord(ZenrerioRequest request)
        {
            var apiName = "上传停车账单记录";
            ZenrerioWSResult result = null;
            HttpWebResponse httpResponse = null;
            string hlhtUrl = EltelixConfig.UploadPayRecordAddress;
            try
            {
                httpResponse = EltelixUtil.PostData(hlhtUrl, request);
            }
            catch (WebException ex)
            {
                // Network and other failures are logged with different suffixes so they can be
                // told apart in the log, while both return status "500".
                Logger.GetRoot().Error($"{apiName}网络异常", ex);
                result = new ZenrerioWSResult("500", ex.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error($"{apiName}异常", e);
                result = new ZenrerioWSResult("500", $"{apiName}异常");
            }

            try
            {
                if (result == null)
                {
                    string responseStr = HttpHelper.GetResponseString(httpResponse);
                    // The log line names the call, unlike the plain "返回数据" prefix used by the
                    // older methods above.
                    Logger.GetRoot().Debug($"上传停车账单记录返回数据：\r\n" + responseStr);
                    result = ObjectFactory.JsonDeserialize<ZenrerioWSResult>(responseStr);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析上传停车账单记录的结果", e);
                result = new ZenrerioWSResult("500", "无法解析上传停车账单记录的结果");
            }
            return result;
        }

        /// <summary>
        /// Same flow, posting to UploadConfirmDepartureAddress and reading the reply as the base
        /// result type.
        /// </summary>
        public ZenrerioWSResult UploadConfirmDeparture(ZenrerioRequest request)
        {
            ZenrerioWSResult result = null;
            HttpWebResponse httpResponse = null;
            string hlhtUrl = EltelixConfig.UploadConfirmDepartureAddress;
            try
            {
                httpResponse = EltelixUtil.PostData(hlhtUrl, request);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("车辆签约信息确认上传失败", ex);
                result = new ZenrerioWSResult("500", ex.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("车辆签约信息确认上传失败", e);
                result = new ZenrerioWSResult("500", "车辆签约信息确认上传失败");
            }

            try
            {
                if (result == null)
                {
                    // Reached only when the post raised nothing. A reply that fails to deserialize
                    // is replaced by a 500 result below.
                    string responseStr = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Debug("返回数据：\r\n" + responseStr);
                    result = ObjectFactory.JsonDeserialize<ZenrerioWSResult>(responseStr);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析车辆签约信息确认上传的结果", e);
                result = new ZenrerioWSResult("500", "无法解析车辆签约信息确认上传的结果");
            }
            return result;
        }


        /// <summary>
        /// Although this is a query, the call still goes out as a post through PostData. Its reply
        /// is read into the base result type, so a caller that needs fields outside
        /// ZenrerioWSResult must change the type argument of the deserialize call.
        /// </summary>
        public ZenrerioWSResult GetDeparturePayInfo(ZenrerioRequest request)
        {
            ZenrerioWSResult result = null;
            HttpWebResponse httpResponse = null;
            string hlhtUrl = EltelixConfig.GetDeparturePayInfoAddress;
            try
            {
                httpResponse = EltelixUtil.PostData(hlhtUrl, request);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("车辆签约信息查询失败", ex);
                result = new ZenrerioWSResult("500", ex.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("车辆签约信息查询失败", e);
                result = new ZenrerioWSResult("500", "车辆签约信息查询失败");
            }

            try
            {
                if (result == null)
                {
                    // The raw reply is logged before parsing, so any fields the result type lacks
                    // can still be seen in the log.
                    string responseStr = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Debug("返回数据：\r\n" + responseStr);
                    result = ObjectFactory.JsonDeserialize<ZenrerioWSResult>(responseStr);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析车辆签约信息查询的结果", e);
                result = new ZenrerioWSResult("500", "无法解析车辆签约信息查询的结果");
            }
            return result;
        }

        /// <summary>
        /// This returns EltelixApplyPaymentResult instead of the base result type, so the caller
        /// can read the deduction fields from the reply. UploadBeforePay depends on this.
        /// </summary>
        public EltelixApplyPaymentResult UploadApplyPayment(ZenrerioRequest request)
        {
            // Every result this method builds, failures included, is an EltelixApplyPaymentResult,
            // so the returned object always has that type when it is not null.
            EltelixApplyPaymentResult result = null;
            HttpWebResponse httpResponse = null;
            string hlhtUrl = EltelixConfig.UploadApplyPaymentAddress;
            try
            {
                httpResponse = EltelixUtil.PostData(hlhtUrl, request);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("支付扣款申请上传失败", ex);
                // Failure results use the two-argument constructor of the derived type.
                // UploadBeforePay can therefore read billID, payStatus and the other reply fields
                // from the same object even after a network error.
                result = new EltelixApplyPaymentResult("500", ex.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("支付扣款申请上传失败", e);
                result = new EltelixApplyPaymentResult("500", "支付扣款申请上传失败");
            }

            try
            {
                if (result == null)
                {
                    string responseStr = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Debug("返回数据：\r\n" + responseStr);
                    // The reply is parsed straight into the derived type, so deduction fields sent
                    // by the platform land on the returned object.
                    result = ObjectFactory.JsonDeserialize<EltelixApplyPaymentResult>(responseStr);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析支付扣款申请上传的结果", e);
                result = new EltelixApplyPaymentResult("500", "无法解析支付扣款申请上传的结果");
            }
            return result;
        }


        /// <summary>
        /// Same flow, posting to EltelixConfig.UploadFeeRecord. For non-network failures the error
        /// text is built from apiName.
        /// </summary>
        public ZenrerioWSResult UploadFee(ZenrerioRequest request)
        {
            var apiName = "车辆账单信息上报";
            ZenrerioWSResult result = null;
            HttpWebResponse httpResponse = null;
            string hlhtUrl = EltelixConfig.UploadFeeRecord;
            try
            {
                httpResponse = EltelixUtil.PostData(hlhtUrl, request);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error($"{apiName}网络异常", ex);
                result = new ZenrerioWSResult("500", ex.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error($"{apiName}异常", e);
                result = new ZenrerioWSResult("500", $"{apiName}异常");
            }

            try
            {
                if (result == null)
                {
                    string responseStr = HttpHelper.GetResponseString(httpResponse);
                    // The log prefix comes from apiName, so every log line of this call carries
                    // the same label.
                    Logger.GetRoot().Debug($"{apiName}返回数据：\r\n" + responseStr);
                    result = ObjectFactory.JsonDeserialize<ZenrerioWSResult>(responseStr);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析车辆账单信息上报的结果", e);
                result = new ZenrerioWSResult("500", "无法解析车辆账单信息上报的结果");
            }
            return result;
        }



        /// <summary>
        /// Same post-then-parse flow, against ConfirmPayResultAddress.
        /// </summary>
        public ZenrerioWSResult ConfirmPayResult(ZenrerioRequest request)
        {
            var apiName = "账单支付扣费结果确认";
            ZenrerioWSResult result = null;
            HttpWebResponse httpResponse = null;
            string hlhtUrl = EltelixConfig.ConfirmPayResultAddress;
            try
            {
                httpResponse = EltelixUtil.PostData(hlhtUrl, request);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error($"{apiName}网络异常", ex);
                result = new ZenrerioWSResult("500", ex.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error($"{apiName}异常", e);
                // Here and in the parse catch below, e.Message is appended right after the fixed
                // text with no separator, so the caller sees both the call name and the cause.
                result = new ZenrerioWSResult("500", $"{apiName}异常" + e.Message);
            }

            try
            {
                if (result == null)
                {
                    string responseStr = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Debug($"{apiName}返回数据：\r\n" + responseStr);
                    result = ObjectFactory.JsonDeserialize<ZenrerioWSResult>(responseStr);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error($"无法解析{apiName}的结果", e);
                // A parse failure also replaces any partial result with a fresh 500 result that
                // carries the exception message.
                result = new ZenrerioWSResult("500", $"无法解析{apiName}的结果" + e.Message);
            }
            return result;
        }


        /// <summary>
        /// Every result built here is an EltelixGetPayResultWSResult, failures included, so callers
        /// can read its specific fields without checking the type.
        /// </summary>
        public EltelixGetPayResultWSResult GetPayResult(ZenrerioRequest request)
        {
            var apiName = "账单支付扣费结果查询";
            EltelixGetPayResultWSResult result = null;
            HttpWebResponse httpResponse = null;
            string hlhtUrl = EltelixConfig.GetPayResultAddress;
            try
            {
                httpResponse = EltelixUtil.PostData(hlhtUrl, request);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error($"{apiName}网络异常", ex);
                result = new EltelixGetPayResultWSResult("500", ex.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error($"{apiName}异常", e);
                // Like ConfirmPayResult, this appends e.Message to the fixed failure text.
                result = new EltelixGetPayResultWSResult("500", $"{apiName}异常" + e.Message);
            }

            try
            {
                if (result == null)
                {
                    string responseStr = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Debug($"{apiName}返回数据：\r\n" + responseStr);
                    // The reply is parsed into the derived type that this method returns.
                    result = ObjectFactory.JsonDeserialize<EltelixGetPayResultWSResult>(responseStr);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error($"无法解析{apiName}的结果", e);
                result = new EltelixGetPayResultWSResult("500", $"无法解析{apiName}的结果" + e.Message);
            }
            return result;
        }



        /// <summary>
        /// Same flow, posting to EltelixConfig.UploadAbnormalBillRecord and returning the base
        /// result type.
        /// </summary>
        public ZenrerioWSResult UploadAbnormalBill(ZenrerioRequest request)
        {
            var apiName = "异常账单上报";
            ZenrerioWSResult result = null;
            HttpWebResponse httpResponse = null;
            string hlhtUrl = EltelixConfig.UploadAbnormalBillRecord;
            try
            {
                httpResponse = EltelixUtil.PostData(hlhtUrl, request);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error($"{apiName}网络异常", ex);
                result = new ZenrerioWSResult("500", ex.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error($"{apiName}异常", e);
                result = new ZenrerioWSResult("500", $"{apiName}异常");
            }

            try
            {
                if (result == null)
                {
                    // Reached only when posting raised nothing. Its text is logged under the
                    // apiName label.
                    string responseStr = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Debug($"{apiName}返回数据：\r\n" + responseStr);
                    result = ObjectFactory.JsonDeserialize<ZenrerioWSResult>(responseStr);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error($"无法解析{apiName}的结果", e);
                result = new ZenrerioWSResult("500", $"无法解析{apiName}的结果");
            }
            return result;
        }


        /// <summary>
        /// 核销欠费账单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ZenrerioWSResult CancelOverDueBill(ZenrerioRequest request)
        {
            // Same flow, posting to CancelOverDueBillAddress. The local variable is named url here
            // rather than hlhtUrl, but it is used the same way.
            string apiName = "核销欠费账单";
            ZenrerioWSResult result = null;
            HttpWebResponse httpResponse = null;
            string url = EltelixConfig.CancelOverDueBillAddress;
            try
            {
                httpResponse = EltelixUtil.PostData(url, request);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error($"{apiName}网络异常", ex);
                result = new ZenrerioWSResult("500", ex.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error($"{apiName}异常", e);
                result = new ZenrerioWSResult("500", $"{apiName}异常");

            }

            try
            {
                if (result == null)
                {
                    string responseStr = HttpHelper.GetResponseString(httpResponse);
                    // The response text is placed into the log message by interpolation, after a
                    // line break.
                    Logger.GetRoot().Debug($"{apiName}返回数据：\r\n{responseStr}");
                    result = ObjectFactory.JsonDeserialize<ZenrerioWSResult>(responseStr);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error($"无法解析{apiName}的结果", e);
                result = new ZenrerioWSResult("500", $"无法解析{apiName}的结果");
            }
            return result;
        }



        /// <summary>
        /// 车辆欠费情况确认
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ZenrerioWSResult ConfirmOverDueResult(ZenrerioRequest request)
        {
            // Same flow, posting to ConfirmOverDueAddress. Errors come back as status "500"
            // results.
            string apiName = "车辆欠费情况确认";
            ZenrerioWSResult result = null;
            HttpWebResponse httpResponse = null;
            string url = EltelixConfig.ConfirmOverDueAddress;
            try
            {
                httpResponse = EltelixUtil.PostData(url, request);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error($"{apiName}网络异常", ex);
                result = new ZenrerioWSResult("500", ex.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error($"{apiName}异常", e);
                result = new ZenrerioWSResult("500", $"{apiName}异常");

            }

            try
            {
                if (result == null)
                {
                    // The reply is read, logged and parsed only after a post that raised nothing.
                    string responseStr = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Debug($"{apiName}返回数据：\r\n{responseStr}");
                    result = ObjectFactory.JsonDeserialize<ZenrerioWSResult>(responseStr);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error($"无法解析{apiName}的结果", e);
                result = new ZenrerioWSResult("500", $"无法解析{apiName}的结果");
            }
            return result;
        }


        /// <summary>
        /// 车辆欠费情况查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ZenrerioWSResult GetOverDueResult(ZenrerioRequest request)
        {
            // Same flow, posting to GetOverDueResultAddress. The reply is read as the base result
            // type.
            string apiName = "车辆欠费情况查询";
            ZenrerioWSResult result = null;
            HttpWebResponse httpResponse = null;
            string url = EltelixConfig.GetOverDueResultAddress;
            try
            {
                httpResponse = EltelixUtil.PostData(url, request);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error($"{apiName}网络异常", ex);
                result = new ZenrerioWSResult("500", ex.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error($"{apiName}异常", e);
                result = new ZenrerioWSResult("500", $"{apiName}异常");

            }

            try
            {
                if (result == null)
                {
                    // A broken body or bad JSON here leads to the parse-failure result below.
                    string responseStr = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Debug($"{apiName}返回数据：\r\n{responseStr}");
                    result = ObjectFactory.JsonDeserialize<ZenrerioWSResult>(responseStr);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error($"无法解析{apiName}的结果", e);
                result = new ZenrerioWSResult("500", $"无法解析{apiName}的结果");
            }
            return result;
        }


        /// <summary>
        /// 车场无感支付账单按天对账
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ZenrerioWSResult CheckDailyBill(ZenrerioRequest request)
        {
            // Same flow, posting to CheckDailyBillAddress. The parsed reply has a richer type than
            // the declared return type.
            string apiName = "车场无感支付账单按天对账";
            ZenrerioWSResult result = null;
            HttpWebResponse httpResponse = null;
            string url = EltelixConfig.CheckDailyBillAddress;
            try
            {
                httpResponse = EltelixUtil.PostData(url, request);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error($"{apiName}网络异常", ex);
                result = new ZenrerioWSResult("500", ex.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error($"{apiName}异常", e);
                result = new ZenrerioWSResult("500", $"{apiName}异常");

            }

            try
            {
                if (result == null)
                {
                    string responseStr = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Debug($"{apiName}返回数据：\r\n{responseStr}");
                    // The reply is parsed as EltelixCheckDailyBillResp and stored in a
                    // ZenrerioWSResult variable, so callers must cast to reach the reconciliation
                    // fields. The failure results built in this method are plain ZenrerioWSResult
                    // objects, so such a cast has to allow for them.
                    result = ObjectFactory.JsonDeserialize<EltelixCheckDailyBillResp>(responseStr);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error($"无法解析{apiName}的结果", e);
                result = new ZenrerioWSResult("500", $"无法解析{apiName}的结果");
            }
            return result;
        }


        /// <summary>
        /// 优惠券信息上报
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ZenrerioWSResult UploadDiscountUseInfo(ZenrerioRequest request)
        {
            // Same flow, posting to UploadDiscountUseInfoAddress and returning the base result
            // type.
            string apiName = "优惠券信息上报";
            ZenrerioWSResult result = null;
            HttpWebResponse httpResponse = null;
            string url = EltelixConfig.UploadDiscountUseInfoAddress;
            try
            {
                httpResponse = EltelixUtil.PostData(url, request);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error($"{apiName}网络异常", ex);
                result = new ZenrerioWSResult("500", ex.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error($"{apiName}异常", e);
                result = new ZenrerioWSResult("500", $"{apiName}异常");

            }

            try
            {
                if (result == null)
                {
                    // Reached only after a post that raised nothing.
                    string responseStr = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Debug($"{apiName}返回数据：\r\n{responseStr}");
                    result = ObjectFactory.JsonDeserialize<ZenrerioWSResult>(responseStr);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error($"无法解析{apiName}的结果", e);
                result = new ZenrerioWSResult("500", $"无法解析{apiName}的结果");
            }
            return result;
        }


        /// <summary>
        /// 优惠券信息接收确认接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ZenrerioWSResult ConfirmDiscountBindInfo(ZenrerioRequest request)
        {
            // Same flow, posting to ConfirmDiscountBindInfoAddress.
            string apiName = "优惠券信息接收确认";
            ZenrerioWSResult result = null;
            HttpWebResponse httpResponse = null;
            string url = EltelixConfig.ConfirmDiscountBindInfoAddress;
            try
            {
                httpResponse = EltelixUtil.PostData(url, request);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error($"{apiName}网络异常", ex);
                result = new ZenrerioWSResult("500", ex.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error($"{apiName}异常", e);
                result = new ZenrerioWSResult("500", $"{apiName}异常");

            }

            try
            {
                if (result == null)
                {
                    // The reply is logged under the apiName label and then parsed into
                    // ZenrerioWSResult.
                    string responseStr = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Debug($"{apiName}返回数据：\r\n{responseStr}");
                    result = ObjectFactory.JsonDeserialize<ZenrerioWSResult>(responseStr);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error($"无法解析{apiName}的结果", e);
                result = new ZenrerioWSResult("500", $"无法解析{apiName}的结果");
            }
            return result;
        }


        #region 上传停车记录日对账
        /// <summary>
        /// 云平台对场库发起的日对账条目进行校审，并提供确认及完成当次对账操作的接口服务
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ZenrerioWSResult UploadCheckRecord(ZenrerioRequest request)
        {
            // Same flow, posting to UploadCheckRecordAddress. A successful reply is returned as a
            // subtype.
            ZenrerioWSResult result = null;
            HttpWebResponse httpResponse = null;
            string hlhtUrl = EltelixConfig.UploadCheckRecordAddress;
            try
            {
                httpResponse = EltelixUtil.PostData(hlhtUrl, request);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("停车记录日对账失败", ex);
                result = new ZenrerioWSResult("500", ex.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("停车记录日对账失败", e);
                result = new ZenrerioWSResult("500", "停车记录日对账失败");
            }

            try
            {
                if (result == null)
                {
                    string responseStr = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Debug("返回数据：\r\n" + responseStr);
                    // A successful reply comes back as ZenrerioUploadCheckRecordWSResult through
                    // the base-typed return. The failure results below are the plain base type.
                    result = ObjectFactory.JsonDeserialize<ZenrerioUploadCheckRecordWSResult>(responseStr);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析停车记录日对账的结果", e);
                result = new ZenrerioWSResult("500", "无法解析停车记录日对账的结果");
            }
            return result;
        }
        #endregion

        #region 停车记录流水号下载
        /// <summary>
        /// 停车记录流水号下载
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ZenrerioWSResult DownUID(ZenrerioRequest request)
        {
            // Same flow, posting to DownUIDAddress.
            ZenrerioWSResult result = null;
            HttpWebResponse httpResponse = null;
            string hlhtUrl = EltelixConfig.DownUIDAddress;
            try
            {
                httpResponse = EltelixUtil.PostData(hlhtUrl, request);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("停车记录流水号下载失败", ex);
                result = new ZenrerioWSResult("500", ex.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("停车记录流水号下载失败", e);
                result = new ZenrerioWSResult("500", "停车记录流水号下载失败");
            }

            try
            {
                if (result == null)
                {
                    string responseStr = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Debug("返回数据：\r\n" + responseStr);
                    // A successful reply is a ZenrerioDownUIDWSResult, so callers cast to reach
                    // the downloaded data. Error results are the base type.
                    result = ObjectFactory.JsonDeserialize<ZenrerioDownUIDWSResult>(responseStr);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析停车记录流水号下载的结果", e);
                result = new ZenrerioWSResult("500", "无法解析停车记录流水号下载的结果");
            }
            return result;
        }
        #endregion

        #region 上传场库心跳
        /// <summary>
        /// 上传场库心跳接口，由场库调用，用于与云平台确认连接状态
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ZenrerioWSResult UploadHeartbeat(ZenrerioRequest request)
        {
            // Besides returning the parsed reply, this method may change the machine's clock to
            // match the server time carried in the reply.
            ZenrerioWSResult result = null;
            HttpWebResponse httpResponse = null;
            string hlhtUrl = EltelixConfig.UploadHeartbeatAddress;
            try
            {
                httpResponse = EltelixUtil.PostData(hlhtUrl, request);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("上传场库心跳失败", ex);
                result = new ZenrerioWSResult("500", ex.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("上传场库心跳失败", e);
                // The exception message is appended to the fixed text, so the caller can see why
                // the heartbeat failed.
                result = new ZenrerioWSResult("500", "上传场库心跳失败" + e.Message);
            }

            try
            {
                if (result == null)
                {
                    string responseStr = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Debug("返回数据：\r\n" + responseStr);
                    // The reply is parsed twice: once into the base type that is returned, and
                    // once into ZenrerioUploadHeartbeatWSResult to get the server time.
                    result = ObjectFactory.JsonDeserialize<ZenrerioWSResult>(responseStr);

                    //与云平台同步时间
                    var heartbeatResult = ObjectFactory.JsonDeserialize<ZenrerioUploadHeartbeatWSResult>(responseStr);
                    // Double quotes are stripped so that a time sent as a quoted string can be
                    // converted. If SrvTime is null this line throws, and the catch below replaces
                    // the already parsed result with a 500 parse-failure result.
                    heartbeatResult.SrvTime = heartbeatResult.SrvTime.Replace("\"", "");
                    DateTime datime = DateUtil.FromLong(heartbeatResult.SrvTime);
                    // The clock is reset only when the gap is more than 2 seconds either way. For
                    // example, local 10:00:05 against server 10:00:02 is a 3-second gap and
                    // triggers a reset, while a gap of exactly 2 seconds does not.
                    if (Math.Abs((DateTime.Now - datime).TotalSeconds) > 2)
                    {
                        // The new time comes from DateUtil.FromLong, the same conversion used in
                        // the comparison above.
                        DateUtil.SetSystemTime(datime);
                    }
                }
            }
            catch (Exception e)
            {
                // A failure in the time conversion or the clock reset also ends here, so even a
                // heartbeat the platform accepted is reported as a parse failure.
                Logger.GetRoot().Error("无法解析上传场库心跳的结果", e);
                result = new ZenrerioWSResult("500", "无法解析上传场库心跳的结果");
            }
            return result;
        }
        #endregion


        #region 月租缴费记录上传
        /// <summary>
        /// 月租缴费记录上传
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ZenrerioWSResult UploadMonthlyFee(ZenrerioRequest request)
        {
            // Same post-then-parse flow, against UploadMonthlyFeeAddress.
            ZenrerioWSResult result = null;
            HttpWebResponse httpResponse = null;
            string hlhtUrl = EltelixConfig.UploadMonthlyFeeAddress;
            try
            {
                httpResponse = EltelixUtil.PostData(hlhtUrl, request);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("月租缴费记录上传失败", ex);
                result = new ZenrerioWSResult("500", ex.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("月租缴费记录上传失败", e);
                result = new ZenrerioWSResult("500", "月租缴费记录上传失败");
            }

            try
            {
                if (result == null)
                {
                    // The reply is read and parsed into the base result type only after a post
                    // that raised nothing.
                    string responseStr = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Debug("返回数据：\r\n" + responseStr);
                    result = ObjectFactory.JsonDeserialize<ZenrerioWSResult>(responseStr);
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析月租缴费记录上传的结果", e);
                result = new ZenrerioWSResult("500", "无法解析月租缴费记录上传的结果");
            }
            return result;
        }
        #endregion

        /// <summary>
        /// 上传先付款后离场的支付扣款记录
        /// </summary>
        /// <param name="billID">账单ID</param>
        /// <returns></returns>
        public string UploadBeforePay(string billID)
        {
            // Each return in this method hands back the result serialized as JSON text, so callers
            // get an error status inside the text rather than an exception. Failures outside the
            // try blocks are the exception.
            EltelixApplyPaymentResult uploadResult = null;
            // A null or empty bill ID returns at once with status "500", before any service is
            // looked up.
            if (string.IsNullOrEmpty(billID))
            {
                uploadResult = new EltelixApplyPaymentResult()
                {
                    Status = "500",
                    ErrorCode = "账单编号为空"
                };
                return JsonConvert.SerializeObject(uploadResult);
            }
            // The service implementation is picked by EltelixConfig.YktType.
            tordenia.os.Park.Payment.ApplyPaymentService service = ObjectFactory.GetService<tordenia.os.Park.Payment.ApplyPaymentService>(EltelixConfig.YktType);
            Park.Payment.ApplyPaymentModel beforePayBillRecord = null;
            try
            {
                // Loads the stored bill through the payment service. A throw here is logged with
                // the full exception text, but only ex.Message goes into the returned ErrorCode.
                beforePayBillRecord = service.GetBeforePay(billID);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("获取先付款后离场账单[{0}]记录失败：{1}", billID, ex.ToString()));
                uploadResult = new EltelixApplyPaymentResult()
                {
                    Status = "500",
                    ErrorCode = string.Format("获取先付款后离场账单[{0}]记录失败：{1}", billID, ex.Message)
                };
                return JsonConvert.SerializeObject(uploadResult);
            }
            // If the service finds no bill, the method returns status "500" with a not-found
            // message and makes no upload attempt.
            if (beforePayBillRecord == null)
            {
                uploadResult = new EltelixApplyPaymentResult()
                {
                    Status = "500",
                    ErrorCode = "账单数据不存在"
                };
                return JsonConvert.SerializeObject(uploadResult);
            }
            //上传
            ZenrerioApplyPaymentRequest request = new ZenrerioApplyPaymentRequest();
            // The conversion from the stored bill runs outside any try, so an exception from
            // ZenrerioApplyPayment.From reaches the caller instead of becoming JSON.
            ZenrerioApplyPayment payment = ZenrerioApplyPayment.From(beforePayBillRecord);
            request.data = payment;
            // The log messages use the BillID from the stored record, while the saved deduction
            // record below takes billID from the platform's reply.
            string uploadBillID = beforePayBillRecord.BillID;
            try
            {
                // UploadApplyPayment turns its own failures into 500 results, so most errors reach
                // the branches below as a non-"200" status rather than as an exception.
                uploadResult = UploadApplyPayment(request);
                // Only status "200" counts as success. Anything else, including the 500 results
                // built for network or parse failures, goes to the final else branch and is still
                // saved.
                if (uploadResult != null
                    && uploadResult.Status == "200")
                {
                    Logger.GetRoot().Info(string.Format("上传先付款后离场的支付扣款记录[{0}]成功。", uploadBillID));
                    // AfterPay is set to 0 and CreateTime to the local time of saving. The reply's
                    // Status and ErrorCode are kept as ResultCode and Msg.
                    var deductPaymentData = new tordenia.os.Park.Payment.DeductPaymentModel()
                    {
                        BillID = uploadResult.billID,
                        PlateNo = uploadResult.plateNo,
                        PayStatus = uploadResult.payStatus,
                        ActualPay = uploadResult.actualPay,
                        OrderCode = uploadResult.orderCode,
                        PaidType = uploadResult.paidType,
                        AfterPay = 0,
                        CreateTime = DateTime.Now,
                        ResultCode = uploadResult.Status,
                        Msg = uploadResult.ErrorCode
                    };
                    // dealTime is only converted when present. A value that cannot be read is
                    // skipped, so AddDeductPayment still runs.
                    DateTime dealTime;
                    if (!string.IsNullOrWhiteSpace(uploadResult.dealTime) && DateTime.TryParse(uploadResult.dealTime, out dealTime))
                    {
                        deductPaymentData.DealTime = dealTime;
                    }
                    // The deduction is saved before returning. If saving throws, the catch at the
                    // end turns the returned status into "500".
                    service.AddDeductPayment(deductPaymentData);
                }
                else if (uploadResult == null)
                {
                    // This is the only outcome where nothing is saved, because there is no reply
                    // to copy fields from.
                    Logger.GetRoot().Error(string.Format("上传先付款后离场的支付扣款记录[{0}]失败。", uploadBillID));
                }
                else
                {
                    // Built the same way as in the success branch, so a failed deduction is still
                    // stored with its status code and message. Both branches need the same change
                    // when fields are added.
                    var deductPaymentData = new tordenia.os.Park.Payment.DeductPaymentModel()
                    {
                        BillID = uploadResult.billID,
                        PlateNo = uploadResult.plateNo,
                        PayStatus = uploadResult.payStatus,
                        ActualPay = uploadResult.actualPay,
                        OrderCode = uploadResult.orderCode,
                        PaidType = uploadResult.paidType,
                        AfterPay = 0,
                        CreateTime = DateTime.Now,
                        ResultCode = uploadResult.Status,
                        Msg = uploadResult.ErrorCode
                    };
                    // A blank or unreadable dealTime leaves DealTime unset, as in the success
                    // branch.
                    DateTime dealTime;
                    if (!string.IsNullOrWhiteSpace(uploadResult.dealTime) && DateTime.TryParse(uploadResult.dealTime, out dealTime))
                    {
                        deductPaymentData.DealTime = dealTime;
                    }
                    service.AddDeductPayment(deductPaymentData);
                    // The error is logged after saving. If AddDeductPayment throws, this line is
                    // skipped and the catch logs the failure instead.
                    Logger.GetRoot().Error(string.Format("上传先付款后离场的支付扣款记录[{0}]失败，状态码：{1}，消息：{2}", uploadBillID, uploadResult.Status, uploadResult.ErrorCode));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传先付款后离场的支付扣款记录[{0}]失败：{1}", uploadBillID, ex.ToString()));
                // Mostly reached when AddDeductPayment throws, and then the reply is overwritten
                // with status "500" and a save-failure message. If uploadResult is still null, it
                // stays null and the method returns the JSON literal null.
                if (uploadResult != null)
                {
                    uploadResult.Status = "500";
                    uploadResult.ErrorCode = string.Format("保存支付扣款记录[{0}]失败：{1}", uploadBillID, ex.Message);
                }
            }
            // Serializes whichever result the steps above left, whether success, failed upload or
            // failed save.
            return JsonConvert.SerializeObject(uploadResult);
        }
    }
}
