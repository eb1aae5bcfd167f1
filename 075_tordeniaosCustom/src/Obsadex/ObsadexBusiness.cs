/*
 * Reports a car park's static details, vehicle entries and exits, device lists and plate images to
 * a district parking platform. Every method builds the same authentication fields. It reads
 * ReqUuid, signs the string app_key=…&app_uuid=…&req_uuid=… with ObsadexUtil.GetSignature keyed by
 * AppSecret plus "&", and sends app_key, app_uuid, req_uuid and signature alongside the payload.
 * The four data methods post form-urlencoded text through HttpHelper.CreatePostHttpResponse, while
 * UploadFile posts a multipart field list through CreatePostHttpResponse4File. A send failure sets
 * the result so the parse block is skipped, and a parse failure replaces the result.
 */
using System;
using System.Net;
using Newtonsoft.Json;
using tordenia.os.Util;
using System.Collections.Generic;
using HttpPostData = TordeNia.Common.HttpPostData;

namespace tordenia.os.Custom.Obsadex
{
    /// <summary>
    /// 北京大兴区停车平台的停车业务
    /// </summary>
    public class ObsadexBusiness : ObsadexService
    {
        /// <summary>
        /// 上传停车场静态信息
        /// </summary>
        /// <param name="request">停车场信息</param>
        /// <returns>协同端返回的停车场对象</returns>
        public ObsadexDocking UploadParkinfoDocking(ObsadexDocking request)
        {
            // Unlike the other methods, result starts non-null, so the parse block at the end runs
            // unless the general catch sets result to null; callers get null on those failures.
            var result = new ObsadexDocking();
            // ServerAddress is concatenated directly, so it must end with a slash for
            // "v1/park.info" to form a valid path; the same holds for the other endpoints below.
            var callUrl = ObsadexConfig.ServerAddress + "v1/park.info";

            var response = (HttpWebResponse)null;

            // Read once into a local so that the same value goes into both the signed string and
            // the posted req_uuid field.
            var reqUuid = ObsadexConfig.ReqUuid;
            // Only the three identifier fields are signed; the payload fields added below are not
            // part of the signature input.
            var dataStr = string.Format("app_key={0}&app_uuid={1}&req_uuid={2}", ObsadexConfig.AppKey, ObsadexConfig.AppUuid, reqUuid);
            // The signing key is the app secret with a trailing "&".
            var sk = ObsadexConfig.AppSecret + "&";
            var signature = ObsadexUtil.GetSignature(dataStr, sk);

            Logger.GetRoot().Info(string.Format("上报北京大兴区停车平台停车场静态信息：待加密数据：{0}，加密的结果：{1}", dataStr, signature));

            // Placeholders {4} to {23} follow the request properties in argument order, so adding
            // a field means adding both a placeholder and an argument at the matching index.
            var data = string.Format("app_key={0}&app_uuid={1}&req_uuid={2}&signature={3}&parkFullName={4}&parkRecordNumber={5}&parkForShort={6}&parkLatitude={7}&parkLongitude={8}&parkLocationName={9}&parkBusiness={10}&parkContact={11}&parkContactPhone={12}&parkNumber={13}&slowPile={14}&fastPile={15}&neSpace={16}&bizSpace={17}&dsSpace={18}&space={19}&infoServerSn={20}&infoServerName={21}&devInCount={22}&devOutCount={23}",
                ObsadexConfig.AppKey, ObsadexConfig.AppUuid, reqUuid, signature, request.ParkFullName, request.ParkRecordNumber, request.ParkForShort,
                request.ParkLatitude, request.ParkLongitude, request.ParkLocationName, request.ParkBusiness, request.ParkContact, request.ParkContactPhone, request.ParkNumber,
                request.SlowPile, request.FastPile, request.NeSpace, request.BizSpace, request.DsSpace, request.Space, request.InfoServerSn, request.InfoServerName, request.DevInCount, request.DevOutCount);

            Logger.GetRoot().Info(string.Format("上报北京大兴区停车平台停车场静态信息:URL={0}\r\n{1}", callUrl, data));
            try
            {
                // The timeout value is 10000 here, against 1000 for the dynamic-data methods and
                // 6000 for the file upload.
                response = HttpHelper.CreatePostHttpResponse(callUrl, data, 10000, "application/x-www-form-urlencoded", null, null, null, null);
            }
            catch (WebException webex)
            {
                // The error body is read from the exception's response and logged, and result is
                // left as the empty object created above.
                var content = HttpHelper.GetResponseString((HttpWebResponse)webex.Response);
                Logger.GetRoot().Info("上报北京大兴区停车平台停车场静态信息失败返回400，返回的数据：" + content, webex);
                Logger.GetRoot().Error("上报北京大兴区停车平台停车场静态信息失败", webex);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上报北京大兴区停车平台停车场静态信息失败", ex);
                // Setting null here makes the parse block skip, so the method returns null.
                result = null;
            }

            try
            {
                if (result != null)
                {
                    var content = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Info("上报北京大兴区停车平台停车场静态信息返回数据：\r\n" + content);
                    // The reply body is deserialised as a whole into a new ObsadexDocking,
                    // replacing the empty placeholder.
                    result = ObjectFactory.JsonDeserialize<ObsadexDocking>(content);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上报北京大兴区停车平台停车场静态信息的结果:\r\n", ex);
                // A parse failure also yields null, not an error object.
                result = null;
            }
            return result;
        }

        /// <summary>
        /// 上传停车场入场动态信息
        /// </summary>
        /// <param name="request">入场信息</param>
        /// <returns>协同端返回的入场信息</returns>
        public ObsadexResponse UploadParkIndata(ObsadexParkIndataRequest request)
        {
            // Starts null; the catches give code -1 with a fixed message, and only a null value
            // lets the reply be parsed.
            ObsadexResponse result = null;
            var response = (HttpWebResponse)null;

            var callUrl = ObsadexConfig.ServerAddress + "v1/park.data";

            var reqUuid = ObsadexConfig.ReqUuid;
            var dataStr = string.Format("app_key={0}&app_uuid={1}&req_uuid={2}", ObsadexConfig.AppKey, ObsadexConfig.AppUuid, reqUuid);
            var sk = ObsadexConfig.AppSecret + "&";
            var signature = ObsadexUtil.GetSignature(dataStr, sk);

            Logger.GetRoot().Info(string.Format("上报北京大兴区停车平台停车场入场动态信息：待加密数据：{0}，加密的结果：{1}", dataStr, signature));

            // inout is fixed at 1 in the body, which marks this as an entry record; the exit
            // method posts to the same endpoint with inout=2.
            var data = string.Format("app_key={0}&app_uuid={1}&req_uuid={2}&signature={3}&inCount={4}&outCount={5}&nowNumber={6}&plateId={7}&inout=1&doTime={8}&plateColor={9}&gate={10}&plateImage={11}",
                ObsadexConfig.AppKey, ObsadexConfig.AppUuid, reqUuid, signature, request.InCount, request.OutCount, request.NowNumber, request.PlateId,
                request.DoTime, request.PlateColor, request.Gate, request.PlateImage);
            Logger.GetRoot().Info(string.Format("上报北京大兴区停车平台停车场入场动态信息:{0}\r\n{1}", callUrl, data));

            try
            {
                // The dynamic-data posts use a timeout value of 1000, a tenth of the static-info
                // call.
                response = HttpHelper.CreatePostHttpResponse(callUrl, data, 1000, "application/x-www-form-urlencoded", null, null, null, null);
            }
            catch (WebException webex)
            {
                Logger.GetRoot().Error("车场服务器无法上报北京大兴区停车平台停车场入场动态信息", webex);
                result = new ObsadexResponse(-1, "车场服务器无法上报北京大兴区停车平台停车场入场动态信息");
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("车场服务器无法上报北京大兴区停车平台停车场入场动态信息", ex);
                result = new ObsadexResponse(-1, "车场服务器无法上报北京大兴区停车平台停车场入场动态信息");
            }

            try
            {
                if (result == null)
                {
                    var content = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Debug("上报北京大兴区停车平台停车场入场动态信息返回数据：\r\n" + content);
                    // The platform's reply is returned as deserialised; this method does not
                    // inspect its status.
                    result = ObjectFactory.JsonDeserialize<ObsadexResponse>(content);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析车场服务器上报北京大兴区停车平台停车场入场动态信息的结果", ex);
                result = new ObsadexResponse(-1, "无法解析车场服务器上报北京大兴区停车平台停车场入场动态信息的结果");
            }
            return result;
        }

        /// <summary>
        /// 上传停车场出场动态信息
        /// </summary>
        /// <param name="request">出场信息</param>
        /// <returns>协同端返回的出场信息</returns>
        public ObsadexResponse UploadParkOutdata(ObsadexParkOutdataRequest request)
        {
            ObsadexResponse result = null;
            var response = (HttpWebResponse)null;

            var callUrl = ObsadexConfig.ServerAddress + "v1/park.data";

            var reqUuid = ObsadexConfig.ReqUuid;
            var dataStr = string.Format("app_key={0}&app_uuid={1}&req_uuid={2}", ObsadexConfig.AppKey, ObsadexConfig.AppUuid, reqUuid);
            var sk = ObsadexConfig.AppSecret + "&";
            var signature = ObsadexUtil.GetSignature(dataStr, sk);

            Logger.GetRoot().Info(string.Format("上报北京大兴区停车平台停车场出场动态信息：待加密数据：{0}，加密的结果：{1}", dataStr, signature));

            // Placeholders are not in index order, and each index selects an argument by position.
            // For example, {9} is request.PlateColor and {11} is request.PlateImage, even though
            // both appear after {16} in the body. payStatus is fixed at 1 and inout at 2.
            var data = string.Format("app_key={0}&app_uuid={1}&req_uuid={2}&signature={3}&inCount={4}&outCount={5}&nowNumber={6}&plateId={7}&inout=2&doTime={8}&gate={10}&lengthTime={12}&paySource={13}&dealAmount={14}&payAmount={15}&payStatus=1&payTime={16}&plateColor={9}&plateImage={11}",
                ObsadexConfig.AppKey, ObsadexConfig.AppUuid, reqUuid, signature, request.InCount, request.OutCount, request.NowNumber, request.PlateId,
                request.DoTime, request.PlateColor, request.Gate, request.PlateImage, request.LengthTime, request.PaySource, request.DealAmount, request.PayAmount, request.PayTime);
            Logger.GetRoot().Info(string.Format("上报北京大兴区停车平台停车场出场动态信息:{0}\r\n{1}", callUrl, data));

            try
            {
                response = HttpHelper.CreatePostHttpResponse(callUrl, data, 1000, "application/x-www-form-urlencoded", null, null, null, null);
            }
            catch (WebException webex)
            {
                Logger.GetRoot().Error("车场服务器无法上报北京大兴区停车平台停车场出场动态信息", webex);
                // The same -1 failure pattern as the entry upload; only the messages differ.
                result = new ObsadexResponse(-1, "车场服务器无法上报北京大兴区停车平台停车场出场动态信息");
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("车场服务器无法上报北京大兴区停车平台停车场出场动态信息", ex);
                result = new ObsadexResponse(-1, "车场服务器无法上报北京大兴区停车平台停车场出场动态信息");
            }

            try
            {
                if (result == null)
                {
                    var content = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Debug("上报北京大兴区停车平台停车场出场动态信息返回数据：\r\n" + content);
                    result = ObjectFactory.JsonDeserialize<ObsadexResponse>(content);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析车场服务器上报北京大兴区停车平台停车场出场动态信息的结果", ex);
                result = new ObsadexResponse(-1, "无法解析车场服务器上报北京大兴区停车平台停车场出场动态信息的结果");
            }
            return result;
        }

        /// <summary>
        /// 批量上传停车场设备静态信息
        /// </summary>
        /// <param name="request">设备信息</param>
        /// <returns>协同端返回的设备信息</returns>
        public ObsadexResponse UploadBatchParkDevice(ObsadexBatchParkDeviceRequest request)
        {
            ObsadexResponse result = null;
            var response = (HttpWebResponse)null;

            var callUrl = ObsadexConfig.ServerAddress + "v1/park.devices";

            var reqUuid = ObsadexConfig.ReqUuid;
            var dataStr = string.Format("app_key={0}&app_uuid={1}&req_uuid={2}", ObsadexConfig.AppKey, ObsadexConfig.AppUuid, reqUuid);
            var sk = ObsadexConfig.AppSecret + "&";
            var signature = ObsadexUtil.GetSignature(dataStr, sk);

            Logger.GetRoot().Info(string.Format("上报北京大兴区停车平台设备静态信息：待加密数据：{0}，加密的结果：{1}", dataStr, signature));

            // Each of these three properties is serialised to JSON text by Json.NET and sent as
            // one form value, so passOutType, ipcNumber and devType each carry a JSON string
            // rather than repeated keys.
            var data = string.Format("app_key={0}&app_uuid={1}&req_uuid={2}&signature={3}&passOutType={4}&ipcNumber={5}&devType={6}",
                ObsadexConfig.AppKey, ObsadexConfig.AppUuid, reqUuid, signature, JsonConvert.SerializeObject(request.PassOutType), JsonConvert.SerializeObject(request.IpcNumber), JsonConvert.SerializeObject(request.DevType));
            Logger.GetRoot().Info(string.Format("上报北京大兴区停车平台设备静态信息:{0}\r\n{1}", callUrl, data));

            try
            {
                response = HttpHelper.CreatePostHttpResponse(callUrl, data, 1000, "application/x-www-form-urlencoded", null, null, null, null);
            }
            catch (WebException webex)
            {
                Logger.GetRoot().Error("车场服务器无法上报北京大兴区停车平台设备静态信息", webex);
                result = new ObsadexResponse(-1, "车场服务器无法上报北京大兴区停车平台设备静态信息");
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("车场服务器无法上报北京大兴区停车平台设备静态信息", ex);
                result = new ObsadexResponse(-1, "车场服务器无法上报北京大兴区停车平台设备静态信息");
            }

            try
            {
                if (result == null)
                {
                    var content = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Debug("上报北京大兴区停车平台设备静态信息返回数据：\r\n" + content);
                    // As with the other data uploads, the reply is returned without a status check
                    // here.
                    result = ObjectFactory.JsonDeserialize<ObsadexResponse>(content);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析车场服务器上报北京大兴区停车平台设备静态信息的结果", ex);
                result = new ObsadexResponse(-1, "无法解析车场服务器上报北京大兴区停车平台设备静态信息的结果");
            }
            return result;
        }

        /// <summary>
        /// 上传车牌图片文件
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <returns>文件上传之后返回的信息</returns>
        public ObsadexFileResponse UploadFile(string path)
        {
            ObsadexFileResponse result = null;
            var response = (HttpWebResponse)null;
            // Plate images go to their own path and carry the same four authentication fields,
            // sent as multipart form data.
            var callUrl = ObsadexConfig.ServerAddress + "v1/park.plateimg";
            var reqUuid = ObsadexConfig.ReqUuid;
            var dataStr = string.Format("app_key={0}&app_uuid={1}&req_uuid={2}", ObsadexConfig.AppKey, ObsadexConfig.AppUuid, reqUuid);
            var sk = ObsadexConfig.AppSecret + "&";
            var signature = ObsadexUtil.GetSignature(dataStr, sk);

            Logger.GetRoot().Info(string.Format("上报北京大兴区停车平台过车图片数据，图片path={2}：待加密数据：{0}，加密的结果：{1}", dataStr, signature, path));

            // The order of this list is the order handed to CreatePostHttpResponse4File: four text
            // fields, then the file.
            var postData = new List<HttpPostData>();
            var appKeyField = new HttpPostData();
            var appUuidField = new HttpPostData();
            var reqUuidField = new HttpPostData();
            var signatureField = new HttpPostData();
            var fileField = new HttpPostData();

            //post字符串
            appKeyField.Type = 0;
            appKeyField.Prop = "app_key";
            appKeyField.Value = ObsadexConfig.AppKey;

            postData.Add(appKeyField);

            //post字符串
            appUuidField.Type = 0;
            appUuidField.Prop = "app_uuid";
            appUuidField.Value = ObsadexConfig.AppUuid;

            postData.Add(appUuidField);

            //post字符串
            reqUuidField.Type = 0;
            reqUuidField.Prop = "req_uuid";
            reqUuidField.Value = reqUuid;

            postData.Add(reqUuidField);

            //post字符串
            signatureField.Type = 0;
            signatureField.Prop = "signature";
            signatureField.Value = signature;

            postData.Add(signatureField);

            //post文件
            fileField.Type = 1;
            fileField.Prop = "file";
            // The file is identified by its local path; the upload helper receives the path, not
            // the image bytes.
            fileField.Value = path;

            postData.Add(fileField);

            try
            {
                // The upload timeout value is 6000, between the static and dynamic data calls.
                response = HttpHelper.CreatePostHttpResponse4File(callUrl, postData, 6000);
            }
            catch (WebException webex)
            {
                Logger.GetRoot().Error("车场服务器无法上传停车场过车图片", webex);
                // The failure marker here is an ObsadexFileResponse built from "500", not the -1
                // code used by the data methods.
                result = new ObsadexFileResponse("500");
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传停车场过车图片异常", ex);
                result = new ObsadexFileResponse("500");
            }

            try
            {
                if (result == null)
                {
                    var content = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Debug("返回数据：\r\n" + content);
                    // On success the reply is deserialised into ObsadexFileResponse and returned
                    // as is.
                    result = ObjectFactory.JsonDeserialize<ObsadexFileResponse>(content);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上传停车场过车图片的结果", ex);
                result = new ObsadexFileResponse("500");
            }
            return result;
        }
    }
}
