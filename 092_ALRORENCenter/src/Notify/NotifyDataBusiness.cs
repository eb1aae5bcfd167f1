/*
 * Pushes parking gate, entry channel and access door events to external HTTP endpoints and turns
 * each reply into a ResResult, with ErrCode 0 for success and 1 for failure. Each public method
 * takes the same path: it reads its URL from NotifyServerConfig, returns early if the URL is
 * empty, and hands the model to GetResponse, which wraps it in a signed ReqJsonPacket and POSTs
 * it. The method then parses the status and message fields of the reply. GetResponse reports send
 * failures by writing into the caller's ResResult and returning null. NextNonce supplies a random
 * nonce for each packet.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Configuration;
using System.Net;
using System.Text;
using ALROREN.Center.Configurations;
using tordenia.os.Util;
using ALROREN.Center.WSModel;
using ALROREN.Center.Comm.Packets;
using ResResult = ALROREN.Center.WSModel.ResResult;
namespace ALROREN.Center.Notify
{
    /// <summary>
    /// 通知业务类
    /// </summary>
    public class NotifyDataBusiness : NotifyDataService
    {
        /// <summary>
        /// 通知平台，闸杆状态变化
        /// </summary>
        /// <param name="gateState"></param>
        public ResResult NotifyParkGateState(ParkGateStateModel gateState)
        {
            // The result starts as success with an empty message. It is passed into GetResponse,
            // which may set ErrCode 1 and an error message on this same object.
            ResResult result = new ResResult(0, "");

            string serverUrl = NotifyServerConfig.ParkGateStateServerUrl;
            // A null or empty URL returns ErrCode 1 at once; nothing is logged and nothing is
            // sent.
            if (string.IsNullOrEmpty(serverUrl))
            {
                result.ErrCode = 1;
                result.ErrMsg = "第三方系统/平台的URL地址为空";
                return result;
            }

            // The bare model is logged here, and GetResponse logs the full signed packet again.
            Logger.GetRoot().Info(string.Format("推送通知闸杆状态变化  URL：【{0}】,param：【{1}】", serverUrl, JsonConvert.SerializeObject(gateState)));

            string errMsg = "";
            HttpWebResponse response = GetResponse(serverUrl, gateState, result);

            // A null response means GetResponse has already set ErrCode 1 and the exception text
            // on result; this step only prefixes that text with the operation name.
            if (response == null)
            {
                errMsg = string.Format("推送通知闸杆状态变化失败.{0}", result.ErrMsg);
                result.ErrMsg = errMsg;
                Logger.GetRoot().Error(errMsg);
                return result;
            }

            try
            {
                // Reading the body, parsing the JSON and reading status and message all sit in one
                // try. If any of them fails, result is replaced by a new ErrCode 1 result that
                // carries only the exception message.
                string responseString = HttpHelper.GetResponseString(response);
                Logger.GetRoot().Info("推送通知闸杆状态变化的返回数据：\r\n" + responseString);
                JObject jResponse = JObject.Parse(responseString);
                // status is read through its string form. A JSON true gives "True" and the string
                // "true" also parses. A value such as 1 throws FormatException, and a missing
                // field throws on the null token; both end in the catch below.
                bool bsuccess = bool.Parse(jResponse["status"].ToString());
                if (!bsuccess)
                {
                    result.ErrCode = 1;
                    result.ErrMsg = jResponse["message"].ToString();
                    Logger.GetRoot().Error("推送通知闸杆状态变化失败." + result.ErrMsg);
                }
                else
                {
                    // The message is copied on success too. A reply with status true but no
                    // message field throws here and is reported as ErrCode 1.
                    result.ErrMsg = jResponse["message"].ToString();
                    result.ErrCode = 0;
                }
            }
            catch (Exception ex)
            {
                errMsg = string.Format("无法解析推送通知闸杆状态变化的返回数据.url:{0}", serverUrl);
                Logger.GetRoot().Error(errMsg, ex);
                result = new ResResult(1, ex.Message);
            }
            return result;
        }

        // 道闸故障报警
        public ResResult NotifyParkGateFault(GateFaultModel gateFault)
        {
            ResResult result = new ResResult(0, "");

            string serverUrl = NotifyServerConfig.ParkGateFaultServerUrl;
            if (string.IsNullOrEmpty(serverUrl))
            {
                result.ErrCode = 1;
                result.ErrMsg = "第三方系统/平台的URL地址为空";
                return result;
            }
            Logger.GetRoot().Info(string.Format("推送通知道闸故障报警：URL：【{0}】，param：【{1}】", serverUrl, JsonConvert.SerializeObject(gateFault)));
            string errMsg = "";
            // The model is logged just above; GetResponse logs the signed envelope that wraps it.
            HttpWebResponse response = GetResponse(serverUrl, gateFault, result);

            if (response == null)
            {
                errMsg = string.Format("推送通知道闸故障报警失败.{0}", result.ErrMsg);
                result.ErrMsg = errMsg;
                Logger.GetRoot().Error(errMsg);
                return result;
            }


            try
            {
                string responseString = HttpHelper.GetResponseString(response);
                Logger.GetRoot().Info("推送通知道闸故障报警的返回数据：\r\n" + responseString);
                JObject jResponse = JObject.Parse(responseString);
                bool bsuccess = bool.Parse(jResponse["status"].ToString());
                if (!bsuccess)
                {
                    result.ErrCode = 1;
                    result.ErrMsg = jResponse["message"].ToString();
                    Logger.GetRoot().Error("推送通知道闸故障报警失败." + result.ErrMsg);
                }
                else
                {
                    result.ErrMsg = jResponse["message"].ToString();
                    result.ErrCode = 0;
                }
            }

            catch (Exception ex)
            {
                errMsg = string.Format("无法解析推送通知道闸故障报警的返回数据.url:{0}", serverUrl);
                Logger.GetRoot().Error(errMsg, ex);
                result = new ResResult(1, ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Overload chosen by argument type for a ParkLicensePlateFaultModel. It shares
        /// ParkGateFaultServerUrl, the log text and the reply handling with the GateFaultModel
        /// overload, so one endpoint receives both kinds of fault.
        /// </summary>
        public ResResult NotifyParkGateFault(ParkLicensePlateFaultModel gateFault)
        {
            ResResult result = new ResResult(0, "");

            string serverUrl = NotifyServerConfig.ParkGateFaultServerUrl;
            if (string.IsNullOrEmpty(serverUrl))
            {
                result.ErrCode = 1;
                result.ErrMsg = "第三方系统/平台的URL地址为空";
                return result;
            }
            Logger.GetRoot().Info(string.Format("推送通知道闸故障报警：URL：【{0}】，param：【{1}】", serverUrl, JsonConvert.SerializeObject(gateFault)));
            string errMsg = "";
            HttpWebResponse response = GetResponse(serverUrl, gateFault, result);

            if (response == null)
            {
                errMsg = string.Format("推送通知道闸故障报警失败.{0}", result.ErrMsg);
                result.ErrMsg = errMsg;
                Logger.GetRoot().Error(errMsg);
                return result;
            }


            try
            {
                string responseString = HttpHelper.GetResponseString(response);
                Logger.GetRoot().Info("推送通知道闸故障报警的返回数据：\r\n" + responseString);
                JObject jResponse = JObject.Parse(responseString);
                bool bsuccess = bool.Parse(jResponse["status"].ToString());
                if (!bsuccess)
                {
                    result.ErrCode = 1;
                    result.ErrMsg = jResponse["message"].ToString();
                    Logger.GetRoot().Error("推送通知道闸故障报警失败." + result.ErrMsg);
                }
                else
                {
                    result.ErrMsg = jResponse["message"].ToString();
                    result.ErrCode = 0;
                }
            }

            catch (Exception ex)
            {
                errMsg = string.Format("无法解析推送通知道闸故障报警的返回数据.url:{0}", serverUrl);
                Logger.GetRoot().Error(errMsg, ex);
                result = new ResResult(1, ex.Message);
            }
            return result;
        }

        #region 出入口通道接入(车辆出入管理)

        /// <summary>
        /// 推送通知―通道状态变化
        /// </summary>
        /// <param name="gateStatus"></param>
        /// <returns></returns>
        public ResResult NotifyGateStatus(GateStatusModel gateStatus)
        {
            ResResult result = new ResResult(0, "");
            string serverUrl = NotifyServerConfig.GateStatusServerUrl;
            if (string.IsNullOrEmpty(serverUrl))
            {
                result.ErrCode = 1;
                result.ErrMsg = "第三方系统/平台的URL地址为空";
                return result;
            }

            string errMsg = "";
            HttpWebResponse response = GetResponse(serverUrl, gateStatus, result);

            if (response == null)
            {
                errMsg = string.Format("推送通知通道状态变化失败.{0}", result.ErrMsg);
                result.ErrMsg = errMsg;
                Logger.GetRoot().Error(errMsg);
                return result;
            }

            try
            {
                string responseString = HttpHelper.GetResponseString(response);
                Logger.GetRoot().Info("推送通知通道状态变化的返回数据：\r\n" + responseString);
                JObject jResponse = JObject.Parse(responseString);
                // Reply handling matches NotifyParkGateState: a status that is not a boolean
                // string, or a missing message, ends in the catch as ErrCode 1.
                bool bsuccess = bool.Parse(jResponse["status"].ToString());
                if (!bsuccess)
                {
                    result.ErrCode = 1;
                    result.ErrMsg = jResponse["message"].ToString();
                    Logger.GetRoot().Error("推送通知通道状态变化失败." + result.ErrMsg);
                }
                else
                {
                    result.ErrMsg = jResponse["message"].ToString();
                    result.ErrCode = 0;
                }
            }
            catch (Exception ex)
            {
                errMsg = string.Format("无法解析推送通知通道状态变化的返回数据.url:{0}", serverUrl);
                Logger.GetRoot().Error(errMsg, ex);
                result = new ResResult(1, ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 推送通知通道故障报警
        /// </summary>
        /// <param name="gateFault"></param>
        /// <returns></returns>
        public ResResult NotifyGateFault(GateFaultModel gateFault)
        {
            ResResult result = new ResResult(0, "");

            string serverUrl = NotifyServerConfig.GateFaultServerUrl;
            if (string.IsNullOrEmpty(serverUrl))
            {
                result.ErrCode = 1;
                result.ErrMsg = "第三方系统/平台的URL地址为空";
                return result;
            }

            string errMsg = "";
            HttpWebResponse response = GetResponse(serverUrl, gateFault, result);

            if (response == null)
            {
                errMsg = string.Format("推送通知通道故障报警失败.{0}", result.ErrMsg);
                result.ErrMsg = errMsg;
                Logger.GetRoot().Error(errMsg);
                return result;
            }

            try
            {
                string responseString = HttpHelper.GetResponseString(response);
                Logger.GetRoot().Info("推送通知通道故障报警的返回数据：\r\n" + responseString);
                JObject jResponse = JObject.Parse(responseString);
                bool bsuccess = bool.Parse(jResponse["status"].ToString());
                if (!bsuccess)
                {
                    result.ErrCode = 1;
                    result.ErrMsg = jResponse["message"].ToString();
                    Logger.GetRoot().Error("推送通知通道故障报警失败." + result.ErrMsg);
                }
                else
                {
                    result.ErrMsg = jResponse["message"].ToString();
                    result.ErrCode = 0;
                }
            }
            catch (Exception ex)
            {
                errMsg = string.Format("无法解析推送通知通道故障报警的返回数据.url:{0}", serverUrl);
                Logger.GetRoot().Error(errMsg, ex);
                result = new ResResult(1, ex.Message);
            }
            return result;
        }

        #endregion

        #region 门禁管理
        /// <summary>
        /// 推送通知门点状态变化
        /// </summary>
        /// <param name="acssDoorStatus"></param>
        /// <returns></returns>
        public ResResult NotifyAcssDoorStatus(AcssDoorStatusModel acssDoorStatus)
        {
            ResResult result = new ResResult(0, "");
            string serverUrl = NotifyServerConfig.AcssDoorStatusServerUrl;
            if (string.IsNullOrEmpty(serverUrl))
            {
                result.ErrCode = 1;
                result.ErrMsg = "第三方系统/平台的URL地址为空";
                return result;
            }

            string errMsg = "";
            HttpWebResponse response = GetResponse(serverUrl, acssDoorStatus, result);

            if (response == null)
            {
                errMsg = string.Format("推送通知门点状态变化失败.{0}", result.ErrMsg);
                result.ErrMsg = errMsg;
                Logger.GetRoot().Error(errMsg);
                return result;
            }

            try
            {
                string responseString = HttpHelper.GetResponseString(response);
                Logger.GetRoot().Info("推送通知门点状态变化的返回数据：\r\n" + responseString);
                JObject jResponse = JObject.Parse(responseString);
                bool bsuccess = bool.Parse(jResponse["status"].ToString());
                if (!bsuccess)
                {
                    result.ErrCode = 1;
                    result.ErrMsg = jResponse["message"].ToString();
                    Logger.GetRoot().Error("推送通知门点状态变化失败." + result.ErrMsg);
                }
                else
                {
                    result.ErrMsg = jResponse["message"].ToString();
                    result.ErrCode = 0;
                }
            }
            catch (Exception ex)
            {
                errMsg = string.Format("无法解析推送通知门点状态变化的返回数据.url:{0}", serverUrl);
                Logger.GetRoot().Error(errMsg, ex);
                // This path reports the bare exception text, without the operation-name prefix
                // that the null-response path adds.
                result = new ResResult(1, ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 推送通知门点故障报警
        /// </summary>
        /// <param name="acssDoorFault"></param>
        /// <returns></returns>
        public ResResult NotifyAcssDoorFault(AcssDoorFaultModel acssDoorFault)
        {
            ResResult result = new ResResult(0, "");

            string serverUrl = NotifyServerConfig.AcssDoorFaultServerUrl;
            if (string.IsNullOrEmpty(serverUrl))
            {
                result.ErrCode = 1;
                result.ErrMsg = "第三方系统/平台的URL地址为空";
                return result;
            }

            string errMsg = "";
            HttpWebResponse response = GetResponse(serverUrl, acssDoorFault, result);

            if (response == null)
            {
                errMsg = string.Format("推送通知门点故障报警失败.{0}", result.ErrMsg);
                result.ErrMsg = errMsg;
                Logger.GetRoot().Error(errMsg);
                return result;
            }

            try
            {
                string responseString = HttpHelper.GetResponseString(response);
                Logger.GetRoot().Info("推送通知门点故障报警的返回数据：\r\n" + responseString);
                JObject jResponse = JObject.Parse(responseString);
                bool bsuccess = bool.Parse(jResponse["status"].ToString());
                if (!bsuccess)
                {
                    result.ErrCode = 1;
                    result.ErrMsg = jResponse["message"].ToString();
                    Logger.GetRoot().Error("推送通知门点故障报警失败." + result.ErrMsg);
                }
                else
                {
                    result.ErrMsg = jResponse["message"].ToString();
                    result.ErrCode = 0;
                }
            }
            catch (Exception ex)
            {
                errMsg = string.Format("无法解析推送通知门点故障报警的返回数据.url:{0}", serverUrl);
                Logger.GetRoot().Error(errMsg, ex);
                // The catch replaces result with a new object, so the caller never sees a state
                // that mixes an earlier success with this failure.
                result = new ResResult(1, ex.Message);
            }
            return result;
        }
        #endregion
        /// <summary>
        /// Builds the request envelope from the configuration section named "c", whose Branch
        /// element supplies the sender name, branch number and private key. Returns the
        /// HttpWebResponse when the POST succeeds; when an exception is caught, it logs, sets
        /// ret.ErrCode to 1 and ret.ErrMsg to the exception message, and returns null.
        /// </summary>
        private HttpWebResponse GetResponse<TData>(string url, TData dataField, ResResult ret) where TData : class
        {
            HttpWebResponse response = null;
            // These lines run before the try. If the section is missing, centerSection is null,
            // and that exception, like any thrown by SetData or Signs, reaches the calling Notify
            // method unhandled instead of becoming ErrCode 1.
            var centerSection = ConfigurationManager.GetSection("c") as CenterSection;
            string branchNo = centerSection.Branch.No;
            ReqJsonPacket request = new ReqJsonPacket();
            request.From = centerSection.Branch.Name;
            request.BranchNo = branchNo;
            // The timestamp has second precision and uses local time; the nonce adds a random
            // value, so two packets sent in the same second still differ.
            request.Timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            request.Nonce = NextNonce().ToString();
            request.SetData<TData>(dataField);
            // Signing comes after From, BranchNo, Timestamp, Nonce and the data are all set on the
            // packet.
            request.Signs(centerSection.Branch.PrivateKey);

            string requestJson = "", errMsg = "";
            try
            {
                // The packet is serialized through ToJObject without indentation, and this exact
                // string is both logged and posted.
                requestJson = JsonConvert.SerializeObject(request.ToJObject(), Formatting.None);
                Logger.GetRoot().Info(string.Format("推送数据：{0}", requestJson));
                // NotifyServerConfig.Timeout is in seconds and is scaled to milliseconds: a
                // setting of 10 gives a 10000 ms timeout.
                response = HttpHelper.CreatePostHttpResponse(url, requestJson, NotifyServerConfig.Timeout * 1000, "application/json", null, null, null, null);
            }
            catch (WebException ex)
            {
                errMsg = string.Format("发送数据异常.{0}", ex.Message);
                Logger.GetRoot().Error(errMsg, ex);
                ret.ErrCode = 1;
                ret.ErrMsg = ex.Message;
            }
            catch (Exception ex)
            {
                errMsg = string.Format("发送数据异常.{0}", ex.Message);
                Logger.GetRoot().Error(errMsg, ex);
                ret.ErrCode = 1;
                ret.ErrMsg = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Creates and disposes a cryptographic random generator on every call and reads 4 bytes
        /// from it. For example, bytes that read as -1 come out as 2147483647.
        /// </summary>
        private static int NextNonce()
        {
            byte[] buffer = new byte[4];
            using (var rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
            {
                rng.GetBytes(buffer);
            }
            // Masks off the sign bit, so the nonce is a random non-negative int.
            return BitConverter.ToInt32(buffer, 0) & int.MaxValue;
        }
    }
}
