/*
 * Sends parking data to a remote service over HTTP POST and turns each reply into a result object.
 * Each endpoint method runs the same two stages. First, ZenrerioUtil.GenerateSign turns the
 * request into content, cipher and sign, and HttpHelper posts them with the configured access ID
 * to an address and timeout taken from ZenrerioConfig. Second, only if sending raised nothing, the
 * reply is read and deserialized. A failure in either stage becomes a "500" result instead of an
 * exception. UploadBeforePay builds on UploadApplyPayment and stores the outcome through
 * ApplyPaymentService, and UploadHeartbeat can reset the machine clock.
 */
using tordenia.os.Util;
using tordenia.os.Pub;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using tordenia.os.Park.Payment;
using HttpPostData = TordeNia.Common.HttpPostData;

namespace tordenia.os.Custom.Zenrerio
{
    public class ZenrerioBusiness : ZenrerioService
    {
        /// <summary>
        /// 停车场基本信息变更
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ZenrerioWSResult UploadParkingInfo(ZenrerioRequest request)
        {
            // result also works as a flag. It stays null only while signing and posting have
            // raised nothing, and the second try block reads the reply only in that case.
            ZenrerioWSResult result = null;
            // This stays null whenever the post throws, which is why the second stage checks
            // result before using it.
            HttpWebResponse httpWebResponse = null;

            // The address is read outside the try block, so an exception from reading this setting
            // reaches the caller instead of becoming a "500" result.
            string uploadParkingInfoAddress = ZenrerioConfig.UploadParkingInfoAddress;
            string requestContent = string.Empty;
            try
            {
                string cipher;
                string sign;
                // One call fills all three outputs: the logged requestContent plus the cipher and
                // sign that are sent. The URL and the form fields therefore always carry the same
                // pair.
                ZenrerioUtil.GenerateSign(request, out requestContent, out cipher, out sign);

                 // Example: with address "A", cipher "c", access ID "id" and sign "s", the URL is
                 // "A?cipher=c&accessID=id&sign=s". string.Format inserts the values as they are,
                 // with no escaping here.
                 string url = string.Format("{0}?cipher={1}&accessID={2}&sign={3}",
                    uploadParkingInfoAddress,
                    cipher,
                    Config.Get("zenrerio.accessID"),
                    sign);

                 // The same three values are also sent as form fields, in the order cipher,
                 // accessID, sign. This endpoint passes no file, so the list has three entries.
                 var dataParas = GetPostParaList(cipher, Config.Get("zenrerio.accessID"), sign);
                // The URL and request content are logged before the post, so the log shows what
                // was attempted even when sending then fails.
                Logger.GetRoot().Debug(string.Format("address: {0}\r\nparams: {1}",url,requestContent));
                // The post uses the UploadParkingInfoTimeout setting, passed to HttpHelper without
                // conversion.
                httpWebResponse = HttpHelper.CreatePostHttpResponse4File(url, dataParas , ZenrerioConfig.UploadParkingInfoTimeout);
            }
            catch (WebException wex)
            {
                // WebException is caught before the general handler, so network errors return
                // their own message to the caller, while other errors return only the fixed text
                // on the next handler.
                Logger.GetRoot().Error("停车场基本信息变更失败", wex);
                result = new ZenrerioWSResult("500", wex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("停车场基本信息变更失败", ex);
                result = new ZenrerioWSResult("500", "停车场基本信息变更失败");
            }

            try
            {
                // The reply is only read when the first stage left result null. A "500" result
                // built above is returned untouched.
                if (result == null)
                {
                    string respData = HttpHelper.GetResponseString(httpWebResponse);
                    Logger.GetRoot().Debug("返回数据：\r\n" + respData);
                   
                    // Whatever the deserializer returns becomes the result. An exception while
                    // reading or parsing falls to the handler below and replaces it with a "500"
                    // result.
                    result = ObjectFactory.JsonDeserialize<ZenrerioWSResult>(respData);
                }
            }
            catch (Exception ex)
            {
                // The response object itself, not its body, is the format argument here, and it is
                // null if the read failed before assignment.
                Logger.GetRoot().ErrorFormat("停车场基本信息变更返回异常结果[{0}]", httpWebResponse);
                Logger.GetRoot().Error("无法解析停车场基本信息变更的结果", ex);
                 result = new ZenrerioWSResult("500", "无法解析停车场基本信息变更的结果");
            }
           
            // The caller gets either the server's reply or a "500" result. Failures inside the two
            // try blocks never surface as exceptions.
            return result;
        }

        /// <summary>
        /// 根据请求内容，上传车辆到达信息
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>返回上传结果</returns>
        public ZenrerioWSResult UploadCarInData(ZenrerioRequest request)
        {
            ZenrerioWSResult result = null;
            HttpWebResponse httpWebResponse = null;

            // Arrivals are posted to UploadCarInDataAddress. It is read outside the try block like
            // every other address in this class.
            string uploadCarInDataAddress = ZenrerioConfig.UploadCarInDataAddress;
            string requestContent = string.Empty;
            try
            {
                string cipher;
                string sign;
                // Signing follows the same contract as UploadParkingInfo. Only the address, the
                // timeout and the log texts differ between most of these methods.
                ZenrerioUtil.GenerateSign(request, out requestContent, out cipher, out sign);

                string url = string.Format("{0}?cipher={1}&accessID={2}&sign={3}",
                   uploadCarInDataAddress,
                   cipher,
                   Config.Get("zenrerio.accessID"),
                   sign);

                var dataParas = GetPostParaList(cipher, Config.Get("zenrerio.accessID"), sign);
                Logger.GetRoot().Debug(string.Format("address: {0}\r\nparams: {1}", url, requestContent));
                // Arrival uploads use the UploadParkingEnterTimeout setting.
                httpWebResponse = HttpHelper.CreatePostHttpResponse4File(url, dataParas , ZenrerioConfig.UploadParkingEnterTimeout);
            }
            catch (WebException wex)
            {
                Logger.GetRoot().Error("上传车辆到达记录失败", wex);
                // On a network failure, the WebException message is the text of the returned "500"
                // result.
                result = new ZenrerioWSResult("500", wex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传车辆到达记录失败", ex);
                result = new ZenrerioWSResult("500", "上传车辆到达记录失败");
            }

            try
            {
                if (result == null)
                {
                    string respData = HttpHelper.GetResponseString(httpWebResponse);
                    Logger.GetRoot().Debug("返回数据：\r\n" + respData);
                    // The reply is parsed as a plain ZenrerioWSResult, with no extra fields.
                    result = ObjectFactory.JsonDeserialize<ZenrerioWSResult>(respData);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().ErrorFormat("上传车辆到达记录返回异常结果[{0}]", httpWebResponse);
                Logger.GetRoot().Error("无法解析上传车辆到达记录的结果", ex);
                result = new ZenrerioWSResult("500", "无法解析上传车辆到达记录的结果");
            }
           
            return result;
        }

        /// <summary>
        /// 根据请求内容，上传车辆离开信息
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>返回上传结果</returns>
        public ZenrerioWSResult UploadCarOutData(ZenrerioRequest request)
        {
            ZenrerioWSResult result = null;
            HttpWebResponse httpWebResponse = null;

            // Departures are posted to UploadCarOutDataAddress.
            string uploadCarOutDataAddress = ZenrerioConfig.UploadCarOutDataAddress;
            string requestContent = string.Empty;
            try
            {
                string cipher;
                string sign;
                ZenrerioUtil.GenerateSign(request, out requestContent, out cipher, out sign);

                string url = string.Format("{0}?cipher={1}&accessID={2}&sign={3}",
                   uploadCarOutDataAddress,
                   cipher,
                   Config.Get("zenrerio.accessID"),
                   sign);

                var dataParas = GetPostParaList(cipher, Config.Get("zenrerio.accessID"), sign);
                Logger.GetRoot().Debug(string.Format("address: {0}\r\nparams: {1}", url, requestContent));
                // Departure uploads use the UploadParkingLeaveTimeout setting.
                httpWebResponse = HttpHelper.CreatePostHttpResponse4File(url, dataParas , ZenrerioConfig.UploadParkingLeaveTimeout);
            }
            catch (WebException wex)
            {
                Logger.GetRoot().Error("上传车辆离开记录失败", wex);
                result = new ZenrerioWSResult("500", wex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传车辆离开记录失败", ex);
                // Non-network failures return a fixed message without the exception text. The
                // exception itself is only logged.
                result = new ZenrerioWSResult("500", "上传车辆离开记录失败");
            }

            try
            {
                if (result == null)
                {
                    string respData = HttpHelper.GetResponseString(httpWebResponse);
                    Logger.GetRoot().Debug("返回数据：\r\n" + respData);
                    result = ObjectFactory.JsonDeserialize<ZenrerioWSResult>(respData);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().ErrorFormat("上传车辆离开记录返回异常结果[{0}]", httpWebResponse);
                Logger.GetRoot().Error("无法解析上传车辆离开记录的结果", ex);
                result =  new ZenrerioWSResult("500", "无法解析上传车辆离开记录的结果");
            }
           
            return result;
        }

        /// <summary>
        /// 根据请求内容，上传停车场空闲状态信息
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>返回上传结果</returns>
        public ZenrerioWSResult UploadParkingState(ZenrerioRequest request)
        {
            ZenrerioWSResult result = null;
            HttpWebResponse httpWebResponse = null;

            // Free-space state is posted to UploadParkingStateAddress.
            string uploadParkingStateAddress = ZenrerioConfig.UploadParkingStateAddress;
            string requestContent = string.Empty;
            try
            {
                string cipher;
                string sign;
                ZenrerioUtil.GenerateSign(request, out requestContent, out cipher, out sign);

                string url = string.Format("{0}?cipher={1}&accessID={2}&sign={3}",
                   uploadParkingStateAddress,
                   cipher,
                   Config.Get("zenrerio.accessID"),
                   sign);

                var dataParas = GetPostParaList(cipher, Config.Get("zenrerio.accessID"), sign);
                Logger.GetRoot().Debug(string.Format("address: {0}\r\nparams: {1}", url, requestContent));
                // Free-space uploads use the UploadParkingStateTimeout setting.
                httpWebResponse = HttpHelper.CreatePostHttpResponse4File(url, dataParas , ZenrerioConfig.UploadParkingStateTimeout);
            }
            catch (WebException wex)
            {
                Logger.GetRoot().Error("上传停车场空闲状态失败", wex);
                result = new ZenrerioWSResult("500", wex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传停车场空闲状态失败", ex);
                result = new ZenrerioWSResult("500", "上传停车场空闲状态失败");
            }

            try
            {
                if (result == null)
                {
                    string respData = HttpHelper.GetResponseString(httpWebResponse);
                    Logger.GetRoot().Debug("返回数据：\r\n" + respData);
                    // A reply that parses is returned as the result whatever status it carries.
                    // Success is judged by the caller, not here.
                    result = ObjectFactory.JsonDeserialize<ZenrerioWSResult>(respData);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().ErrorFormat("上传停车场空闲状态返回异常结果[{0}]", httpWebResponse);
                Logger.GetRoot().Error("无法解析上传停车场空闲状态的结果", ex);
                result = new ZenrerioWSResult("500", "无法解析上传停车场空闲状态的结果");
            }

            return result;
        }

        /// <summary>
        /// 根据请求内容，上传照片
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>返回上传结果</returns>
        public ZenrerioWSResult UploadPhoto(ZenrerioRequest request)
        {
            ZenrerioWSResult result = null;
            HttpWebResponse httpWebResponse = null;

            // Photos are posted to UploadPhotoAddress.
            string uploadPhotoAddress = ZenrerioConfig.UploadPhotoAddress;
            string requestContent = string.Empty;
            try
            {
                string cipher;
                string sign;
                // The request must really be a ZenrerioUploadPhoto, or the cast throws and the call
                // returns a "500" result.
                ZenrerioUploadPhoto uploadPhoto = (ZenrerioUploadPhoto)request;
                // The file value is taken out of the request before signing, so it can travel as
                // its own form field.
                string file = uploadPhoto.Data.File;
                // Clearing File before GenerateSign leaves the file out of the signed content and
                // the cipher. The request object keeps File as null after this method returns,
                // because nothing here restores it.
                uploadPhoto.Data.File = null;
                // The cast above only gives a second reference to the same request, so this signs
                // the object whose File was just cleared.
                ZenrerioUtil.GenerateSign(request, out requestContent, out cipher, out sign);

                string url = string.Format("{0}?cipher={1}&accessID={2}&sign={3}",
                   uploadPhotoAddress,
                   cipher,
                   Config.Get("zenrerio.accessID"),
                   sign);

                // The saved file value is passed as the fourth argument. GetPostParaList adds the
                // "file" field only when that value is neither null nor empty.
                var dataParas = GetPostParaList(cipher, Config.Get("zenrerio.accessID"), sign , file);
                Logger.GetRoot().Debug(string.Format("address: {0}\r\nparams: {1}", url, requestContent));
                // Photo uploads use the UploadPhotoTimeout setting.
                httpWebResponse = HttpHelper.CreatePostHttpResponse4File(url, dataParas , ZenrerioConfig.UploadPhotoTimeout);
            }
            catch (WebException wex)
            {
                Logger.GetRoot().Error("上传照片失败", wex);
                result = new ZenrerioWSResult("500", wex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传照片失败", ex);
                // If the cast to ZenrerioUploadPhoto fails, it ends up here, returning this fixed
                // message.
                result = new ZenrerioWSResult("500", "上传照片失败");
            }

            try
            {
                if (result == null)
                {
                    string respData = HttpHelper.GetResponseString(httpWebResponse);
                    Logger.GetRoot().Debug("返回数据：\r\n" + respData);
                    result = ObjectFactory.JsonDeserialize<ZenrerioWSResult>(respData);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().ErrorFormat("上传照片返回异常结果[{0}]", httpWebResponse);
                Logger.GetRoot().Error("无法解析上传照片的结果", ex);
                result = new ZenrerioWSResult("500", "无法解析上传照片的结果");
            }

            return result;
        }

        /// <summary>
        /// 根据请求内容，上传月租缴费记录
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>返回上传结果</returns>
        public ZenrerioWSResult UploadMonthlyFee(ZenrerioRequest request)
        {
            ZenrerioWSResult result = null;
            HttpWebResponse httpWebResponse = null;

            // Monthly fee records are posted to UploadMonthlyFeeAddress.
            string uploadMonthlyFeeAddress = ZenrerioConfig.UploadMonthlyFeeAddress;
            string requestContent = string.Empty;
            try
            {
                string cipher;
                string sign;
                ZenrerioUtil.GenerateSign(request, out requestContent, out cipher, out sign);

                string url = string.Format("{0}?cipher={1}&accessID={2}&sign={3}",
                   uploadMonthlyFeeAddress,
                   cipher,
                   Config.Get("zenrerio.accessID"),
                   sign);

                var dataParas = GetPostParaList(cipher, Config.Get("zenrerio.accessID"), sign);
                Logger.GetRoot().Debug(string.Format("address: {0}\r\nparams: {1}", url, requestContent));
                // Monthly fee uploads use the UploadMonthlyFeeTimeout setting.
                httpWebResponse = HttpHelper.CreatePostHttpResponse4File(url, dataParas , ZenrerioConfig.UploadMonthlyFeeTimeout);
            }
            catch (WebException wex)
            {
                Logger.GetRoot().Error("月租缴费记录上传失败", wex);
                result = new ZenrerioWSResult("500", wex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("月租缴费记录上传失败", ex);
                result = new ZenrerioWSResult("500", "月租缴费记录上传失败");
            }

            try
            {
                if (result == null)
                {
                    string respData = HttpHelper.GetResponseString(httpWebResponse);
                    Logger.GetRoot().Debug("返回数据：\r\n" + respData);
                    // The result is whatever the deserializer returns for the reply body.
                    result = ObjectFactory.JsonDeserialize<ZenrerioWSResult>(respData);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().ErrorFormat("月租缴费记录上传返回异常结果[{0}]", httpWebResponse);
                Logger.GetRoot().Error("无法解析月租缴费记录上传的结果", ex);
                result = new ZenrerioWSResult("500", "无法解析月租缴费记录上传的结果");
            }

            return result;
        }

        /// <summary>
        /// 根据请求内容，上传停车记录日对账信息
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>返回上传结果</returns>
        public ZenrerioWSResult UploadCheckRecord(ZenrerioRequest request)
        {
            ZenrerioWSResult result = null;
            HttpWebResponse httpWebResponse = null;

            // Daily reconciliation records are posted to UploadCheckRecordAddress.
            string uploadCheckRecordAddress = ZenrerioConfig.UploadCheckRecordAddress;
            string requestContent = string.Empty;
            try
            {
                string cipher;
                string sign;
                ZenrerioUtil.GenerateSign(request, out requestContent, out cipher, out sign);

                string url = string.Format("{0}?cipher={1}&accessID={2}&sign={3}",
                   uploadCheckRecordAddress,
                   cipher,
                   Config.Get("zenrerio.accessID"),
                   sign);

                var dataParas = GetPostParaList(cipher, Config.Get("zenrerio.accessID"), sign);
                Logger.GetRoot().Debug(string.Format("address: {0}\r\nparams: {1}", url, requestContent));
                // Reconciliation uploads use the UploadCheckRecordTimeout setting.
                httpWebResponse = HttpHelper.CreatePostHttpResponse4File(url, dataParas , ZenrerioConfig.UploadCheckRecordTimeout);
            }
            catch (WebException wex)
            {
                Logger.GetRoot().Error("停车记录日对账失败", wex);
                result = new ZenrerioWSResult("500", wex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("停车记录日对账失败", ex);
                result = new ZenrerioWSResult("500", "停车记录日对账失败");
            }

            try
            {
                if (result == null)
                {
                    string respData = HttpHelper.GetResponseString(httpWebResponse);
                    Logger.GetRoot().Debug("返回数据：\r\n" + respData);
                    // The reply is parsed as ZenrerioUploadCheckRecordWSResult but returned
                    // through the ZenrerioWSResult type. A caller needs that specific type to
                    // reach any extra reply fields, while the "500" results built here are plain
                    // ZenrerioWSResult objects.
                    result = ObjectFactory.JsonDeserialize<ZenrerioUploadCheckRecordWSResult>(respData);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().ErrorFormat("停车记录日对账返回异常结果[{0}]", httpWebResponse);
                Logger.GetRoot().Error("无法解析停车记录日对账的结果", ex);
                result = new ZenrerioWSResult("500", "无法解析停车记录日对账的结果");
            }
           
            return result;
        }

        /// <summary>
        /// 下载停车记录流水号下载请求
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>下载结果</returns>
        public ZenrerioWSResult DownUID(ZenrerioRequest request)
        {
            ZenrerioWSResult result = null;
            HttpWebResponse httpWebResponse = null;

            // Serial-number download requests go to DownUIDAddress.
            string downUIDAddress = ZenrerioConfig.DownUIDAddress;
            string requestContent = string.Empty;
            try
            {
                string cipher;
                string sign;
                ZenrerioUtil.GenerateSign(request, out requestContent, out cipher, out sign);

                string url = string.Format("{0}?cipher={1}&accessID={2}&sign={3}",
                   downUIDAddress,
                   cipher,
                   Config.Get("zenrerio.accessID"),
                   sign);

                var dataParas = GetPostParaList(cipher, Config.Get("zenrerio.accessID"), sign);
                Logger.GetRoot().Debug(string.Format("address: {0}\r\nparams: {1}", url, requestContent));
                // Download requests use the DownUIDTimeout setting.
                httpWebResponse = HttpHelper.CreatePostHttpResponse4File(url, dataParas , ZenrerioConfig.DownUIDTimeout);
            }
            catch (WebException wex)
            {
                Logger.GetRoot().Error("停车记录流水号下载失败", wex);
                result = new ZenrerioWSResult("500", wex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("停车记录流水号下载失败", ex);
                result = new ZenrerioWSResult("500", "停车记录流水号下载失败");
            }

            try
            {
                if (result == null)
                {
                    string respData = HttpHelper.GetResponseString(httpWebResponse);
                    Logger.GetRoot().Debug("返回数据：\r\n" + respData);
                    // The reply is parsed as ZenrerioDownUIDWSResult and returned through the base
                    // type, like the reconciliation reply. The "500" results stay plain
                    // ZenrerioWSResult objects.
                    result = ObjectFactory.JsonDeserialize<ZenrerioDownUIDWSResult>(respData);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().ErrorFormat("停车记录流水号下载返回异常结果[{0}]", httpWebResponse);
                Logger.GetRoot().Error("无法解析停车记录流水号下载的结果", ex);
                result = new ZenrerioWSResult("500", "无法解析停车记录流水号下载的结果");
            }
           
            return result;
        }

        /// <summary>
        /// 上传场库心跳请求
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>上传结果</returns>
        public ZenrerioWSResult UploadHeartbeat(ZenrerioRequest request)
        {
            ZenrerioWSResult result = null;
            HttpWebResponse httpWebResponse = null;

            // Heartbeats are posted to UploadHeartbeatAddress.
            string uploadHeartbeatAddress = ZenrerioConfig.UploadHeartbeatAddress;
            string requestContent = string.Empty;
            try
            {
                string cipher;
                string sign;
                ZenrerioUtil.GenerateSign(request, out requestContent, out cipher, out sign);

                string url = string.Format("{0}?cipher={1}&accessID={2}&sign={3}",
                   uploadHeartbeatAddress,
                   cipher,
                   Config.Get("zenrerio.accessID"),
                   sign);

                var dataParas = GetPostParaList(cipher, Config.Get("zenrerio.accessID"), sign);
                Logger.GetRoot().Debug(string.Format("address: {0}\r\nparams: {1}", url, requestContent));
                // Heartbeats use the UploadHeartbeatTimeout setting.
                httpWebResponse = HttpHelper.CreatePostHttpResponse4File(url, dataParas , ZenrerioConfig.UploadHeartbeatTimeout);
            }
            catch (WebException wex)
            {
                Logger.GetRoot().Error("上传场库心跳失败", wex);
                result = new ZenrerioWSResult("500", wex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传场库心跳失败", ex);
                // Unlike most methods here, this fallback message also carries the exception text
                // appended to the fixed words.
                result = new ZenrerioWSResult("500", "上传场库心跳失败"+ex.Message);
            }

            try
            {
                if (result == null)
                {
                    string respData = HttpHelper.GetResponseString(httpWebResponse);
                    Logger.GetRoot().Debug("返回数据：\r\n" + respData);
                    // This parse gives the value returned to the caller. The same body is parsed a
                    // second time below only to read the server time.
                    result = ObjectFactory.JsonDeserialize<ZenrerioWSResult>(respData);
                    #region 校对系统时间
					
                     // The second parse reads SrvTime from the same reply text. Clock checking is
                     // skipped when it yields null.
                     ZenrerioUploadHeartbeatWSResult syncResult = ObjectFactory.JsonDeserialize<ZenrerioUploadHeartbeatWSResult>(respData);
                     if (syncResult != null)
                     {
                        // DateUtil.FromLong turns SrvTime into a DateTime, which is compared with
                        // DateTime.Now.
                        DateTime syncTime = DateUtil.FromLong(syncResult.SrvTime);
                        // The check uses the absolute difference, so a local clock that is either
                        // ahead or behind is corrected. Example: local time 10:00:05 and server
                        // time 10:00:02 give 3 seconds, which is over 2, so the clock is set. A
                        // difference of exactly 2 seconds leaves it alone.
                        if (Math.Abs((DateTime.Now - syncTime).TotalSeconds) > 2)
                         {
                             //当系统时间失效超过2S，重设系统时间
                             // This changes the machine's system clock, so the process needs the
                             // right to set the time. Any failure here also ends in the catch
                             // below.
                             DateUtil.SetSystemTime(syncTime);
                         }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().ErrorFormat("上传场库心跳返回异常结果[{0}]", httpWebResponse);
                Logger.GetRoot().Error("无法解析上传场库心跳的结果", ex);
                // This replaces even a reply that was already parsed above, so a failed time sync
                // reports the heartbeat as "500".
                result = new ZenrerioWSResult("500", "无法解析上传场库心跳的结果");
            }
           
            return result;
        }

        /// <summary>
        /// 根据请求内容，上传缴费记录
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>返回上传结果</returns>
        public ZenrerioWSResult UploadPayRecord(ZenrerioRequest request)
        {
            // logDesc is the prefix for the log lines and the fallback message of the first stage.
            // For example, a non-network failure returns logDesc followed by "异常".
            string logDesc = "上传停车账单记录";
            ZenrerioWSResult result = null;
            HttpWebResponse httpWebResponse = null;

            // Bill records are posted to UploadPayRecordAddress.
            string uploadFeeAddress = ZenrerioConfig.UploadPayRecordAddress;
            string requestContent = string.Empty;
            try
            {
                string cipher;
                string sign;
                ZenrerioUtil.GenerateSign(request, out requestContent, out cipher, out sign);

                string url = string.Format("{0}?cipher={1}&accessID={2}&sign={3}",
                   uploadFeeAddress,
                   cipher,
                   Config.Get("zenrerio.accessID"),
                   sign);

                var dataParas = GetPostParaList(cipher, Config.Get("zenrerio.accessID"), sign);
                Logger.GetRoot().Debug(string.Format("address: {0}\r\nparams: {1}", url, requestContent));
                // UploadTimeout is multiplied by 1000 before use. For example, a setting of 30 is
                // passed to HttpHelper as 30000, whereas most other methods pass their setting
                // unchanged.
                httpWebResponse = HttpHelper.CreatePostHttpResponse4File(url, dataParas, (ZenrerioConfig.UploadTimeout * 1000));
            }
            catch (WebException wex)
            {
                Logger.GetRoot().Error(logDesc + "网络异常", wex);
                result = new ZenrerioWSResult("500", wex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(logDesc + "异常", ex);
                // Non-network failures return logDesc plus a fixed suffix, without the exception
                // text.
                result = new ZenrerioWSResult("500", logDesc + "异常");
            }

            try
            {
                if (result == null)
                {
                    string respData = HttpHelper.GetResponseString(httpWebResponse);
                    // This log line names the operation, unlike the shorter debug lines in the
                    // earlier methods.
                    Logger.GetRoot().Debug("上传停车账单记录返回数据：\r\n" + respData);
                    result = ObjectFactory.JsonDeserialize<ZenrerioWSResult>(respData);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().ErrorFormat("上传停车账单记录返回异常结果[{0}]", httpWebResponse);
                Logger.GetRoot().Error("无法解析上传停车账单记录的结果", ex);
                result = new ZenrerioWSResult("500", "无法解析上传停车账单记录的结果");
            }

            return result;
        }

        /// <summary>
        /// 获取默认的HTTP请求参数
        /// </summary>
        /// <param name="cipher"></param>
        /// <param name="accessID"></param>
        /// <param name="sign"></param>
        /// <returns></returns>
        private List<HttpPostData> GetPostParaList(string cipher, string accessID, string sign, string file = null)
        {
            // Builds the form fields for every call in this class, always in the order cipher,
            // accessID, sign, with file optionally last. The list has three entries, or four when
            // a file is given.
            List<HttpPostData> list = new List<HttpPostData>();
            HttpPostData dataPara = new HttpPostData();
            dataPara.Prop = "cipher";
            dataPara.Value = cipher;
            list.Add(dataPara);
            dataPara = new HttpPostData();
            dataPara.Prop = "accessID";
            dataPara.Value = accessID;
            list.Add(dataPara);
            dataPara = new HttpPostData();
            dataPara.Prop = "sign";
            dataPara.Value = sign;
            list.Add(dataPara);
            // Both null and empty file values leave the "file" field out. Only UploadPhoto passes
            // a fourth argument.
            if (!string.IsNullOrEmpty(file))
            {
                dataPara = new HttpPostData();
                dataPara.Prop = "file";
                dataPara.Value = file;
                list.Add(dataPara);
            }

            // A new list is built on each call, so callers never share field objects.
            return list;
        }

        /// <summary>
        /// 根据请求内容，上传缴费记录
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>返回上传结果</returns>
        public ZenrerioWSResult UploadFee(ZenrerioRequest request)
        {
            string logDesc = "车辆账单信息上报";
            ZenrerioWSResult result = null;
            HttpWebResponse httpWebResponse = null;

            // Bill information is posted to the UploadFeeRecord address.
            string uploadFeeAddress = ZenrerioConfig.UploadFeeRecord;
            // UploadFee and UploadAbnormalBill share the ZenrerioApiTimeout setting, which is passed
            // without conversion.
            string requestContent = string.Empty;
            try
            {
                string cipher;
                string sign;
                // Signing, the URL and the form fields follow the same pattern as UploadPayRecord.
                // Only the address and the timeout handling differ.
                ZenrerioUtil.GenerateSign(request, out requestContent, out cipher, out sign);

                string url = string.Format("{0}?cipher={1}&accessID={2}&sign={3}",
                   uploadFeeAddress,
                   cipher,
                   Config.Get("zenrerio.accessID"),
                   sign);

                var dataParas = GetPostParaList(cipher, Config.Get("zenrerio.accessID"), sign);
                Logger.GetRoot().Debug(string.Format("address: {0}\r\nparams: {1}", url, requestContent));
                httpWebResponse = HttpHelper.CreatePostHttpResponse4File(url, dataParas, ZenrerioConfig.ZenrerioApiTimeout);
            }
            catch (WebException wex)
            {
                Logger.GetRoot().Error(logDesc + "网络异常", wex);
                result = new ZenrerioWSResult("500", wex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(logDesc + "异常", ex);
                // Non-network failures return logDesc plus a fixed suffix.
                result = new ZenrerioWSResult("500", logDesc + "异常");
            }

            try
            {
                if (result == null)
                {
                    string respData = HttpHelper.GetResponseString(httpWebResponse);
                    Logger.GetRoot().Debug("车辆账单信息上报返回数据：\r\n" + respData);
                    // The reply is parsed as a plain ZenrerioWSResult.
                    result = ObjectFactory.JsonDeserialize<ZenrerioWSResult>(respData);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().ErrorFormat("车辆账单信息上报返回异常结果[{0}]", httpWebResponse);
                Logger.GetRoot().Error("无法解析车辆账单信息上报的结果", ex);
                result = new ZenrerioWSResult("500", "无法解析车辆账单信息上报的结果");
            }

            return result;
        }

        /// <summary>
        /// 根据请求内容，异常账单上报
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>返回上传结果</returns>
        public ZenrerioWSResult UploadAbnormalBill(ZenrerioRequest request)
        {
            string logDesc = "异常账单上报";
            ZenrerioWSResult result = null;
            HttpWebResponse httpWebResponse = null;

            // Abnormal bills are posted to the UploadAbnormalBillRecord address.
            string uploadAbnormalBillAddress = ZenrerioConfig.UploadAbnormalBillRecord;
            string requestContent = string.Empty;
            try
            {
                string cipher;
                string sign;
                ZenrerioUtil.GenerateSign(request, out requestContent, out cipher, out sign);

                string url = string.Format("{0}?cipher={1}&accessID={2}&sign={3}",
                   uploadAbnormalBillAddress,
                   cipher,
                   Config.Get("zenrerio.accessID"),
                   sign);

                var dataParas = GetPostParaList(cipher, Config.Get("zenrerio.accessID"), sign);
                Logger.GetRoot().Debug(string.Format("address: {0}\r\nparams: {1}", url, requestContent));
                httpWebResponse = HttpHelper.CreatePostHttpResponse4File(url, dataParas, ZenrerioConfig.ZenrerioApiTimeout);
            }
            catch (WebException wex)
            {
                Logger.GetRoot().Error(logDesc + "网络异常", wex);
                result = new ZenrerioWSResult("500", wex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(logDesc + "异常", ex);
                // Same fallback shape as UploadFee: logDesc plus a fixed suffix, with no exception
                // text.
                result = new ZenrerioWSResult("500", logDesc + "异常");
            }

            try
            {
                if (result == null)
                {
                    string respData = HttpHelper.GetResponseString(httpWebResponse);
                    Logger.GetRoot().Debug("异常账单上报返回数据：\r\n" + respData);
                    // The reply is parsed as a plain ZenrerioWSResult.
                    result = ObjectFactory.JsonDeserialize<ZenrerioWSResult>(respData);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().ErrorFormat("异常账单上报返回异常结果[{0}]", httpWebResponse);
                Logger.GetRoot().Error("无法解析异常账单上报的结果", ex);
                result = new ZenrerioWSResult("500", "无法解析异常账单上报的结果");
            }

            return result;
        }

        /// <summary>
        /// 根据请求内容，上传车辆签约信息确认上传
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>返回上传结果</returns>
        public ZenrerioWSResult UploadConfirmDeparture(ZenrerioRequest request)
        {
            ZenrerioWSResult result = null;
            HttpWebResponse httpWebResponse = null;

            // Sign-up confirmations are posted to UploadConfirmDepartureAddress.
            string uploadConfirmDepartureAddress = ZenrerioConfig.UploadConfirmDepartureAddress;
            string requestContent = string.Empty;
            try
            {
                string cipher;
                string sign;
                ZenrerioUtil.GenerateSign(request, out requestContent, out cipher, out sign);

                string url = string.Format("{0}?cipher={1}&accessID={2}&sign={3}",
                   uploadConfirmDepartureAddress,
                   cipher,
                   Config.Get("zenrerio.accessID"),
                   sign);

                var dataParas = GetPostParaList(cipher, Config.Get("zenrerio.accessID"), sign);
                Logger.GetRoot().Debug(string.Format("address: {0}\r\nparams: {1}", url, requestContent));
                // Confirmations use the UploadConfirmDepartureTimeout setting.
                httpWebResponse = HttpHelper.CreatePostHttpResponse4File(url, dataParas, ZenrerioConfig.UploadConfirmDepartureTimeout);
            }
            catch (WebException wex)
            {
                Logger.GetRoot().Error("车辆签约信息确认上传失败", wex);
                result = new ZenrerioWSResult("500", wex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("车辆签约信息确认上传失败", ex);
                result = new ZenrerioWSResult("500", "车辆签约信息确认上传失败");
            }

            try
            {
                if (result == null)
                {
                    string respData = HttpHelper.GetResponseString(httpWebResponse);
                    Logger.GetRoot().Debug("返回数据：\r\n" + respData);
                    // The result is whatever the deserializer returns for the reply body.
                    result = ObjectFactory.JsonDeserialize<ZenrerioWSResult>(respData);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().ErrorFormat("车辆签约信息确认返回异常结果[{0}]", httpWebResponse);
                Logger.GetRoot().Error("无法解析车辆签约信息确认上传的结果", ex);
                result = new ZenrerioWSResult("500", "无法解析车辆签约信息确认上传的结果");
            }

            return result;
        }

        /// <summary>
        /// 根据请求内容，支付扣款申请上传
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>返回上传结果</returns>
        public ZenrerioApplyPaymentResult UploadApplyPayment(ZenrerioRequest request)
        {
            // This method has the same two stages but returns ZenrerioApplyPaymentResult. Its
            // "500" fallbacks are built with that type too, so callers always get that type back.
            ZenrerioApplyPaymentResult result = null;
            HttpWebResponse httpWebResponse = null;

            // Despite the variable name, this holds the UploadApplyPaymentAddress setting.
            string uploadConfirmDepartureAddress = ZenrerioConfig.UploadApplyPaymentAddress;
            string requestContent = string.Empty;
            try
            {
                string cipher;
                string sign;
                ZenrerioUtil.GenerateSign(request, out requestContent, out cipher, out sign);

                string url = string.Format("{0}?cipher={1}&accessID={2}&sign={3}",
                   uploadConfirmDepartureAddress,
                   cipher,
                   Config.Get("zenrerio.accessID"),
                   sign);

                var dataParas = GetPostParaList(cipher, Config.Get("zenrerio.accessID"), sign);
                Logger.GetRoot().Debug(string.Format("address: {0}\r\nparams: {1}", url, requestContent));
                // Payment requests reuse the UploadConfirmDepartureTimeout setting.
                httpWebResponse = HttpHelper.CreatePostHttpResponse4File(url, dataParas, ZenrerioConfig.UploadConfirmDepartureTimeout);
            }
            catch (WebException wex)
            {
                Logger.GetRoot().Error("支付扣款申请上传失败", wex);
                // Network failures return the WebException message inside a
                // ZenrerioApplyPaymentResult with status "500".
                result = new ZenrerioApplyPaymentResult("500", wex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("支付扣款申请上传失败", ex);
                result = new ZenrerioApplyPaymentResult("500", "支付扣款申请上传失败");
            }

            try
            {
                if (result == null)
                {
                    string respData = HttpHelper.GetResponseString(httpWebResponse);
                    Logger.GetRoot().Debug("返回数据：\r\n" + respData);
                    // Every catch path above assigns a non-null result. A null return from this
                    // method can therefore only come from this deserialization yielding null.
                    result = ObjectFactory.JsonDeserialize<ZenrerioApplyPaymentResult>(respData);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().ErrorFormat("支付扣款申请返回异常结果[{0}]", httpWebResponse);
                Logger.GetRoot().Error("无法解析支付扣款申请上传的结果", ex);
                result = new ZenrerioApplyPaymentResult("500", "无法解析支付扣款申请上传的结果");
            }

            return result;
        }


        /// <summary>
        /// 根据账单编号，支付扣款申请上传（先付款后离场查询收费）
        /// </summary>
        /// <param name="billID">账单编号</param>
        /// <returns>返回上传结果</returns>
        public string UploadBeforePay(string billID)
        {
            // Unlike the other methods, this one returns a JSON string. Every early exit
            // serializes a ZenrerioApplyPaymentResult with Status "500" and the reason in
            // ErrorCode.
            ZenrerioApplyPaymentResult result = null;
            // Both null and empty bill IDs stop here before any service lookup or upload.
            if (string.IsNullOrEmpty(billID))
            {
                result = new ZenrerioApplyPaymentResult()
                {
                    Status = "500",
                    ErrorCode = "账单编号为空"
                };
                return JsonConvert.SerializeObject(result);
            }
            // The service is chosen by ZenrerioConfig.YktType. This lookup sits outside any try
            // block, so an exception from it reaches the caller.
            var service = ObjectFactory.GetService<ApplyPaymentService>(ZenrerioConfig.YktType);

            //1、根据账单编号，查询缴费记录
            ApplyPaymentModel payment = null;
            try
            {
                // A lookup failure is returned as a "500" JSON result with the bill ID and the
                // exception message in ErrorCode. The full exception text is only written to the
                // log.
                payment = service.GetBeforePay(billID);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("获取先付款后离场账单[{0}]记录失败：{1}", billID, ex.ToString()));

                result = new ZenrerioApplyPaymentResult()
                {
                    Status = "500",
                    ErrorCode = string.Format("获取先付款后离场账单[{0}]记录失败：{1}", billID, ex.Message)
                };
                return JsonConvert.SerializeObject(result);
            }

            // A bill ID with no stored record returns "500" and is never uploaded.
            if (payment == null)
            {
                result = new ZenrerioApplyPaymentResult()
                {
                    Status = "500",
                    ErrorCode = "账单数据不存在"
                };
                return JsonConvert.SerializeObject(result);
            }

            //2、根据参数，生成请求
            ZenrerioApplyPaymentRequest request = new ZenrerioApplyPaymentRequest();
            // ZenrerioApplyPayment.From maps the stored payment into the request data.
            ZenrerioApplyPayment zenrerioApplyPayment = ZenrerioApplyPayment.From(payment);
            request.data = zenrerioApplyPayment;

            //3、上传
            string logBillID = payment.BillID; //账单号

            try
            {
                // UploadApplyPayment turns its own network and parse failures into "500" results.
                // The catch below therefore mainly covers the recording steps that follow.
                result = this.UploadApplyPayment(request);

                // Success is a Status exactly equal to "200". Any other status, including "500"
                // from a local failure, takes the final else branch.
                if (result != null && result.Status == "200")
                {
                    Logger.GetRoot().Info(string.Format("上传先付款后离场的支付扣款记录[{0}]成功。", logBillID));
                    // The deduction record takes its fields from the server reply, not from the
                    // stored payment. AfterPay is always 0 and CreateTime is the local time of
                    // recording.
                    DeductPaymentModel model = new DeductPaymentModel()
                    {
                        BillID = result.billID,
                        PlateNo = result.plateNo,
                        PayStatus = result.payStatus,
                        ActualPay = result.actualPay,
                        OrderCode = result.orderCode,
                        PaidType = result.paidType,
                        AfterPay = 0,
                        CreateTime = DateTime.Now,
                        ResultCode = result.Status,
                        Msg = result.ErrorCode
                    };
                    // DealTime is only set when the reply carries non-blank text.
                    // Convert.ToDateTime throws on text it cannot parse, and that skips
                    // AddDeductPayment via the catch below.
                    if (!string.IsNullOrWhiteSpace(result.dealTime))
                    {
                        model.DealTime = Convert.ToDateTime(result.dealTime);
                    }

                    // The record is saved only after the success line has been logged, so that log
                    // line does not prove the save succeeded.
                    service.AddDeductPayment(model);
                }
                else if (result == null)
                {
                    // This branch is reached only when the deserialized reply was null. Nothing is
                    // recorded.
                    Logger.GetRoot().Error(string.Format("上传先付款后离场的支付扣款记录[{0}]失败。", logBillID));
                }
                else
                {
                    // Failed uploads are recorded too, with the same field mapping. ResultCode and
                    // Msg then carry the failing status and message.
                    DeductPaymentModel model = new DeductPaymentModel()
                    {
                        BillID = result.billID,
                        PlateNo = result.plateNo,
                        PayStatus = result.payStatus,
                        ActualPay = result.actualPay,
                        OrderCode = result.orderCode,
                        PaidType = result.paidType,
                        AfterPay = 0,
                        CreateTime = DateTime.Now,
                        ResultCode = result.Status,
                        Msg = result.ErrorCode
                    };
                    if (!string.IsNullOrWhiteSpace(result.dealTime))
                    {
                        model.DealTime = Convert.ToDateTime(result.dealTime);
                    }

                    // The deduction record is saved before the failure is logged. If saving
                    // throws, only the catch below logs, and this line is skipped.
                    service.AddDeductPayment(model);

                    Logger.GetRoot().Error(string.Format("上传先付款后离场的支付扣款记录[{0}]失败，状态码：{1}，消息：{2}", logBillID, result.Status, result.ErrorCode));
                }
            }
            catch (Exception ex)
            {
                // A recording failure is only logged. The method still returns the upload result
                // received earlier, not a "500" result.
                Logger.GetRoot().Error(string.Format("上传先付款后离场的支付扣款记录[{0}]失败：{1}", logBillID, ex.ToString()));
            }

            // When result is null, Json.NET serializes it as the text "null".
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 根据请求内容，账单支付扣费结果确认（8.7接口）
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>返回上传结果</returns>
        public ZenrerioWSResult ConfirmPayResult(ZenrerioRequest request)
        {
            string logDesc = "账单支付扣费结果确认";
            ZenrerioWSResult result = null;
            HttpWebResponse httpWebResponse = null;

            // Despite the variable name, this holds ConfirmPayResultAddress.
            string uploadFeeAddress = ZenrerioConfig.ConfirmPayResultAddress;
            string requestContent = string.Empty;
            try
            {
                string cipher;
                string sign;
                ZenrerioUtil.GenerateSign(request, out requestContent, out cipher, out sign);

                string url = string.Format("{0}?cipher={1}&accessID={2}&sign={3}",
                   uploadFeeAddress,
                   cipher,
                   Config.Get("zenrerio.accessID"),
                   sign);

                var dataParas = GetPostParaList(cipher, Config.Get("zenrerio.accessID"), sign);
                Logger.GetRoot().Debug(string.Format("address: {0}\r\nparams: {1}", url, requestContent));
                // Like UploadPayRecord, UploadTimeout is multiplied by 1000. For example, 15
                // becomes 15000.
                httpWebResponse = HttpHelper.CreatePostHttpResponse4File(url, dataParas, (ZenrerioConfig.UploadTimeout * 1000));
            }
            catch (WebException wex)
            {
                Logger.GetRoot().Error(logDesc + "网络异常", wex);
                result = new ZenrerioWSResult("500", wex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(logDesc + "异常", ex);
                // Both fallback messages in this method append the exception message to the fixed
                // text.
                result = new ZenrerioWSResult("500", logDesc + "异常" + ex.Message);
            }

            try
            {
                if (result == null)
                {
                    string respData = HttpHelper.GetResponseString(httpWebResponse);
                    Logger.GetRoot().Debug("账单支付扣费结果确认返回数据：\r\n" + respData);
                    result = ObjectFactory.JsonDeserialize<ZenrerioWSResult>(respData);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().ErrorFormat("账单支付扣费结果确认返回异常结果[{0}]", httpWebResponse);
                Logger.GetRoot().Error("无法解析账单支付扣费结果确认的结果", ex);
                // A parse failure keeps the exception message in the returned text, unlike most
                // methods above.
                result = new ZenrerioWSResult("500", "无法解析账单支付扣费结果确认的结果" + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// 根据请求内容，账单支付扣费结果查询（8.7接口）
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>返回上传结果</returns>
        public ZenrerioGetPayResultWSResult GetPayResult(ZenrerioRequest request)
        {
            string logDesc = "账单支付扣费结果查询";
            // The query result has its own type, and the "500" fallbacks are built with that type,
            // so callers never need a cast.
            ZenrerioGetPayResultWSResult result = null;
            HttpWebResponse httpWebResponse = null;

            // Despite the variable name, this holds GetPayResultAddress.
            string uploadFeeAddress = ZenrerioConfig.GetPayResultAddress;
            string requestContent = string.Empty;
            try
            {
                string cipher;
                string sign;
                ZenrerioUtil.GenerateSign(request, out requestContent, out cipher, out sign);

                string url = string.Format("{0}?cipher={1}&accessID={2}&sign={3}",
                   uploadFeeAddress,
                   cipher,
                   Config.Get("zenrerio.accessID"),
                   sign);

                var dataParas = GetPostParaList(cipher, Config.Get("zenrerio.accessID"), sign);
                Logger.GetRoot().Debug(string.Format("address: {0}\r\nparams: {1}", url, requestContent));
                // Like ConfirmPayResult, UploadTimeout is multiplied by 1000 before use.
                httpWebResponse = HttpHelper.CreatePostHttpResponse4File(url, dataParas, (ZenrerioConfig.UploadTimeout * 1000));
            }
            catch (WebException wex)
            {
                Logger.GetRoot().Error(logDesc + "网络异常", wex);
                result = new ZenrerioGetPayResultWSResult("500", wex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(logDesc + "异常", ex);
                result = new ZenrerioGetPayResultWSResult("500", logDesc + "异常" + ex.Message);
            }

            try
            {
                if (result == null)
                {
                    string respData = HttpHelper.GetResponseString(httpWebResponse);
                    Logger.GetRoot().Debug("账单支付扣费结果查询返回数据：\r\n" + respData);
                    // The reply is parsed straight into ZenrerioGetPayResultWSResult.
                    result = ObjectFactory.JsonDeserialize<ZenrerioGetPayResultWSResult>(respData);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().ErrorFormat("账单支付扣费结果查询返回异常结果[{0}]", httpWebResponse);
                Logger.GetRoot().Error("无法解析账单支付扣费结果查询的结果", ex);
                result = new ZenrerioGetPayResultWSResult("500", "无法解析账单支付扣费结果查询的结果" + ex.Message);
            }

            return result;
        }

        /// <summary>
        /// 获取车辆离场关联收费信息，根据请求内容，上传车辆签约信息确认上传
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>返回上传结果</returns>
        public ZenrerioWSResult GetDeparturePayInfo(ZenrerioRequest request)
        {
            ZenrerioWSResult result = null;
            HttpWebResponse httpWebResponse = null;

            // Despite the variable name, this holds GetDeparturePayInfoAddress.
            string uploadConfirmDepartureAddress = ZenrerioConfig.GetDeparturePayInfoAddress;
            string requestContent = string.Empty;
            try
            {
                string cipher;
                string sign;
                ZenrerioUtil.GenerateSign(request, out requestContent, out cipher, out sign);

                string url = string.Format("{0}?cipher={1}&accessID={2}&sign={3}",
                   uploadConfirmDepartureAddress,
                   cipher,
                   Config.Get("zenrerio.accessID"),
                   sign);

                var dataParas = GetPostParaList(cipher, Config.Get("zenrerio.accessID"), sign);
                Logger.GetRoot().Debug(string.Format("address: {0}\r\nparams: {1}", url, requestContent));
                // Departure payment queries use the GetDeparturePayInfoTimeout setting.
                httpWebResponse = HttpHelper.CreatePostHttpResponse4File(url, dataParas, ZenrerioConfig.GetDeparturePayInfoTimeout);
            }
            catch (WebException wex)
            {
                Logger.GetRoot().Error("车辆签约信息查询失败", wex);
                result = new ZenrerioWSResult("500", wex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("车辆签约信息查询失败", ex);
                // Non-network failures return the fixed query-failure text without the exception
                // message.
                result = new ZenrerioWSResult("500", "车辆签约信息查询失败");
            }

            try
            {
                if (result == null)
                {
                    string respData = HttpHelper.GetResponseString(httpWebResponse);
                    Logger.GetRoot().Debug("返回数据：\r\n" + respData);
                    // The reply is parsed as a plain ZenrerioWSResult, so no fields beyond the
                    // base type are kept.
                    result = ObjectFactory.JsonDeserialize<ZenrerioWSResult>(respData);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().ErrorFormat("车辆签约信息查询返回异常结果[{0}]", httpWebResponse);
                Logger.GetRoot().Error("无法解析车辆签约信息查询的结果", ex);
                result = new ZenrerioWSResult("500", "无法解析车辆签约信息查询的结果");
            }

            return result;
        }
    }
}
