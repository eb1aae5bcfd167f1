/*
 * Stores faces pushed for one or more devices. Each face in the request is enrolled for every
 * listed device. The owner is found by credential number, then a FaceEnrollModel and a
 * FaceInfoModel are built and passed to UpdateFaceInfo with the face's start and end dates. The
 * reply is a ResResult converted to a JObject and logged.
 */
using System;
using System.Web.Http;
using tordenia.os.Custom.Belleno;
using tordenia.os.Custom.TorbeVio.FaceInfo;
using tordenia.os.Pub.Face;
using tordenia.os.Pub.User;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;

namespace tordenia.WSConsole.Controllers
{
    /// <summary>
    /// 人脸新增
    /// </summary>
    public class BellenoClientFaceAddController : ApiController
    {
        /// <summary>
        /// 人脸新增
        /// </summary>
        /// <param name="req"></param>
        /// <param name="productCode"></param>
        /// <returns></returns>
        [System.Web.Http.HttpPost]
        public object Post([System.Web.Http.FromBody] JObject req, string productCode)
        {
            ResResult res = new ResResult();
            try
            {
                var content = Request.Content.ReadAsStringAsync().Result;
                Logger.GetRoot().Info(string.Format("示例公寓人脸新增的请求:{0}\r\n{1}",
                    Request.RequestUri.OriginalString, content));
                FaceInfoService service = ObjectFactory.GetService<FaceInfoService>();
                UserService userService = ObjectFactory.GetService<UserService>();
                BellenoFaceIssue faceIssue = ObjectFactory.JsonDeserializeWithFormat<BellenoFaceIssue>(content);

                // Work goes device by device and face by face, so 2 devices and 3 faces mean up to
                // 6 UpdateFaceInfo calls. The first failure stops the rest, and this method undoes
                // none of the writes already made.
                foreach (var deviceCode in faceIssue.DeviceCodes)
                {
                    string deviceId = BellenoUtil.GetDeviceId(deviceCode);
                    foreach (var face in faceIssue.Faces)
                    {
                        UserModel model = userService.GetUserByIdentityNo(face.CredentialsNo);
                        // An unknown credential number ends the whole request with ErrCode 500,
                        // and this message becomes ErrMsg.
                        if (model == null)
                        {
                            throw new tordenia.os.Util.HttpResponseException(string.Format("不存在该身份证{0}的用户", face.CredentialsNo));
                        }
                        // Every enrollment built here has Status 1.
                        FaceEnrollModel enroll = new FaceEnrollModel()
                        {
                            UUID = face.FaceId,
                            UserNo = model.UserNo,
                            FaceImgData = face.FaceData,
                            Status = 1
                        };
                        FaceInfoModel info = new FaceInfoModel()
                        {
                            UUID = face.FaceId,
                            PictureBase4 = face.FaceData,
                            DeviceID = deviceId,
                            Identification=face.CredentialsNo
                        };

                        // Only PopedomOp.ADD_SUCCESS counts as success. Any other result returns
                        // at once with ErrCode 1.
                        if (service.UpdateFaceInfo(info, enroll, model, deviceId, face.StartDate, face.EndDate)
                            != (int) PopedomOp.ADD_SUCCESS)
                        {
                            res.ErrCode = 1;
                            res.ErrMsg = "示例公寓人脸新增的请求失败！";
                            return res;
                        }
                    }

                    
                }
                // Success is reported only after every device and face pair has been stored.
                res.ErrCode = 0;
                res.Success = true; 
            }
            catch (tordenia.os.Util.HttpResponseException ex)
            {
                res.ErrCode = 500;
                res.ErrMsg = ex.Message;
            }
            catch (Exception ex)
            {
                res.ErrCode = 500;
                res.ErrMsg = ex.Message;
                Logger.GetRoot().Error("示例公寓人脸新增的请求失败", ex);
            }
            JObject jRes = res.ToJObject2();
            Logger.GetRoot().Info(string.Format("示例公寓人脸新增的应答:{0}",
                jRes.ToString(Newtonsoft.Json.Formatting.None)));
            return jRes;
        }
    }
}
