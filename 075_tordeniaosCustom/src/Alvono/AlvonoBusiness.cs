/*
 * Reports one parking entry or exit event to an external HTTP endpoint and turns the reply into a
 * ResResult with code 0 for success and 1 for any failure. The body is built with Json.NET as
 * {"data":[{...}]} holding a single record, and is posted as GBK-encoded JSON to the address and
 * with the timeout taken from AlvonoConfig.
 */
using tordenia.os.Util;
using System;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace tordenia.os.Custom.Alvono
{
    public class AlvonoBusiness : AlvonoService
    {

        public Util.ResResult UploadParkInOut(string code, string carNum, DateTime time, string passNo, int inOutFlag)
        {
            ResResult resResult = null;
            HttpWebResponse response = null;

            string address = AlvonoConfig.UploadParkInOutAddress;

            JArray jArray2 = new JArray();
            JObject jObject1 = new JObject();
            jObject1["code"] = code;
            jObject1["carNum"] = carNum;
            // Minute precision only: twelve digits from year to minute, with seconds dropped.
            jObject1["time"] = time.ToString("yyyyMMddHHmm");
            jObject1["passNo"] = passNo;
            // The in/out flag is sent as its decimal string under the key "stus".
            jObject1["stus"] = inOutFlag.ToString();
            jArray2.Add(jObject1);
            JObject jObject = new JObject();
            jObject["data"] = jArray2;
            string param = jObject.ToString(Formatting.None);
            Logger.GetRoot().Info(string.Format("params:{0}\r\n{1}", address, param));
            try
            {
                response = HttpHelper.CreatePostHttpResponse(address, param, AlvonoConfig.UploadParkInOutTimeout , "application/json;charset=GBK", null, null, null, Encoding.GetEncoding("GBK"));
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("无法上报停车场进出记录", ex);
                resResult = new ResResult(1, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法上报停车场进出记录", ex);
                resResult = new ResResult(1, "无法上报停车场进出记录");
            }
            // The second stage runs only when the send stage left resResult null, so a send
            // failure is returned unchanged and every path ends with a non-null result.
            try
            {
                if (resResult == null)
                {
                    string resStr = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Info("返回数据：\r\n" + resStr);
                    JObject resJsonObj = JObject.Parse(resStr);
                    // Only a "msg" value of exactly "success" counts as success. A reply without
                    // "msg" makes the indexer return null, the ToString call then throws, and the
                    // catch below reports a parse failure.
                    if (resJsonObj["msg"].ToString() == "success")
                    {
                        resResult = new ResResult(0, "上报成功");
                    }
                    else
                    {
                        resResult = new ResResult(1, "上报失败");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上报停车场进出记录的结果", ex);
                resResult = new ResResult(1, "无法解析上报停车场进出记录的结果");
            }
            return resResult;
        }

    }
}
