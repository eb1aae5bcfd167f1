using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Pub.User;
using tordenia.os.Pub.VideoCtrl;
using tordenia.os.Util.Base;

namespace tordenia.os.Pub.Face
{
    /// <summary>
    /// 人脸接口
    /// </summary>
    [ServiceContract]
    public interface FaceService
    {
        #region 脸表相关
        /// <summary>
        /// 获取单条脸表信息
        /// </summary>
        /// <param name="userNo"></param>
        /// <returns></returns>
        [OperationContract]
        FaceEnrollModel GetFaceEnroll(string userNo);
        /// <summary>
        /// 获取单条脸表信息
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        [OperationContract]
        FaceEnrollModel GetFaceEnrollById(string uuid);
        /// <summary>
        /// 新增脸表信息
        /// </summary>
        /// <param name="model"></param>
        /// <param name="uuid"></param>
        /// <returns></returns>
        [OperationContract]
        bool AddFace(FaceEnrollModel model, out string uuid);
        /// <summary>
        /// 往系统和设备中新增人脸信息
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="model"></param>
        /// <param name="controllerNos"></param>
        /// <returns></returns>
        [OperationContract]
        bool AddFaceToDbAndDevice(UserModel userInfo, FaceEnrollModel model, string[] controllerNos);
        /// <summary>
        /// 注销脸表信息
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        [OperationContract]
        bool UnregisterFace(string uuid);
        /// <summary>
        /// 删除脸表信息
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        [OperationContract]
        bool DeleteFace(string uuid);
        /// <summary>
        /// 删除设备与系统上的人脸信息
        /// </summary>
        /// <param name="userNo"></param>
        /// <returns>1 删除一条都没成功 | 2 删除部分设置上的人脸 | 3 删除所有设置上的人脸</returns>
        [OperationContract]
        int DeleteFaceFromDbAndDeviceByUserNo(string userNo);
        /// <summary>
        /// 修改脸表信息
        /// </summary>
        /// <param name="model"></param>
        /// <param name="uuid"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateFace(FaceEnrollModel model, out string uuid);
        /// <summary>
        /// 往系统和设备中修改人脸信息
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="model"></param>
        /// <param name="controllerNos"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateFaceToDbAndDevice(UserModel userInfo, FaceEnrollModel model, string[] controllerNos);
        #endregion

        #region 权限方案相关
        /// <summary>
        /// 单个权限集中是否存在设备编号
        /// </summary>
        /// <param name="grantId"></param>
        /// <param name="controllerNo"></param>
        /// <returns></returns>
        bool ExistsGrant(int grantId, string controllerNo);
        /// <summary>
        /// 设备编号是否拥有权限组(且名称不变)
        /// </summary>
        /// <param name="controllerNo"></param>
        /// <param name="grantName"></param>
        /// <param name="moduleType"></param>
        /// <returns></returns>
        int GetSingleGrant(string controllerNo, string grantName, string moduleType);

        /// <summary>
        /// 设备编号是否拥有权限组(不限制名称)
        /// </summary>
        /// <param name="controllerNo"></param>
        /// <param name="moduleType"></param>
        /// <returns></returns>
        int GetSingleGrant(string controllerNo, string moduleType);

        /// <summary>
        /// 设备编号是否拥有权限组(不限制名称)
        /// </summary>
        /// <param name="controllerNos"></param>
        /// <param name="moduleType"></param>
        /// <returns></returns>
        int GetSingleGrant(string[] controllerNos, string moduleType);

        /// <summary>
        /// 获取权限集中的设备编号
        /// </summary>
        /// <param name="grantId"></param>
        /// <returns></returns>
        string[] GetControllerNoList(int grantId);

