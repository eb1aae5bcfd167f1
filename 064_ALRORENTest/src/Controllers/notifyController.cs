/*
 * Six POST endpoints that receive notifications about parking gates, lanes and door points and
 * acknowledge each with a fixed success reply. Each action serializes the bound body, logs it and
 * raises a monitor event on the MockHttpServer singleton. It then builds a reply packet, logs and
 * reports that reply as a second monitor event, and returns it through GetResponse. The request
 * fields are never read, so any JSON body gets the same acknowledgement.
 */
using ALROREN.Center.Comm;
using ALROREN.Center.Comm.Packets;
using ALROREN.Test.HttpServer;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net;
using System.Net.Http;
using System.Web.Http;

namespace ALROREN.Test.Controllers
{
    /// <summary>
    /// Web API controller whose actions are all built the same way and differ only in the Chinese
    /// text used in logs and monitor messages. The body is bound as dynamic, so the actions accept
    /// any JSON shape.
    /// </summary>
    public class notifyController : ApiController
    {
        /// <summary>
        /// 闸杆状态变化
        /// </summary>
        /// <param name="requestData"></param>
        /// <returns></returns>
        [System.Web.Http.HttpPost]
        public HttpResponseMessage ParkGateState([FromBody] dynamic requestData)
        {
            string m = "";
            try
            {
                // If no body was posted, requestData is null and JsonConvert writes the text
                // "null", so the log line still gets a value.
                string s = JsonConvert.SerializeObject(requestData);
                m = $"接收到数据，通知闸杆状态变化.";
                Logger.GetRoot().Info(m + s);
                // The sender is null. Tag holds the bound request object itself rather than the
                // string s, so monitor subscribers get the parsed body.
                MockHttpServer.Instance.FireOnMonitor(null, new ServerEventArgs(0,"") { Status = 0, Tag = requestData, Message = m + s });
            }
            catch (Exception ex)
            {
                // Errors in the receive step are only logged. The method still falls through and
                // sends the success acknowledgement.
                Logger.GetRoot().Error(ex.Message, ex);
            }

            // The reply is the same on every call: success true, code 0 and a fixed message. It
            // never depends on the request.
            var replyJson = new ResJsonPacket(true, 0, "成功");
            replyJson.Data = null;

            var jobj = replyJson.ToJObject();
            // replyText is used only for the monitor and the log. The HTTP body is serialized
            // again from the same JObject in GetResponse, so both show identical compact JSON.
            string replyText = jobj.ToString(Formatting.None);

            m = $"发送应答:通知闸杆状态变化.";
            // This event and the log call below sit outside the try block, so an exception raised
            // here leaves the action instead of being swallowed.
            MockHttpServer.Instance.FireOnMonitor(null, new ServerEventArgs(0,"") { Status = 0, Tag = requestData, Message = m + replyText });
            Logger.GetRoot().Info(m + replyText);

            // The JObject is passed rather than replyText, so GetResponse serializes the JSON once
            // instead of wrapping an already-serialized string in quotes.
            return GetResponse(jobj);
        }
        /// <summary>
        /// 道闸故障
        /// </summary>
        /// <param name="requestData"></param>
        /// <returns></returns>
        [System.Web.Http.HttpPost]
        public HttpResponseMessage ParkGateFault([FromBody] dynamic requestData)
        {
            string m = "";
            try
            {
                string s = JsonConvert.SerializeObject(requestData);
                m = $"接收到数据，通知道闸故障报警.";
                Logger.GetRoot().Info(m + s);
                // The message is logged before the event is raised. If a monitor handler throws,
                // the log entry already exists and the catch below records the error.
                MockHttpServer.Instance.FireOnMonitor(null, new ServerEventArgs(0,"") { Status = 0, Tag = requestData, Message = m + s });
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(ex.Message, ex);
            }

            var reply = new ResJsonPacket(true, 0, "成功");
            reply.Data = null;

            var jobj = reply.ToJObject();
            string replyText = jobj.ToString(Formatting.None);

            m = $"发送应答:通知道闸故障报警.";
            MockHttpServer.Instance.FireOnMonitor(null, new ServerEventArgs(0,"") { Status = 0, Tag = requestData, Message = m + replyText });
            Logger.GetRoot().Info(m + replyText);

            return GetResponse(jobj);
        }
        /// <summary>
        /// 通道状态变化
        /// </summary>
        /// <param name="requestData"></param>
        /// <returns></returns>
        [System.Web.Http.HttpPost]
        public HttpResponseMessage GateStatus([FromBody] dynamic requestData)
        {
            string m = "";
            try
            {
                string s = JsonConvert.SerializeObject(requestData);
                m = $"接收到数据，通知通道状态变化.";
                Logger.GetRoot().Info(m + s);
                // Tag still refers to the same requestData object that the acknowledgement event
                // below reuses, so both events for one call share one request object.
                MockHttpServer.Instance.FireOnMonitor(null, new ServerEventArgs(0,"") { Status = 0, Tag = requestData, Message = m + s });
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(ex.Message, ex);
            }

            var replyJson = new ResJsonPacket(true, 0, "成功");
            replyJson.Data = null;

            var jobj = replyJson.ToJObject();
            string replyText = jobj.ToString(Newtonsoft.Json.Formatting.None);

            m = $"发送应答:通知通道状态变化.";
            MockHttpServer.Instance.FireOnMonitor(null, new ServerEventArgs(0, "") { Status = 0, Tag = requestData, Message = m + replyText });
            Logger.GetRoot().Info(m + replyText);


            return GetResponse(jobj);
        }
        /// <summary>
        /// 通道故障
        /// </summary>
        /// <param name="requestData"></param>
        /// <returns></returns>
        [System.Web.Http.HttpPost]
        public HttpResponseMessage GateFault([FromBody] dynamic requestData)
        {
            string m = "";
            try
            {
                string s = JsonConvert.SerializeObject(requestData);
                m = $"接收到数据，通知通道故障报警.";
                Logger.GetRoot().Info(m + s);
                // As with the other actions, a failure in serialization, logging or the event is
                // caught locally and the reply below is still built.
                MockHttpServer.Instance.FireOnMonitor(null, new ServerEventArgs(0, "") { Status = 0, Tag = requestData, Message = m + s });
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(ex.Message, ex);
            }

            var reply = new ResJsonPacket(true, 0, "成功");
            reply.Data = null;

            var jobj = reply.ToJObject();
            string replyText = jobj.ToString(Formatting.None);

            m = $"发送应答:通知通道故障报警.";
            MockHttpServer.Instance.FireOnMonitor(null, new ServerEventArgs(0,"") { Status = 0, Tag = requestData, Message = m + replyText });
            Logger.GetRoot().Info(m + replyText);


            return GetResponse(jobj);
        }
        /// <summary>
        /// 门点状态变化
        /// </summary>
        /// <param name="requestData"></param>
        /// <returns></returns>
        [System.Web.Http.HttpPost]
        public HttpResponseMessage AcssDoorStatus([FromBody] dynamic requestData)
        {
            string m = "";
            try
            {
                string s = JsonConvert.SerializeObject(requestData);
                m = $"接收到数据，通知门点状态变化.";
                Logger.GetRoot().Info(m + s);
                // m is written before the log and the event, so both carry the same prefix
                // followed by the serialized body.
                MockHttpServer.Instance.FireOnMonitor(null, new ServerEventArgs(0,"") { Status = 0, Tag = requestData, Message = m + s });
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(ex.Message, ex);
            }

            var replyJson = new ResJsonPacket(true, 0, "成功");
            replyJson.Data = null;

            var jobj = replyJson.ToJObject();
            string replyText = jobj.ToString(Formatting.None);

            m = $"发送应答:通知门点状态变化.";
            MockHttpServer.Instance.FireOnMonitor(null, new ServerEventArgs(0,"") { Status = 0, Tag = requestData, Message = m + replyText });
            Logger.GetRoot().Info(m + replyText);

            return GetResponse(jobj);
        }
        /// <summary>
        /// 门点故障
        /// </summary>
        /// <param name="requestData"></param>
        /// <returns></returns>
        [System.Web.Http.HttpPost]
        public HttpResponseMessage AcssDoorFault([FromBody] dynamic requestData)
        {
            string m = "";
            try
            {
                string s = JsonConvert.SerializeObject(requestData);
                m = $"接收到数据，通知门点故障报警.";
                Logger.GetRoot().Info(m + s);
                // The event uses status 0 whether the notification reports a state change or a
                // fault. Only Message tells the two apart.
                MockHttpServer.Instance.FireOnMonitor(null, new ServerEventArgs(0,"") { Status = 0, Tag = requestData, Message = m + s });
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(ex.Message, ex);
            }

            var reply = new ResJsonPacket(true, 0, "成功");
            reply.Data = null;

            var jobj = reply.ToJObject();
            string replyText = jobj.ToString(Newtonsoft.Json.Formatting.None);

            m = $"发送应答:通知门点故障报警.";
            // The Tag of this acknowledgement event is again the incoming request, not the reply
            // packet.
            MockHttpServer.Instance.FireOnMonitor(null, new ServerEventArgs(0,"") { Status = 0, Tag = requestData, Message = m + replyText });
            Logger.GetRoot().Info(m + replyText);


            return GetResponse(jobj);
        }
        /// <summary>
        /// Wraps any reference-type object as a JSON response. Request.CreateResponse needs the
        /// controller's current Request, so this works only inside a request-handling action. For a
        /// JObject such as {"a": 1}, the body becomes {"a":1} with no whitespace, encoded as UTF-8.
        /// </summary>
        public HttpResponseMessage GetResponse<T>(T contentObject) where T : class
        {
            // 创建HttpResponseMessage对象
            HttpResponseMessage resultMessage = this.Request.CreateResponse(HttpStatusCode.OK);
            // 用JSON.NET把对象序列号为JSON字符串
            System.Text.Encoding encoding = System.Text.Encoding.UTF8;
            // Formatting.None keeps the body on one line, the same as the logged replyText.
            string json = JsonConvert.SerializeObject(contentObject, Formatting.None);
            // 把JSON字符串作为消息实体内容
            resultMessage.Content = new StringContent(json, encoding);
            // The status is always 200 OK. Success or failure is shown only inside the JSON
            // packet.
            return resultMessage;
        }

    }
}
