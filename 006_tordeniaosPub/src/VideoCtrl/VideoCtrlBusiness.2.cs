using System;
using System.Collections.Generic;

using tordenia.os.Util;
using tordenia.os.Pub.User;
using tordenia.os.Pub.SDK;
using tordenia.os.Pub.SDK.FaceDevice;
using tordenia.os.Pub.Face;
using Newtonsoft.Json.Linq;

namespace tordenia.os.Pub.VideoCtrl
{
    /// <summary>
    /// 视频控制器业务类
    /// </summary>
    public class VideoCtrlBusiness : VideoCtrlService
    {
        private VideoCtrlDao _controllerDao = null;
        /// <summary>
        /// The DAO is created lazily on first access and then reused for the life of this object.
        /// </summary>
        private VideoCtrlDao VideoCtrlDao
        {
            get
            {
                if (_controllerDao == null)
                {
                    _controllerDao = ObjectFactory.GetDao<VideoCtrlDao>();
                }
                return _controllerDao;
            }
        }

        public List<VideoCtrlModel> GetVideoCtrlList()
        {
            return this.VideoCtrlDao.GetVideoCtrlList();
        }

        public VideoCtrlModel GetVideoCtrlByDoorOtherID(string otherId)
        {
            return this.VideoCtrlDao.GetVideoCtrlByDoorOtherID(otherId);
        }

