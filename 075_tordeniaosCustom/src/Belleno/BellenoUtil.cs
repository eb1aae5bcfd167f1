/*
 * Helpers for the Belleno integration. The ForwardData overloads take a command from the platform
 * and resolve each target device to its area. They check the area's third-party settings with
 * ValidateArea, then post the command to that area's server once per device (and once per chunk
 * for add/update), checking every reply with HandleForwardResult. Whatever the outcome, a
 * BellenoInsStateAsync with state "1" or "2" is then sent to the first validated area's platform
 * URL. CreatePostHttpResponse is the shared HTTP call that turns a JSON reply into a
 * BellenoResponse, and GetToken refreshes the shared TokenUtil.ThirdToken under _tokenLocker.
 */
using tordenia.os.CATone;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace tordenia.os.Custom.Belleno
{
    /// <summary>
    /// 杭州公租房工具类
    /// </summary>
    public class BellenoUtil
    {
        /// <summary>
        /// 平台编号
        /// </summary>
        public const string PLATFORM_NO = "Belleno";

        /// <summary>
        /// 第三方平台基础信息
        /// </summary>
        public static Pub.ThirdPlatform.ThirdPlatformModel ThirdPlatform = null;
        /// <summary>
        /// Serializes GetToken so that concurrent callers fetch and assign TokenUtil.ThirdToken one
        /// at a time.
        /// </summary>
        private static object _tokenLocker = new object();

        /// <summary>
        /// RSA验签(用公钥验证签名)
        /// </summary>
        /// <param name="key">公钥</param>
        /// <param name="data">验签数据</param>
        /// <param name="sign">签名</param>
        /// <returns>验签结果。true：通过，false：不通过</returns>
        public static bool ValidateSign4SHA256withRSA(string key, string data, string sign)
        {
            // Arguments go to SecurityUtil.RsaVerify in the order data, key, sign, which differs
            // from this method's own parameter order.
            return SecurityUtil.RsaVerify(data, key, sign);
        }

        /// <summary>
        /// 发送HTTP请求
        /// </summary>
        /// <param name="posturl">请求url</param>
        /// <param name="data">数据内容</param>
        /// <param name="timeout">等待服务器应答超时时长，单位：毫秒，为0为不等待</param>
        /// <returns>服务器应答，null为无应答</returns>
        public static BellenoResponse CreatePostHttpResponse(string posturl, string data, int timeout = 10000)
        {
            // result doubles as a flag: it stays null only when the send succeeded, and that is
            // what lets the parsing block below run.
            BellenoResponse result = null;
            HttpWebResponse response = null;
            try
            {
                response = HttpHelper.CreatePostHttpResponse(posturl, data, timeout, contentType: "application/JSON");
                // A null response returns at once, before the parse step is reached.
                if (response == null)
                {
                    Logger.GetRoot().Error("服务器无应答。");
                    return new BellenoResponse(BellenoConfig.FAILE, "服务器无应答。");
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("发送请求时出现错误：", ex);
                // A send failure is recorded rather than returned, so the shared return at the end
                // is used. The parse block then skips because result is already set.
                result = new BellenoResponse(BellenoConfig.FAILE, ex.Message);
            }
            try
            {
                if (result == null)
                {
                    var json = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Info(string.Format("接收到服务器应答：{0}", json));
                    // The reply must be a JSON object with code and msg. A missing key makes
                    // ToString throw, and a code such as "ok" makes int.Parse throw; both land in
                    // the catch below as BellenoConfig.FAILE. A missing data key is passed on as
                    // null.
                    JObject ja = JObject.Parse(json);
                    result = new BellenoResponse(int.Parse(ja["code"].ToString()), ja["msg"].ToString(), ja["data"]);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("解析应答时出现错误：", ex);
                result = new BellenoResponse(BellenoConfig.FAILE, ex.Message);
            }
            // Every path yields a non-null BellenoResponse, so callers read ErrCode directly.
            return result;
        }

        /// <summary>
        /// 截取控制器编号(从车行卡设备编号格式转换成杭州公租房控制器编号格式)
        /// </summary>
        /// <param name="deviceId">车行卡设备编号</param>
        /// <returns>杭州公租房控制器编号</returns>
        public static string GetDeviceId(string deviceId)
        {
            try
            {
                // Keeps the text after the last underscore. For "A_B_123", LastIndexOf gives 3, so
                // Substring(4, 7 - 3 - 1) returns "123". Without an underscore, LastIndexOf is -1,
                // which gives Substring(0, Length), the whole string. A null deviceId throws and
                // is rethrown below as a plain Exception carrying the message.
                return deviceId.Substring(deviceId.LastIndexOf("_", StringComparison.Ordinal) + 1, deviceId.Length - deviceId.LastIndexOf("_", StringComparison.Ordinal) - 1);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("截取控制器编号失败！控制器编号：{0} /r/n {1}", deviceId, ex.Message));
                throw new Exception(string.Format("截取控制器编号失败！控制器编号：{0} /r/n {1}", deviceId, ex.Message));
            }
        }

        /// <summary>
        /// 转发数据
        /// </summary>
        /// <param name="productCode">第三方产品设置编号</param>
        /// <param name="residents">用户数据模型</param>
        /// <param name="requestUrl">请求客户端的url</param>
        /// <param name="desc">描述</param>
        public static void ForwardData(string productCode, string requestUrl, BellenoResidentsIssue residents, string desc)
        {
            // Resident add/update splits Tenants into chunks, then handles each device code in
            // turn: it looks the device up, validates its area and posts every chunk to that
            // area's server as a one-device command. The first failure of any kind stops the
            // remaining devices and chunks and sets state "2". State "1" means every post was
            // answered successfully. The state is always sent afterwards, and errors inside the
            // try blocks are logged rather than thrown.
            Logger.GetRoot().Info(string.Format("正在处理杭州公租房-{1}的请求[commandId={0}]......", residents.CommandId, desc));
            var insParams = new BellenoInsStateAsync();
            insParams.CommandId = residents.CommandId;

            // notifyUrl comes from the first device whose area passes validation. It stays null
            // when the list is empty or the first device fails before that point, and is then
            // passed to NotifyState as it is.
            string notifyUrl = null;
            // The original list is kept because the loop below replaces residents.DeviceCodes with
            // a one-element list per device. It is put back before the state is sent.
            var deviceCodes = residents.DeviceCodes;
            try
            {
                var faceDeviceInfoService = ObjectFactory.GetService<CATone.FaceDeviceInfo.FaceDeviceInfoService>();
                var serverService = ObjectFactory.GetService<CATone.Server.ServerService>();
                // 回写到设备之前截取，分块(0~99,100~199,...)
                List<List<Tenants>> splitFaces = new List<List<Tenants>>();
                // Chunking example with ResidentsFarwordSize 100 and 250 tenants: i=0 takes
                // GetRange(0, 100), i=1 takes GetRange(100, 100), i=2 takes GetRange(200, min(100,
                // 50)) = 50 items, and i=3 stops because 300 is not below 250. Exactly 100 tenants
                // is not above the size, so it stays one chunk. An empty list is still sent as one
                // empty chunk.
                if (residents.Tenants.Count > BellenoConfig.ResidentsFarwordSize)
                {
                    for (var i = 0; i * BellenoConfig.ResidentsFarwordSize < residents.Tenants.Count; i++)
                    {
                        var temp = residents.Tenants.GetRange(i * BellenoConfig.ResidentsFarwordSize, Math.Min(BellenoConfig.ResidentsFarwordSize, residents.Tenants.Count - i * BellenoConfig.ResidentsFarwordSize));
                        splitFaces.Add(temp);
                    }
                }
                else
                {
                    splitFaces.Add(residents.Tenants);
                }
                foreach (var deviceCode in deviceCodes)
                {
                    // A lookup error code or an empty Data2 throws HttpResponseException, which
                    // the catch below logs by message only.
                    var result = faceDeviceInfoService.GetFaceDeviceInfoByUnifiedCode(deviceCode);
                    if (result.ErrCode != 0)
                    {
                        throw new HttpResponseException(result.ErrMsg);
                    }
                    if (result.Data2 == null)
                    {
                        throw new HttpResponseException(string.Format("设备不存在[编号={0}]", deviceCode));
                    }
                    var device = result.Data2 as CATone.FaceDeviceInfo.FaceDeviceInfoModel;
                    // Area parameters come from each device's AreaID, so devices in one command
                    // may go to different area servers. ValidateArea throws before anything is
                    // sent to an area that is missing, unconfigured, tied to another platform or
                    // product, or disabled.
                    var areaParams = WSProxyFactory.GetAreaParams(device.AreaID);
                    ValidateArea(device.AreaID, areaParams, productCode, deviceCode);
                    if (notifyUrl == null)
                    {
                        notifyUrl = areaParams.ThirdPlatform.Url;
                    }
                    // The target is "OSServerIP:OSServerPort" joined with the requestUrl path, so
                    // the same request path is reused on every area server.
                    var url = HttpHelper.CombinePath(string.Format("{0}:{1}", areaParams.OSServerIP, areaParams.OSServerPort), requestUrl);
                    foreach (var item in splitFaces)
                    {
                        // The shared residents object is rewritten for each post and serialized
                        // immediately, so each payload names one device and one chunk. Serializing
                        // before these assignments would send the previous device or chunk.
                        residents.DeviceCodes = new List<string>();
                        residents.DeviceCodes.Add(deviceCode);
                        residents.Tenants = item;
                        var data = ObjectFactory.JsonSerializeNoFormat(residents);
                        // ForwardDown gets a fixed 10000 timeout. A non-zero ErrCode throws;
                        // otherwise Data2 is checked by HandleForwardResult.
                        var res = serverService.ForwardDown(areaParams.AreaID, url, data, 10000);
                        if (res.ErrCode != 0)
                        {
                            throw new HttpResponseException(res.ErrMsg);
                        }
                        HandleForwardResult(res.Data2 as ForwardResultModel);
                    }
                }
                insParams.State = "1";
            }
            catch (HttpResponseException ex)
            {
                // HttpResponseException carries the failures raised deliberately in this file, so
                // only its message is logged. Other exceptions are logged with the full exception.
                insParams.State = "2";
                Logger.GetRoot().Error(string.Format("杭州公租房-{1}的请求[commandId={0}]处理失败：{2}", residents.CommandId, desc, ex.Message));
            }
            catch (Exception ex)
            {
                insParams.State = "2";
                Logger.GetRoot().Error(string.Format("杭州公租房-{1}的请求[commandId={0}]处理失败：", residents.CommandId, desc), ex);
            }
            // Restores the caller's device list before notifying.
            residents.DeviceCodes = deviceCodes;
            try
            {
                // The state report is resolved as a BellenoService and sent to notifyUrl. Its
                // failures are logged and do not change insParams.State.
                var bellenoService = ObjectFactory.GetService<BellenoService>();
                bellenoService.NotifyState(notifyUrl, insParams);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("杭州公租房-{1}的指令状态异步回调[commandId={0}]时出现错误:", residents.CommandId, desc), ex);
            }
            Logger.GetRoot().Info(string.Format("杭州公租房-{1}的请求[commandId={0}]处理完成", residents.CommandId, desc));
        }

        /// <summary>
        /// 转发数据
        /// </summary>
        /// <param name="productCode">第三方产品设置编号</param>
        /// <param name="residents">用户数据模型</param>
        /// <param name="requestUrl">请求客户端的url</param>
        public static void ForwardData(string productCode, string requestUrl, BellenoResidentsDeleteIssue residents)
        {
            // Resident deletion follows the same lookup, validation, notify-URL and state rules as
            // the add/update overload, but sends the whole command once per device with no
            // chunking.
            Logger.GetRoot().Info(string.Format("正在处理杭州公租房-住户删除的请求[commandId={0}]......", residents.CommandId));
            var insParams = new BellenoInsStateAsync();
            insParams.CommandId = residents.CommandId;

            string notifyUrl = null;
            var deviceCodes = residents.DeviceCodes;
            try
            {
                var faceDeviceInfoService = ObjectFactory.GetService<CATone.FaceDeviceInfo.FaceDeviceInfoService>();
                var serverService = ObjectFactory.GetService<CATone.Server.ServerService>();
                foreach (var deviceCode in deviceCodes)
                {
                    var result = faceDeviceInfoService.GetFaceDeviceInfoByUnifiedCode(deviceCode);
                    if (result.ErrCode != 0)
                    {
                        throw new HttpResponseException(result.ErrMsg);
                    }
                    if (result.Data2 == null)
                    {
                        throw new HttpResponseException(string.Format("设备不存在[编号={0}]", deviceCode));
                    }
                    var device = result.Data2 as CATone.FaceDeviceInfo.FaceDeviceInfoModel;
                    var areaParams = WSProxyFactory.GetAreaParams(device.AreaID);
                    ValidateArea(device.AreaID, areaParams, productCode, deviceCode);
                    if (notifyUrl == null)
                    {
                        notifyUrl = areaParams.ThirdPlatform.Url;
                    }
                    var url = HttpHelper.CombinePath(string.Format("{0}:{1}", areaParams.OSServerIP, areaParams.OSServerPort), requestUrl);
                    // Narrowing DeviceCodes to the current device before serializing means each
                    // server receives a command for its own device only.
                    residents.DeviceCodes = new List<string>();
                    residents.DeviceCodes.Add(deviceCode);
                    var data = ObjectFactory.JsonSerializeNoFormat(residents);//设备逐台推送
                    var res = serverService.ForwardDown(areaParams.AreaID, url, data, 10000);
                    if (res.ErrCode != 0)
                    {
                        throw new HttpResponseException(res.ErrMsg);
                    }
                    HandleForwardResult(res.Data2 as ForwardResultModel);
                }
                insParams.State = "1";
            }
            catch (HttpResponseException ex)
            {
                insParams.State = "2";
                Logger.GetRoot().Error(string.Format("杭州公租房-住户删除的请求[commandId={0}]处理失败：{1}", residents.CommandId, ex.Message));
            }
            catch (Exception ex)
            {
                insParams.State = "2";
                Logger.GetRoot().Error(string.Format("杭州公租房-住户删除的请求[commandId={0}]处理失败：", residents.CommandId), ex);
            }
            residents.DeviceCodes = deviceCodes;
            try
            {
                var bellenoService = ObjectFactory.GetService<BellenoService>();
                bellenoService.NotifyState(notifyUrl, insParams);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("杭州公租房-住户删除的指令状态异步回调[commandId={0}]时出现错误:", residents.CommandId), ex);
            }
            Logger.GetRoot().Info(string.Format("杭州公租房-住户删除的请求[commandId={0}]处理完成", residents.CommandId));
        }

        /// <summary>
        /// 转发数据
        /// </summary>
        /// <param name="productCode">第三方产品设置编号</param>
        /// <param name="faceIssue">人脸数据模型</param>
        /// <param name="requestUrl">请求客户端的url</param>
        /// <param name="desc">描述</param>
        public static void ForwardData(string productCode, string requestUrl, BellenoFaceIssue faceIssue, string desc)
        {
            // Face add/update mirrors the resident add/update overload, but chunks Faces by
            // BellenoConfig.FaceFarwordSize instead of Tenants by ResidentsFarwordSize. For
            // example, 250 faces with a size of 100 go out as 100, 100 and 50 to each device.
            Logger.GetRoot().Info(string.Format("正在处理杭州公租房-{1}的请求[commandId={0}]......", faceIssue.CommandId, desc));
            var insParams = new BellenoInsStateAsync();
            insParams.CommandId = faceIssue.CommandId;

            string notifyUrl = null;
            var deviceCodes = faceIssue.DeviceCodes;
            try
            {
                var faceDeviceInfoService = ObjectFactory.GetService<CATone.FaceDeviceInfo.FaceDeviceInfoService>();
                var serverService = ObjectFactory.GetService<CATone.Server.ServerService>();
                // 回写到设备之前截取，分块(0~99,100~199,...)
                List<List<Face>> splitFaces = new List<List<Face>>();
                if (faceIssue.Faces.Count > BellenoConfig.FaceFarwordSize)
                {
                    for (var i = 0; i * BellenoConfig.FaceFarwordSize < faceIssue.Faces.Count; i++)
                    {
                        var temp = faceIssue.Faces.GetRange(i * BellenoConfig.FaceFarwordSize, Math.Min(BellenoConfig.FaceFarwordSize, faceIssue.Faces.Count - i * BellenoConfig.FaceFarwordSize));
                        splitFaces.Add(temp);
                    }
                }
                else
                {
                    splitFaces.Add(faceIssue.Faces);
                }
                // All chunks go to one device before the next device is looked up, so a failure on
                // a later device leaves earlier devices already updated.
                foreach (var deviceCode in deviceCodes)
                {
                    var result = faceDeviceInfoService.GetFaceDeviceInfoByUnifiedCode(deviceCode);
                    if (result.ErrCode != 0)
                    {
                        throw new HttpResponseException(result.ErrMsg);
                    }
                    if (result.Data2 == null)
                    {
                        throw new HttpResponseException(string.Format("设备不存在[编号={0}]", deviceCode));
                    }
                    var device = result.Data2 as CATone.FaceDeviceInfo.FaceDeviceInfoModel;
                    var areaParams = WSProxyFactory.GetAreaParams(device.AreaID);
                    ValidateArea(device.AreaID, areaParams, productCode, deviceCode);
                    if (notifyUrl == null)
                    {
                        notifyUrl = areaParams.ThirdPlatform.Url;
                    }
                    var url = HttpHelper.CombinePath(string.Format("{0}:{1}", areaParams.OSServerIP, areaParams.OSServerPort), requestUrl);
                    foreach (var item in splitFaces)
                    {
                        faceIssue.DeviceCodes = new List<string>();
                        faceIssue.DeviceCodes.Add(deviceCode);
                        // Faces is replaced by the chunk just before serialization, as Tenants is
                        // in the resident overload.
                        faceIssue.Faces = item;
                        var data = ObjectFactory.JsonSerializeNoFormat(faceIssue);
                        var res = serverService.ForwardDown(areaParams.AreaID, url, data, 10000);
                        if (res.ErrCode != 0)
                        {
                            throw new HttpResponseException(res.ErrMsg);
                        }
                        HandleForwardResult(res.Data2 as ForwardResultModel);
                    }
                }
                insParams.State = "1";
            }
            catch (HttpResponseException ex)
            {
                insParams.State = "2";
                Logger.GetRoot().Error(string.Format("杭州公租房-{1}的请求[commandId={0}]处理失败：{2}", faceIssue.CommandId, desc, ex.Message));
            }
            catch (Exception ex)
            {
                insParams.State = "2";
                Logger.GetRoot().Error(string.Format("杭州公租房-{1}的请求[commandId={0}]处理失败：", faceIssue.CommandId, desc), ex);
            }
            faceIssue.DeviceCodes = deviceCodes;
            try
            {
                var bellenoService = ObjectFactory.GetService<BellenoService>();
                bellenoService.NotifyState(notifyUrl, insParams);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("杭州公租房-{1}的指令状态异步回调[commandId={0}]时出现错误:", faceIssue.CommandId, desc), ex);
            }
            Logger.GetRoot().Info(string.Format("杭州公租房-{1}的请求[commandId={0}]处理完成", faceIssue.CommandId, desc));
        }

        /// <summary>
        /// 转发数据
        /// </summary>
        /// <param name="productCode">第三方产品设置编号</param>
        /// <param name="faceIssue">人脸数据模型</param>
        /// <param name="requestUrl">请求客户端的url</param>
        public static void ForwardData(string productCode, string requestUrl, BellenoFaceDeleteIssue faceIssue)
        {
            // Face deletion mirrors resident deletion: one unchunked post per device, with the
            // same validation, state and notification handling.
            Logger.GetRoot().Info(string.Format("正在处理杭州公租房-人脸删除的请求[commandId={0}]......", faceIssue.CommandId));
            var insParams = new BellenoInsStateAsync();
            insParams.CommandId = faceIssue.CommandId;

            string notifyUrl = null;
            var deviceCodes = faceIssue.DeviceCodes;
            try
            {
                var faceDeviceInfoService = ObjectFactory.GetService<CATone.FaceDeviceInfo.FaceDeviceInfoService>();
                var serverService = ObjectFactory.GetService<CATone.Server.ServerService>();
                foreach (var deviceCode in deviceCodes)
                {
                    var result = faceDeviceInfoService.GetFaceDeviceInfoByUnifiedCode(deviceCode);
                    if (result.ErrCode != 0)
                    {
                        throw new HttpResponseException(result.ErrMsg);
                    }
                    if (result.Data2 == null)
                    {
                        throw new HttpResponseException(string.Format("设备不存在[编号={0}]", deviceCode));
                    }
                    var device = result.Data2 as CATone.FaceDeviceInfo.FaceDeviceInfoModel;
                    var areaParams = WSProxyFactory.GetAreaParams(device.AreaID);
                    ValidateArea(device.AreaID, areaParams, productCode, deviceCode);
                    if (notifyUrl == null)
                    {
                        notifyUrl = areaParams.ThirdPlatform.Url;
                    }
                    var url = HttpHelper.CombinePath(string.Format("{0}:{1}", areaParams.OSServerIP, areaParams.OSServerPort), requestUrl);
                    faceIssue.DeviceCodes = new List<string>();
                    faceIssue.DeviceCodes.Add(deviceCode);
                    var data = ObjectFactory.JsonSerializeNoFormat(faceIssue);
                    var res = serverService.ForwardDown(areaParams.AreaID, url, data, 10000);
                    if (res.ErrCode != 0)
                    {
                        throw new HttpResponseException(res.ErrMsg);
                    }
                    HandleForwardResult(res.Data2 as ForwardResultModel);
                }
                insParams.State = "1";
            }
            catch (HttpResponseException ex)
            {
                insParams.State = "2";
                Logger.GetRoot().Error(string.Format("杭州公租房-人脸删除的请求[commandId={0}]处理失败：{1}", faceIssue.CommandId, ex.Message));
            }
            catch (Exception ex)
            {
                insParams.State = "2";
                Logger.GetRoot().Error(string.Format("杭州公租房-人脸删除的请求[commandId={0}]处理失败：", faceIssue.CommandId), ex);
            }
            faceIssue.DeviceCodes = deviceCodes;
            try
            {
                var bellenoService = ObjectFactory.GetService<BellenoService>();
                bellenoService.NotifyState(notifyUrl, insParams);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("杭州公租房-人脸删除的指令状态异步回调[commandId={0}]时出现错误:", faceIssue.CommandId), ex);
            }
            Logger.GetRoot().Info(string.Format("杭州公租房-人脸删除的请求[commandId={0}]处理完成", faceIssue.CommandId));
        }

        /// <summary>
        /// 验证场区
        /// </summary>
        /// <param name="areaId">场区id</param>
        /// <param name="areaParams">场区参数</param>
        /// <param name="productCode">产品编号</param>
        /// <param name="deviceCode">设备编号</param>
        public static void ValidateArea(int areaId, Park.Area.AreaParamsModel areaParams, string productCode, string deviceCode)
        {
            // Checks run in this order, and the first one that fails throws HttpResponseException:
            // area missing, no third-party config, PlatformNo not equal to PLATFORM_NO,
            // ProductCode not equal to the caller's product code, platform not enabled. The string
            // comparisons are exact and case-sensitive, and a null productCode matches only a null
            // ProductCode.
            if (areaParams == null)
            {
                throw new HttpResponseException(string.Format("设备对应的场区已不存在[设备={0}，场区ID={1}]", deviceCode, areaId));
            }
            if (areaParams.ThirdPlatform == null)
            {
                throw new HttpResponseException(string.Format("设备对应的场区未进行第三方平台配置[设备={0}，场区ID={1}]", deviceCode, areaId));
            }
            if (areaParams.ThirdPlatform.PlatformNo != BellenoUtil.PLATFORM_NO)
            {
                throw new HttpResponseException(string.Format("设备对应的场区第三方平台不属于杭州公租房[设备={0}，场区ID={1}]", deviceCode, areaId));
            }
            if (areaParams.ThirdPlatform.ProductCode != productCode)
            {
                throw new HttpResponseException(string.Format("设备对应的场区第三方平台的产品编号不一致[设备={0}，场区ID={1}]", deviceCode, areaId));
            }
            if (!areaParams.ThirdPlatform.IsEnabled)
            {
                throw new HttpResponseException(string.Format("设备对应的场区未启用[设备={0}，场区ID={1}]", deviceCode, areaId));
            }
        }

        /// <summary>
        /// 获取token
        /// </summary>
        /// <param name="areaId">场区id</param>
        public static void GetToken(int areaId)
        {
            // The web-service client is created outside the try, so a failure to create it
            // propagates unwrapped. Anything thrown inside the try is rewrapped with a prefix that
            // keeps only the inner message.
            var service = ObjectFactory.GetCatWebService<CATone.ParkService>("BasicHttpBinding_CAToneParkService");
            ResResult resResult = new ResResult();
            try
            {
                // Under the lock, the remote call and the assignment to the shared
                // TokenUtil.ThirdToken happen together, so a second caller waits and then fetches
                // again.
                lock (_tokenLocker)
                {
                    resResult = service.GetThirdToken(areaId);
                    // Any Data2 replaces the shared token, and if the cast to TokenModel fails the
                    // token becomes null. A null reply, or ErrCode 0 with no data, leaves the
                    // previous token in place without an error.
                    if (resResult != null && resResult.Data2 != null)
                    {
                        CATone.Token.TokenUtil.ThirdToken = resResult.Data2 as CATone.Token.TokenModel;
                    }
                    else if (resResult != null && resResult.ErrCode != 0)
                    {
                        throw new Exception("无法从车安通获取第三方token：" + resResult.ErrMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("从车安通获取第三方token失败：" + ex.Message);
            }

        }

        /// <summary>
        /// AES 解密
        /// </summary>
        /// <param name="crytoText"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static string Decrypt(string crytoText, string password)
        {

            // Blank or null input returns an empty string instead of throwing.
            if (string.IsNullOrWhiteSpace(crytoText) || string.IsNullOrWhiteSpace(password))
            {
                return "";
            }
            else
            {
                // The password's UTF-8 bytes are used as the key directly, so they must be 16, 24
                // or 32 bytes long or setting Key throws. A ten-character ASCII password is
                // rejected; a sixteen-character one is used as a 128-bit key.
                byte[] _pwdBytes = Encoding.UTF8.GetBytes(password);
                // Text that is not valid Base64 throws FormatException to the caller, since this
                // method has no catch.
                byte[] _cryptoText = Convert.FromBase64String(crytoText);


                RijndaelManaged _rijndaelManaged = new RijndaelManaged();
                _rijndaelManaged.Key = _pwdBytes;
                // ECB mode uses no IV, so the key and ciphertext alone are enough.
                // TransformFinalBlock strips the PKCS7 padding, and a wrong key usually fails
                // there with a padding error.
                _rijndaelManaged.Mode = CipherMode.ECB;
                _rijndaelManaged.Padding = PaddingMode.PKCS7;

                ICryptoTransform _iCryptoTransform = _rijndaelManaged.CreateDecryptor();

                byte[] _resultArray = _iCryptoTransform.TransformFinalBlock(_cryptoText, 0, _cryptoText.Length);

                return Encoding.UTF8.GetString(_resultArray);
            }
        }

        /// <summary>
        /// 处理转发结果
        /// </summary>
        /// <param name="forwardResult">转发结果</param>
        private static void HandleForwardResult(ForwardResultModel forwardResult)
        {
            // A missing forward result fails the command with state "2" through
            // HttpResponseException.
            if (forwardResult == null)
            {
                throw new HttpResponseException("客户端无应答");
            }

            ResResult resResult = null;
            Util.CaCenter.ResJsonPacket jsonPacket = null;
            // Result must be JSON object text. Any other text makes JObject.Parse throw an
            // exception that is not an HttpResponseException, so ForwardData's general catch logs
            // it with the full exception.
            var json = JObject.Parse(forwardResult.Result);
            // Two reply shapes are accepted. Without a status key, the JSON is read as a ResResult
            // and fails on a non-zero ErrCode; with one, it is read as a ResJsonPacket and fails
            // when Status is false. Only one of resResult and jsonPacket is ever set, so at most
            // one check below can throw.
            if (json["status"] == null)
            {
                resResult = ResResult.Create(json);
            }
            else
            {
                jsonPacket = Util.CaCenter.ResJsonPacket.Create(json);
            }
            if (resResult != null && resResult.ErrCode != 0)
            {
                throw new HttpResponseException(resResult.ErrMsg);
            }
            if (jsonPacket != null && !jsonPacket.Status)
            {
                throw new HttpResponseException(jsonPacket.Message);
            }
        }

    }
}
