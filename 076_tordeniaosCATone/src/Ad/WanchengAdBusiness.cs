/*
 * Fetches one banner ad from a second vendor over HTTP GET and maps it to an AdModel, while park
 * registration is reduced to a default result. GetAdInfo first checks its inputs in order and
 * returns the first missing item as a code-1 result. It then follows the same two-step pattern as
 * the base class. Request errors set the result and skip parsing, and any parse error is caught
 * and also becomes code 1.
 */
using tordenia.os.Park.Area;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;
using System;
using System.Net;

namespace tordenia.os.CATone.Ad
{
    /// <summary>
    /// Reuses the Ralvifen list lookup but swaps the vendor calls: registration is a no-op and ad
    /// fetching goes to this vendor.
    /// </summary>
    public class WanchengAdBusiness : RalvifenAdBusiness
    {
        public override ResResult InitParkInfo(AdVendorModel adVendor)
        {
            return new ResResult();
        }

        public override ResResult GetAdInfo(AdVendorModel adVendor, AdConfigModel adConfig)
        {
            if (adVendor == null)
            {
                return new ResResult(1, "广告商信息为空");
            }
            else if (adConfig == null)
            {
                return new ResResult(1, "广告配置为空");
            }
            else if (string.IsNullOrEmpty(adConfig.VendorPositionID))
            {
                return new ResResult(1, "广告商平台的广告位ID为空");
            }
            else if (string.IsNullOrEmpty(adConfig.ClientIP))
            {
                return new ResResult(1, "客户端IP为空");
            }

            ResResult res = null;
            HttpWebResponse response = null;
            try
            {
                // The position id is appended to the vendor address as a path segment. parkId is
                // Config.SystemID followed directly by the area id with no separator, so SystemID
                // S01 and AreaID 5 give parkId=S015. The query values are inserted as given.
                var url = string.Format("{0}?ip={1}&parkId={2}{3}", HttpHelper.CombinePath(WanchengAdUtil.GetAdInfoAddress, adConfig.VendorPositionID), adConfig.ClientIP, Config.SystemID, adVendor.AreaID);
                Logger.GetRoot().Info(string.Format("正在获取广告信息:{0}", url));
                // The caller's user agent is forwarded with the request.
                response = HttpHelper.CreateGetHttpResponse(url, WanchengAdUtil.GetAdInfoTimeout, adConfig.UserAgent);
            }
            catch (WebException webEx)
            {
                Logger.GetRoot().Error("获取广告信息时出现错误", webEx);
                res = new ResResult(1, webEx.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取广告信息时出现错误", ex);
                res = new ResResult(1, ex.Message);
            }

            try
            {
                if (res == null)
                {
                    res = new ResResult();

                    if (response != null)
                    {
                        string response_str = HttpHelper.GetResponseString(response);
                        Logger.GetRoot().Info("返回数据：\r\n" + response_str);
                        JObject response_obj = JObject.Parse(response_str);
                        // This vendor signals success with code equal to the string 200, unlike
                        // the errorCode check in the base class.
                        if (response_obj != null && response_obj["code"] != null && response_obj["code"].ToString() == "200")
                        {
                            res.Success = true;
                            AdModel adModel = new AdModel();
                            adModel.MUrl = response_obj["data"]["imgUrl"].ToString();
                            adModel.AdUrl = response_obj["data"]["jumpUrl"].ToString();
                            // The ad travels back in Data2, with MUrl holding the image address
                            // and AdUrl the jump link.
                            res.Data2 = adModel;
                        }
                        else
                        {
                            res.ErrCode = 1;
                            // A failure reply without msg throws here, and the outer catch turns
                            // that into a code-1 result.
                            res.ErrMsg = string.Format("获取广告信息失败：{0}", response_obj != null ? response_obj["msg"].ToString() : "");
                            Logger.GetRoot().Error(res.ErrMsg);
                        }
                    }
                    else
                    {
                        res.ErrCode = 1;
                        res.ErrMsg = "服务器未应答，获取广告信息失败";
                        Logger.GetRoot().Error(res.ErrMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析获取广告信息的结果", ex);
                res = new ResResult(1, ex.Message);
            }

            return res;
        }
    }
}
