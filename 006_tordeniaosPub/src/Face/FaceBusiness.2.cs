using System.Data.SqlClient;
using tordenia.os.Util;
using tordenia.os.Pub;

namespace tordenia.os.Pub.Face
{
	#region "Service"
	/// <summary>
	/// Service facade over FaceDao; the device-aware methods combine database writes with pushes to
	/// camera devices through VideoCtrlService.
	/// </summary>
	public class FaceBusiness : FaceService
	{
		private FaceDao _faceDao;
		/// <summary>
		/// The DAO is resolved lazily on first use and then cached for the life of this instance;
		/// the null check is not guarded by a lock.
		/// </summary>
		private FaceDao FaceDao 
		{
			get 
			{
				if( _faceDao == null ) 
				{
					_faceDao = ObjectFactory.GetDao<FaceDao>();
				}
				return _faceDao; }
		}

        /// <summary>
        /// 获取持卡人的所有人脸信息
        /// </summary>
        /// <param name="userNo">持卡人的工号</param>
        /// <returns>返回空表示没有信息，否则返回人脸登记信息</returns>
        public FaceEnrollModel GetFaceEnroll(string userNo)
        {
            return FaceDao.GetFaceEnroll(userNo);
        }

        /// <summary>
        /// 获取持卡人的所有人脸信息
        /// </summary>
        /// <param name="uuid">全局ID</param>
        /// <returns>返回空表示没有信息，否则返回人脸登记信息</returns>
        public FaceEnrollModel GetFaceEnrollById(string uuid)
        {
            return FaceDao.GetFaceEnrollById(uuid);
        }

        /// <summary>
        /// 刷人脸后返回，添加个人脸
        /// </summary>
        /// <param name="model">人脸记录对象</param>
        /// <param name="uuid">保存后的全局ID</param>
        /// <returns>返回是否保存成功</returns>
        public bool AddFace(FaceEnrollModel model,out string uuid)
        {
            return FaceDao.AddFace(model,out uuid);
        }

        /// <summary>
        /// 保存人脸信息：包括数据库和设备
        /// </summary>
        public bool AddFaceToDbAndDevice(tordenia.os.Pub.User.UserModel userInfo, FaceEnrollModel model, string[] controllerNos)
        {
            string uuid;
            // The database row is written first, and a failure returns before any device is
            // touched. If a device push fails later, the row stays saved.
            bool flag = FaceDao.AddFace(model,out uuid);
            if (!flag) return false;
            //保存到设备
            if(controllerNos != null && controllerNos.Length>0)
            {
                var service = ObjectFactory.GetService<tordenia.os.Pub.VideoCtrl.VideoCtrlService>();
                // Every listed device is tried even after one fails. A result of 0 from
                // SaveFaceInfo clears the flag, so true means the database write and all device
                // pushes succeeded.
                foreach (var controllerNo in controllerNos)
                {
                    int result = service.SaveFaceInfo(userInfo, model, controllerNo);

                    if (result == 0)
                    {
                        flag = false;
                    }
                }
            }
            return flag;
        }

        public bool UnregisterFace(string uuid)
        {
            return FaceDao.UnregisterFace(uuid);
        }

