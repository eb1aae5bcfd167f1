/*
 * Pushes records to the gateway at ObverelConfig.Address, one public method per endpoint path
 * under /uip-wgateway/api. Every method runs the same steps in order: build the URL, clear image
 * payloads where the model has them, serialize to compact JSON, log it, send it, then pass the
 * reply to ParseHttpResponse. Sending uses either CreatePostHttpResponse with a per-endpoint
 * timeout from ObverelConfig, or RequestJavaProxy with a label and the names of the image fields.
 * Exceptions from sending or parsing are logged and turned into a ResResult, so every method
 * returns a non-null result.
 */
using tordenia.os.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace tordenia.os.Custom.Obverel
{
    /// <summary>
    /// 核心功能：对外提供接口调用服务
    /// </summary>
    public class ObverelBusiness : ObverelService
    {
        /// <summary>
        /// 上传小区信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResResult UploadCommunityInfo(string appid, ObverelCommunityInfo model)
        {
            // rs doubles as a failure flag: if it is non-null after the send, the parse step is
            // skipped and the send error is returned.
            ResResult rs = null;

            string postRes = null;

            // The endpoint path is appended to the configured gateway address, so changing
            // ObverelConfig.Address redirects every upload.
            String url = HttpHelper.CombinePath(ObverelConfig.Address, "/uip-wgateway/api/communityInfo/save");
            // The same unformatted JSON string is both logged and sent, so the log line shows the
            // exact request body.
            String jsonString = ObjectFactory.JsonSerializeNoFormat(model);

            Logger.GetRoot().Info(String.Format("发送数据:{0}\r\n{1}", url, jsonString));

            try
            {
                // This path posts directly with the community-specific timeout; a thrown
                // exception, such as a timeout, lands in the catch below.
                postRes = ObverelUtil.CreatePostHttpResponse(appid, url, jsonString, ObverelConfig.UploadCommunityInfoTimeout);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传小区信息时出现错误", ex);
                // The error result is built from code 1 and the exception text, matching the code
                // that ParseHttpResponse uses for failures.
                rs = new ResResult(1, ex.Message);
            }

            try
            {
                if (rs == null)
                {
                    // ParseHttpResponse throws when the reply is not a JSON object; the catch
                    // below turns that into an error result instead of letting it escape.
                    rs = ParseHttpResponse(postRes);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上传小区信息的结果", ex);
                rs = new ResResult(1, ex.Message);
            }

            // This is never null here: either the send catch, ParseHttpResponse or the parse catch
            // has assigned it.
            return rs;

        }
        /// <summary>
        /// 上传人员信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResResult UploadPersonInfo(string appid, ObverelPersonInfo model)
        {
            // Follows the same send-then-parse flow as UploadCommunityInfo, but the photo is
            // stripped first and the request goes through RequestJavaProxy.
            ResResult rs = null;

            string postRes = null;
            String url = HttpHelper.CombinePath(ObverelConfig.Address, "/uip-wgateway/api/personInfo/save");

            // Clearing the image before serializing keeps photo data out of both the log line and
            // the request; the field name is passed to the proxy call as well. Skipped if PhotoData
            // is null.
            if (model.PhotoData != null) model.PhotoData.ImageBaseData = null;  // 不发送照片
            // The serialized JSON no longer holds the image, and since the caller's PhotoData
            // object was modified, its image is gone after this call as well.
            String jsonString = ObjectFactory.JsonSerializeNoFormat(model);

            Logger.GetRoot().Info(String.Format("发送数据:{0}\r\n{1}", url, jsonString));

            try
            {
                // Goes through RequestJavaProxy instead of CreatePostHttpResponse, and takes no
                // per-call timeout from ObverelConfig.
                postRes = ObverelUtil.RequestJavaProxy(appid, url, jsonString, "上传人员信息","PhotoData");
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传人员信息时出现错误", ex);
                rs = new ResResult(1, ex.Message);
            }

            try
            {
                if (rs == null)
                {
                    rs = ParseHttpResponse(postRes);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上传人员信息的结果", ex);
                rs = new ResResult(1, ex.Message);
            }

            return rs;

        }
        /// <summary>
        /// 上传车辆信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResResult UploadCarInfo(string appid, ObverelCarInfo model)
        {
            // Uses the same direct-post flow as UploadCommunityInfo, with the vehicle endpoint and
            // ObverelConfig.UploadCarInfoTimeout.
            ResResult rs = null;

            string postRes = null;

            String url = HttpHelper.CombinePath(ObverelConfig.Address, "/uip-wgateway/api/carInfo/save");
            String jsonString = ObjectFactory.JsonSerializeNoFormat(model);

            Logger.GetRoot().Info(String.Format("发送数据:{0}\r\n{1}", url, jsonString));

            try
            {
                postRes = ObverelUtil.CreatePostHttpResponse(appid, url, jsonString, ObverelConfig.UploadCarInfoTimeout);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传车辆信息时出现错误", ex);
                rs = new ResResult(1, ex.Message);
            }

            try
            {
                if (rs == null)
                {
                    rs = ParseHttpResponse(postRes);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上传车辆信息的结果", ex);
                rs = new ResResult(1, ex.Message);
            }

            return rs;


        }
        /// <summary>
        /// 上传房屋信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResResult UploadHouseInfo(string appid, ObverelHouseInfo model)
        {
            // Uses the same direct-post flow, with the housing endpoint and its own timeout
            // setting.
            ResResult rs = null;

            string postRes = null;

            String url = HttpHelper.CombinePath(ObverelConfig.Address, "/uip-wgateway/api/housingInfo/save");
            String jsonString = ObjectFactory.JsonSerializeNoFormat(model);

            Logger.GetRoot().Info(String.Format("发送数据:{0}\r\n{1}", url, jsonString));

            try
            {
                postRes = ObverelUtil.CreatePostHttpResponse(appid, url, jsonString, ObverelConfig.UploadHouseInfoTimeout);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传房屋信息时出现错误", ex);
                rs = new ResResult(1, ex.Message);
            }

            try
            {
                if (rs == null)
                {
                    rs = ParseHttpResponse(postRes);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上传房屋信息的结果", ex);
                rs = new ResResult(1, ex.Message);
            }

            return rs;


        }
        /// <summary>
        /// 上传楼栋信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResResult UploadBuildingInfo(string appid, ObverelBuildingInfo model)
        {
            // Uses the same direct-post flow, with the building endpoint and its own timeout
            // setting.
            ResResult rs = null;

            string postRes = null;

            String url = HttpHelper.CombinePath(ObverelConfig.Address, "/uip-wgateway/api/building/save");
            String jsonString = ObjectFactory.JsonSerializeNoFormat(model);

            Logger.GetRoot().Info(String.Format("发送数据:{0}\r\n{1}", url, jsonString));

            try
            {
                postRes = ObverelUtil.CreatePostHttpResponse(appid, url, jsonString, ObverelConfig.UploadBuildingInfoTimeout);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传楼栋信息时出现错误", ex);
                rs = new ResResult(1, ex.Message);
            }

            try
            {
                if (rs == null)
                {
                    rs = ParseHttpResponse(postRes);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上传楼栋信息的结果", ex);
                rs = new ResResult(1, ex.Message);
            }

            return rs;


        }
        /// <summary>
        /// 上传人屋关系
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResResult UploadPersonHouseRelation(string appid, ObverelPersonHouseRelation model)
        {
            // Uses the same direct-post flow, with the person-house relation endpoint and its own
            // timeout setting.
            ResResult rs = null;

            string postRes = null;

            String url = HttpHelper.CombinePath(ObverelConfig.Address, "/uip-wgateway/api/personHouseRelation/save");
            String jsonString = ObjectFactory.JsonSerializeNoFormat(model);

            Logger.GetRoot().Info(String.Format("发送数据:{0}\r\n{1}", url, jsonString));

            try
            {
                postRes = ObverelUtil.CreatePostHttpResponse(appid, url, jsonString, ObverelConfig.UploadPersonHouseRelationTimeout);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传人屋关系时出现错误", ex);
                rs = new ResResult(1, ex.Message);
            }

            try
            {
                if (rs == null)
                {
                    rs = ParseHttpResponse(postRes);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上传人屋关系的结果", ex);
                rs = new ResResult(1, ex.Message);
            }

            return rs;


        }
        /// <summary>
        /// 上传人脸抓拍记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResResult UploadFaceRecord(string appid, ObverelFaceRecord model)
        {
            // Image data is cleared on each element of SubImageList only when the model and its
            // list are set and the list is non-empty. The caller's image objects are changed in
            // place, so their ImageBaseData is null after the call.
            if (model != null && model.SubImageList != null && model.SubImageList.Length > 0)
            {
                foreach (ObverelImageEventInfo image in model.SubImageList)
                {
                    image.ImageBaseData = null;//  不发送照片
                }
            }

            ResResult rs = null;
            string postRes = null;

            String url = HttpHelper.CombinePath(ObverelConfig.Address, "/uip-wgateway/api/devFaceEvent/save");
            String jsonString = ObjectFactory.JsonSerializeNoFormat(model);

            Logger.GetRoot().Info(String.Format("发送数据:{0}\r\n{1}", url, jsonString));

            try
            {
                // The label names the operation, and "SubImageList" names the field whose images
                // were stripped above.
                postRes = ObverelUtil.RequestJavaProxy(appid, url, jsonString, "上传人脸抓拍记录", "SubImageList");
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传人脸抓拍记录时出现错误", ex);
                rs = new ResResult(1, ex.Message);
            }

            try
            {
                if (rs == null)
                {
                    rs = ParseHttpResponse(postRes);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上传人脸抓拍记录的结果", ex);
                rs = new ResResult(1, ex.Message);
            }

            return rs;

        }
        /// <summary>
        /// 上传访客登记记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResResult UploadGuestRecord(string appid, ObverelGuestRecord model)
        {
            // Follows the proxy flow of UploadPersonInfo, but clears two image fields, PhotoDate
            // and PicData, before serializing.
            ResResult rs = null;

            string postRes = null;
            String url = HttpHelper.CombinePath(ObverelConfig.Address, "/uip-wgateway/api/personGuestEvent/save");
            // PhotoDate and PicData are each cleared only when they are set.
            if (model.PhotoDate != null) model.PhotoDate.ImageBaseData = null; // 不发送照片
            if (model.PicData != null) model.PicData.ImageBaseData = null;  // 不发送照片

            String jsonString = ObjectFactory.JsonSerializeNoFormat(model);

            Logger.GetRoot().Info(String.Format("发送数据:{0}\r\n{1}", url, jsonString));

            try
            {
                // Several stripped fields are passed as one comma-separated string,
                // "PhotoDate,PicData", unlike the single names used elsewhere.
                postRes = ObverelUtil.RequestJavaProxy(appid, url, jsonString, "上传访客登记记录", "PhotoDate,PicData");
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传访客登记记录时出现错误", ex);
                rs = new ResResult(1, ex.Message);
            }

            try
            {
                if (rs == null)
                {
                    rs = ParseHttpResponse(postRes);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上传访客登记记录的结果", ex);
                rs = new ResResult(1, ex.Message);
            }

            return rs;


        }
        /// <summary>
        /// 上传门禁进出记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResResult UploadAcssIORecord(string appid, ObverelAcssIORecord model)
        {
            // Only PicData carries an image in this record; it is cleared on the caller's object
            // before serializing.
            if (model.PicData != null) model.PicData.ImageBaseData = null;  // 不发送照片

            ResResult rs = null;

            string postRes = null;

            String url = HttpHelper.CombinePath(ObverelConfig.Address, "/uip-wgateway/api/devDoorEvent/save");
            String jsonString = ObjectFactory.JsonSerializeNoFormat(model);

            Logger.GetRoot().Info(String.Format("发送数据:{0}\r\n{1}", url, jsonString));

            try
            {
                postRes = ObverelUtil.RequestJavaProxy(appid, url, jsonString, "上传门禁进出记录", "PicData");
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传门禁进出记录时出现错误", ex);
                rs = new ResResult(1, ex.Message);
            }

            try
            {
                if (rs == null)
                {
                    rs = ParseHttpResponse(postRes);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上传门禁进出记录的结果", ex);
                rs = new ResResult(1, ex.Message);
            }

            return rs;


        }
        /// <summary>
        /// 车辆轨迹上报
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResResult UploadParkInOut(string appid, ObverelDevCarEvent model)
        {
            // No image field is cleared here, and null is passed as the field-name argument to
            // RequestJavaProxy.
            ResResult rs = null;

            string postRes = null;

            String url = HttpHelper.CombinePath(ObverelConfig.Address, "/uip-wgateway/api/devCarEvent/save");
            String jsonString = ObjectFactory.JsonSerializeNoFormat(model);
            Logger.GetRoot().Info(String.Format("发送数据:{0}\r\n{1}", url, jsonString));

            try
            {
                postRes = ObverelUtil.RequestJavaProxy(appid, url, jsonString, "车辆轨迹上传", null);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("车辆轨迹上报时出现错误", ex);
                rs = new ResResult(1, ex.Message);
            }

            try
            {
                if (rs == null)
                {
                    rs = ParseHttpResponse(postRes);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析车辆轨迹上报的结果", ex);
                rs = new ResResult(1, ex.Message);
            }

            return rs;

        }
        /// <summary>
        /// 上传设备信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResResult UploadDeviceInfo(string appid, ObverelDeviceInfo model)
        {
            // Uses the same direct-post flow with the device endpoint and its timeout;
            // serviceResult plays the same flag role as rs in the other methods.
            ResResult serviceResult = null;

            string postRes = null;

            String url = HttpHelper.CombinePath(ObverelConfig.Address, "/uip-wgateway/api/device/save");
            String jsonString = ObjectFactory.JsonSerializeNoFormat(model);

            Logger.GetRoot().Info(String.Format("发送数据:{0}\r\n{1}", url, jsonString));

            try
            {
                postRes = ObverelUtil.CreatePostHttpResponse(appid, url, jsonString, ObverelConfig.UploadDeviceInfoTimeout);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传设备信息时出现错误", ex);
                serviceResult = new ResResult(1, ex.Message);
            }

            try
            {
                if (serviceResult == null)
                {
                    serviceResult = ParseHttpResponse(postRes);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上传设备信息的结果", ex);
                serviceResult = new ResResult(1, ex.Message);
            }

            return serviceResult;

        }

        /// <summary>
        /// 解析HTTP返回值
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        private ResResult ParseHttpResponse(string res)
        {
            // Turns the raw reply into a result. A null reply means the server did not answer. A
            // JSON object whose code reads "200" is a success. Otherwise the server's message is
            // used if present, and a generic unknown-reason error if not. For example,
            // {"code":500,"message":"x"} gives ErrCode 1 and ErrMsg "推送失败：x".
            ResResult rs = new ResResult();

            if (res != null)
            {
                Logger.GetRoot().Info("返回数据：\r\n" + res);

                // JObject.Parse throws on text that is not a JSON object; callers catch that and
                // report it as a parse failure.
                JObject obj = JObject.Parse(res);
                // The code is compared as text, so both {"code":200} and {"code":"200"} count as
                // success; any other value, or no code at all, falls through.
                if (obj != null
                    && obj["code"] != null
                    && obj["code"].ToString() == "200"
                    )
                {
                    rs.Success = true;
                }
                else if (obj != null && obj["message"] != null)
                {
                    // A failure the server explains is logged as a warning, while an unexplained
                    // failure or no reply is logged as an error.
                    rs.ErrCode = 1;
                    rs.ErrMsg = string.Format("推送失败：{0}", obj["message"].ToString());

                    Logger.GetRoot().Warn(rs.ErrMsg);
                }
                else
                {
                    rs.ErrCode = 1;
                    rs.ErrMsg = string.Format("推送失败，原因未知");

                    Logger.GetRoot().Error(rs.ErrMsg);
                }
            }
            else
            {
                // A null reply only reaches this point if the send returned null without throwing,
                // because a thrown send is handled before parsing.
                rs.ErrCode = 1;
                rs.ErrMsg = "服务器未应答，推送失败";
                Logger.GetRoot().Error(rs.ErrMsg);
            }

            return rs;
        }

    }
}
