/*
 * Serves invoice-related web actions. It gathers purchaser details posted as JSON, wraps them in a
 * signed request packet and sends them to an e-invoice endpoint. The endpoint host, signing key
 * and branch number are read from the Sys_InfoSet settings table through GetItemValue. The remote
 * reply becomes a status object (0 success, 1 remote failure, 2 local exception) returned as
 * serialized JSON. CreateEInvoice and PostJson offer a raw HTTP route to the same endpoint path,
 * with PostJson passing back a numeric status and the body bytes through out parameters.
 */
using TordeNia.Web.Handlers;
using TordeNia.Web.Result;
using ALROREN.Center.Comm;

using ALROREN.Center.Comm.Packets;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using TordeNia.CardSystem.Role.WebUI;
using TordeNia.Common;
namespace PELVOTO.WebUI.Business.ParkToll.ParkEInvoice
{
    public class Service1 : DefaultHandler
    {


        private const string SQL_ORDERS =
            @"";
        /// <summary>
        /// Runs the query in strSql through Service.Query and returns the rows as a JsonResult.
        /// </summary>
        public ActionResult Gets()
        {
            string strSql = @"";
            IEnumerable<object> entities = Service.Query(strSql);
            JsonResult result = new JsonResult { Data = entities };
            return result;
        }

        /// <summary>
        /// 开具发票
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public ActionResult SubmitInvoiceInfo(
            [Bind(Format = Format.Json)]
            dynamic json)
        {
            var result = new JObject();
            JObject jobject;
            try
            {
                // Renames the incoming fields to the keys used in the packet data sent to the
                // invoice service.
                var invoiceData = new JObject
                                  {
                                      {"gfmc", (JToken)json["invoiceTitle"]},
                                      {"gfnsrsbh", (JToken)json["purchaserIdNo"]},
                                      {"gfdzdh", (JToken)json["purchaserTel"]},
                                      {"gfyhmczh", (JToken)json["purchaserBankNo"]},
                                      {"email", (JToken)json["purchaserEMail"]},
                                      {"mobile", (JToken)json["purchaserMobile"]},
                                      {"orderNo", (JToken)json["orderNoList"]}
                                  };
                // The host comes from the Parking/BaseServerIP setting; if that setting is absent,
                // GetItemValue returns null and string.Format inserts nothing, giving an address
                // with an empty host.
                string CATSERVERURL = string.Format("http://{0}/{1}", GetItemValue("Parking", "BaseServerIP"), "api.aspx/cat.einvoice.open");
                string privateKey = GetItemValue("system", "PrivateKey");
                DefaultHttpCommunicate defaultHttpCommunicate = new DefaultHttpCommunicate(CATSERVERURL);
                var reqPacket = new ReqJsonPacket();
                reqPacket.From = "UT";
                reqPacket.BranchNo = GetItemValue("system", "CATAreaId");
                reqPacket.Data = invoiceData;
                // Signing is the last step before sending, after From, BranchNo and Data are
                // filled in, and uses the key held in the system/PrivateKey setting.
                reqPacket.Signs(privateKey);

                // 调用服务
                jobject = defaultHttpCommunicate.Send(reqPacket.ToJObject(),180000);
                ResJsonPacket resPacket = ResJsonPacket.Create(jobject);

                // Data is passed back only when the reply packet reports success; 0 marks success
                // and 1 a failure reported by the remote side, while its message is forwarded
                // either way.
                result["data"] = resPacket.Status ? resPacket.Data : null;
                result["status"] = resPacket.Status ? 0 : 1;
                result["statusMessage"] = resPacket.Message;
            }
            catch (Exception ex)
            {
                // Status 2 separates any exception raised while building, sending or reading the
                // packet from the remote failure coded as 1; the exception text is placed before
                // the fixed message.
                result["status"] = 2;
                result["statusMessage"] = ex.Message + BasePage.T("调用APP的开具发票接口错误，请检查APP接口服务是否开启.");
            }
            // The result object is serialized to text before being wrapped, so the JsonResult
            // carries a string rather than the JObject itself.
            string resultJson = JsonConvert.SerializeObject(result, Formatting.None);
            JsonResult jsonResult = new JsonResult { Data = resultJson };
            return jsonResult;
        }
        /// <summary>
        /// 开具发票
        /// </summary>
        /// <param name="serverUrl">服务器地址</param>
        /// <param name="jsonText">提交参数数据</param>
        /// <returns></returns>
        public JObject CreateEInvoice(string serverUrl, string jsonText)
        {
            var jobject = new JObject();
            Uri uri = new Uri(string.Format("{0}/{1}", serverUrl, "api.aspx/cat.einvoice.open"));
            byte[] data = Encoding.UTF8.GetBytes(jsonText);
            byte[] buffer;
            string message;
            // Uses a 30000 ms timeout; jsonText goes out as UTF-8, with its byte count as the
            // content length.
            int status = PostJson(uri, 30000, data.Length, data, out buffer, out message);
            jobject["status"] = status;
            jobject["statusMessage"] = message;
            // The status can also be a non-200 HTTP status code from PostJson; such codes match no case
            // and leave "data" unset.
            switch (status)
            {
                case 0:
                    {
                        string result = Encoding.UTF8.GetString(buffer);
                        // The reply body must be a JSON object; any other JSON value makes this
                        // cast throw, and the exception is not caught in this method.
                        JObject res = (JObject)JsonConvert.DeserializeObject(result);
                        jobject["data"] = res;
                        break;
                    }
                // Status 1 (request not sent) and 2 (response not read) both leave data null, so
                // the reason is only in statusMessage.
                case 1:
                    {
                        jobject["data"] = null;
                        break;
                    }
                case 2:
                    {
                        jobject["data"] = null;
                        break;
                    }
            }
            return jobject;
        }


