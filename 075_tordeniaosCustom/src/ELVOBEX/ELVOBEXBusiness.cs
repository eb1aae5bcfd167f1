/*
 * Calls the remote vehicle service over HTTP. Two query methods return the server's response text,
 * and two upload methods serialize a model to JSON, post it and convert the reply into a
 * ResResult. Every method uses the same two-phase pattern: the first try block sends the request
 * and records a code-1 failure if there is no response or any exception. The second try block
 * reads the body only when no failure was recorded, and records its own failure if reading or
 * parsing throws. Addresses are built from Config.ServerAddress, and timeouts come from
 * ELVOBEXConfig.
 */
using System;
using System.Net;
using Newtonsoft.Json.Linq;
using tordenia.os.Util;
using tordenia.os.WSProxy;

namespace tordenia.os.Custom.ELVOBEX
{
    /// <summary>
    /// 车辆信息查询与上传业务
    /// </summary>
    public class ELVOBEXBusiness : ELVOBEXService
    {
        /// <summary>
        /// 车辆信息查询
        /// </summary>
        /// <param name="cphm"></param>
        /// <param name="qymc"></param>
        /// <returns></returns>
        public string GetCarInfo(string cphm, string qymc)
        {
            WSResult res = null;
            HttpWebResponse webResponse = null;
            string address = HttpHelper.CombinePath(Config.ServerAddress, "/ELVOBEX/vehicle");
            // Plate number and company name go into the query string exactly as passed, so cphm A1
            // and qymc B become .../ELVOBEX/vehicle?cphm=A1&qymc=B.
            address = string.Format("{0}?cphm={1}&qymc={2}", address, cphm, qymc);

            Logger.GetRoot().Info(string.Format("正在车辆信息查询，address:{0}", address));
            try
            {
                // Sends through ELVOBEXUtil with the application key, unlike GetVehicleByHphm,
                // which posts plain JSON through HttpHelper.
                webResponse = ELVOBEXUtil.CreateGetHttpResponse(Config.AppKey,address, ELVOBEXConfig.GetCarInfoTimeout);
                if (webResponse == null)
                {
                    Logger.GetRoot().Error("车辆信息查询时服务器无应答。");
                    res = new WSResult(1, "车辆信息查询时服务器无应答。");
                }
            }
            catch (WebException exw)
            {
                Logger.GetRoot().Error("无法车辆信息查询", exw);
                // A WebException's own message goes back to the caller, while any other exception
                // gets a fixed message.
                res = new WSResult(1, exw.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法车辆信息查询", ex);
                res = new WSResult(1, "无法车辆信息查询");
            }
            try
            {
                // res is still null only when a response arrived and neither catch ran; in that
                // case the raw body is returned without being parsed.
                if (res == null)
                {
                    string ret = HttpHelper.GetResponseString(webResponse);
                    Logger.GetRoot().Info("车辆信息查询返回数据：\r\n" + ret);
                    return ret;
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析车辆信息查询的结果", ex);
                res = new WSResult(1, "无法解析车辆信息查询的结果");
            }
            // Reached only after a send or read failure; the failure is serialized as WSResult
            // JSON so the caller still receives a string, as on success.
            return ObjectFactory.JsonSerialize<WSResult>(res);
        }

        public string GetVehicleByHphm(string cphm)
        {
            WSResult res = null;
            HttpWebResponse webResponse = null;
            string address = HttpHelper.CombinePath(Config.ServerAddress, "/vehicle/getVehicleByHphm");
            // Unlike GetCarInfo, the plate number travels in a JSON body under the key hphm
            // instead of in the URL.
            JObject jobj = new JObject();
            jobj["hphm"] = cphm;
            string @params = jobj.ToString(Newtonsoft.Json.Formatting.None);

            Logger.GetRoot().Info(string.Format("正在车辆排放阶段查询，address:{0}\r\n{1}", address, @params));
            try
            {
                // Reuses GetCarInfoTimeout, and passes the three trailing HttpHelper arguments as
                // null.
                webResponse = HttpHelper.CreatePostHttpResponseJson(address, @params, ELVOBEXConfig.GetCarInfoTimeout,null,null,null);
                if (webResponse == null)
                {
                    Logger.GetRoot().Error("车辆排放阶段查询时服务器无应答。");
                    res = new WSResult(1, "车辆排放阶段查询时服务器无应答。");
                }
            }
            catch (WebException exw)
            {
                Logger.GetRoot().Error("无法车辆排放阶段查询", exw);
                res = new WSResult(1, exw.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法车辆排放阶段查询", ex);
                res = new WSResult(1, "无法车辆排放阶段查询");
            }
            try
            {
                if (res == null)
                {
                    string ret = HttpHelper.GetResponseString(webResponse);
                    Logger.GetRoot().Info("车辆排放阶段查询返回数据：\r\n" + ret);
                    return ret;
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析车辆排放阶段查询的结果", ex);
                res = new WSResult(1, "无法解析车辆排放阶段查询的结果");
            }
            return ObjectFactory.JsonSerialize<WSResult>(res);
        }

        /// <summary>
        /// 车辆基本信息上传
        /// </summary>
        /// <param name="ledgerLasterInfo">车辆登记台账最新信息</param>
        /// <returns></returns>
        public ResResult UploadCarInfo(ELVOBEXLedgerLasterInfo ledgerLasterInfo)
        {
            ResResult res = null;
            HttpWebResponse webResponse = null;
            string address = HttpHelper.CombinePath(Config.ServerAddress, "/ELVOBEX/cljbxx");
            // The DataMember names of the model, such as cphm and cpys, become the JSON keys
            // posted.
            string @params = ObjectFactory.JsonSerialize(ledgerLasterInfo);

            Logger.GetRoot().Info(string.Format("正在上传车辆基本信息，address:{0}\r\nparams:\r\n{1}", address, @params));
            try
            {
                webResponse = ELVOBEXUtil.CreatePostHttpResponse(Config.AppKey,address, @params, ELVOBEXConfig.UploadCarInfoTimeout);
                if (webResponse == null)
                {
                    Logger.GetRoot().Error("上传车辆基本信息时服务器无应答。");
                    res = new ResResult(1, "上传车辆基本信息时服务器无应答。");
                }
            }
            catch (WebException exw)
            {
                Logger.GetRoot().Error("无法上传车辆基本信息", exw);
                res = new ResResult(1, exw.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法上传车辆基本信息", ex);
                res = new ResResult(1, "无法上传车辆基本信息");
            }
            try
            {
                if (res == null)
                {
                    string ret = HttpHelper.GetResponseString(webResponse);
                    Logger.GetRoot().Info("上传车辆基本信息返回数据：\r\n" + ret);
                    // The reply is read as a WSResult and converted; if parsing or conversion
                    // throws, the catch below replaces it with a code-1 result.
                    res = ObjectFactory.JsonDeserialize<WSResult>(ret).ToResResult();
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上传车辆基本信息的结果", ex);
                res = new ResResult(1, "无法解析上传车辆基本信息的结果");
            }
            // Holds either the converted server result or a code-1 failure built in one of the
            // catch blocks.
            return res;
        }

        /// <summary>
        /// 过车信息上传
        /// </summary>
        /// <param name="parkInOut"></param>
        /// <returns></returns>
        public ResResult UploadParkInOut(ELVOBEXParkInOut parkInOut)
        {
            ResResult res = null;
            HttpWebResponse webResponse = null;
            string address = HttpHelper.CombinePath(Config.ServerAddress, "/ELVOBEX/gcsjsc");
            string @params = ObjectFactory.JsonSerialize(parkInOut);

            Logger.GetRoot().Info(string.Format("正在过车数据上传，address:{0}\r\nparams:\r\n{1}", address, @params));
            try
            {
                // Uses its own UploadParkInOutTimeout but otherwise follows the same send and
                // parse steps as UploadCarInfo.
                webResponse = ELVOBEXUtil.CreatePostHttpResponse(Config.AppKey, address, @params, ELVOBEXConfig.UploadParkInOutTimeout);
                if (webResponse == null)
                {
                    Logger.GetRoot().Error("过车数据上传时服务器无应答。");
                    res = new ResResult(1, "过车数据上传时服务器无应答。");
                }
            }
            catch (WebException exw)
            {
                Logger.GetRoot().Error("无法过车数据上传", exw);
                res = new ResResult(1, exw.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法过车数据上传", ex);
                res = new ResResult(1, "无法过车数据上传");
            }
            try
            {
                if (res == null)
                {
                    string ret = HttpHelper.GetResponseString(webResponse);
                    Logger.GetRoot().Info("过车数据上传返回数据：\r\n" + ret);
                    res = ObjectFactory.JsonDeserialize<WSResult>(ret).ToResResult();
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析过车数据上传的结果", ex);
                res = new ResResult(1, "无法解析过车数据上传的结果");
            }
            return res;
        }
    }
}
