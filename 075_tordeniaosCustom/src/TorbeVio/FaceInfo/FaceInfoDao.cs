using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ServiceModel;

namespace tordenia.os.Custom.TorbeVio.FaceInfo
{
    /// <summary>
    /// Face data access keyed by personId, by device plus identifier, or by user number.
    /// </summary>
    public interface FaceInfoDao
    {
        /// <summary>
        /// 判断是否存在
        /// </summary>
        /// <param name="personId">人员编号</param>
        /// <returns></returns>
        bool ExistsFaceInfo(int personId);

        /// <summary>
        /// 获取所有人脸信息
        /// </summary>
        List<FaceInfoModel> GetFaceInfoList();


        /// <summary>
        /// 获取人脸信息
        /// </summary>
        /// <param name="personId">人员编号</param>
        FaceInfoModel GetFaceInfo(int personId);

        /// <summary>
        /// 更新人脸信息
        /// </summary>
        /// <param name="faceInfo"></param>
        int UpdateFaceInfo(FaceInfoModel faceInfo);

        /// <summary>
        /// 根据设备及唯一标识删除记录
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="identification"></param>
        int DeleteFaceInfo(string deviceId, string identification);

        /// <summary>
        /// Deletes by personId only.
        /// </summary>
        int DeleteFaceInfo(int personId);

        /// <summary>
        /// Returns all faces stored for one device.
        /// </summary>
        List<FaceInfoModel> GetFaceByDeviceId(string deviceId);

        /// <summary>
        /// 新增面部.
        /// </summary>
        /// <param name="faceInfo"></param>
        /// <returns></returns>
        int AddFaceInfo(FaceInfoModel faceInfo);

        /// <summary>
        /// 删除工号下的所有人脸数据。
        /// </summary>
        /// <param name="userNo"></param>
        /// <returns></returns>
        int DeleteBSFaceByUserNo(string userNo);
    }
}