        /// <summary>
        /// 发送JSON文本
        /// </summary>
        /// <param name="uri">地址</param>
        /// <param name="timeout">请求超时时间</param>
        /// <param name="dataLength">发送数据长度</param>
        /// <param name="data">发送数据</param>
        /// <param name="resultData">返回数据</param>
        /// <param name="message">状态信息</param>
        /// <returns>
        /// 0=success
        /// 1=fail
        /// 2=error
        /// </returns>
        public static int PostJson(Uri uri, int timeout, int dataLength, byte[] data, out byte[] resultData, out string message)
        {
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
            httpWebRequest.ContentType = "application/json";
            // ContentLength is taken from dataLength, so dataLength must equal the number of bytes
            // written below, which sends exactly dataLength bytes from data.
            httpWebRequest.ContentLength = dataLength;
            httpWebRequest.Method = "POST";
            httpWebRequest.Timeout = timeout;
            int status;
            Stream requestStream;
            try
            {
                // A failure while opening or writing the request stream aborts the request and
                // returns 1 before any response is awaited.
                requestStream = httpWebRequest.GetRequestStream();
                if (requestStream != null)
                {
                    requestStream.Write(data, 0, dataLength);
                }
            }
            catch (Exception ex)
            {
                Exception e = ex;
                resultData = new byte[0];
                message = e.Message;
                httpWebRequest.Abort();
                status = 1;
                return status;
            }
            List<byte> list = new List<byte>();
            try
            {
                byte[] buffer = new byte[1024];
                // GetResponse throws a WebException for error status codes and timeouts, which the
                // catch below reports as 2; the else branch only sees responses that return
                // without throwing but are not 200.
                HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                if (httpWebResponse.StatusCode == HttpStatusCode.OK)
                {
                    Stream responseStream = httpWebResponse.GetResponseStream();
                    int bytesRead = 0;
                    if (responseStream.CanRead)
                    {
                        do
                        {
                            // Reads in 1024-byte blocks and copies only the bytes actually read,
                            // e.g. a 2500-byte body arrives as 1024, 1024 and 452 bytes, and a
                            // read returning 0 ends the loop.
                            bytesRead = responseStream.Read(buffer, 0, buffer.Length);
                            if (bytesRead > 0)
                            {
                                byte[] chunk = new byte[bytesRead];
                                Array.Copy(buffer, 0, chunk, 0, bytesRead);
                                list.AddRange(chunk);
                            }
                        }
                        while (bytesRead > 0);
                    }
                    httpWebResponse.Close();
                }
                else
                {
                    resultData = new byte[0];
                    message = httpWebResponse.StatusDescription;
                    // The HTTP code itself becomes the return value, e.g. 204, so any value other
                    // than 0, 1 or 2 is an HTTP status.
                    status = (int)httpWebResponse.StatusCode;
                    return status;
                }
            }
            catch (Exception ex)
            {
                Exception e = ex;
                resultData = new byte[0];
                message = e.Message;
                status = 2;
                return status;
            }
            // Success returns 0 with the whole body, which is empty if the response stream was not
            // readable.
            resultData = list.ToArray();
            message = "发送数据成功";
            status = 0;
            return status;
        }

        public string GetItemValue(string sysType, string itemName)
        {
            // Single quotes are doubled before the values enter the SQL text; a null sysType
            // becomes an empty string, whereas a null itemName throws on Replace.
            IEnumerable<object> entities = Service.Query(string.Format(
                @"select ItemValue from Sys_InfoSet where SysType = '{0}' and itemname='{1}'",
                (sysType ?? string.Empty).Replace("'", "''"),
                itemName.Replace("'", "''")
            ));

            // Takes the first row's ItemValue, giving null when the query returns null or no rows;
            // if several rows match, only the first one returned is used.
            dynamic data = entities != null ? entities.ToList().Count > 0 ? entities.ToList().FirstOrDefault() : null : null;
            return data != null ? data.ItemValue : null;
        }

        public ActionResult GetDateTypes()
        {
            IList<object> list = new List<object>();
            // Two fixed choices, values 1 and 2, whose labels are passed through T.T.
            list.Add(new
            {
                value = 1,
                text = T.T("当天")
            });
            list.Add(new
            {
                value = 2,
                text = T.T("当天以前")
            });
            var result = new JsonResult { Data = list };
            return result;
        }

    }
}
