/*
 * Posts vehicle entry and exit records, order changes, free-space counts, photos, billing records,
 * daily checks, UID downloads and heartbeats to a remote service, with one method per endpoint
 * path under SyvonexConfig.Url. Each method form-encodes its request with SyvonexUtil.PostData,
 * escapes '+' as %2B, posts with a configured timeout and deserializes the JSON reply into that
 * method's response type. Errors while sending and errors while parsing are caught and turned into
 * a response built locally with code "500" and a message. UploadHeartbea also compares the server
 * time in its reply with the local clock and can reset the system time.
 */
using tordenia.os.Util;
using System;
using System.Text;
using System.Net;

namespace tordenia.os.Custom.Syvonex
{
    /// <summary>
    /// Every method has the same two stages: a send stage whose catches fill responseEntity, then a
    /// parse stage that runs only while responseEntity is still null.
    /// </summary>
    public class SyvonexBusiness : SyvonexService
    {
        /// <summary>
        /// 上传车辆入场记录
        /// </summary>
        public SyvonexResponse UploadCarInData(SyvonexCarInData request)
        {
            SyvonexResponse responseEntity = null;
            HttpWebResponse httpResponse = null;
            // Each endpoint URL is SyvonexConfig.Url plus a fixed path, so a trailing slash in the
            // configured base produces a double slash.
            string url = SyvonexConfig.Url + "/uploadCarInData";
            try
            {
                // In a form-encoded body a bare '+' is read as a space. Escaping every '+' in
                // PostData's output as %2B makes it reach the server as a literal plus.
                string data = SyvonexUtil.PostData(request).Replace("+", "%2B");
                // The request is logged at Info level as url?body before the post is attempted, so
                // the log shows it even when sending fails.
                Logger.GetRoot().Info(string.Format("青岛交警上传车辆入场记录URL: {0}?{1}", url, data));
                // This uses UloadHeartbeatTimeout, like every upload here; only DownUID has its
                // own timeout.
                httpResponse = HttpHelper.CreatePostHttpResponse(url, data, SyvonexConfig.UloadHeartbeatTimeout);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("上传车辆入场记录失败", ex);
                // The code "500" is assigned locally for network errors, with the WebException
                // text as the message. By code alone, a caller cannot tell this apart from a 500
                // sent by the server.
                responseEntity = new SyvonexResponse("500", ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传车辆入场记录失败", ex);
                // Any other error in the send stage, including one thrown by PostData while
                // building the body, also maps to "500", with a prefixed message.
                responseEntity = new SyvonexResponse("500", "上传车辆入场记录失败" + ex.Message);
            }

            try
            {
                // A non-null responseEntity here means the send failed, so the failure response is
                // kept and parsing is skipped.
                if (responseEntity == null)
                {
                    // The whole body is read and logged before it is deserialized, so a reply that
                    // fails to parse can still be inspected in the log.
                    string result = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Info("返回数据：\r\n" + result);
                    responseEntity = ObjectFactory.JsonDeserialize<SyvonexResponse>(result);
                }
            }
            catch (Exception ex)
            {
                // Errors while reading or deserializing the reply replace the result with a "500"
                // parse-failure response.
                Logger.GetRoot().Error("无法解析车辆入场记录的结果", ex);
                responseEntity = new SyvonexResponse("500", "无法解析车辆入场记录的结果");
            }
            // Either the parsed reply or a locally built failure is returned; null comes back only
            // if JsonDeserialize itself yields null.
            return responseEntity;
        }

        /// <summary>
        /// 上传修改订单信息
        /// </summary>
        public SyvonexResponse UploadModifyCarInData(SyvonexModifyCarInData request)
        {
            SyvonexResponse responseEntity = null;
            HttpWebResponse httpResponse = null;
            // This follows the same flow as UploadCarInData, against the uploadModifyCarInData
            // path.
            string url = SyvonexConfig.Url + "/uploadModifyCarInData";
            try
            {
                string data = SyvonexUtil.PostData(request).Replace("+", "%2B");
                Logger.GetRoot().Info(string.Format("青岛交警上传订单修改信息URL: {0}?{1}", url, data));
                httpResponse = HttpHelper.CreatePostHttpResponse(url, data, SyvonexConfig.UloadHeartbeatTimeout);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("上传订单修改信息失败", ex);
                responseEntity = new SyvonexResponse("500", ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传订单修改信息失败", ex);
                responseEntity = new SyvonexResponse("500", "上传订单修改信息失败" + ex.Message);
            }

            try
            {
                if (responseEntity == null)
                {
                    string result = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Info("返回数据：\r\n" + result);
                    responseEntity = ObjectFactory.JsonDeserialize<SyvonexResponse>(result);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上传订单修改信息的结果", ex);
                responseEntity = new SyvonexResponse("500", "无法解析上传订单修改信息的结果");
            }
            return responseEntity;
        }

        /// <summary>
        /// 上传车辆离场记录
        /// </summary>
        public SyvonexResponse UploadCarOutData(SyvonexCarOutData request)
        {
            SyvonexResponse responseEntity = null;
            HttpWebResponse httpResponse = null;
            // Exit records go through the identical send-then-parse flow; only the path and log
            // texts differ.
            string url = SyvonexConfig.Url + "/uploadCarOutData";
            try
            {
                string data = SyvonexUtil.PostData(request).Replace("+", "%2B");
                Logger.GetRoot().Info(string.Format("青岛交警上传车辆离场记录URL: {0}?{1}", url, data));
                httpResponse = HttpHelper.CreatePostHttpResponse(url, data, SyvonexConfig.UloadHeartbeatTimeout);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("上传车辆离场记录失败", ex);
                responseEntity = new SyvonexResponse("500", ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传车辆离场记录失败", ex);
                responseEntity = new SyvonexResponse("500", "上传车辆离场记录失败" + ex.Message);
            }

            try
            {
                if (responseEntity == null)
                {
                    string result = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Info("返回数据：\r\n" + result);
                    responseEntity = ObjectFactory.JsonDeserialize<SyvonexResponse>(result);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上传车辆离场记录的结果", ex);
                responseEntity = new SyvonexResponse("500", "无法解析上传车辆离场记录的结果");
            }
            return responseEntity;
        }
   
        /// <summary>
        /// 上传停车场剩余开放泊位数
        /// </summary>
        public SyvonexResponse UploadParkingState(SyvonexParkingState request)
        {
            SyvonexResponse responseEntity = null;
            HttpWebResponse httpResponse = null;
            string url = SyvonexConfig.Url + "/uploadParkingState";

            try
            {
                string data = SyvonexUtil.PostData(request).Replace("+", "%2B");
                Logger.GetRoot().Info(string.Format("青岛交警上传停车场剩余开放泊位数URL: {0}?{1}", url, data));
                // Parking-state uploads also use the heartbeat timeout.
                httpResponse = HttpHelper.CreatePostHttpResponse(url, data, SyvonexConfig.UloadHeartbeatTimeout);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("上传停车场剩余开放泊位数失败", ex);
                responseEntity = new SyvonexResponse("500", ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传停车场剩余开放泊位数失败", ex);
                responseEntity = new SyvonexResponse("500", "上传停车场剩余开放泊位数失败" + ex.Message);
            }

            try
            {
                if (responseEntity == null)
                {
                    string result = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Info("返回数据：\r\n" + result);
                    responseEntity = ObjectFactory.JsonDeserialize<SyvonexResponse>(result);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上传停车场剩余开放泊位数的结果", ex);
                responseEntity = new SyvonexResponse("500", "无法解析上传停车场剩余开放泊位数的结果");
            }
            return responseEntity;
        }


        /// <summary>
        /// 上传照片
        /// </summary>
        public SyvonexResponse UploadPhoto(SyvonexPhoto request,string file)
        {
            SyvonexResponse responseEntity = null;
            HttpWebResponse httpResponse = null;
            string url = SyvonexConfig.Url + "/uploadPhoto";
            try
            {
                // file is handed to ImageConvertUtil.ImageToBase64String, and the base64 result
                // becomes the "file" form field. That field is URL-encoded with UTF-8 on its own
                // and appended after the '+' replacement, so UrlEncode escapes the '+' and '/'
                // characters of base64 and the Replace never touches them.
                string data = SyvonexUtil.PostData(request).Replace("+", "%2B")
                    + string.Format("&file={0}", HttpHelper.UrlEncode(ImageConvertUtil.ImageToBase64String(file), Encoding.UTF8));
                // Unlike the other uploads, this body is not logged before the post.
                httpResponse = HttpHelper.CreatePostHttpResponse(url, data, SyvonexConfig.UloadHeartbeatTimeout);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("上传照片失败", ex);
                responseEntity = new SyvonexResponse("500", ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传照片失败", ex);
                responseEntity = new SyvonexResponse("500", "上传照片失败" + ex.Message);
            }

            try
            {
                if (responseEntity == null)
                {
                    string result = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Info("返回数据：\r\n" + result);
                    responseEntity = ObjectFactory.JsonDeserialize<SyvonexResponse>(result);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上传照片的结果", ex);
                responseEntity = new SyvonexResponse("500", "无法解析上传照片的结果");
            }
            return responseEntity;
        }

        /// <summary>
        /// 停车记录日核对
        /// </summary>
        public SyvonexCheckRecordtResponse UploadCheckRecord(SyvonexCheckRecordRequest request)
        {
            SyvonexCheckRecordtResponse responseEntity = null;
            HttpWebResponse httpResponse = null;
            // The daily check returns SyvonexCheckRecordtResponse, so its failure paths construct
            // that type with the same "500" code.
            string url = SyvonexConfig.Url + "/uploadCheckRecord";
            try
            {
                string data = SyvonexUtil.PostData(request).Replace("+", "%2B");
                Logger.GetRoot().Info(string.Format("青岛交警停车记录日核对URL: {0}?{1}", url, data));
                httpResponse = HttpHelper.CreatePostHttpResponse(url, data, SyvonexConfig.UloadHeartbeatTimeout);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("停车记录日核对失败", ex);
                responseEntity = new SyvonexCheckRecordtResponse("500", ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("停车记录日核对失败", ex);
                responseEntity = new SyvonexCheckRecordtResponse("500", "停车记录日核对失败" + ex.Message);
            }

            try
            {
                if (responseEntity == null)
                {
                    string result = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Info("返回数据：\r\n" + result);
                    responseEntity = ObjectFactory.JsonDeserialize<SyvonexCheckRecordtResponse>(result);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析停车记录日核对的结果", ex);
                responseEntity = new SyvonexCheckRecordtResponse("500", "无法解析停车记录日核对的结果");
            }
            return responseEntity;
        }

        /// <summary>
        /// 上传停车账单记录
        /// </summary>
        public SyvonexResponse UploadPayRecord(SyvonexPayRecord request)
        {
            SyvonexResponse responseEntity = null;
            HttpWebResponse httpResponse = null;
            // Billing records share the flow and the SyvonexResponse type of the other uploads.
            string url = SyvonexConfig.Url + "/uploadPayRecord";
            try
            {
                string data = SyvonexUtil.PostData(request).Replace("+", "%2B");
                Logger.GetRoot().Info(string.Format("青岛交警上传停车账单记录URL: {0}?{1}", url, data));
                httpResponse = HttpHelper.CreatePostHttpResponse(url, data, SyvonexConfig.UloadHeartbeatTimeout);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("上传停车账单记录失败", ex);
                responseEntity = new SyvonexResponse("500", ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传停车账单记录失败", ex);
                responseEntity = new SyvonexResponse("500", "上传停车账单记录失败" + ex.Message);
            }

            try
            {
                if (responseEntity == null)
                {
                    string result = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Info("返回数据：\r\n" + result);
                    responseEntity = ObjectFactory.JsonDeserialize<SyvonexResponse>(result);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上传停车账单记录的结果", ex);
                responseEntity = new SyvonexResponse("500", "无法解析上传停车账单记录的结果");
            }
            return responseEntity;
        }

       

        /// <summary>
        /// 停车记录流水号下载
        /// </summary>
        public SyvonexUID DownUID(SyvonexDownUID request)
        {
            SyvonexUID responseEntity = null;
            HttpWebResponse httpResponse = null;
            string url = SyvonexConfig.Url + "/downUID";
            try
            {
                string data = SyvonexUtil.PostData(request).Replace("+", "%2B");
                Logger.GetRoot().Info(string.Format("青岛交警停车记录流水号下载URL: {0}?{1}", url, data));
                // DownUID is the only call here that uses DownUIDTimeout rather than
                // UloadHeartbeatTimeout.
                httpResponse = HttpHelper.CreatePostHttpResponse(url, data, SyvonexConfig.DownUIDTimeout);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("停车记录流水号下载失败", ex);
                // Failures still come back as a SyvonexUID object, so callers must check its code
                // before using the rest of it.
                responseEntity = new SyvonexUID("500", ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("停车记录流水号下载失败", ex);
                responseEntity = new SyvonexUID("500", "停车记录流水号下载失败" + ex.Message);
            }

            try
            {
                if (responseEntity == null)
                {
                    string result = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Info("返回数据：\r\n" + result);
                    responseEntity = ObjectFactory.JsonDeserialize<SyvonexUID>(result);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析停车记录流水号下载的结果", ex);
                responseEntity = new SyvonexUID("500", "无法解析停车记录流水号下载的结果");
            }
            return responseEntity;
        }

        /// <summary>
        /// 上传场库心跳测试
        /// </summary>
        public SyvonexHeartbeatResponse UploadHeartbea(SyvonexHeartbeatRequest request)
        {
            SyvonexHeartbeatResponse responseEntity = null;
            HttpWebResponse httpResponse = null;
            string url = SyvonexConfig.Url + "/uploadHeartbeat";
            try
            {
                string data = SyvonexUtil.PostData(request).Replace("+", "%2B");
                Logger.GetRoot().Info(string.Format("青岛交警上传场库心跳URL: {0}?{1}", url, data));
                httpResponse = HttpHelper.CreatePostHttpResponse(url, data, SyvonexConfig.UloadHeartbeatTimeout);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("上传场库心跳失败", ex);
                // Heartbeat send failures return a "500" SyvonexHeartbeatResponse and skip the
                // clock check.
                responseEntity = new SyvonexHeartbeatResponse("500", ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传场库心跳失败", ex);
                responseEntity = new SyvonexHeartbeatResponse("500", "上传场库心跳失败" + ex.Message);
            }

            try
            {
                if (responseEntity == null)
                {
                    string result = HttpHelper.GetResponseString(httpResponse);
                    Logger.GetRoot().Info("返回数据：\r\n" + result);
                    // If the JSON deserializes to null, reading SrvTime throws, and the catch
                    // below reports a parse failure.
                    responseEntity = ObjectFactory.JsonDeserialize<SyvonexHeartbeatResponse>(result);
                    //本地时间校验
                    responseEntity.SrvTime = responseEntity.SrvTime.Replace("\"", "");

                    // After quotes are stripped from SrvTime, the local clock is compared with the
                    // server time in both directions. For example, a local 10:00:05 against a
                    // server 10:00:02 is 3 seconds apart and triggers a reset, while a difference
                    // of exactly 2 seconds does not.
                    if (Math.Abs((DateTime.Now - DateTime.Parse(responseEntity.SrvTime)).TotalSeconds) > 2)
                    {
                        DateTime t = DateUtil.FromLong(responseEntity.SrvTime);
                        // The system clock is set from SrvTime read through DateUtil.FromLong,
                        // which shifts DateTime.Now for the whole process.
                        DateUtil.SetSystemTime(t);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures in the time parse or the clock change also land here, so a heartbeat
                // the server accepted is returned as a "500" parse failure.
                Logger.GetRoot().Error("无法解析上传场库心跳的结果", ex);
                responseEntity = new SyvonexHeartbeatResponse("500", "无法解析上传场库心跳的结果");
            }
            return responseEntity;
        }
    }
}