        public bool DeleteFace(string uuid)
        {
            return FaceDao.DeleteFace(uuid);
        }
        /// <summary>
        /// Returns 2 when no enrolment exists for the user, 1 when every device delete succeeded
        /// and the row was removed, and 0 when any device delete returned 0, in which case the
        /// database row is kept.
        /// </summary>
        public int DeleteFaceFromDbAndDeviceByUserNo(string userNo)
        {
            FaceEnrollModel model = FaceDao.GetFaceEnroll(userNo);
            if (model == null) return 2;
            var result = 1;
            string[] controllerNos;
            // Access and Gate grants are handled separately. A device that appears in both is
            // asked to delete the face twice.
            if(model.Access != null)
            {
                // An empty or null GrantIDs array gives null here, so that grant type is skipped
                // without touching result.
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
            // The row is deleted only after all device deletes succeeded, so a partial failure
            // leaves the record for a retry.
            if(result==1)
            {
                FaceDao.DeleteFace(model.UUID);
            }
            return result;
        }
        /// <summary>
        /// 刷人脸后返回，修改个人脸
        /// </summary>
        /// <param name="model">人脸记录对象</param>
        /// <param name="uuid">修改后的全局ID</param>
        /// <returns>返回是否修改成功</returns>
        public bool UpdateFace(FaceEnrollModel model,out string uuid)
        {
            return FaceDao.UpdateFace(model,out uuid);
        }

        /// <summary>
        /// 保存人脸信息：包括数据库和设备
        /// </summary>
        public bool UpdateFaceToDbAndDevice(tordenia.os.Pub.User.UserModel userInfo, FaceEnrollModel model, string[] controllerNos)
        {
            string uuid;
            // This follows the same order as AddFaceToDbAndDevice. The database update comes
            // first, then every device is tried, and any 0 from a device makes the method return
            // false.
            bool flag = FaceDao.UpdateFace(model,out uuid);
            if (!flag) return false;
            //保存到设备
            if(controllerNos != null && controllerNos.Length>0)
            {
                var service = ObjectFactory.GetService<tordenia.os.Pub.VideoCtrl.VideoCtrlService>();
                foreach (var controllerNo in controllerNos)
                {
                    int result = service.SaveFaceInfo(userInfo, model, controllerNo);

                    if (result == 0)
                    {
                        flag = false;
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// 是否存在授权信息
        /// </summary>
        /// <param name="grantId">授权ID</param>
        /// <param name="controllerNo">设备编号</param>
        public bool ExistsGrant(int grantId, string controllerNo)
        {
            return FaceDao.ExistsGrant(grantId, controllerNo);
        }

        /// <summary>
        /// 获取唯一的授权ID，不存在则创建
        /// </summary>
        /// <param name="controllerNo">设备编号</param>
        /// <param name="grantName">授权名称</param>
        /// <param name="moduleType">授权模块类型</param>
        public int GetSingleGrant(string controllerNo, string grantName, string moduleType)
        {
            return FaceDao.GetSingleGrant(controllerNo, grantName, moduleType);
        }

        /// <summary>
        /// 获取唯一的授权ID，不存在则创建
        /// </summary>
        /// <param name="controllerNo">设备编号</param>
        /// <param name="moduleType">授权模块类型</param>
        public int GetSingleGrant(string controllerNo, string moduleType)
        {
            return FaceDao.GetSingleGrant(controllerNo, moduleType);
        }
        /// <summary>
        /// 获取唯一的授权ID，不存在则创建
        /// </summary>
        /// <param name="controllerNos">设备编号</param>
        /// <param name="moduleType">授权模块类型</param>
        public int GetSingleGrant(string[] controllerNos, string moduleType)
        {
            return FaceDao.GetSingleGrant(controllerNos, moduleType);
        }

        /// <summary>
        /// 获取设备编号列表
        /// </summary>
        /// <param name="grantId">授权ID</param>
        public string[] GetControllerNoList(int grantId)
        {
            return FaceDao.GetControllerNoList(grantId);
        }

        /// <summary>
        /// 获取设备编号列表
        /// </summary>
        /// <param name="grantIds">授权ID列表</param>
        public string[] GetControllerNoList(string[] grantIds)
        {
            // Null or empty input returns null, not an empty array, so callers must null-check
            // before iterating.
            if (grantIds == null || grantIds.Length == 0) return null;
            return FaceDao.GetControllerNoList(grantIds);
        }

        /// <summary>
        /// 获取最新授权名称
        /// </summary>
        /// <param name="grantName">授权名称</param>
        /// <param name="moduleType">授权模块类型</param>
        public string GetNewGrantName(string grantName, string moduleType)
        {
            return FaceDao.GetNewGrantName(grantName, moduleType);
        }

        /// <summary>
        /// 添加授权
        /// </summary>
        /// <param name="controllerNo">设备编号</param>
        /// <param name="grantName">授权名称</param>
        /// <param name="moduleType">授权模块类型</param>
        public int AddGrant(string controllerNo,string grantName,string moduleType)
        {
            return FaceDao.AddGrant(controllerNo, grantName,moduleType);
        }

        /// <summary>
        /// 添加授权
        /// </summary>
        /// <param name="controllerNos">设备编号列表</param>
        /// <param name="grantName">授权名称</param>
        /// <param name="moduleType">授权模块类型</param>
        public int AddGrants(string[] controllerNos, string grantName, string moduleType)
        {
            return FaceDao.AddGrants(controllerNos, grantName,moduleType);
        }
        /// <summary>
        /// 添加授权明细
        /// </summary>
        /// <param name="grantId">授权ID</param>
        /// <param name="controllerNo">设备编号</param>
        public int AddGrantDetail(int grantId, string controllerNo)
        {
            return FaceDao.AddGrantDetail(grantId, controllerNo);
        }

    }
	#endregion
}
