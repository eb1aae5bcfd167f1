using System.ServiceModel;
using tordenia.os.Common;
using tordenia.os.Pub.User;

namespace tordenia.os.Pub.Face
{
    /// <summary>
    /// WCF contract for face enrolment. The ToDbAndDevice members act on both the database and the
    /// listed controllers, while AddFace, UpdateFace and DeleteFace touch only the stored record.
    /// </summary>
    [ServiceContract]
    public interface FaceService
    {
        /// <summary>
        /// 根据人员编码，获取人员注册的人脸图像。
        /// </summary>
        /// <param name="userNo"></param>
        /// <returns></returns>
        [OperationContract]
        FaceEnrollModel GetFaceEnroll(string userNo);

        /// <summary>
        /// 根据人脸记录唯一ID，获取人脸信息
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        [OperationContract]
        FaceEnrollModel GetFaceEnrollById(string uuid);

        /// <summary>
        /// 增加一条人脸图像信息。
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [OperationContract]
        bool AddFace(FaceEnrollModel model, out string uuid);

        /// <summary>
        /// 将人脸图像数据添加至数据库及下载至临端
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="model">图像信息</param>
        /// <param name="controllerNos">控制器编号列表</param>
        /// <returns></returns>
        [OperationContract]
        bool AddFaceToDbAndDevice(UserModel userInfo, FaceEnrollModel model, string[] controllerNos);

        /// <summary>
        /// 将人脸图像数据从临端撤回及从数据库删除(实际上是对应的权限被重复下载导致的。)
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        [OperationContract]
        bool UnregisterFace(string uuid);

        /// <summary>
        /// 根据人脸记录唯一ID，删除人脸信息
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        [OperationContract]
        bool DeleteFace(string uuid);

        /// <summary>
        /// 根据人员编码从数据库及临端删除对应人脸信息
        /// </summary>
        /// <param name="userNo"></param>
        /// <returns></returns>
        [OperationContract]
        int DeleteFaceFromDbAndDeviceByUserNo(string userNo);

        /// <summary>
        /// 更新人脸信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateFace(FaceEnrollModel model, out string uuid);

        /// <summary>
        /// 将人脸图像数据更新至数据库及下载至临端
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="model">图像信息</param>
        /// <param name="controllerNos">控制器编号列表</param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateFaceToDbAndDevice(UserModel userInfo, FaceEnrollModel model, string[] controllerNos);


        /// <summary>
        /// 判断指定权限ID对应下发权限清单中是否存在此控制器
        /// </summary>
        /// <param name="grantId"></param>
        /// <param name="controllerNo"></param>
        /// <returns></returns>
        bool ExistsGrant(int grantId, string controllerNo);

        /// <summary>
        /// 获取控制器最新的指定类型的权限
        /// </summary>
        /// <param name="controllerNo"></param>
        /// <param name="grantName"></param>
        /// <param name="moduleType"></param>
        /// <returns></returns>
        int GetSingleGrant(string controllerNo, string grantName, string moduleType);

        /// <summary>
        /// 获取控制器最新的指定类型的权限
        /// </summary>
        /// <param name="controllerNo"></param>
        /// <param name="moduleType"></param>
        /// <returns></returns>
        int GetSingleGrant(string controllerNo, string moduleType);

        /// <summary>
        /// 获取多个控制器最新的指定类型的权限
        /// </summary>
        /// <param name="controllerNos"></param>
        /// <param name="moduleType"></param>
        /// <returns></returns>
        int GetSingleGrant(string[] controllerNos, string moduleType);

        /// <summary>
        /// This member and the grant members around it carry no [OperationContract], so WCF clients
        /// cannot call them. They are reachable only through a direct implementation.
        /// </summary>
        string[] GetControllerNoList(int grantId);

        /// <summary>
        /// Batch form of the controller lookup, taking several grant IDs.
        /// </summary>
        string[] GetControllerNoList(string[] grantIds);

        /// <summary>
        /// Produces the next grant name for a base name and module type.
        /// </summary>
        string GetNewGrantName(string grantName, string moduleType);

        /// <summary>
        /// 新增下发权限信息
        /// </summary>
        /// <param name="controllerNo"></param>
        /// <param name="grantName"></param>
        /// <param name="moduleType"></param>
        /// <returns></returns>
        int AddGrant(string controllerNo, string grantName, string moduleType);

        /// <summary>
        /// 新增下发权限信息
        /// </summary>
        /// <param name="controllerNos"></param>
        /// <param name="grantName"></param>
        /// <param name="moduleType"></param>
        /// <returns></returns>
        int AddGrants(string[] controllerNos, string grantName, string moduleType);

        /// <summary>
        /// 新增下发权限明细
        /// </summary>
        /// <param name="grantId"></param>
        /// <param name="controllerNo"></param>
        /// <returns></returns>
        int AddGrantDetail(int grantId, string controllerNo);
    }
}
