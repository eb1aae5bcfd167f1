/*
 * Keeps face enrollments in step between the database, through FaceDao, and the video-controller
 * devices, through VideoCtrlService. Add and update write the database first and push the face to
 * each listed controller only if that write succeeds. Delete goes the other way: it removes the
 * face from every controller granted through the enrollment's Access and Gate records, and deletes
 * the database row only when all of those device calls succeed.
 */
using System.Data.SqlClient;
using tordenia.os.Util;
using tordenia.os.Pub;

namespace tordenia.os.Pub.Face
{
	#region "Service"
	public partial class FaceBusiness : FaceService
	{

        /// <summary>
        /// 保存人脸信息：包括数据库和设备
        /// </summary>
        public bool AddFaceToDbAndDevice(tordenia.os.Pub.User.UserModel userInfo, FaceEnrollModel model, string[] controllerNos)
        {
            string uuid;
            // The database write must succeed first. If it fails, no device is contacted and the
            // method returns false.
            bool succeeded = FaceDao.AddFace(model,out uuid);
            if (!succeeded) return false;
            //保存到设备
            if(controllerNos != null && controllerNos.Length>0)
            {
                var service = ObjectFactory.GetService<tordenia.os.Pub.VideoCtrl.VideoCtrlService>();
                foreach (var controllerNo in controllerNos)
                {
                    int result = service.SaveFaceInfo(userInfo, model, controllerNo);

                    // A zero from SaveFaceInfo marks the whole call as failed but does not stop
                    // the loop, so the remaining controllers are still tried. The database record
                    // already written is left in place.
                    if (result == 0)
                    {
                        succeeded = false;
                    }
                }
            }
            return succeeded;
        }
        public int DeleteFaceFromDbAndDeviceByUserNo(string userNo)
        {
            FaceEnrollModel model = FaceDao.GetFaceEnroll(userNo);
            // Result codes: 2 means no enrollment exists for the user, 1 means every device delete
            // succeeded and the database row was removed, and 0 means at least one device delete
            // returned zero.
            if (model == null) return 2;
            var result = 1;
            string[] controllerNos;
            // Controllers granted through Access are cleared first, then those granted through
            // Gate. A controller listed under both is asked to delete twice.
            if(model.Access != null)
            {
                controllerNos = GetControllerNoList(model.Access.GrantIDs);
                if (controllerNos != null)
                {
                    //从设备删除
                    var service = ObjectFactory.GetService<tordenia.os.Pub.VideoCtrl.VideoCtrlService>();
                    foreach (var controllerNo in controllerNos)
                    {
                        var rst = service.DeleteFaceInfoByControllerNo(controllerNo, model.UUID);
                        if (rst == 0)
                        {
                            result = 0;
                        }
                    }
                }
            }
            if (model.Gate != null)
            {
                controllerNos = GetControllerNoList(model.Gate.GrantIDs);
                if (controllerNos != null)
                {
                    //从设备删除
                    var service = ObjectFactory.GetService<tordenia.os.Pub.VideoCtrl.VideoCtrlService>();
                    foreach (var controllerNo in controllerNos)
                    {
                        var rst = service.DeleteFaceInfoByControllerNo(controllerNo, model.UUID);
                        if (rst == 0)
                        {
                            result = 0;
                        }
                    }
                }
            }
            // The database row is kept whenever any device delete fails, so a later call can find
            // the enrollment again and retry the device deletes.
            if(result==1)
            {
                FaceDao.DeleteFace(model.UUID);
            }
            return result;
        }

        /// <summary>
        /// 保存人脸信息：包括数据库和设备
        /// </summary>
        public bool UpdateFaceToDbAndDevice(tordenia.os.Pub.User.UserModel userInfo, FaceEnrollModel model, string[] controllerNos)
        {
            string uuid;
            // Follows the same order as AddFaceToDbAndDevice: update the database, then push the
            // face to each controller, and return false if any controller returns zero.
            bool succeeded = FaceDao.UpdateFace(model,out uuid);
            if (!succeeded) return false;
            //保存到设备
            if(controllerNos != null && controllerNos.Length>0)
            {
                var service = ObjectFactory.GetService<tordenia.os.Pub.VideoCtrl.VideoCtrlService>();
                foreach (var controllerNo in controllerNos)
                {
                    int result = service.SaveFaceInfo(userInfo, model, controllerNo);

                    if (result == 0)
                    {
                        succeeded = false;
                    }
                }
            }
            return succeeded;
        }

    }
	#endregion
}
