/*
 * Sends parking data to the Valnoto host. The four operations are car arrival, car departure,
 * free-space update and charge record. Each method follows the same two stages. First it
 * serializes the request with ValnotoUtil.ConvertToString, logs it, and POSTs it to
 * UploadHostAddress plus a fixed path with that operation's own timeout. Then, if nothing failed,
 * it deserializes the reply text into a ValnotoWSResult. Exceptions from both stages are caught
 * and turned into a result with status 500, so callers check the returned status instead of
 * catching exceptions. The class inherits from ValnotoService.
 */
using tordenia.os.Util;
using System;

namespace tordenia.os.Custom.Valnoto
{
    /// <summary>
    /// 业务处理类，对应接口文档中的接口
    /// </summary>
    public class ValnotoBusiness : ValnotoService
    {
        /// <summary>
        /// 上传车辆到达记录
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ValnotoWSResult UploadCarInData(ValnotoRequest request)
        {
            // Null here means no failure has happened yet. The parse stage below runs only while
            // it stays null.
            ValnotoWSResult result = null;
            // Stays null if serializing or posting throws.
            string resStr = null;
            string hostAddr = ValnotoConfig.UploadHostAddress;
            // Appended to the host address. The debug line logs the two joined with nothing
            // between them.
            string method = "/cloud/park/parkRecord/enter";
            try
            {
                string param = ValnotoUtil.ConvertToString(request);
                Logger.GetRoot().Debug(string.Format("address: {0}{1}\r\nparams: {2}", hostAddr, method, param));
                // The timeout is specific to each operation. Here it is the arrival timeout, and
                // each sibling method passes its own.
                resStr = ValnotoUtil.GetPostHttpResponse(hostAddr, method, param, ValnotoConfig.UploadParkingEnterTimeout);
                Logger.GetRoot().Debug("返回数据：\r\n" + resStr);
            }
            catch (System.Net.WebException ex)
            {
                Logger.GetRoot().Error("上传车辆到达记录失败", ex);
                result = new ValnotoWSResult(500, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传车辆到达记录失败", ex);
                result = new ValnotoWSResult(500, "上传车辆到达记录失败");
            }
            // A separate try lets a reply that cannot be parsed be reported apart from a failed
            // send. The raw reply text is logged with it.
            try
            {
                // Skipped when a catch above has already built a result, so resStr, which is still
                // null, is never parsed.
                if (null == result)
                {
                    result = ObjectFactory.JsonDeserialize<ValnotoWSResult>(resStr);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上传车辆到达记录的结果:\r\n" + resStr, ex);
                result = new ValnotoWSResult(500, "无法解析上传车辆到达记录的结果");
            }
            return result;
        }
        /// <summary>
        /// 上传车辆离开记录
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ValnotoWSResult UploadCarOutData(ValnotoRequest request)
        {
            // Same two stages as UploadCarInData. Only the path and the departure timeout differ.
            ValnotoWSResult result = null;
            string resStr = null;
            string hostAddr = ValnotoConfig.UploadHostAddress;
            string method = "/cloud/park/parkRecord/leave";
            try
            {
                string param = ValnotoUtil.ConvertToString(request);
                Logger.GetRoot().Debug(string.Format("address: {0}{1}\r\nparams: {2}", hostAddr, method, param));
                // Uses the departure timeout, not the arrival one, so each operation's timeout can
                // be tuned separately.
                resStr = ValnotoUtil.GetPostHttpResponse(hostAddr, method, param, ValnotoConfig.UploadParkingLeaveTimeout);
                Logger.GetRoot().Debug("返回数据：\r\n" + resStr);
            }
            catch (System.Net.WebException ex)
            {
                Logger.GetRoot().Error("上传车辆离开记录失败", ex);
                result = new ValnotoWSResult(500, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传车辆离开记录失败", ex);
                result = new ValnotoWSResult(500, "上传车辆离开记录失败");
            }
            try
            {
                // Parses the reply only when the send stage left result null.
                if (null == result)
                {
                    result = ObjectFactory.JsonDeserialize<ValnotoWSResult>(resStr);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上传车辆离开记录的结果:\r\n" + resStr, ex);
                result = new ValnotoWSResult(500, "无法解析上传车辆离开记录的结果");
            }
            return result;
        }
        /// <summary>
        /// 车场余位状态更新
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ValnotoWSResult UploadParkingState(ValnotoRequest request)
        {
            // Same flow as the arrival upload, sending to the free-space update path with its own
            // timeout.
            ValnotoWSResult result = null;
            string resStr = null;
            string hostAddr = ValnotoConfig.UploadHostAddress;
            string method = "/cloud/park/availablelots/update";
            try
            {
                string param = ValnotoUtil.ConvertToString(request);
                Logger.GetRoot().Debug(string.Format("address: {0}{1}\r\nparams: {2}", hostAddr, method, param));
                resStr = ValnotoUtil.GetPostHttpResponse(hostAddr, method, param, ValnotoConfig.UploadParkingStateTimeout);
                Logger.GetRoot().Debug("返回数据：\r\n" + resStr);
            }
            catch (System.Net.WebException ex)
            {
                Logger.GetRoot().Error("车场余位状态更新失败", ex);
                result = new ValnotoWSResult(500, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("车场余位状态更新失败", ex);
                result = new ValnotoWSResult(500, "车场余位状态更新失败");
            }
            try
            {
                // A parse failure replaces a null result with a status-500 result, so the caller
                // still gets a ValnotoWSResult object.
                if (null == result)
                {
                    result = ObjectFactory.JsonDeserialize<ValnotoWSResult>(resStr);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析车场余位状态更新的结果:\r\n" + resStr, ex);
                result = new ValnotoWSResult(500, "无法解析车场余位状态更新的结果");
            }
            return result;
        }
        /// <summary>
        /// 收费记录通知
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ValnotoWSResult UploadChargeRecord(ValnotoRequest request)
        {
            // Same flow again, for charge records, with the charge-record timeout.
            ValnotoWSResult result = null;
            string resStr = null;
            string hostAddr = ValnotoConfig.UploadHostAddress;
            string method = "/cloud/park/chargeRecord/notify";
            try
            {
                string param = ValnotoUtil.ConvertToString(request);
                Logger.GetRoot().Debug(string.Format("address: {0}{1}\r\nparams: {2}", hostAddr, method, param));
                resStr = ValnotoUtil.GetPostHttpResponse(hostAddr, method, param, ValnotoConfig.UploadChargeRecordTimeout);
                Logger.GetRoot().Debug("返回数据：\r\n" + resStr);
            }
            catch (System.Net.WebException ex)
            {
                Logger.GetRoot().Error("收费记录通知失败", ex);
                result = new ValnotoWSResult(500, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("收费记录通知失败", ex);
                result = new ValnotoWSResult(500, "收费记录通知失败");
            }
            try
            {
                // As in the other methods, an earlier transport error is returned unchanged, and
                // the parse step is skipped.
                if (null == result)
                {
                    result = ObjectFactory.JsonDeserialize<ValnotoWSResult>(resStr);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析收费记录通知的结果:\r\n" + resStr, ex);
                result = new ValnotoWSResult(500, "无法解析收费记录通知的结果");
            }
            return result;
        }
    }
}
