/*
 * Calls two HTTP endpoints of a remote service, one to start a face-scan WeChat charge and one to
 * query an order, and turns each reply into a response object. Both methods work in two stages. A
 * failed send sets a failure result, and the parse stage runs only while the result is still null,
 * so a failed send never reaches the parsing code. Each reply carries its payload as JSON text
 * inside a "d" property, which is parsed a second time. HideAccessKey masks the credential in
 * every request that is logged.
 */
using System;
using System.ServiceModel;
using tordenia.os.Util;
using System.Net;

namespace tordenia.os.Custom.Selrovik
{
    public class SelrovikBusiness : SelrovikService
    {
        /// <summary>
        /// 扫脸微信代收费
        /// </summary>
        /// <param name="accessKey">凭证</param>
        /// <param name="atmCode">AtmCode</param>
        /// <param name="patientID">门诊号</param>
        /// <param name="patientName">姓名</param>
        /// <param name="hisMeassage">留言</param>
        /// <param name="chargeTotal">合计金额</param>
        /// <param name="orderId">单号</param>
        /// <returns>返回结果</returns>
        public SelrovikPostResponse ScanToWxPayRepost(string accessKey, string atmCode, string patientID, string patientName, string hisMeassage, int chargeTotal, string orderId)
        {
            SelrovikPostResponse result = null;
            HttpWebResponse response = null;
            // 获取微信扫脸支付二维码
            string path = SelrovikConfig.SelrovikIp + "/wm.aspx/ScanToWxPayRepost";
            SelrovikPost post = new SelrovikPost();
            post.AccessKey = accessKey;
            post.AtmCode = atmCode;
            post.PatientID = patientID;
            post.PatientName = patientName;
            post.HisMeassage = hisMeassage;
            post.ChargeTotal = chargeTotal;
            post.OrderId = orderId;
            string postData = Newtonsoft.Json.JsonConvert.SerializeObject(post);
            // Wraps the serialized object as the single element of a jsonParam array, with single
            // quotes around the outer key; the service receives exactly this text.
            postData = "{'jsonParam':[" + postData + "]}";
            Logger.GetRoot().Info(string.Format("params:{0}\r\n{1}", path, HideAccessKey(postData, accessKey)));

            try
            {
                response = HttpHelper.CreatePostHttpResponse(path, postData, SelrovikConfig.Timeout);
            }
            catch (Exception e)
            {
                // 发送请求时出现异常
                Logger.GetRoot().Error("无法调用微信代收费", e);
                // A send failure gives a failed result with an empty message and attachment, and
                // the non-null result makes the parse stage skip.
                result = new SelrovikPostResponse("0", "", "");
            }

            try
            {
                if (result == null)
                {
                    string responseText = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Info("返回数据：\r\n" + responseText);
                    // 转换字符串成json数据
                    Newtonsoft.Json.Linq.JObject paresent = Newtonsoft.Json.Linq.JObject.Parse(responseText);
                    // The "d" value is itself JSON text, so it is parsed again to reach
                    // resultCode, resultMsg and resultAttach. A missing key makes the indexer
                    // return null, the ToString call then throws, and the catch below turns that
                    // into a failure.
                    Newtonsoft.Json.Linq.JObject paresentjson = Newtonsoft.Json.Linq.JObject.Parse(paresent["d"].ToString());

                    // Only resultCode "1" counts as success; any other code gives the same empty
                    // failure as a transport error, so the server's message is dropped.
                    if (paresentjson["resultCode"].ToString() == "1")
                    {
                        result = new SelrovikPostResponse("1", paresentjson["resultMsg"].ToString(), paresentjson["resultAttach"].ToString());
                    }
                    else
                    {
                        result = new SelrovikPostResponse("0", "", "");
                    }
                }
            }
            catch (Exception e)
            {
                // 解析应答时出现异常
                Logger.GetRoot().Error("无法调用微信代收费", e);
                result = new SelrovikPostResponse("0", "", "");
            }

            return result;
        }

