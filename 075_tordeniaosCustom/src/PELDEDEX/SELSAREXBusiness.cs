/*
 * Sends signed JSON POST requests to the SELSAREX HTTP server for data reports, heartbeats and MQ
 * subscription queries, and turns each reply into a result object. Report, Heartbeat and
 * SubscribeQuery each build a request, pass it to GetResponse, read the body through HttpHelper
 * and deserialize it. An empty body becomes status 0 with error code 99, and any exception becomes
 * status 0 with error code 1000 and is logged. GetResponse stamps the parking id, nonce and
 * timestamp, then Base64-encodes any Content property, and only then signs the request and
 * serializes it.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using tordenia.os.Util;

namespace tordenia.os.Custom.PELDEDEX
{
    public class SELSAREXBusiness : SELSAREXService
    {
        /// <summary>
        /// Serializes the whole data list as JSON into Content, and requestType picks the request
        /// class. NOTIFY_GET uses RequestMQGetBusiness, which also carries respondFor, and REPORT
        /// uses a plain RequestBusiness. Any other value throws inside the try, so the caller
        /// receives it as error code 1000 rather than as an exception.
        /// </summary>
        public ResponseUploadResult Report<TData>(List<TData> data, string action, string requestType, string respondFor)
        {
            ResponseUploadResult result = new ResponseUploadResult();
            // Created before the try so the catch block can read request.RequestId even when the
            // switch throws. In that case it reads the id of this unused instance.
            RequestBusiness request = new RequestBusiness();
            string responseString = "";
            try
            {
                switch (requestType)
                {
                    case "NOTIFY_GET":
                        request = new RequestMQGetBusiness()
                        { Action = action, RequestType = requestType,RespondFor = respondFor};
                        break;
                    case "REPORT":
                        request = new RequestBusiness() { Action = action, RequestType = requestType };
                        break;
                    default:
                        throw new Exception(String.Format("此方法不支持的requestType:{0}", requestType));
                }
                // Set after the switch because each branch replaces the request object.
                request.RequestId = SELSAREXConfig.GetRequestId();
                string url = SELSAREXConfig.HttpServerUri + "/api/report";
                // Content holds raw JSON here, and GetResponse replaces it with its Base64 form
                // before signing.
                request.Content = JsonConvert.SerializeObject(data, Formatting.None);
                HttpWebResponse response = GetResponse(url, request);
                responseString = HttpHelper.GetResponseString(response);
                if (String.IsNullOrEmpty(responseString))
                {
                    result.Status = 0;
                    result.ErrorCode = 99;
                    result.Message = "服务器无返回结果";
                }
                else
                {
                    // The deserialized object replaces the pre-built result, so any field the
                    // reply lacks keeps its type default.
                    result = JsonConvert.DeserializeObject<ResponseUploadResult>(responseString);
                    // Only replies whose status is not 1 log the request and the raw reply, which
                    // keeps successful reports out of the info log.
                    if (result.Status != 1)
                    {
                        Logger.GetRoot().Info(JsonConvert.SerializeObject(request));
                        Logger.GetRoot().Info(responseString);
                    }
                }
            }
            catch (Exception ex)
            {
                result.Status = 0;
                result.ErrorCode = 1000;
                // The message includes the action, requestType and requestId so that a failed
                // report can be matched to the request that produced it.
                result.Message = String.Format("{0} action:{1},requestType:{2},requestId:{3}", ex.Message, action, requestType, request.RequestId);
                Logger.GetRoot().Error(String.Format("上报数据异常:{0} {1}", result.Message, responseString), ex);

            }
            return result;
        }
        /// <summary>
        /// Posts a heartbeat request whose fields are all filled in by GetResponse. It returns the
        /// server reply, or status 0 with code 99 for an empty body and code 1000 for an exception.
        /// </summary>
        public ResponseHeartBeat Heartbeat()
        {
            ResponseHeartBeat result = new ResponseHeartBeat();
            RequestHeartbeat request = new RequestHeartbeat();
            string responseString = "";
            try
            {
                string url = SELSAREXConfig.HttpServerUri + "/api/heartbeat";
                HttpWebResponse response = GetResponse(url, request);
                responseString = HttpHelper.GetResponseString(response);
                if (String.IsNullOrEmpty(responseString))
                {
                    result.Status = 0;
                    result.ErrorCode = 99;
                    result.Message = "服务器无返回结果";
                }
                else
                {
                    result = JsonConvert.DeserializeObject<ResponseHeartBeat>(responseString);
                }
            }
            catch (Exception ex)
            {
                result.Status = 0;
                result.ErrorCode = 1000;
                result.Message = String.Format("发送心跳消息异常:{0} {1}", ex.Message, responseString);
                Logger.GetRoot().Error(result.Message, ex);

            }
            return result;
        }

        public ResponseSubscribeQuery SubscribeQuery()
        {
            ResponseSubscribeQuery result = new ResponseSubscribeQuery();
            RequestSubscribeQuery request = new RequestSubscribeQuery();
            // The consumer group id from configuration tells the server which subscription to
            // report on.
            request.GroupId = SELSAREXConfig.DownLoadConsumerId;
            string responseString = "";
            try
            {
                string url = SELSAREXConfig.HttpServerUri + "/api/mq/subscribe";
                HttpWebResponse response = GetResponse(url, request);
                responseString = HttpHelper.GetResponseString(response);
                if (String.IsNullOrEmpty(responseString))
                {
                    result.Status = 0;
                    result.ErrorCode = 99;
                    result.Message = "服务器无返回结果";
                }
                else
                {
                    result = JsonConvert.DeserializeObject<ResponseSubscribeQuery>(responseString);
                }
            }
            catch (Exception ex)
            {
                result.Status = 0;
                result.ErrorCode = 1000;
                result.Message = String.Format("查询当前订阅的MQ状态异常:{0} {1}", ex.Message, responseString);
                Logger.GetRoot().Error(result.Message, ex);

            }
            return result;
        }

        #region 基础通用方法
        public HttpWebResponse GetResponse(string url, RequestBase request)
        {
            request.ParkingId = Config.Get("system.parkID");
            // Hyphens are stripped from a new Guid, giving a 32-character hex nonce for each call.
            request.Nonce = Guid.NewGuid().ToString("").Replace("-", "");
            request.Timestamp = SELSAREXConfig.GetTimestamp();
            // Reflection finds Content only on request types that declare it, such as
            // RequestBusiness, and the encoding step is skipped for types without it.
            System.Reflection.PropertyInfo propContent = request.GetType().GetProperty("Content");
            if(propContent != null)
            {
                string content = Convert.ToString(propContent.GetValue(request, null));
                // Null or empty content stays empty. Otherwise its UTF-8 bytes are Base64-encoded,
                // so {"a":1} becomes eyJhIjoxfQ==.
                string content64 = String.IsNullOrEmpty(content) ? "" : Convert.ToBase64String(Encoding.UTF8.GetBytes(content));
                propContent.SetValue(request, content64, null);
            }
            // The signature is computed last, over the stamped and encoded fields, so changing any
            // field after this line would send values the signature was not computed from.
            request.Signature = SELSAREXConfig.GetSignature<RequestBase>(request);
            string jsonString = JsonConvert.SerializeObject(request, Formatting.None);
            // Posts the JSON body as application/json, and the caller reads the body from the
            // returned response.
            HttpWebResponse response = HttpHelper.CreatePostHttpResponse(url, jsonString, 5000, "application/json", null, null, null, null);

            return response;
        }
        #endregion
    }
}
