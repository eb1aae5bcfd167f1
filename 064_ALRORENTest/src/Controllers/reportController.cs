/*
 * Accepts parking-lot reports posted as JSON (heartbeats, vehicle entry and exit, temporary and
 * monthly charges, abnormal and manual gate openings, entry/exit images, temporary charge rules)
 * and acknowledges each one with a fixed success reply. Every action runs the same steps: it turns
 * the dynamic body back into JSON text for the log, logs it after a label, and raises a monitor
 * event on the shared MockHttpServer instance with the body as Tag. It then builds a ResJsonPacket
 * with Data set to null and sends it through GetResponse. Errors from logging or event dispatch
 * are caught and logged, so the caller still gets the success reply.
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
    public class reportController : ApiController
    {
        /// <summary>
        /// Heartbeat report; like the other actions, it answers success whatever the body holds.
        /// </summary>
        [HttpPost]
        public HttpResponseMessage ParkHeartbeat([FromBody] dynamic requestData)
        {
            try
            {
                // For a JObject body this gives compact JSON text; a missing body binds as null
                // and serializes to the text "null", so logging still works.
                string json = JsonConvert.SerializeObject(requestData);
                string message = "接收到数据，车辆车场心跳信息.";
                Logger.GetRoot().Info(message + json);
                // The sender is null, and the initializer replaces the constructor's status and
                // message. Tag carries the bound body object, not the JSON string, so monitor
                // subscribers receive the parsed data.
                MockHttpServer.Instance.FireOnMonitor(null, new ServerEventArgs(0, "")
                {
                    Status = 0,
                    Tag = requestData,
                    Message = message
                });
            }
            catch (Exception ex)
            {
                // The exception is only logged here. Control falls through to the success reply
                // below, so clients never see a processing failure.
                Logger.GetRoot().Error(ex.Message, ex);
            }
            // The reply is built after the try block, so its content is the same whether the steps
            // above succeeded or threw.
            ResJsonPacket res = new ResJsonPacket(true, 0, "成功");
            // Data is cleared so the acknowledgement carries no payload.
            res.Data = null;
            // The packet goes out as a JObject, which GetResponse serializes again into the
            // response body.
            return this.GetResponse<JObject>(res.ToJObject());
        }

        /// <summary>
        /// Vehicle entry report; it repeats the heartbeat steps with its own log label.
        /// </summary>
        [HttpPost]
        public HttpResponseMessage ParkInData([FromBody] dynamic requestData)
        {
            try
            {
                string json = JsonConvert.SerializeObject(requestData);
                string message = "接收到数据，车辆进场信息.";
                Logger.GetRoot().Info(message + json);
                MockHttpServer.Instance.FireOnMonitor(null, new ServerEventArgs(0, "")
                {
                    Status = 0,
                    Tag = requestData,
                    Message = message
                });
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(ex.Message, ex);
            }
            ResJsonPacket res = new ResJsonPacket(true, 0, "成功");
            res.Data = null;
            return this.GetResponse<JObject>(res.ToJObject());
        }

        /// <summary>
        /// Vehicle exit report. Because the format string has no placeholders, string.Format
        /// returns the label unchanged.
        /// </summary>
        [HttpPost]
        public HttpResponseMessage ParkOutData([FromBody] dynamic requestData)
        {
            try
            {
                string json = JsonConvert.SerializeObject(requestData);
                string message = string.Format("接收到数据，车辆出场信息.");
                Logger.GetRoot().Info(message + json);
                MockHttpServer.Instance.FireOnMonitor(null, new ServerEventArgs(0, "")
                {
                    Status = 0,
                    Tag = requestData,
                    Message = message
                });
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(ex.Message, ex);
            }
            ResJsonPacket res = new ResJsonPacket(true, 0, "成功");
            res.Data = null;
            return this.GetResponse<JObject>(res.ToJObject());
        }

        /// <summary>
        /// Temporary parking charge report, handled the same way as the other reports.
        /// </summary>
        [HttpPost]
        public HttpResponseMessage ParkTempCarCharge([FromBody] dynamic requestData)
        {
            try
            {
                string json = JsonConvert.SerializeObject(requestData);
                string message = string.Format("接收到数据，临时停车收费信息.");
                Logger.GetRoot().Info(message + json);
                MockHttpServer.Instance.FireOnMonitor(null, new ServerEventArgs(0, "")
                {
                    Status = 0,
                    Tag = requestData,
                    Message = message
                });
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(ex.Message, ex);
            }
            ResJsonPacket res = new ResJsonPacket(true, 0, "成功");
            res.Data = null;
            return this.GetResponse<JObject>(res.ToJObject());
        }

        /// <summary>
        /// Monthly car renewal report, handled the same way as the other reports.
        /// </summary>
        [HttpPost]
        public HttpResponseMessage ParkMonthlyCarCharge([FromBody] dynamic requestData)
        {
            try
            {
                string json = JsonConvert.SerializeObject(requestData);
                string message = string.Format("接收到数据，月租车续费信息.");
                Logger.GetRoot().Info(message + json);
                MockHttpServer.Instance.FireOnMonitor(null, new ServerEventArgs(0, "")
                {
                    Status = 0,
                    Tag = requestData,
                    Message = message
                });
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(ex.Message, ex);
            }
            ResJsonPacket res = new ResJsonPacket(true, 0, "成功");
            res.Data = null;
            return this.GetResponse<JObject>(res.ToJObject());
        }

        /// <summary>
        /// Abnormal gate opening report; it is only logged and forwarded to monitors, with no other
        /// action.
        /// </summary>
        [HttpPost]
        public HttpResponseMessage ParkAbnormalOpenGate([FromBody] dynamic requestData)
        {
            try
            {
                string json = JsonConvert.SerializeObject(requestData);
                string message = string.Format("接收到数据，停车场闸机异常开闸信息.");
                Logger.GetRoot().Info(message + json);
                MockHttpServer.Instance.FireOnMonitor(null, new ServerEventArgs(0, "")
                {
                    Status = 0,
                    Tag = requestData,
                    Message = message
                });
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(ex.Message, ex);
            }
            ResJsonPacket res = new ResJsonPacket(true, 0, "成功");
            res.Data = null;
            return this.GetResponse<JObject>(res.ToJObject());
        }

        /// <summary>
        /// Entry/exit image report. The whole body, including any image data it carries, is
        /// serialized into the log line.
        /// </summary>
        [HttpPost]
        public HttpResponseMessage ParkInOutImage([FromBody] dynamic requestData)
        {
            try
            {
                string json = JsonConvert.SerializeObject(requestData);
                string message = "接收到数据，车辆进出场图片信息.";
                Logger.GetRoot().Info(message + json);
                MockHttpServer.Instance.FireOnMonitor(null, new ServerEventArgs(0, "")
                {
                    Status = 0,
                    Tag = requestData,
                    Message = message
                });
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(ex.Message, ex);
            }
            ResJsonPacket res = new ResJsonPacket(true, 0, "成功");
            res.Data = null;
            return this.GetResponse<JObject>(res.ToJObject());
        }

        /// <summary>
        /// Temporary charge rule report. Unlike most actions, its reply also carries a timestamp.
        /// </summary>
        [HttpPost]
        public HttpResponseMessage ParkTempCarChargeRule([FromBody] dynamic requestData)
        {
            try
            {
                string json = JsonConvert.SerializeObject(requestData);
                string message = "接收到数据，临停车辆收费标准信息.";
                Logger.GetRoot().Info(message + json);
                MockHttpServer.Instance.FireOnMonitor(null, new ServerEventArgs(0, "")
                {
                    Status = 0,
                    Tag = requestData,
                    Message = message
                });
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(ex.Message, ex);
            }
            ResJsonPacket res = new ResJsonPacket(true, 0, "成功");
            // Local server time in 24-hour form, always 19 characters, set before the packet is
            // converted so that it appears in the reply.
            res.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            res.Data = null;
            return this.GetResponse<JObject>(res.ToJObject());
        }

        /// <summary>
        /// Manual gate opening record. Like the charge rule action, it stamps the reply with the
        /// current time.
        /// </summary>
        [HttpPost]
        public HttpResponseMessage ParkManualOpenGate([FromBody] dynamic requestData)
        {
            try
            {
                string json = JsonConvert.SerializeObject(requestData);
                string message = "接收到数据，推送停车场手动开闸记录.";
                Logger.GetRoot().Info(message + json);
                MockHttpServer.Instance.FireOnMonitor(null, new ServerEventArgs(0, "")
                {
                    Status = 0,
                    Tag = requestData,
                    Message = message
                });
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(ex.Message, ex);
            }
            ResJsonPacket res = new ResJsonPacket(true, 0, "成功");
            res.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            res.Data = null;
            return this.GetResponse<JObject>(res.ToJObject());
        }

        /// <summary>
        /// Wraps any object as a 200 OK response whose body is that object's JSON. It reads the
        /// controller's Request, so it only works while an HTTP request is being handled.
        /// </summary>
        public HttpResponseMessage GetResponse<T>(T contentObject) where T : class
        {
            var response = Request.CreateResponse(HttpStatusCode.OK);
            var encoding = System.Text.Encoding.UTF8;
            // Formatting.None puts the JSON on one line with no indentation.
            string json = JsonConvert.SerializeObject(contentObject, Formatting.None);
            // StringContent with an encoding but no media type labels the body text/plain with
            // charset utf-8, not application/json.
            response.Content = new StringContent(json, encoding);
            return response;
        }
    }
}
