/*
 * Uploads one payment record. It signs appId, clientNo, a fresh timestamp and appKey, appends the
 * four query parameters to the configured address, posts the record as JSON and maps the reply's
 * status to ResResult. Any failure, including a reply that is not JSON, is logged and returned as
 * code 1 with the exception message.
 */
using System;
using System.Net;
using Newtonsoft.Json.Linq;
using tordenia.os.Util;

namespace tordenia.os.Custom.Kpt
{
    /// <summary>
    /// 市平台缴费信息上传：缴费记录以 JSON POST 到 kpt.upload.parkchargeinfo.address，
    /// 应用标识、终端编号、时间戳和签名(MD5 of "appId=..&amp;clientNo=..&amp;timestamp=..&amp;appKey=..")随查询参数；
    /// 平台应答 status 为 success 表示成功，message 为说明。
    /// </summary>
    public class KptBusiness : KptService
    {
        public ResResult UploadParkChargeInfo(string appId, string appKey, string clientNo, KptParkChargeInfo parkChargeInfo)
        {
            try
            {
                long timestamp = DateUtil.CreateTimestamp();
                // appKey appears only inside the signed text and is never sent. The same timestamp
                // value goes into both the signature and the query string.
                string sign = SecurityUtil.MD5Encrypt32(string.Format("appId={0}&clientNo={1}&timestamp={2}&appKey={3}", appId, clientNo, timestamp, appKey));
                string url = KptConfig.UploadParkChargeInfoAddress;
                // An address that already contains '?' gets '&' instead. appId and clientNo are
                // URL-encoded in the query but signed unencoded.
                url = string.Format("{0}{1}appId={2}&clientNo={3}&timestamp={4}&sign={5}", url, url.Contains("?") ? "&" : "?",
                    HttpHelper.UrlEncode(appId), HttpHelper.UrlEncode(clientNo), timestamp, sign);
                string data = ObjectFactory.JsonSerializeNoFormat(parkChargeInfo);
                Logger.GetRoot().Info(string.Format("上传缴费信息，url:{0}, data:{1}", url, data));
                using (HttpWebResponse res = HttpHelper.CreatePostHttpResponseJson(url, data, KptConfig.UploadParkChargeInfoTimeout))
                {
                    string body = HttpHelper.GetResponseString(res);
                    Logger.GetRoot().Info("上传缴费信息返回数据：" + body);
                    JObject jo = JObject.Parse(body);
                    // The match with STATUS_SUCCESS is exact and case-sensitive, so a missing
                    // status gives null and code 1.
                    bool ok = KptParkChargeInfo.STATUS_SUCCESS.Equals((string)jo["status"]);
                    return new ResResult(ok ? 0 : 1, (string)jo["message"]) { Success = ok };
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传缴费信息时出现错误", ex);
                return new ResResult(1, ex.Message);
            }
        }
    }
}
