/*
 * Requests a redirect ad link for one parking area from the Zhiqu vendor and returns it inside a
 * ResResult. GetAdInfo sends a GET request, then parses the JSON reply in a second try block. A
 * non-null result left by the first block is the signal that the request failed, and it makes the
 * second block skip parsing. InitParkInfo makes no remote call at all.
 */
using tordenia.os.CATone.Ad;
using tordenia.os.Park.Area;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;
using System;
using System.Net;

namespace tordenia.os.CATone.Ad
{
    /// <summary>
    /// 指趣互娱广告处理类
    /// </summary>
    public class ZhiquAdBusiness : RalvifenAdBusiness
    {
        /// <summary>
        /// 初始化车场信息到广告平台（暂时不需要）
        /// </summary>
        /// <param name="adVendor">广告商信息</param>
        /// <returns>初始化结果</returns>
        public override ResResult InitParkInfo(AdVendorModel adVendor)
        {
            // Nothing is sent to the vendor, so the outcome is whatever the parameterless
            // ResResult constructor sets.
            return new ResResult();
        }

        /// <summary>
        /// 获取跳转广告链接
        /// </summary>
        /// <param name="adVendor">广告商信息</param>
        /// <param name="adConfig">广告配置信息</param>
        /// <returns>获取结果</returns>
        public override ResResult GetAdInfo(AdVendorModel adVendor, AdConfigModel adConfig)
        {
            // Only adVendor is checked, because adConfig is never read in this method.
            if (adVendor == null)
                return new ResResult(1, "广告商信息为空");

            // result stays null only while the request step has not failed, and the parsing step
            // below depends on that.
            ResResult result = null;
            HttpWebResponse response = null;
            
            try
            {
                //获取跳转广告链接
                var url = string.Format("{0}?key={1}&uid={2}",
                    ZhiquAdUtil.GetRedirectAdUrlAddress, adVendor.AppID, adVendor.AreaID);

                Logger.GetRoot().Debug(string.Format("正在获取指趣互娱跳转广告地址链接:{0}......", url));

                // AppID becomes the key parameter and AreaID the uid parameter, so AppID "k1" with
                // AreaID "7" yields "?key=k1&uid=7" appended to the configured address.
                response = HttpHelper.CreateGetHttpResponse(url, ZhiquAdUtil.GetRedirectAdUrlTimeout, null, null);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取指趣互娱跳转广告地址链接时出现错误", ex);
                result = new ResResult(1, ex.Message);
            }

            try
            {
                if (result == null)
                {
                    result = new ResResult();

                    if (response != null)
                    {
                        var responseString = HttpHelper.GetResponseString(response);

                        Logger.GetRoot().Info("获取指趣互娱跳转广告地址链接的结果：\r\n" + responseString);

                        //{"data":{"url":"...","rows":[...]},"code":200}
                        var jObj = JObject.Parse(responseString);
                        // The code token is compared as text, so a numeric 200 and a string "200"
                        // both count as success.
                        if ((jObj != null)
                            && (jObj["code"] != null)
                            && (jObj["code"].ToString() == "200"))
                        {
                            result.Success = true;

                            var adInfo = new AdModel();
                            // If data or url is absent, the indexer yields null and ToString
                            // throws. The outer catch then replaces result with error code 1.
                            adInfo.AdUrl = jObj["data"]["url"].ToString();

                            result.Data2 = adInfo;
                        }
                        else
                        {
                            result.ErrCode = 1;
                            result.ErrMsg = string.Format("获取指趣互娱跳转广告地址链接失败：错误号={0}",
                                (jObj != null) && (jObj["code"] != null) ? jObj["code"].ToString() : "无");
                            Logger.GetRoot().Error(result.ErrMsg);
                        }
                    }
                    else
                    {
                        result.ErrCode = 1;
                        result.ErrMsg = "服务器未应答，获取指趣互娱跳转广告地址链接失败";
                        Logger.GetRoot().Error(result.ErrMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析获取指趣互娱跳转广告地址链接的结果", ex);
                // Invalid JSON from JObject.Parse ends here as well, as error code 1 carrying the
                // exception message.
                result = new ResResult(1, ex.Message);
            }

            return result;
        }
    }
}