        /// <summary>
        /// 获取权限集中的设备编号
        /// </summary>
        /// <param name="grantIds"></param>
        /// <returns></returns>
        string[] GetControllerNoList(string[] grantIds);
        /// <summary>
        /// 获取有效的权限集名称
        /// </summary>
        /// <param name="grantName"></param>
        /// <param name="moduleType"></param>
        /// <returns></returns>
        string GetNewGrantName(string grantName, string moduleType);
        /// <summary>
        /// 添加权限集
        /// </summary>
        /// <param name="controllerNo">设备编号</param>
        /// <param name="grantName"></param>
        /// <param name="moduleType"></param>
        /// <returns>grantId</returns>
        int AddGrant(string controllerNo, string grantName, string moduleType);
        /// <summary>
        /// 添加权限集
        /// </summary>
        /// <param name="controllerNos">设备编号</param>
        /// <param name="grantName"></param>
        /// <param name="moduleType"></param>
        /// <returns>grantId</returns>
        int AddGrants(string[] controllerNos, string grantName, string moduleType);
        /// <summary>
        /// 往权限集添加设备编号列表
        /// </summary>
        /// <param name="grantId"></param>
        /// <param name="controllerNo"></param>
        /// <returns></returns>
        int AddGrantDetail(int grantId, string controllerNo);

        /// <summary>
        /// 获取所有权限集表信息
        /// </summary>
        /// <returns></returns>
        List<FaceAllowGroupTimeModel> GetAllFaceAllowGroupTimeList();
        /// <summary>
        /// 获取权限集表信息
        /// </summary>
        /// <returns></returns>
        List<FaceAllowGroupTimeModel> GetFaceAllowGroupTimeList(string grantName);
        /// <summary>
        /// 删除群权限表信息
        /// </summary>
        /// <param name="allowId"></param>
        /// <returns></returns>
        bool DeleteFaceAllowGroupTime(int allowId);

        /// <summary>
        /// 删除设备与系统上的人脸权限
        /// </summary>
        /// <param name="faceEnroll"></param>
        /// <param name="allowTimeList"></param>
        /// <param name="videoCtrlList"></param>
        /// <returns></returns>
        bool DeleteFaceAllowRightFromDbAndDevice(FaceEnrollModel faceEnroll, List<FaceAllowGroupTimeModel> allowTimeList, List<VideoCtrlModel> videoCtrlList);
        /// <summary>
        /// 新增权限组表信息
        /// </summary>
        /// <param name="allowName"></param>
        /// <param name="timeRangeList"></param>
        /// <param name="remark"></param>
        /// <returns></returns>
        List<FaceAllowGroupTimeModel> AddFaceAllowGroupTime(string allowName, List<TimeRange> timeRangeList, string remark);
        /// <summary>
        /// 往系统和设备中新增人脸权限
        /// </summary>
        /// <param name="faceEnroll"></param>
        /// <param name="videoCtrlList"></param>
        /// <param name="allowName"></param>
        /// <param name="timeRangeList"></param>
        /// <param name="remark"></param>
        /// <returns></returns>
        bool AddFaceAllowRightToDbAndDevice(FaceEnrollModel faceEnroll, List<VideoCtrlModel> videoCtrlList, string allowName, List<TimeRange> timeRangeList, string remark);
        /// <summary>
        /// 设备中新增人脸权限
        /// </summary>
        /// <param name="faceEnroll"></param>
        /// <param name="videoCtrlList"></param>
        /// <param name="allowTimeList"></param>
        /// <returns></returns>
        bool AddFaceAllowRightToDevice(FaceEnrollModel faceEnroll, List<VideoCtrlModel> videoCtrlList, List<FaceAllowGroupTimeModel> allowTimeList);
        /// <summary>
        /// 设备中修改人脸权限
        /// </summary>
        /// <param name="videoCtrlList"></param>
        /// <param name="allowTimeList"></param>
        /// <returns></returns>
        bool UpdateFaceAllowRightToDbAndDevice(List<VideoCtrlModel> videoCtrlList, List<FaceAllowGroupTimeModel> allowTimeList);
        #endregion
    }
}
