using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Pub.Face;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;
using tordenia.os.Pub.User;

namespace tordenia.os.Custom.TorbeVio.FaceInfo
{
    /// <summary>
    /// WCF mirror of FaceInfoDao. GetFaceByDeviceId and AddFaceInfo carry no [OperationContract],
    /// so they are in-process only.
    /// </summary>
    [ServiceContract]
    public interface FaceInfoService
    {
        /// <summary>
        /// 判断是否存在
        /// </summary>
        /// <param name="personId">人员编号</param>
        /// <returns></returns>
        [OperationContract]
        bool ExistsFaceInfo(int personId);

        /// <summary>
        /// 获取所有人脸信息
        /// </summary>
        [OperationContract]
        List<FaceInfoModel> GetFaceInfoList();


        /// <summary>
        /// 获取人脸信息
        /// </summary>
        /// <param name="personId">人员编号</param>
        [OperationContract]
        FaceInfoModel GetFaceInfo(int personId);

        /// <summary>
        /// Extended update that also takes enrolment, user and controller data. startTime and
        /// endTime are strings whose format is set by the caller.
        /// </summary>
        [OperationContract(Name = "UpdateFaceInfoWithEnroll")]
        int UpdateFaceInfo(FaceInfoModel faceInfo, FaceEnrollModel faceEnrollModel, UserModel user, string controllerNo, string startTime, string endTime);


        /// <summary>
        /// 更新人脸信息
        /// </summary>
        /// <param name="faceInfo"></param>
        [OperationContract]
        int UpdateFaceInfo(FaceInfoModel faceInfo);

        /// <summary>
        /// 根据设备及唯一标识删除记录
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="identification"></param>
        [OperationContract]
        int DeleteFaceInfo(string deviceId, string identification);

        /// <summary>
        /// Distinct name from the identifier-based DeleteFaceInfo, as WCF requires unique operation
        /// names.
        /// </summary>
        [OperationContract]
        int DeleteFaceInfoByID(int personId);

        /// <summary>
        /// In-process only; it has no [OperationContract].
        /// </summary>
        List<FaceInfoModel> GetFaceByDeviceId(string deviceId);

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="faceInfo"></param>
        /// <returns></returns>
        int AddFaceInfo(FaceInfoModel faceInfo);

        /// <summary>
        /// 删除工号下的所有人脸数据。
        /// </summary>
        /// <param name="userNo"></param>
        /// <returns></returns>
        [OperationContract]
        int DeleteBSFaceByUserNo(string userNo);
    }
}
