/*
 * Reports one parking entry or exit as a signed form post and turns the outcome into a ResResult.
 * Fields go into a JObject, the signature is computed from the secret key and those fields and
 * then added, and the whole object is serialized to form data. The signature therefore has to be
 * added before GetFormData runs. Errors from sending the request and from reading the response are
 * caught separately, and both become a ResResult built with code 1 and the exception message.
 */
using System;
using tordenia.os.Util;
using System.Net;
using Newtonsoft.Json.Linq;
using System.Web;

namespace tordenia.os.Custom.Selrevan
{
    public class SelrevanBusiness : SelrevanService
    {
        public ResResult UploadParkInOut(string appKey, string secretKey, int namespaceId, string parkId,
            string sendNo, string parkSerialNo, string plateNo, int plateType, int inoutFlag, DateTime time,
            int chargeType, string channel)
        {
            ResResult resResult = null;
            HttpWebResponse httpResponse = null;

            string postUrl = SelrevanConfig.UploadParkInOutAddress;

            JObject paramObj = new JObject();
            paramObj["appKey"] = appKey;
            paramObj["timestamp"] = DateUtil.GetTimestampMs(DateTime.Now);
            // Next has an exclusive upper bound, so the nonce ranges from 0 to 98.
            paramObj["nonce"] = new Random().Next(0, 99).ToString();
            paramObj["namespaceId"] = namespaceId;
            paramObj["parkId"] = parkId;
            paramObj["sendNo"] = sendNo;

            // The single record is sent under flat indexed keys such as data[0].plateNo rather
            // than as a nested array.
            paramObj["data[0].parkSerialNo"] = parkSerialNo;
            paramObj["data[0].plateNo"] = plateNo;
            paramObj["data[0].plateType"] = plateType;
            paramObj["data[0].inoutFlag"] = inoutFlag;
            paramObj["data[0].timestamp"] = DateUtil.GetTimestampMs(time);
            paramObj["data[0].chargeType"] = chargeType;
            paramObj["data[0].channel"] = channel;

            // Added after every other field, so GenerateSign receives the complete parameter set.
            paramObj["signature"] = SelrevanConfig.GenerateSign(secretKey, paramObj);

            string postData = SelrevanConfig.GetFormData(paramObj);
            Logger.GetRoot().Info(string.Format("url:{0}, data:\r\n{1}", postUrl, postData));
            try
            {
                httpResponse = CreatePostHttpResponse(postUrl, postData, SelrevanConfig.UploadParkInOutTimeout);
            }
            catch (WebException ex)
            {
                Logger.GetRoot().Error("上报停车场出入场记录时出现错误", ex);
                resResult = new ResResult(1, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上报停车场出入场记录时出现错误", ex);
                resResult = new ResResult(1, ex.Message);
            }

            try
            {
                // A null resResult means the post did not throw; otherwise one of the catches
                // above has already set the failure result.
                if (resResult == null)
                {
                    resResult = new ResResult();
                    //从Response中返回上报结果.
                    if (httpResponse != null)
                    {
                        string respString = HttpHelper.GetResponseString(httpResponse);
                        Logger.GetRoot().Info("返回数据：\r\n" + respString);
                        var jobj = JObject.Parse(respString);
                        // Only an errorCode of "200" counts as success; a missing errorCode falls
                        // into the failure branch.
                        if (jobj != null && jobj["errorCode"] != null && jobj["errorCode"].ToString() == "200")
                        {
                            resResult.Success = true;
                        }
                        else
                        {
                            // If errorDescription is absent, the indexer yields null and ToString
                            // throws, which the outer catch turns into a code-1 result.
                            resResult.ErrMsg = string.Format("推送失败：{0}", jobj != null ? jobj["errorDescription"].ToString() : "未知");
                            Logger.GetRoot().Error(resResult.ErrMsg);
                        }
                    }
                    else
                    {
                        resResult.ErrMsg = "服务器未应答，推送失败";
                        Logger.GetRoot().Error(resResult.ErrMsg);
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上报停车场出入场记录的结果", ex);
                resResult = new ResResult(1, ex.Message);
            }
            return resResult;
        }

        private static HttpWebResponse CreatePostHttpResponse(string posturl, string postData, int timeout = 10000)
        {
            WebHeaderCollection props = new WebHeaderCollection();
            // Every post carries this X-Requested-With header and uses the caller's timeout, 10000
            // ms when none is given.
            props.Add("X-Requested-With", "Tordenia");
            return HttpHelper.CreatePostHttpResponse(posturl, postData, timeout, null, null, null, props, null);
        }

    }
}
