/*
 * Registers a parking site with the ad vendor's park-info endpoint and hands out the stored ad
 * list for display. InitParkInfo builds a signed JSON body from the vendor model, posts it, and
 * then reads the reply in a separate step. Any exception in either step is logged and becomes a
 * result with code 1 and the exception message, so nothing propagates to the caller. GetAdInfo is
 * an empty default that subclasses override. GetAdInfoList delegates to the area service resolved
 * from ObjectFactory.
 */
using tordenia.os.Park.Area;
using tordenia.os.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net;

namespace tordenia.os.CATone.Ad
{
    public class RalvifenAdBusiness : AdService
    {
        public virtual ResResult InitParkInfo(AdVendorModel adVendor)
        {
            if (adVendor == null)
            {
                return new ResResult(1, "广告商信息为空");
            }

            ResResult res = null;
            HttpWebResponse response = null;
            try
            {
                JObject obj = new JObject();
                obj["appid"] = adVendor.AppID;
                obj["parkName"] = adVendor.ParkName;
                obj["cityId"] = adVendor.CityID;
                obj["adPosIds"] = "3#4";
                obj["medium"] = "1,2,3,4";
                // The nonce is a random number from 0 to 99998. It is set before signing so that
                // it is part of the object passed to Sign.
                obj["conceStr"] = new Random().Next(99999).ToString();
                // sign is added last, after every other field, because Sign receives the object
                // exactly as filled so far.
                obj["sign"] = RalvifenAdUtil.Sign(obj, adVendor.Secret);

                var body = obj.ToString(Formatting.None);
                var url = HttpHelper.CombinePath(RalvifenAdUtil.InterfaceAddress, "/ab/v2/init/parkInfo");
                Logger.GetRoot().Info(string.Format("正在初始化安泊广告车场信息:{0}\r\n{1}", url, body));
                response = HttpHelper.CreatePostHttpResponseJson(url, body, RalvifenAdUtil.InitParkInfoTimeout);
            }
            catch (WebException webEx)
            {
                Logger.GetRoot().Error("初始化安泊广告车场信息时出现错误", webEx);
                res = new ResResult(1, webEx.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("初始化安泊广告车场信息时出现错误", ex);
                res = new ResResult(1, ex.Message);
            }

            // The reply is read only when the request step left res null. A request failure keeps
            // its own message and skips parsing entirely.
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
                        // Success needs errorCode to be the string 0. A missing errorCode counts
                        // as failure.
                        if (response_obj != null && response_obj["errorCode"] != null && response_obj["errorCode"].ToString() == "0")
                        {
                            res.Success = true;
                            // On success the vendor's parkId is returned in ErrMsg rather than in
                            // a data field, so callers must read it from there.
                            res.ErrMsg = response_obj["data"]["parkId"].ToString();
                        }
                        else
                        {
                            res.ErrCode = 1;
                            res.ErrMsg = string.Format("初始化安泊广告失败：{0}", response_obj != null && response_obj["message"] != null ? response_obj["message"].ToString() : "");
                            Logger.GetRoot().Error(res.ErrMsg);
                        }
                    }
                    else
                    {
                        res.ErrCode = 1;
                        res.ErrMsg = "服务器未应答，初始化安泊广告失败";
                        Logger.GetRoot().Error(res.ErrMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any parse error, such as a non-JSON body or a success reply without data.parkId,
                // replaces the result with code 1.
                Logger.GetRoot().Error("无法解析初始化安泊广告车场信息的结果", ex);
                res = new ResResult(1, ex.Message);
            }

            return res;
        }

        public virtual ResResult GetAdInfo(AdVendorModel adVendor, AdConfigModel adConfig)
        {
            return new ResResult();
        }

        public virtual ResResult GetAdInfoList(AdConfigModel condition)
        {
            ResResult res = null;
            try
            {
                var areaService = ObjectFactory.GetService<tordenia.os.CATone.Area.AreaService>();
                res = areaService.GetAdInfoList(condition);
            }
            catch (Exception ex)
            {
                // Any failure from the area service is reduced to a generic code-1 result. The
                // exception itself goes only to the log.
                res = new ResResult(1, "获取广告信息失败");
                Logger.GetRoot().Error("获取广告信息时出现错误", ex);
            }
            return res;
        }
    }
}
