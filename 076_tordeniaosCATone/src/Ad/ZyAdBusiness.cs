/*
 * Talks to the Zy ad vendor in two steps: registering a parking area (InitParkInfo) and fetching
 * ad links for it (GetAdInfo). Both methods follow the same sequence. They build a string
 * dictionary and sign its ZyMS2Util.Format form with the vendor Secret. They send AppID and the
 * signature as key and sign headers and POST the dictionary as JSON. Finally they parse the reply,
 * where code "0" means success. Both build the pkNu parking number the same way, from
 * Config.SystemID followed directly by AreaID. A failure while sending leaves a non-null result,
 * which makes the parsing block skip its work.
 */
using tordenia.os.Park.Area;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net;

namespace tordenia.os.CATone.Ad
{
    /// <summary>
    /// 中移广告处理类
    /// </summary>
    public class ZyAdBusiness : RalvifenAdBusiness
    {
        /// <summary>
        /// 初始化车场信息
        /// </summary>
        /// <param name="adVendor">广告商信息</param>
        /// <returns>初始化结果</returns>
        public override ResResult InitParkInfo(AdVendorModel adVendor)
        {
            // A null vendor is rejected before any dictionary or network work.
            if (adVendor == null)
                return new ResResult(1, "广告商信息为空");

            ResResult result = null;
            HttpWebResponse response = null;

            try
            {
                //根据广告商提供的接口文档，把车场信息上送到中移广告

                //准备请求参数
                var dict = new Dictionary<string, string>();
                dict.Add("pkNa", adVendor.ParkName);
                // The two values are joined with no separator, so SystemID "S01" and AreaID "12"
                // give "S0112". GetAdInfo must keep this same formula to refer to the same park.
                dict.Add("pkNu", string.Format("{0}{1}", Config.SystemID, adVendor.AreaID));
                dict.Add("pc", adVendor.ProvinceID);
                dict.Add("cc", adVendor.CityID);
                dict.Add("ac", adVendor.DistrictID);
                // Dictionary.Add throws on a repeated key, so each parameter name may appear only
                // once.
                dict.Add("addr", adVendor.ParkAddress); //可选

                // The signature covers only what is in dict at this point. Any new parameter must
                // be added above this line, or it will be sent unsigned.
                var sign = ZyMS2Util.Sign(ZyMS2Util.Format(dict), adVendor.Secret);

                //准备请求头
                var headerParams = new WebHeaderCollection();
                headerParams.Add("key", adVendor.AppID);
                headerParams.Add("sign", sign);

                //序列化请求参数
                var requestData = ObjectFactory.JsonSerializeNoFormat(dict);

                //发送请求
                var address = ZyAdUtil.InitParkInfoAddress;
                Logger.GetRoot().Info(string.Format("正在初始化中移广告车场信息:{0}\r\n{1}", address, requestData));
                // The POST carries the JSON body plus the key and sign headers, and uses the
                // init-specific timeout from ZyAdUtil.
                response = HttpHelper.CreatePostHttpResponseJson(address, requestData, ZyAdUtil.InitParkInfoTimeout, null, null, headerParams);
            }
            catch (WebException wex)
            {
                // WebException and other exceptions end the same way: error code 1 with the
                // exception message, which also prevents parsing below.
                Logger.GetRoot().Error("初始化中移广告车场信息时出现错误", wex);
                result = new ResResult(1, wex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("初始化中移广告车场信息时出现错误", ex);
                result = new ResResult(1, ex.Message);
            }

            try
            {
                // A null result here means the POST completed without throwing.
                if (result == null)
                {
                    result = new ResResult();

                    if (response != null)
                    {
                        //获取并解析返回的数据：{"code": "0","data":{},"message":"成功"}
                        var responseString = HttpHelper.GetResponseString(response);
                        Logger.GetRoot().Info("返回数据：\r\n" + responseString);

                        var jObj = JObject.Parse(responseString);
                        // Success requires code to read "0" as text; any other value, or a missing
                        // code, is treated as failure.
                        if ((jObj != null)
                            && (jObj["code"] != null)
                            && (jObj["code"].ToString() == "0"))
                            result.Success = true;

                        else
                        {
                            result.ErrCode = 1;
                            // A reply without a message field produces the prefix followed by an
                            // empty string.
                            result.ErrMsg = string.Format("初始化中移广告失败：{0}",
                                (jObj != null) && (jObj["message"] != null) ?
                                 jObj["message"].ToString() : "");
                            Logger.GetRoot().Error(result.ErrMsg);
                        }
                    }
                    else
                    {
                        result.ErrCode = 1;
                        result.ErrMsg = "服务器未应答，初始化中移广告失败";
                        Logger.GetRoot().Error(result.ErrMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                // Unparseable JSON or an exception from reading the response lands here and
                // becomes error code 1.
                Logger.GetRoot().Error("无法解析初始化中移广告车场信息的结果", ex);
                result = new ResResult(1, ex.Message);
            }

            return result;
        }

        /// <summary>
        /// 获取广告信息
        /// </summary>
        /// <param name="adVendor">广告商信息</param>
        /// <param name="adConfig">广告配置信息</param>
        /// <returns>获取结果</returns>
        public override ResResult GetAdInfo(AdVendorModel adVendor, AdConfigModel adConfig)
        {
            // adConfig is not null-checked. A null adConfig throws when its flags are read inside
            // the first try, and that surfaces as error code 1 from the general catch.
            if (adVendor == null)
                return new ResResult(1, "广告商信息为空");

            ResResult result = null;
            HttpWebResponse response = null;

            try
            {
                //根据广告商提供的接口文档，获取广告信息

                //准备请求参数
                var dict = new Dictionary<string, string>();
                dict.Add("pkNu", string.Format("{0}{1}", Config.SystemID, adVendor.AreaID));

                //* 广告位置
                //      WX_H5_POSC : 微信公众号主页面广告位;
                //      APP_BN_CRS : 车行易顶部广告位；
                //      APPLET_BN_CRS : 微信小程序顶部广告位；
                //      WX_H5_PP : 微信公众号弹窗广告位；
                //      WX_H5_QP : 微信公众号切屏广告位；
                //      APP/APPLET_BN_CRS : App顶部/小程序顶部广告位；
                //      CMD : 自有车场App；
                //      OTH_AP : 其它app；
                if (adConfig.PlayInMp)
                {
                    // PlayInMp wins over PlayInMini and PlayInApp. Inside it, ShowType 2 is tested
                    // before Position 4, so ShowType 2 with Position 4 still sends WX_H5_PP. With
                    // PlayInMp false and PlayInMini true, ads is "APP/APPLET_BN_CRS" and sc below
                    // becomes "WECHAT_APPLET". With no flag set, ads is "OTH_AP" and sc is
                    // "ALIPAY".
                    if (adConfig.ShowType == 2)
                        dict.Add("ads", "WX_H5_PP");
                    else if (adConfig.Position == 4)
                        dict.Add("ads", "WX_H5_QP");
                    else
                        dict.Add("ads", "WX_H5_POSC");
                }
                else if (adConfig.PlayInMini)
                    dict.Add("ads", "APP/APPLET_BN_CRS");
                else if (adConfig.PlayInApp)
                    dict.Add("ads", "CMD");
                else
                    dict.Add("ads", "OTH_AP");

                //* 广告位置 -- source android or ios or 小程序 or 微信公众号
                //      WECHAT_H5 : 微信
                //      WECHAT_APPLET ：微信小程序
                //      APP：自有车场App
                //      ALIPAY ：支付宝
                if (adConfig.PlayInMp)
                    dict.Add("sc", "WECHAT_H5");
                else if (adConfig.PlayInMini)
                    dict.Add("sc", "WECHAT_APPLET");
                else if (adConfig.PlayInApp)
                    dict.Add("sc", "APP");
                else
                    dict.Add("sc", "ALIPAY");

                // Signed after pkNu, ads and sc are all present, so all three are covered by the
                // signature.
                var sign = ZyMS2Util.Sign(ZyMS2Util.Format(dict), adVendor.Secret);

                //准备请求头
                var headerParams = new WebHeaderCollection();
                headerParams.Add("key", adVendor.AppID);
                headerParams.Add("sign", sign);

                //序列化请求参数
                var requestData = ObjectFactory.JsonSerializeNoFormat(dict);

                //发送请求
                var address = ZyAdUtil.GetAdInfoAddress;
                Logger.GetRoot().Info(string.Format("正在获取广告信息:{0}\r\n{1}", address, requestData));
                // The address and timeout are the ad-query ones from ZyAdUtil, separate from those
                // used by InitParkInfo.
                response = HttpHelper.CreatePostHttpResponseJson(address, requestData, ZyAdUtil.GetAdInfoTimeout, null, null, headerParams);
            }
            catch (WebException wex)
            {
                Logger.GetRoot().Error("获取广告信息时出现错误", wex);
                result = new ResResult(1, wex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取广告信息时出现错误", ex);
                result = new ResResult(1, ex.Message);
            }

            try
            {
                // Parsing runs only when neither catch above has set result.
                if (result == null)
                {
                    result = new ResResult();

                    if (response != null)
                    {
                        //获取并解析返回的数据：{"code": "0","data":{},"message":"成功"}
                        var responseString = HttpHelper.GetResponseString(response);
                        Logger.GetRoot().Info("返回数据：\r\n" + responseString);

                        var jObj = JObject.Parse(responseString);
                        if ((jObj != null)
                            && (jObj["code"] != null)
                            && (jObj["code"].ToString() == "0"))
                        {
                            // Success is set before the data fields are read. If either field then
                            // throws, the catch below discards this object and returns a fresh
                            // error result instead.
                            result.Success = true;

                            //广告数据：
                            //{
                            //    "data":
                            //    {
                            //        "mUrl": "...",
                            //        "adUrl": "...",
                            //    }
                            //}
                            var adInfo = new AdModel();
                            // Both mUrl and adUrl must be present under data; a missing one makes
                            // ToString throw on null.
                            adInfo.MUrl = jObj["data"]["mUrl"].ToString();
                            adInfo.AdUrl = jObj["data"]["adUrl"].ToString();

                            result.Data2 = adInfo;
                        }
                        else
                        {
                            result.ErrCode = 1;
                            result.ErrMsg = string.Format("获取广告信息失败：{0}",
                                (jObj != null) && (jObj["message"] != null) ?
                                    jObj["message"].ToString() : "");
                            Logger.GetRoot().Error(result.ErrMsg);
                        }
                    }
                    else
                    {
                        // A null response without an exception is reported as the server not
                        // answering.
                        result.ErrCode = 1;
                        result.ErrMsg = "服务器未应答，获取广告信息失败";
                        Logger.GetRoot().Error(result.ErrMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析获取广告信息的结果", ex);
                // Any exception here replaces result entirely, including one already marked
                // successful.
                result = new ResResult(1, ex.Message);
            }

            return result;
        }
    }
}
