/*
 * Posts park-in, park-out and parking-space data to the Mibevik host and turns each reply into a
 * MibevikWSResult. All three methods share one two-stage shape. First the request is posted
 * through MibevikUtil with the request's Pno, the configured secret and a per-type timeout; then
 * the reply body is read and deserialized only if sending succeeded. Every failure, in sending or
 * in parsing, is logged and returned as a result with code 1 rather than thrown.
 */
using tordenia.os.Util;
using System;
using System.Net;

namespace tordenia.os.Custom.MIBEVIK
{
    public class MibevikBusiness : MibevikService
    {
        /// <summary>
        /// 上传车辆入场信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public MibevikWSResult UploadCarInData(MibevikParkInRequest request)
        {
            MibevikWSResult result = null;
            // The path is appended directly, so UploadHostAddress must end with its own slash.
            string postUrl = MibevikConfig.UploadHostAddress + "park/parkIn";
            HttpWebResponse response = null;
            try
            {
                response = MibevikUtil.CreatePostHttpResponse(request.Pno, MibevikConfig.Secret, postUrl, request, MibevikConfig.UploadParkInTimeout, "");
                // This logs the response object itself, not its body; the body is read and logged
                // in the second stage.
                Logger.GetRoot().Debug("返回数据：\r\n" + response);
            }
            catch (WebException webex)
            {
                Logger.GetRoot().Error("上传车辆入场信息失败", webex);
                result = new MibevikWSResult(1, webex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传车辆入场信息失败", ex);
                result = new MibevikWSResult(1, "上传车辆入场信息失败");
            }

            try
            {
                // result is still null only when the post succeeded, so a send failure skips
                // reading and is returned unchanged.
                if (result == null)
                {
                    string responseResult = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Debug("返回数据：\r\n" + responseResult);
                    result = ObjectFactory.JsonDeserialize<MibevikWSResult>(responseResult);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上传车辆入场信息的结果:\r\n", ex);
                result = new MibevikWSResult(1, "无法解析上传车辆入场信息请求的结果");
            }
            return result;
        }

        /// <summary>
        /// 上传车辆出场信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public MibevikWSResult UploadCarOutData(MibevikParkOutRequest request)
        {
            MibevikWSResult result = null;
            // Follows the same two-stage flow as UploadCarInData, with the park/parkOut path and
            // the park-out timeout.
            string postUrl = MibevikConfig.UploadHostAddress + "park/parkOut";
            HttpWebResponse response = null;
            try
            {
                response = MibevikUtil.CreatePostHttpResponse(request.Pno, MibevikConfig.Secret, postUrl, request, MibevikConfig.UploadParkOutTimeout, "");
                Logger.GetRoot().Debug("返回数据：\r\n" + response);
            }
            catch (WebException webex)
            {
                Logger.GetRoot().Error("上传车辆出场信息失败", webex);
                result = new MibevikWSResult(1, webex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传车辆出场信息失败", ex);
                result = new MibevikWSResult(1, "上传车辆出场信息失败");
            }

            try
            {
                if (result == null)
                {
                    string responseResult = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Debug("返回数据：\r\n" + responseResult);
                    result = ObjectFactory.JsonDeserialize<MibevikWSResult>(responseResult);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上传车辆出场信息的结果:\r\n", ex);
                result = new MibevikWSResult(1, "无法解析上传车辆出场信息请求的结果");
            }
            return result;
        }

        /// <summary>
        /// 上传车位信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public MibevikWSResult UploadParkingSpace(MibevikParkSpaceRequest request)
        {
            MibevikWSResult result = null;
            // Follows the same flow again for parking spaces, using the park/parkSpace path.
            string postUrl = MibevikConfig.UploadHostAddress + "park/parkSpace";
            HttpWebResponse response = null;
            try
            {
                // Each request type reads its own timeout setting, so each endpoint's timeout can
                // be tuned separately.
                response = MibevikUtil.CreatePostHttpResponse(request.Pno, MibevikConfig.Secret, postUrl, request, MibevikConfig.UploadParkSpaceTimeout, "");
                Logger.GetRoot().Debug("返回数据：\r\n" + response);
            }
            catch (WebException webex)
            {
                Logger.GetRoot().Error("上传车位信息失败", webex);
                result = new MibevikWSResult(1, webex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传车位信息失败", ex);
                result = new MibevikWSResult(1, "上传车位信息失败");
            }

            try
            {
                if (result == null)
                {
                    string responseResult = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Debug("返回数据：\r\n" + responseResult);
                    result = ObjectFactory.JsonDeserialize<MibevikWSResult>(responseResult);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析车位信息的结果:\r\n", ex);
                result = new MibevikWSResult(1, "无法解析车位信息请求的结果");
            }
            return result;
        }

    }
}