        /// <summary>
        /// 微信查询订单支付信息
        /// </summary>
        /// <param name="accessKey">凭证</param>
        /// <param name="orderId">代收费单号</param>
        /// <returns>返回结果</returns>
        public SelrovikGetResponse GetWxPayOrder(string accessKey, string orderId)
        {
            SelrovikGetResponse result = null;
            HttpWebResponse response = null;
            // 查询微信代收费订单信息
            string path = SelrovikConfig.SelrovikIp + "/wm.aspx/GetWxPayOrder";
            // The body is built by hand in the same jsonParam shape as the charge call, with
            // AccessKey and OrderId as its only fields.
            string postData = "{'jsonParam':[{\"AccessKey\":\"" + accessKey + "\",\"OrderId\":\"" + orderId + "\"}]}";
            Logger.GetRoot().Info(string.Format("params:{0}\r\n{1}", path, HideAccessKey(postData, accessKey)));

            try
            {
                response = HttpHelper.CreatePostHttpResponse(path, postData, SelrovikConfig.Timeout);
            }
            catch (Exception e)
            {
                // 发送请求时出现异常
                Logger.GetRoot().Error("无法 查询微信代收费订单信息", e);
                // A failed send reports status "0", charge flag 0 and the current time as the
                // charge time.
                result = new SelrovikGetResponse("0", orderId, 0, DateTime.Now);
            }

            try
            {
                if (result == null)
                {
                    string responseText = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Info("返回数据：\r\n" + responseText);
                    // 转换字符串成json数据
                    Newtonsoft.Json.Linq.JObject paresent = Newtonsoft.Json.Linq.JObject.Parse(responseText);
                    Newtonsoft.Json.Linq.JObject paresentjson = Newtonsoft.Json.Linq.JObject.Parse(paresent["d"].ToString());
                    Newtonsoft.Json.Linq.JObject paresentResult = Newtonsoft.Json.Linq.JObject.Parse(paresentjson["result"].ToString());

                    // ChargeTime is read before resultCode is checked, so a reply without a result
                    // object fails here and becomes the catch-block failure. An empty time falls
                    // back to now, and text that TryParse cannot read leaves dt at
                    // DateTime.MinValue.
                    string datetime = paresentResult["ChargeTime"].ToString();
                    DateTime dt;
                    if (datetime == "")
                    {
                        dt = DateTime.Now;
                    }
                    else
                    {
                        DateTime.TryParse(datetime, out dt);
                    }

                    // ChargeFlag is passed through as an integer in both branches; only the status
                    // differs, "1" when resultCode is "1" and "0" otherwise.
                    if (paresentjson["resultCode"].ToString() == "1")
                    {
                        result = new SelrovikGetResponse("1", orderId, Convert.ToInt32(paresentResult["ChargeFlag"].ToString()), dt);

                    }
                    else
                    {
                        result = new SelrovikGetResponse("0", orderId, Convert.ToInt32(paresentResult["ChargeFlag"].ToString()), dt);
                    }
                }
            }
            catch (Exception e)
            {
                // 解析应答时出现异常
                Logger.GetRoot().Error("无法 查询微信代收费订单信息", e);
                result = new SelrovikGetResponse("0", orderId, 0, DateTime.Now);
            }

            return result;
        }

        /// <summary>
        /// 隐藏日志中的凭证
        /// </summary>
        /// <param name="text">日志内容</param>
        /// <param name="accessKey">凭证</param>
        /// <returns>隐藏凭证后的内容</returns>
        private static string HideAccessKey(string text, string accessKey)
        {
            // Both inputs are guarded because string.Replace throws on an empty search value and a
            // null text has nothing to mask. For example, key abc in {"AccessKey":"abc"} becomes
            // ******, and so does every other occurrence of abc in the text.
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(accessKey))
            {
                return text;
            }

            return text.Replace(accessKey, "******");
        }
    }
}
