/*
 * Posts parking data to remote HTTP endpoints whose URLs and timeouts come from VELRELIOConfig.
 * Five methods share one pattern: serialize the request to text, parse it as JSON, URL-encode its
 * data property into one form field, then log the reply and deserialize it into a ResponseEntity.
 * Each starts from an entity with success false. If any step throws, the method logs the error and
 * returns that entity with errorInfo set to the exception message. The free-space upload instead
 * sends its values in the query string and reports failures through negative codes.
 */
namespace tordenia.os.Custom.VELRELIO
{
    using tordenia.os.Util;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Net;
    using System.Web;

    public class VELRELIOBusiness : VELRELIOService
    {
        /// <summary>
        /// Sends a vehicle entry record to UrlParkingEnterLeave. The timeout is
        /// UploadParkingEnterDataTimeout multiplied by 1000, so a setting of 30 becomes 30000.
        /// </summary>
        public ResponseEntity<object> UploadEnterParkData(RequestEntity<object> request)
        {
            string postStr;
            ResponseEntity<object> entity = new ResponseEntity<object>();
            // When any step throws, this default is returned with only errorInfo added. On success
            // the parsed reply replaces it wholesale, so success then reflects only what the
            // server sent.
            entity.success = false;
            string res = null;
            string url = VELRELIOConfig.UrlParkingEnterLeave;
            try
            {
                postStr = VELRELIOUtil.ConvertToString(request);
                // The cast requires the serialized request to be a JSON object; otherwise the
                // InvalidCastException lands in the general catch.
                JObject jsonObj = (JObject)JsonConvert.DeserializeObject(postStr);
                // Only the data property is sent, compacted and URL-encoded as the form field
                // data. If there is no data property, the indexer yields null and the ToString
                // call throws, which the general catch also handles.
                string postData = string.Format("data={0}", HttpUtility.UrlEncode(jsonObj["data"].ToString(Formatting.None)));
                res = VELRELIOUtil.GetPostHttpResponse(url, postData, "application/x-www-form-urlencoded; charset=utf-8", VELRELIOConfig.UploadParkingEnterDataTimeout * 1000);
                Logger.GetRoot().Debug("返回数据：\r\n" + res);
                entity = ObjectFactory.JsonDeserialize<ResponseEntity<object>>(res);
            }
            catch (WebException exception)
            {
                // WebException comes before the general Exception because C# requires the more
                // specific catch first; both branches log and return the same way.
                Logger.GetRoot().Error("上传车辆入场记录失败", exception);
                entity.errorInfo = exception.Message;
                return entity;
            }
            catch (Exception exception2)
            {
                Logger.GetRoot().Error("上传车辆入场记录失败", exception2);
                entity.errorInfo = exception2.Message;
                return entity;
            }
            return entity;
        }

        /// <summary>
        /// Same steps as the entry upload, posting an exit record to the same UrlParkingEnterLeave
        /// endpoint but with UploadParkingLeaveDataTimeout.
        /// </summary>
        public ResponseEntity<object> UploadLeaveParkData(RequestEntity<object> request)
        {
            string postStr;
            ResponseEntity<object> entity = new ResponseEntity<object>();
            entity.success = false;
            string res = null;
            string url = VELRELIOConfig.UrlParkingEnterLeave;
            try
            {
                postStr = VELRELIOUtil.ConvertToString(request);
                JObject jsonObj = (JObject)JsonConvert.DeserializeObject(postStr);
                string postData = string.Format("data={0}", HttpUtility.UrlEncode(jsonObj["data"].ToString(Formatting.None)));
                res = VELRELIOUtil.GetPostHttpResponse(url, postData, "application/x-www-form-urlencoded; charset=utf-8", VELRELIOConfig.UploadParkingLeaveDataTimeout * 1000);
                Logger.GetRoot().Debug("返回数据：\r\n" + res);
                entity = ObjectFactory.JsonDeserialize<ResponseEntity<object>>(res);
            }
            catch (WebException exception)
            {
                Logger.GetRoot().Error("上传车辆出场记录失败", exception);
                entity.errorInfo = exception.Message;
                return entity;
            }
            catch (Exception exception2)
            {
                Logger.GetRoot().Error("上传车辆出场记录失败", exception2);
                entity.errorInfo = exception2.Message;
                return entity;
            }
            return entity;
        }

        /// <summary>
        /// Posts vehicle entry and exit image data to UrlParkingImage with
        /// UploadParkingEnterDataTimeout. Unlike the others, it appends the exception message to
        /// the logged text.
        /// </summary>
        public ResponseEntity<object> UploadInOutIamgeData(RequestEntity<object> request)
        {
            string postStr;
            ResponseEntity<object> entity = new ResponseEntity<object>();
            entity.success = false;
            string res = null;
            string url = VELRELIOConfig.UrlParkingImage;
            try
            {
                postStr = VELRELIOUtil.ConvertToString(request);
                JObject jsonObj = (JObject)JsonConvert.DeserializeObject(postStr);
                string postData = string.Format("data={0}", HttpUtility.UrlEncode(jsonObj["data"].ToString(Formatting.None)));
                res = VELRELIOUtil.GetPostHttpResponse(url, postData, "application/x-www-form-urlencoded; charset=utf-8", VELRELIOConfig.UploadParkingEnterDataTimeout * 1000);
                Logger.GetRoot().Debug("返回数据：\r\n" + res);
                entity = ObjectFactory.JsonDeserialize<ResponseEntity<object>>(res);
            }
            catch (WebException exception)
            {
                Logger.GetRoot().Error(string.Format("上传车辆进出场的图片失败.{0}", exception.Message), exception);
                entity.errorInfo = exception.Message;
                return entity;
            }
            catch (Exception exception2)
            {
                Logger.GetRoot().Error(string.Format("上传车辆进出场的图片失败.{0}", exception2.Message), exception2);
                entity.errorInfo = exception2.Message;
                return entity;
            }
            return entity;
        }

