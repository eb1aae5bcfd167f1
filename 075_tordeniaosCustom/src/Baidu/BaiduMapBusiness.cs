/*
 * Pushes parking-lot static information and per-space occupancy status to Baidu Map over HTTP POST
 * and turns the reply into a ResResult. Each push serializes its payload to compact JSON and
 * encrypts it with the partner key through BaiduMapUtil.Encrypt. It then posts two form fields,
 * partner_id and data, to the address and timeout that BaiduMapUtil gives for that push. The work
 * runs in two guarded phases: the first builds and sends and turns any exception into an error
 * result, and the second runs only if the first set no result, reading and parsing the reply. The
 * overloads that take single values or a single status build the payload object and delegate to
 * the list-based methods, and the class keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Net;

using tordenia.os.Util;

using Newtonsoft.Json.Linq;
using HttpPostData = TordeNia.Common.HttpPostData;

namespace tordenia.os.Custom.Baidu {
    public class BaiduMapBusiness : BaiduMapService {
        /// <summary>
        /// 推送停车场静态信息到百度地图
        /// </summary>
        /// <param name="partnerId">合作方唯一标识，分配的partner id</param>
        /// <param name="key">用于参数加密的partner key</param>
        /// <param name="parkingLotInfo">停车场静态信息,JSON格式数据。能够明确的方向类型，填写入口方向的类型，不能明确的填OTHER类型</param>
        public virtual ResResult PushParkingLotInfo(string partnerId, string key, BaiduParkingLotInfo parkingLotInfo) {
            // A null lot returns error code 1 at once, with no serialization or network call.
            if (parkingLotInfo == null) {
                return new ResResult(1, "停车场静态信息为空");
            }
            // result stays null through the send phase unless an exception is caught, and the
            // parse phase uses that null as its signal to run.
            ResResult result = null;
            HttpWebResponse response = null;
            try {
                //停车场静态信息列表，JSON格式数据
                BaiduParkingLotInfoList parkInfoList = new BaiduParkingLotInfoList();
                // Even a single lot goes out inside the list wrapper, so the payload is always a
                // one-entry list.
                parkInfoList.List = new List<BaiduParkingLotInfo>(1);
                parkInfoList.List.Add(parkingLotInfo);
                //请求的数据
                string parkInfoData = ObjectFactory.JsonSerializeNoFormat<BaiduParkingLotInfoList>(parkInfoList);
                //对数据加密
                string encryptData = BaiduMapUtil.Encrypt(parkInfoData, key);
                //服务器地址
                string url = BaiduMapUtil.PushParkingLotInfoAddress;
                //请求的参数
                List<HttpPostData> parameterList = new List<HttpPostData>();
                // The form carries exactly two fields, added in order: partner_id first, then the
                // encrypted data.
                HttpPostData parameter = new HttpPostData();
                parameter.Prop = "partner_id";
                parameter.Value = partnerId;
                parameterList.Add(parameter);
                parameter = new HttpPostData();
                parameter.Prop = "data";
                parameter.Value = encryptData;
                parameterList.Add(parameter);
                //发送请求
                Logger.GetRoot().Info(string.Format("正在推送停车场静态信息:{0}\r\n{1}\r\n{2}", url, parkInfoData, encryptData));
                // Each push type has its own timeout setting in BaiduMapUtil.
                response = HttpHelper.CreatePostHttpResponse4File(url, parameterList, BaiduMapUtil.PushParkingLotInfoTimeout);
            }
            catch (WebException wex) {
                // Either catch sets result to code 1 with the exception message, which makes the
                // parse phase below skip entirely.
                Logger.GetRoot().Error("推送停车场静态信息时出现错误", wex);
                result = new ResResult(1, wex.Message);
            }
            catch (Exception ex) {
                Logger.GetRoot().Error("推送停车场静态信息时出现错误", ex);
                result = new ResResult(1, ex.Message);
            }
            try {
                if (result == null) {
                    result = new ResResult();
                    // A send that neither threw nor returned a response is reported as a failure
                    // with code 1.
                    if (response != null) {
                        //返回的数据
                        string jsonData = HttpHelper.GetResponseString(response);
                        Logger.GetRoot().Info("返回数据：\r\n" + jsonData);
                        //发送成功的示例:{"errono":0, "erromsg":"", "partner_id":1886, "park_id":"qbc11111", "ver":"201404171250"}
                        //发送失败的示例:{"errono":1,"erromsg":"非法请求","partner_id":0,"park_id":"","ver":""}
                        JObject resObj = JObject.Parse(jsonData);
                        // errono is compared as text, so both 0 and "0" count as success; any
                        // other value, or a missing errono, takes the failure branch.
                        if (resObj != null && resObj["errono"] != null && resObj["errono"].ToString() == "0") {
                            result.Success = true;
                        }
                        else {
                            result.ErrCode = 1;
                            // When erromsg is missing, the message is just the failure prefix with
                            // nothing after it.
                            result.ErrMsg = string.Format("推送失败：{0}", resObj != null && resObj["erromsg"] != null ? resObj["erromsg"].ToString() : "");
                            Logger.GetRoot().Error(result.ErrMsg);
                        }
                    }
                    else {
                        result.ErrCode = 1;
                        result.ErrMsg = "服务器未应答，推送失败";
                        Logger.GetRoot().Error(result.ErrMsg);
                    }
                }
            }
            catch (Exception ex) {
                Logger.GetRoot().Error("无法解析推送停车场静态信息的结果", ex);
                // This replaces whatever result the parse phase had built with code 1 and the
                // exception message.
                result = new ResResult(1, ex.Message);
            }
            // Every path assigns result before this point, so the method does not return null.
            return result;
        }

        /// <summary>
        /// 推送停车场静态信息到百度地图
        /// </summary>
        /// <param name="partnerId">合作方唯一标识，分配的partner id</param>
        /// <param name="key">用于参数加密的partner key</param>
        /// <param name="parkId">停车场唯一标识</param>
        /// <param name="parkName">停车场名称。非空字符串，长度为[2, 20]之间</param>
        /// <param name="city">停车场所在城市，城市代码采用国标，参照http://lbsyun.baidu.com/cms/downloads/cityCode2012.txt</param>
        /// <param name="address">停车场地址。非空字符串，长度为[2, 20]之间.如果只拿到了入口地址的话，尽量取停车场的入口地址</param>
        /// <param name="lng">停车场入口经度</param>
        /// <param name="lat">停车场入口纬度</param>
        /// <param name="coordsSys">坐标体系。枚举值:<br/>0：全球卫星定位系统国际标准GPS坐标（Earth Coordinates, EPSG4326）<br/>1：中国国测局地理信息系统GCJ-02坐标<br/>2：百度地理信息系统BD-09坐标</param>
        /// <param name="openTime">对外开放时间。JSON字符串，[具体规范参见开放时间说明](#开放时间字段说明)</param>
        /// <param name="carplotTotal">停车场总停车位，正整数</param>
        /// <param name="priceRule">价格规则描述。JSON字符串，[具体规范参见价格规则说明](#价格规则字段说明)</param>
        public virtual ResResult PushParkingLotInfo(string partnerId, string key, string parkId, string parkName, string city, string address,
            decimal lng, decimal lat, int coordsSys, string openTime, int carplotTotal, string priceRule) {
            // Builds the lot from the single values in constructor order and reuses the
            // object-based overload for sending and reply handling.
            BaiduParkingLotInfo parkingLotInfo = new BaiduParkingLotInfo(parkId, parkName, city, address, lng, lat, coordsSys, openTime, carplotTotal, priceRule);
            return PushParkingLotInfo(partnerId, key, parkingLotInfo);
        }

        /// <summary>
        /// 推送停车位占用信息到百度地图
        /// </summary>
        /// <param name="partnerId">合作方唯一标识，分配的partner id</param>
        /// <param name="key">用于参数加密的partner key</param>
        /// <param name="list">停车位占用信息。JSON格式数据，参考数据结构</param>
        public virtual ResResult PushParkLotStatusList(string partnerId, string key, BaiduParkLotStatusList list) {
            // As with the lot push, a null list is rejected with code 1 before anything is sent.
            if (list == null) {
                return new ResResult(1, "停车位占用信息为空");
            }
            ResResult result = null;
            HttpWebResponse response = null;
            try {
                //请求的数据
                string parkStatusData = ObjectFactory.JsonSerializeNoFormat<BaiduParkLotStatusList>(list);
                //对数据加密
                string encryptData = BaiduMapUtil.Encrypt(parkStatusData, key);
                //服务器地址
                string url = BaiduMapUtil.PushParkLotStatusAddress;
                //请求的参数
                List<HttpPostData> parameterList = new List<HttpPostData>();
                HttpPostData parameter = new HttpPostData();
                parameter.Prop = "partner_id";
                parameter.Value = partnerId;
                parameterList.Add(parameter);
                parameter = new HttpPostData();
                parameter.Prop = "data";
                parameter.Value = encryptData;
                parameterList.Add(parameter);
                //发送请求
                Logger.GetRoot().Info(string.Format("正在推送停车位占用信息:{0}\r\n{1}\r\n{2}", url, parkStatusData, encryptData));
                // Uses the status address and status timeout, not the lot ones, which is the only
                // difference from the lot push on the send side.
                response = HttpHelper.CreatePostHttpResponse4File(url, parameterList, BaiduMapUtil.PushParkLotStatusTimeout);
            }
            catch (WebException wex) {
                Logger.GetRoot().Error("推送停车位占用信息时出现错误", wex);
                result = new ResResult(1, wex.Message);
            }
            catch (Exception ex) {
                Logger.GetRoot().Error("推送停车位占用信息时出现错误", ex);
                result = new ResResult(1, ex.Message);
            }
            try {
                if (result == null) {
                    result = new ResResult();
                    if (response != null) {
                        //返回的数据
                        string jsonData = HttpHelper.GetResponseString(response);
                        Logger.GetRoot().Info("返回数据：\r\n" + jsonData);
                        //{"errono":0,"erromsg":"","partner_id":1886,"park_id":[“XXX"],"infocnt":10,"ver":"201605171600"}}
                        JObject resObj = JObject.Parse(jsonData);
                        if (resObj != null && resObj["errono"] != null && resObj["errono"].ToString() == "0") {
                            result.Success = true;
                        }
                        else {
                            result.ErrCode = 1;
                            result.ErrMsg = string.Format("推送失败：{0}", resObj != null && resObj["erromsg"] != null ? resObj["erromsg"].ToString() : "");
                            Logger.GetRoot().Error(result.ErrMsg);
                        }
                    }
                    else {
                        result.ErrCode = 1;
                        result.ErrMsg = "服务器未应答，推送失败";
                        Logger.GetRoot().Error(result.ErrMsg);
                    }
                }
            }
            catch (Exception ex) {
                Logger.GetRoot().Error("无法解析推送停车位占用信息的结果", ex);
                result = new ResResult(1, ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 推送停车位占用信息到百度地图
        /// </summary>
        /// <param name="partnerId">合作方唯一标识，分配的partner id</param>
        /// <param name="key">用于参数加密的partner key</param>
        /// <param name="parkId">停车场唯一标识</param>
        /// <param name="info">停车场内所有车位的实时信息。JSON格式数据。[具体规范参见停车位状态码](#停车位状态码)、[低电量定义](#低电量定义)</param>
        public virtual ResResult PushParkLotStatus(string partnerId, string key, string parkId, BaiduParkLotStatus info) {
            // Builds a one-entry list under parkId, so the list passed on is never null even when
            // info is.
            BaiduParkLotStatusList list = new BaiduParkLotStatusList();
            list.ParkID = parkId;
            list.InfoList = new List<BaiduParkLotStatus>(1);
            list.InfoList.Add(info);
            return PushParkLotStatusList(partnerId, key, list);
        }

        /// <summary>
        /// 数据加密
        /// </summary>
        /// <param name="key">加密用的key</param>
        /// <param name="data">要加密的数据</param>
        public virtual string Encrypt(string data, string key) {
            // A virtual pass-through to BaiduMapUtil.Encrypt with data first and key second, the
            // same order the push methods use.
            return BaiduMapUtil.Encrypt(data, key);
        }
    }
}