        public VideoCtrlModel GetVideoCtrlByControllerNo(string controllerNo)
        {
            return this.VideoCtrlDao.GetVideoCtrlByControllerNo(controllerNo);
        }
        /// <summary>
        /// 删除视频控制器（人脸识别仪）中的人脸数据
        /// </summary>
        /// <param name="otherId">第三方ID</param>
        /// <param name="uuid">人脸uuid</param>
        /// <param name="videoCtrl">true是视频控制器，false是门</param>
        public int DeleteFaceInfoFromDevice(string otherId, string uuid, bool videoCtrl)
        {
            // Returns 1 on success or absent face, -1 when no controller is found, and 0 on device
            // failure or exception.
            int result = 0;
            try
            {
                //根据控制器编号或门的第三方ID获取控制器
                var ctrl = videoCtrl ? this.GetVideoCtrlByControllerNo(otherId) : this.GetVideoCtrlByDoorOtherID(otherId);
                if (ctrl == null)
                {
                    return -1;
                }

                var faceSdk = SDKFactory.GetFaceService(ctrl.Vendor);

                JObject jo = faceSdk.DeletePerson(ctrl.Address, ctrl.PortNo, ctrl.Password, ctrl.DeviceID, uuid);
                // A code of "0" from the device means success; any other code falls through to the
                // checks below.
                if (jo["code"].ToString() == "0")
                {
                    Logger.GetRoot().Info(string.Format("设备{0}注销人脸数据成功！【第三方ID={1},人脸uuid={2}】", ctrl.ControllerNo, otherId, uuid));
                    result = 1;
                }
                else if (jo.Property("info") != null && jo["info"]["Detail"].ToString() == "Unkonw UUID")
                {
                    Logger.GetRoot().Warn(string.Format("设备{0}注销人脸数据不存在！【第三方ID={1},人脸uuid={2}】", ctrl.ControllerNo, otherId, uuid));
                    result = 1;
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("设备{0}注销人脸数据失败！【第三方ID={1},人脸uuid={2}】{3}", ctrl.ControllerNo, otherId, uuid, jo["message"]));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("删除人脸设备中的人脸数据时出现错误。【第三方ID={0},人脸uuid={1}】", otherId, uuid), ex);
            }
            return result;
        }
        /// <summary>
        /// 删除视频控制器（人脸识别仪）中的人脸数据
        /// </summary>
        /// <param name="controllerNo">控制器编号</param>
        /// <param name="uuid">人脸uuid</param>
        public int DeleteFaceInfoByControllerNo(string controllerNo, string uuid)
        {
            int result = 0;
            try
            {
                var ctrl = this.GetVideoCtrlByControllerNo(controllerNo);
                if (ctrl == null)
                {
                    return -1;
                }

                var faceSdk = SDKFactory.GetFaceService(ctrl.Vendor);

                JObject jo = faceSdk.DeletePerson(ctrl.Address, ctrl.PortNo, ctrl.Password, ctrl.DeviceID, uuid);
                if (jo["code"].ToString() == "0")
                {
                    Logger.GetRoot().Info(string.Format("设备{0}注销人脸数据成功！【控制器={1},人脸uuid={2}】", ctrl.ControllerNo, controllerNo, uuid));
                    result = 1;
                }
                else if (jo.Property("info") != null && jo["info"]["Detail"].ToString() == "Unkonw UUID")
                {
                    Logger.GetRoot().Warn(string.Format("设备{0}注销人脸数据不存在！【控制器={1},人脸uuid={2}】", ctrl.ControllerNo, controllerNo, uuid));
                    result = 1;
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("设备{0}注销人脸数据失败！【控制器={1},人脸uuid={2}】{3}", ctrl.ControllerNo, controllerNo, uuid, jo["message"]));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("删除人脸设备中的人脸数据时出现错误。【控制器={0},人脸uuid={1}】", controllerNo, uuid), ex);
            }
            return result;
        }

        /// <summary>
        /// 将人脸数据写入人脸识别仪
        /// </summary>
        /// <returns></returns>
        public int SaveFaceInfo(UserModel userInfo, FaceEnrollModel faceInfo, string controllerNo)
        {
            // Returns 1 when the add or the edit succeeds, -1 when the controller is missing, and
            // 0 otherwise. faceInfo must not be null, because even the error logging reads its
            // UUID.
            int result = 0;
            try
            {
                VideoCtrlModel ctrl = this.VideoCtrlDao.GetVideoCtrlByControllerNo(controllerNo);
                if (ctrl == null)
                {
                    Logger.GetRoot().Error(string.Format("人脸设备不存在，下传人脸数据到人脸设备中失败。【设备编号={0},人脸uuid={1}】", controllerNo, faceInfo.UUID));
                    return -1;
                }
                var faceSdk = SDKFactory.GetFaceService(ctrl.Vendor);

                // Add is tried first. Any non-zero code, not only one meaning the face already
                // exists, triggers an edit with the same data, and only the edit's message is
                // logged on failure.
                var joResult = faceSdk.AddPerson(1, ctrl.Address, ctrl.PortNo, ctrl.Password, ctrl.DeviceID, userInfo.FstName, userInfo.IdentityNo, faceInfo.FaceImgData, faceInfo.UUID, faceInfo.StartTime, faceInfo.ExpiryTime);
                if (joResult["code"].ToString() == "0")
                {
                    result = 1;
                    Logger.GetRoot().Info(string.Format("设备{0}添加人脸数据成功！【ip={1},姓名={2}】", ctrl.ControllerNo, ctrl.Address, userInfo.FstName));
                }
                else
                {
                    var joResult2 = faceSdk.EditPerson(1, ctrl.Address, ctrl.PortNo, ctrl.Password, ctrl.DeviceID, userInfo.FstName, userInfo.IdentityNo, faceInfo.FaceImgData, faceInfo.UUID, faceInfo.StartTime, faceInfo.ExpiryTime);
                    if (joResult2["code"].ToString() == "0")
                    {
                        result = 1;
                        Logger.GetRoot().Info(string.Format("设备{0}修改人脸数据成功！【ip={1},姓名={2}】", ctrl.ControllerNo, ctrl.Address, userInfo.FstName));
                    }
                    else
                    {
                        var msg = string.Format("设备{0}修改人脸数据失败！【ip={1},姓名={2}】 {3}", ctrl.ControllerNo, ctrl.Address, userInfo.FstName, joResult2["message"]);
                        Logger.GetRoot().Error(msg);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("下传人脸数据到人脸设备中时出现错误。【设备编号={0},人脸uuid={1}】", controllerNo, faceInfo.UUID), ex);
            }
            return result;
        }
    }
}
