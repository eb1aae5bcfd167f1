/*
 * Handles a POST that asks for stored faces to be removed from devices. The raw body is parsed
 * into a delete request. For every device code and every face ID, the face enrollment is looked
 * up, its owner's user record is fetched, and that user's face info is deleted on the device by
 * identity number. The loops run device-outer and face-inner, so two devices and three faces give
 * six deletions. Any exception ends the loops and becomes a ResResult with ErrCode 500; success
 * sets ErrCode 0. The reply is logged and returned as a JObject.
 */
using tordenia.os.Custom.Belleno;
using tordenia.os.Custom.TorbeVio.FaceInfo;
using tordenia.os.Pub.Face;
using tordenia.os.Pub.User;
using tordenia.os.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.Web.Http;
using HttpResponseException = tordenia.os.Util.HttpResponseException;


namespace tordenia.WSConsole.Controllers
{
    /// <summary>
    /// 杭州公租房-物业平台-人脸删除
    /// </summary>
    public class BellenoClientFaceDeleteController : ApiController
    {
        /// <summary>
        /// 杭州公租房-物业平台-人脸删除下发
        /// </summary>
        /// <param name="req"></param>
        /// <param name="productCode"></param>
        /// <returns></returns>
        [HttpPost]
        public object Post([FromBody] JObject req, string productCode)
        {
            ResResult resResult = new ResResult();

            try
            {
                // The body is read again as text and parsed from that string; the bound req
                // parameter is not used.
                string sourceReqData = Request.Content.ReadAsStringAsync().Result;
                Logger.GetRoot().Info(string.Format("杭州公租房的请求:{0}\r\n{1}", Request.RequestUri.OriginalString, sourceReqData));

                FaceService faceService = ObjectFactory.GetService<FaceService>();
                FaceInfoService faceInfoService = ObjectFactory.GetService<FaceInfoService>();
                UserService userService = ObjectFactory.GetService<UserService>();
                BellenoFaceDeleteIssue faceDeleteIssue = ObjectFactory.JsonDeserializeWithFormat<BellenoFaceDeleteIssue>(sourceReqData);
                foreach (string reqDevice in faceDeleteIssue.DeviceCodes)
                {
                    // Each device code from the request is turned into the internal device ID
                    // before any face is handled on it.
                    string devieId = BellenoUtil.GetDeviceId(reqDevice);
                    foreach (string faceId in faceDeleteIssue.FaceIds)
                    {
                        FaceEnrollModel faceInfo = faceService.GetFaceEnrollById(faceId);
                        if (faceInfo != null)
                        {
                            var user = userService.GetUser(faceInfo.UserNo);
                            faceInfoService.DeleteFaceInfo(devieId, user.IdentityNo);
                        }
                        else
                        {
                            // An unknown face ID stops the whole request, and deletions already
                            // made for earlier device and face pairs are not undone.
                            throw new HttpResponseException(string.Format("不存在该人脸信息faceId = {0}  ", faceId));
                        }
                    };
                };

                resResult.ErrCode = 0;
                resResult.Success = true;
            }

            catch (HttpResponseException hre)
            {
                resResult.ErrCode = 500;
                resResult.ErrMsg = hre.Message;
            }
            catch (Exception ex)
            {
                resResult.ErrCode = 500;
                resResult.ErrMsg = ex.Message;
                Logger.GetRoot().Error("杭州公租房人脸删除的请求失败", ex);
            }
            var resObj = resResult.ToJObject2();
            Logger.GetRoot().Info(string.Format("杭州公租房人脸删除的应答:{0}", resObj.ToString(Formatting.None)));
            return resObj;
        }

    }
}
