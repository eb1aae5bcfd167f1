/*
 * Sends parking data to remote HTTP endpoints and turns each reply into a WSResult. Every call
 * builds a form body from HttpHelper.GetHttpPostParams() plus its own fields, usually a
 * URL-encoded JSON string. It posts that body to an address read from Config, using a timeout from
 * CyveLiaConfig, and deserializes the JSON reply. Typed public overloads serialize their argument
 * to JSON and hand it to a string overload. The "4j" overloads take that JSON string directly and
 * return the WSResult as JSON text. Failures while posting or while reading and parsing the reply
 * are logged and returned as WSResult codes, not thrown.
 */
using System;
using System.Collections.Generic;
using System.Net;
using tordenia.os.Custom.CyveLia.InOut;
using tordenia.os.Custom.CyveLia.Tariff;
using tordenia.os.Util;
using UtilHttpHelper = tordenia.os.Util.HttpHelper;

namespace tordenia.os.Custom.CyveLia.Upload
{
    /// <summary>
    /// 飞繁 上传业务
    /// </summary>
    public class UploadBusiness : UploadService
    {
        #region 上报指定通道的进场数据

        /// <summary>
        /// 上报指定通道的进场数据
        /// </summary>
        /// <param name="data">通道进场数据</param>
        /// <returns>处理结果</returns>
        private WSResult UploadInParkingData(string data)
        {
            // A null result after the first try block marks a request that succeeded. The second
            // block relies on it to decide whether there is a response to read.
            WSResult result = null;
            HttpWebResponse response = null;
            var address = Config.Get("cyvelia.upload.inParkingData.address");
            // The endpoint fields are appended after an ampersand. The JSON is URL-encoded with
            // Config.DefaultEncoding so that characters such as '&' or '=' inside it cannot split
            // the form body, giving "<common params>&data=<encoded json>".
            var _data = string.Format("{0}&data={1}", HttpHelper.GetHttpPostParams(), UtilHttpHelper.UrlEncode(data, Config.DefaultEncoding));
            Logger.GetRoot().Debug("data:\r\n" + data);
            // WebException is caught before the general Exception because it is more specific. Its
            // message is passed back as code 1, and any other failure becomes code 2 with a fixed
            // text.
            try
            {
                response = UtilHttpHelper.CreatePostHttpResponse(address, _data, CyveLiaConfig.UploadInParkingDataTimeout);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("无法上报进场数据", ex);
                result = new WSResult(1, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法上报进场数据", ex);
                result = new WSResult(2, "无法上报进场数据");
            }
            // Reading and parsing sit in their own try block so that an unreadable or malformed
            // reply gets a different code (3) from a failed request.
            try
            {
                // Skipped when the request already failed, because response is still null in that
                // case.
                if (result == null)
                {
                    var resStr = UtilHttpHelper.GetResponseString(response);
                    Logger.GetRoot().Debug("返回数据：\r\n" + resStr);
                    // The server's JSON is expected to have the WSResult shape; whatever it
                    // returns becomes the method's result as is.
                    result = ObjectFactory.JsonDeserialize<WSResult>(resStr);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上报进场数据的结果", ex);
                result = new WSResult(3, "无法解析上报进场数据的结果");
            }
            // The caller receives one of three things: the server's own result, code 1 or 2 from
            // the request, or code 3 from parsing.
            return result;
        }

        /// <summary>
        /// 上报指定通道的进场数据（支持多语言调用）
        /// </summary>
        /// <param name="data">通道进场数据</param>
        /// <returns>处理结果</returns>
        public string UploadInParkingData4j(string data)
        {
            // Lets callers that only handle strings use the same upload: they pass JSON in and get
            // the WSResult back as JSON, with the same codes as the typed overload.
            var result = UploadInParkingData(data);
            return ObjectFactory.JsonSerialize(result);
        }

        /// <summary>
        /// 上报指定通道的进场数据
        /// </summary>
        /// <param name="data">通道进场数据</param>
        /// <returns>处理结果</returns>
        public WSResult UploadInParkingData(InOutParkingData data)
        {
            // The argument is serialized once here, and the call then resolves to the private
            // string overload, so both public entry points share one request path.
            var _data = ObjectFactory.JsonSerialize(data);
            return this.UploadInParkingData(_data);
        }

        #endregion

        #region 上报指定通道的离场数据

        /// <summary>
        /// 上报指定通道的离场数据
        /// </summary>
        /// <param name="data">通道离场数据</param>
        /// <returns>处理结果</returns>
        private WSResult UploadOutParkingData(string data)
        {
            WSResult result = null;
            HttpWebResponse response = null;
            // This has the same flow and codes (1, 2, 3) as the in-parking upload, but uses its
            // own config key and CyveLiaConfig.UploadOutParkingDataTimeout.
            var address = Config.Get("cyvelia.upload.outParkingData.address");
            var _data = string.Format("{0}&data={1}", HttpHelper.GetHttpPostParams(), UtilHttpHelper.UrlEncode(data, Config.DefaultEncoding));
            Logger.GetRoot().Debug("data:\r\n" + data);
            try
            {
                response = UtilHttpHelper.CreatePostHttpResponse(address, _data, CyveLiaConfig.UploadOutParkingDataTimeout);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("无法上报离场数据", ex);
                result = new WSResult(1, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法上报离场数据", ex);
                result = new WSResult(2, "无法上报离场数据");
            }
            try
            {
                if (result == null)
                {
                    var resStr = UtilHttpHelper.GetResponseString(response);
                    Logger.GetRoot().Debug("返回数据：\r\n" + resStr);
                    result = ObjectFactory.JsonDeserialize<WSResult>(resStr);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上报离场数据的结果", ex);
                result = new WSResult(3, "无法解析上报离场数据的结果");
            }
            return result;
        }

        /// <summary>
        /// 上报指定通道的离场数据（支持多语言调用）
        /// </summary>
        /// <param name="data">通道离场数据</param>
        /// <returns>处理结果</returns>
        public string UploadOutParkingData4j(string data)
        {
            // Returns the same codes as the typed overload, serialized to JSON.
            var result = UploadOutParkingData(data);
            return ObjectFactory.JsonSerialize(result);
        }

        /// <summary>
        /// 上报指定通道的离场数据
        /// </summary>
        /// <param name="data">通道离场数据</param>
        /// <returns>处理结果</returns>
        public WSResult UploadOutParkingData(InOutParkingData data)
        {
            // Serialization happens here, and the request itself runs in the private string
            // overload.
            var _data = ObjectFactory.JsonSerialize(data);
            return this.UploadOutParkingData(_data);
        }

        #endregion

        #region 上报指定端口的停车场计费规则

        /// <summary>
        /// 上报指定端口的停车场计费规则
        /// </summary>
        /// <param name="chargeRule">停车场计费规则</param>
        /// <returns>处理结果</returns>
        private WSResult SyncChargeRule(string chargeRule)
        {
            WSResult result = null;
            HttpWebResponse response = null;
            var address = Config.Get("cyvelia.syncChargeRule.address");
            // The rule travels in a form field named chargeRule rather than data. Otherwise the
            // body is built the same way as the other uploads.
            var _data = string.Format("{0}&chargeRule={1}", HttpHelper.GetHttpPostParams(), UtilHttpHelper.UrlEncode(chargeRule, Config.DefaultEncoding));
            Logger.GetRoot().Debug("data:\r\n" + chargeRule);
            try
            {
                // Uses the sync-specific timeout. Error codes match the single uploads: 1 for
                // WebException, 2 for other failures, 3 for parse failures.
                response = UtilHttpHelper.CreatePostHttpResponse(address, _data, CyveLiaConfig.SyncChargeRuleTimeout);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("无法上报停车场计费规则", ex);
                result = new WSResult(1, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法上报停车场计费规则", ex);
                result = new WSResult(2, "无法上报停车场计费规则");
            }
            try
            {
                if (result == null)
                {
                    var resStr = UtilHttpHelper.GetResponseString(response);
                    Logger.GetRoot().Debug("返回数据：\r\n" + resStr);
                    result = ObjectFactory.JsonDeserialize<WSResult>(resStr);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上报停车场计费规则的结果", ex);
                result = new WSResult(3, "无法解析上报停车场计费规则的结果");
            }
            return result;
        }

        /// <summary>
        /// 上报指定端口的停车场计费规则（支持多语言调用）
        /// </summary>
        /// <param name="chargeRule">停车场计费规则</param>
        /// <returns>处理结果</returns>
        public string SyncChargeRule4j(string chargeRule)
        {
            // Passes the caller's JSON through unchanged, so the caller must supply a rule already
            // in the server's expected JSON form.
            var result = SyncChargeRule(chargeRule);
            return ObjectFactory.JsonSerialize(result);
        }

        /// <summary>
        /// 上报指定端口的停车场计费规则
        /// </summary>
        /// <param name="chargeRule">停车场计费规则</param>
        /// <returns>处理结果</returns>
        public WSResult SyncChargeRule(ChargeRule chargeRule)
        {
            // The typed ChargeRule is serialized here before the shared string path runs.
            var _data = ObjectFactory.JsonSerialize(chargeRule);
            return this.SyncChargeRule(_data);
        }

        #endregion

        #region 批量上报入离场数据

        /// <summary>
        /// 批量上报入离场数据
        /// </summary>
        /// <param name="data">入离场数据</param>
        /// <returns>处理结果</returns>
        private WSResult UploadOutParkingDataList(string data)
        {
            WSResult result = null;
            HttpWebResponse response = null;
            // Batch uploads use their own address key and timeout. Their error codes are shifted
            // compared with the single uploads.
            var address = Config.Get("cyvelia.upload.batchOutParkingData.address");
            var _data = string.Format("{0}&data={1}", HttpHelper.GetHttpPostParams(), UtilHttpHelper.UrlEncode(data, Config.DefaultEncoding));
            Logger.GetRoot().Debug("data:\r\n" + data);
            try
            {
                response = UtilHttpHelper.CreatePostHttpResponse(address, _data, CyveLiaConfig.BatchOutParkingDataTimeout);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("无法批量上报入离场数据", ex);
                result = new WSResult(1, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法批量上报入离场数据", ex);
                // Here a non-network failure is code 3, not 2, so code 3 means different things
                // depending on which method returned it.
                result = new WSResult(3, "无法批量上报入离场数据");
            }
            try
            {
                if (result == null)
                {
                    var resStr = UtilHttpHelper.GetResponseString(response);
                    Logger.GetRoot().Debug("返回数据：\r\n" + resStr);
                    result = ObjectFactory.JsonDeserialize<WSResult>(resStr);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析批量上报入离场数据的结果", ex);
                // A parse failure is code 4 in the batch path.
                result = new WSResult(4, "无法解析批量上报入离场数据的结果");
            }
            return result;
        }

        /// <summary>
        /// 批量上报入离场数据（支持多语言调用）
        /// </summary>
        /// <param name="data">入离场数据</param>
        /// <returns>处理结果</returns>
        public string UploadOutParkingDataList4j(string data)
        {
            // The JSON string goes straight to the private method, so the empty and size checks in
            // the typed overload do not apply to this entry point.
            var result = UploadOutParkingDataList(data);
            return ObjectFactory.JsonSerialize(result);
        }

        /// <summary>
        /// 批量上报入离场数据
        /// </summary>
        /// <param name="data">入离场数据（1-100）</param>
        /// <returns>处理结果</returns>
        public WSResult UploadOutParkingDataList(List<InOutParkingData> data)
        {
            // These checks run before any network call. A null or empty list returns code 1, which
            // is the same number a WebException produces later on.
            if (data == null || data.Count == 0)
                return new WSResult(1, "批量上报入离场数据不能为空");
            // For example, if UploadOutParkingDataMax is 100, a list of 101 records returns code 2
            // and nothing is sent.
            if (data.Count > CyveLiaConfig.UploadOutParkingDataMax)
                return new WSResult(2, "批量上报入离场数据不能超过" + CyveLiaConfig.UploadOutParkingDataMax);
            var _data = ObjectFactory.JsonSerialize(data);
            return this.UploadOutParkingDataList(_data);
        }

        #endregion

        #region 批量上报跨天未离场停车数据

        /// <summary>
        /// 批量上报跨天未离场停车数据
        /// </summary>
        /// <param name="data">停车记录数据（1-1000）</param>
        /// <param name="merchantId">商户ID</param>
        /// <param name="total">总数</param>
        /// <returns>处理结果</returns>
        public WSResult UploadAcrossDayNotLeaveData(List<ParkingData> data, string merchantId, int total)
        {
            // An empty list is rejected before the total is checked, so even when the total is
            // over the limit, at least one record must be passed in.
            if (data == null || data.Count == 0)
                return new WSResult(1, "上报跨天未离场停车数据不能为空");
            // The limit is compared with the caller's total, not with data.Count. For example,
            // with a warning maximum of 1000 and a total of 1200, the list is dropped. The request
            // is still sent with merchantId and total, but with the list dropped.
            if (total > CyveLiaConfig.UploadAcrossDayNotLeaveDataWarningMax)
            {
                Logger.GetRoot().Warn($"上报跨天未离场停车数据数量[{total}]超出预警值[{CyveLiaConfig.UploadAcrossDayNotLeaveDataWarningMax}]，数据将被清空后再上传。");
                data = null;
            }
            WSResult result = null;
            HttpWebResponse response = null;
            var address = Config.Get("cyvelia.upload.acrossDayNotLeaveData.address");
            // The JSON is built after the size check, so it reflects the null list whenever the
            // limit was exceeded.
            var dataStr = ObjectFactory.JsonSerialize(data);
            // merchantId and total are written into the body as they are; only the JSON list is
            // URL-encoded.
            var _data = string.Format("{0}&merchantId={1}&total={2}&data={3}", HttpHelper.GetHttpPostParams(), merchantId, total, UtilHttpHelper.UrlEncode(dataStr, Config.DefaultEncoding));
            Logger.GetRoot().Debug("data:\r\n" + dataStr);
            try
            {
                response = UtilHttpHelper.CreatePostHttpResponse(address, _data, CyveLiaConfig.UploadAcrossDayNotLeaveDataTimeout);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("无法上报跨天未离场停车数据", ex);
                // Error codes follow the batch pattern: 1 carries the WebException message, 3 is
                // any other failure while posting, and 4 is a parse failure.
                result = new WSResult(1, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法上报跨天未离场停车数据", ex);
                result = new WSResult(3, "无法上报跨天未离场停车数据");
            }
            try
            {
                if (result == null)
                {
                    // The reply is read only when posting succeeded.
                    var resStr = UtilHttpHelper.GetResponseString(response);
                    Logger.GetRoot().Debug("返回数据：\r\n" + resStr);
                    result = ObjectFactory.JsonDeserialize<WSResult>(resStr);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上报跨天未离场停车数据的结果", ex);
                result = new WSResult(4, "无法解析上报跨天未离场停车数据的结果");
            }
            return result;
        }

        #endregion

        #region 客流统计接口（4.4.8.实时已用车位总数上报接口）

        /// <summary>
        /// 4.4.8.实时已用车位总数上报接口
        /// </summary>
        /// <param name="merchantId">商户ID</param>
        /// <param name="total">车位总数</param>
        /// <param name="used">已用车位总数</param>
        /// <param name="from">会话源ID</param>
        /// <returns>处理结果</returns>
        public WSResult UploadRealtimeSpaces(string merchantId, int total, int used, int from)
        {
            // Unlike the other uploads, there is no JSON payload: all four values are plain form
            // fields.
            WSResult result = null;
            HttpWebResponse response = null;
            var address = Config.Get("cyvelia.upload.realtimeSpaces.address");
            // For example, merchantId "m1", total 200, used 150 and from 1 give "<common
            // params>&merchantId=m1&total=200&used=150&from=1".
            var _data = string.Format("{0}&merchantId={1}&total={2}&used={3}&from={4}", HttpHelper.GetHttpPostParams(), merchantId, total, used, from);
            // The whole body is logged, including the common parameters, because there is no
            // separate data string to log.
            Logger.GetRoot().Debug("params:\r\n" + _data);
            try
            {
                response = UtilHttpHelper.CreatePostHttpResponse(address, _data, CyveLiaConfig.UploadRealtimeSpacesTimeout);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("无法上报停车场实时已用车位总数", ex);
                result = new WSResult(1, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法上报停车场实时已用车位总数", ex);
                // Codes follow the batch numbering: 1, then 3 for other failures while posting,
                // and 4 for parse failures.
                result = new WSResult(3, "无法上报停车场实时已用车位总数");
            }
            try
            {
                if (result == null)
                {
                    var resStr = UtilHttpHelper.GetResponseString(response);
                    Logger.GetRoot().Debug("返回数据：\r\n" + resStr);
                    result = ObjectFactory.JsonDeserialize<WSResult>(resStr);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上报停车场实时已用车位总数的结果", ex);
                result = new WSResult(4, "无法解析上报停车场实时已用车位总数的结果");
            }
            return result;
        }

        #endregion

        #region 校正入场车牌识别错误

        /// <summary>
        /// 校正入场车牌识别错误
        /// </summary>
        /// <param name="data">入口校正数据</param>
        /// <returns>处理结果</returns>
        private WSResult AdjustInParkingData(string data)
        {
            WSResult result = null;
            HttpWebResponse response = null;
            // The config key has no "upload." segment, like the charge-rule sync key. It needs its
            // own entry in the configuration.
            var address = Config.Get("cyvelia.adjustInParkingData.address");
            var _data = string.Format("{0}&data={1}", HttpHelper.GetHttpPostParams(), UtilHttpHelper.UrlEncode(data, Config.DefaultEncoding));
            Logger.GetRoot().Debug("data:\r\n" + data);
            try
            {
                // Uses the adjustment timeout. Error codes are 1 for WebException, 2 for other
                // failures and 3 for parse failures.
                response = UtilHttpHelper.CreatePostHttpResponse(address, _data, CyveLiaConfig.AdjustInParkingDataTimeout);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("无法校正入场车牌识别错误", ex);
                result = new WSResult(1, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法校正入场车牌识别错误", ex);
                result = new WSResult(2, "无法校正入场车牌识别错误");
            }
            try
            {
                if (result == null)
                {
                    var resStr = UtilHttpHelper.GetResponseString(response);
                    Logger.GetRoot().Debug("返回数据：\r\n" + resStr);
                    result = ObjectFactory.JsonDeserialize<WSResult>(resStr);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析校正入场车牌识别错误的结果", ex);
                result = new WSResult(3, "无法解析校正入场车牌识别错误的结果");
            }
            return result;
        }

        /// <summary>
        /// 校正入场车牌识别错误（支持多语言调用）
        /// </summary>
        /// <param name="data">入口校正数据</param>
        /// <returns>处理结果</returns>
        public string AdjustInParkingData4j(string data)
        {
            // The caller's JSON goes straight to the private overload and is not validated first.
            var result = AdjustInParkingData(data);
            return ObjectFactory.JsonSerialize(result);
        }

        /// <summary>
        /// 校正入场车牌识别错误
        /// </summary>
        /// <param name="data">入口校正数据</param>
        /// <returns>处理结果</returns>
        public WSResult AdjustInParkingData(InParkingAdjustInfo data)
        {
            // The typed adjustment is serialized here, so its data contract determines the JSON
            // field names the server receives.
            var _data = ObjectFactory.JsonSerialize(data);
            return this.AdjustInParkingData(_data);
        }

        #endregion

        #region 岗亭特殊事件上报

        /// <summary>
        /// 岗亭特殊事件上报
        /// </summary>
        /// <param name="data">岗亭特殊事件数据</param>
        /// <returns>处理结果</returns>
        public WSResult UploadBoxEvent(string data)
        {
            // Unlike the other uploads, the string overload here is public, so callers can post
            // raw JSON and get a typed WSResult back.
            WSResult result = null;
            HttpWebResponse response = null;
            var address = Config.Get("cyvelia.upload.boxEvent.address");
            var _data = string.Format("{0}&data={1}", HttpHelper.GetHttpPostParams(), UtilHttpHelper.UrlEncode(data, Config.DefaultEncoding));
            Logger.GetRoot().Debug("data:\r\n" + data);
            try
            {
                // Uses CyveLiaConfig.UploadBoxEventTimeout. Codes are 1 for WebException, 2 for
                // other failures and 3 for parse failures.
                response = UtilHttpHelper.CreatePostHttpResponse(address, _data, CyveLiaConfig.UploadBoxEventTimeout);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("无法上报岗亭特殊事件", ex);
                result = new WSResult(1, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法上报岗亭特殊事件", ex);
                result = new WSResult(2, "无法上报岗亭特殊事件");
            }
            try
            {
                if (result == null)
                {
                    var resStr = UtilHttpHelper.GetResponseString(response);
                    Logger.GetRoot().Debug("返回数据：\r\n" + resStr);
                    result = ObjectFactory.JsonDeserialize<WSResult>(resStr);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上报岗亭特殊事件的结果", ex);
                result = new WSResult(3, "无法解析上报岗亭特殊事件的结果");
            }
            return result;
        }

        /// <summary>
        /// 岗亭特殊事件上报（支持多语言调用）
        /// </summary>
        /// <param name="data">岗亭特殊事件数据</param>
        /// <returns>处理结果</returns>
        public string UploadBoxEvent4j(string data)
        {
            // Calls the public string overload, so this method and that one differ only in how the
            // result is returned.
            var result = UploadBoxEvent(data);
            return ObjectFactory.JsonSerialize(result);
        }

        /// <summary>
        /// 岗亭特殊事件上报
        /// </summary>
        /// <param name="data">岗亭特殊事件数据</param>
        /// <returns>处理结果</returns>
        public WSResult UploadBoxEvent(BoxEvent data)
        {
            // The BoxEvent is serialized here and then travels the same request path as a raw JSON
            // string would.
            var _data = ObjectFactory.JsonSerialize(data);
            return this.UploadBoxEvent(_data);
        }

        #endregion
    }
}