        /// <summary>
        /// Health check of the HTTP service using the same posting steps. The reply is deserialized
        /// with a DataCheckHealthy payload, and the timeout is UploadParkingEnterDataTimeout.
        /// </summary>
        public ResponseEntity<DataCheckHealthy> CheckHealthy(RequestEntity<object> request)
        {
            string postStr;
            ResponseEntity<DataCheckHealthy> entity = new ResponseEntity<DataCheckHealthy>();
            entity.success = false;
            string res = null;
            string url = VELRELIOConfig.UrlCheckHealthy;
            try
            {
                postStr = VELRELIOUtil.ConvertToString(request);
                JObject jsonObj = (JObject)JsonConvert.DeserializeObject(postStr);
                string postData = string.Format("data={0}", HttpUtility.UrlEncode(jsonObj["data"].ToString(Formatting.None)));
                res = VELRELIOUtil.GetPostHttpResponse(url, postData, "application/x-www-form-urlencoded; charset=utf-8", VELRELIOConfig.UploadParkingEnterDataTimeout * 1000);
                Logger.GetRoot().Debug("返回数据：\r\n" + res);
                entity = ObjectFactory.JsonDeserialize<ResponseEntity<DataCheckHealthy>>(res);
            }
            catch (WebException exception)
            {
                Logger.GetRoot().Error("http服务健康检查失败", exception);
                entity.errorInfo = exception.Message;
                return entity;
            }
            catch (Exception exception2)
            {
                Logger.GetRoot().Error("http服务健康检查失败", exception2);
                entity.errorInfo = exception2.Message;
                return entity;
            }
            return entity;
        }

        /// <summary>
        /// Posts a charge record to UrlChargeRecord, with UploadChargeRecordTimeout converted to
        /// milliseconds.
        /// </summary>
        public ResponseEntity<object> UploadChargeRecord(RequestEntity<object> request)
        {
            string postStr;
            ResponseEntity<object> entity = new ResponseEntity<object>();
            entity.success = false;
            string res = null;
            string url = VELRELIOConfig.UrlChargeRecord;
            try
            {
                postStr = VELRELIOUtil.ConvertToString(request);
                JObject jsonObj = (JObject)JsonConvert.DeserializeObject(postStr);
                string postData = string.Format("data={0}", HttpUtility.UrlEncode(jsonObj["data"].ToString(Formatting.None)));
                res = VELRELIOUtil.GetPostHttpResponse(url, postData, "application/x-www-form-urlencoded; charset=utf-8", VELRELIOConfig.UploadChargeRecordTimeout * 1000);
                Logger.GetRoot().Debug("返回数据：\r\n" + res);
                entity = ObjectFactory.JsonDeserialize<ResponseEntity<object>>(res);
            }
            catch (WebException exception)
            {
                Logger.GetRoot().Error("上传车辆出场记录失败", exception);
                entity.errorInfo = exception.Message;
                return entity;
            }
            catch (Exception exception2)
            {
                Logger.GetRoot().Error("上传车辆出场记录失败", exception2);
                entity.errorInfo = exception2.Message;
                return entity;
            }
            return entity;
        }

        /// <summary>
        /// Reports the number of free spaces for the configured park. Unlike the other methods, it
        /// never returns early and signals failure through Code rather than errorInfo.
        /// </summary>
        public FreeParkSpaceResModel UploadFreeParkSapce(int num)
        {
            FreeParkSpaceResModel entity = new FreeParkSpaceResModel();
            // The query is appended with no separator added, so UrlFreeParkSpace must already end
            // with one. For example, ParkId P1 and num 12 append parkId=P1&Surplus=12.
            string url = VELRELIOConfig.UrlFreeParkSpace + string.Format("parkId={0}&Surplus={1}", VELRELIOConfig.ParkId, num);
            try
            {
                // No body and no content type are passed, and the timeout is a fixed 10000 rather
                // than a config value.
                string res = VELRELIOUtil.GetPostHttpResponse(url, null, null, 10000);
                Logger.GetRoot().Debug("返回数据：\r\n" + res);
                entity = ObjectFactory.JsonDeserialize<FreeParkSpaceResModel>(res);
            }
            catch (WebException exception)
            {
                Logger.GetRoot().Error("上传空余车位网络异常", exception);
                // -1 marks a WebException and -2 any other failure, so callers can tell them apart
                // without parsing the message.
                entity.Code = "-1";
                entity.Description = exception.Message;
            }
            catch (Exception exception2)
            {
                Logger.GetRoot().Error("上传空余车位异常", exception2);
                entity.Code = "-2";
                entity.Description = exception2.Message;
            }
            // On success this is the deserialized reply; on failure it is the fresh model carrying
            // only Code and Description.
            return entity;
        }
    }
}
