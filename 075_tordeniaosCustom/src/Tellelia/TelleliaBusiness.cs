/*
 * Sends an in/out or access record as JSON to a configured address and turns the outcome into a
 * ResResult. UploadIoRecord tags the record, wraps it with the configured credentials and a
 * datatype, and posts it through CreatePostHttpResponse. It then reads the reply. Send errors and
 * parse errors are both logged and returned as ResResult(1, message).
 */
using System.Net;
using tordenia.os.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace tordenia.os.Custom.Tellelia
{
    public class TelleliaBusiness : TelleliaService
    {
        public ResResult UploadIoRecord(JObject record,int datatype, int iotype) {
            
            ResResult result = null;
            HttpWebResponse response = null;

            string url = Config.Get("tellelia.upload.inOutRecord.address");

            
            // This changes the caller's JObject: recordtype is written into the record that was
            // passed in, and that record is then embedded under "data".
            record["recordtype"] = iotype;

            JObject jsonData = new JObject();
            jsonData["username"] = Config.Get("tellelia.upload.username");
            jsonData["password"] = Config.Get("tellelia.upload.password");
            jsonData["datatype"] = datatype;
            jsonData["data"] = record;

            try
            {
                response = CreatePostHttpResponse(url, jsonData.ToString(Formatting.None),
                    TelleliaConfig.UploadInOutRecordTimeout);
            }
            catch (WebException e)
            {
                // A datatype of 0 is logged as in/out information and any other value as access
                // records. The parse-failure log below makes the same choice.
                Logger.GetRoot().Error(string.Format("{0}推送时出现错误", datatype == 0 ? "出入场信息" : "门禁记录"), e);

                result = new ResResult(1, e.Message);
            }
            catch (System.Exception e)
            {
                Logger.GetRoot().Error(string.Format("{0}推送时出现错误", datatype == 0 ? "出入场信息" : "门禁记录"), e);
                result = new ResResult(1, e.Message);
            }

            try
            {
                // result is still null only when the send did not throw. A null response without
                // an exception is reported as the server not answering, with Success left false.
                if (result == null)
                {
                    result = new ResResult();

                    if (response != null)
                    {
                        var responseString = HttpHelper.GetResponseString(response);

                        // JObject.Parse throws on a reply that is not a JSON object. The outer
                        // catch turns that into ResResult(1, message).
                        JObject resultJson = JObject.Parse(responseString);
                        // Any "success" value that is not empty counts as success, except
                        // "false".
                        if (resultJson != null && resultJson["success"] != null && resultJson["success"].ToString() != ""
                            && !string.Equals(resultJson["success"].ToString(), "false", System.StringComparison.OrdinalIgnoreCase))
                        {
                            result.Success = true;
                        }
                        else
                        {
                            result.ErrMsg = string.Format("推送失败：{0}", responseString);
                            Logger.GetRoot().Error(result.ErrMsg);
                        }
                    }
                    else
                    {
                        result.ErrMsg = "服务器未应答，推送失败";
                        Logger.GetRoot().Error(result.ErrMsg);
                    }
                }
            }
            catch (System.Exception e)
            {
                Logger.GetRoot().Error(string.Format("无法解析{0}推送的结果", datatype == 0 ? "出入场信息" : "门禁记录"), e);
                result = new ResResult(1, e.Message);
            }

            return result;

        }

        /// <summary>
        /// Adds the X-Requested-With header and posts the body as application/json. The default
        /// timeout of 10000 applies only when a caller leaves it out, and UploadIoRecord always
        /// passes its configured value.
        /// </summary>
        private static HttpWebResponse CreatePostHttpResponse(string posturl, string postData, int timeout = 10000)
        {
            WebHeaderCollection header = new WebHeaderCollection();
            header.Add("X-Requested-With", "Hiwie-Fetch");
            return HttpHelper.CreatePostHttpResponse(posturl, postData, timeout, "application/json", null, null, header);
        }
    }
}
