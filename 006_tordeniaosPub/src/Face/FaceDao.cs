using System.Collections.Generic;

namespace tordenia.os.Pub.Face
{
    /// <summary>
    /// Data access for face enrolment records, grant sets (a grant ID plus the device numbers it
    /// holds) and the time-section group tables. AddFace and UpdateFace report success as a bool
    /// and hand back the uuid that GetFaceEnrollById takes. Because it is an out parameter, uuid is
    /// always assigned when the call returns normally, so check the bool before using it.
    /// GetControllerNoList takes one grant as an int but several grants as a string array, so IDs
    /// must be turned into strings for the batch form. A literal null as the first argument to
    /// GetSingleGrant matches both the string and the string[] overload, so it will not compile
    /// without a cast. UpdateDownloadStatus returns void, so the caller cannot learn from it
    /// whether any row changed. UnregisterFace and DeleteFace take the same uuid but are separate
    /// operations.
    /// Data-access contract for face enrolments and for the grant records that track which
    /// controllers a face grant has been pushed to.
    /// </summary>
    public interface FaceDao
    {
        /// <summary>
        /// 获取所有人脸信息
        /// </summary>
        /// <returns></returns>
        List<FaceEnrollModel> GetFaceEnrollList();
        /// <summary>
        /// 获取单条脸表信息
        /// </summary>
        /// <param name="userNo"></param>
        /// <returns></returns>
        FaceEnrollModel GetFaceEnroll(string userNo);
        /// <summary>
        /// 获取单条脸表信息
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        FaceEnrollModel GetFaceEnrollById(string uuid);
        /// <summary>
        /// 新增脸表信息
        /// </summary>
        /// <param name="model"></param>
        /// <param name="uuid"></param>
        /// <returns></returns>
        bool AddFace(FaceEnrollModel model, out string uuid);
        /// <summary>
        /// 注销脸表信息
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        bool UnregisterFace(string uuid);
        /// <summary>
        /// 删除脸表信息
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        bool DeleteFace(string uuid);
        /// <summary>
        /// 修改脸表信息
        /// </summary>
        /// <param name="model"></param>
        /// <param name="uuid"></param>
        /// <returns></returns>
        bool UpdateFace(FaceEnrollModel model, out string uuid);

        /// <summary>
        /// 单个权限集中是否存在设备编号
        /// </summary>
        /// <param name="grantId"></param>
        /// <param name="controllerNo"></param>
        /// <returns></returns>
        bool ExistsGrant(int grantId, string controllerNo);
        /// <summary>
        /// 获取单个权限集（根据名称）
        /// </summary>
        /// <param name="controllerNo"></param>
        /// <param name="grantName"></param>
        /// <param name="moduleType"></param>
        /// <returns></returns>
        int GetSingleGrant(string controllerNo, string grantName, string moduleType);

        /// <summary>
        /// 获取单个权限集（不限制名称）
        /// </summary>
        /// <param name="controllerNo"></param>
        /// <param name="moduleType"></param>
        /// <returns></returns>
        int GetSingleGrant(string controllerNo, string moduleType);

        /// <summary>
        /// 获取单个权限集（不限制名称）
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
        /// 获取最大的权限名称
        /// </summary>
        /// <param name="grantName"></param>
        /// <param name="moduleType"></param>
        /// <returns></returns>
        string GetMaxGrantName(string grantName, string moduleType);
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
        /// <param name="controllerNos"></param>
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
        /// 获取有效的权限集名称
        /// </summary>
        /// <param name="grantName"></param>
        /// <param name="moduleType"></param>
        /// <returns></returns>
        string GetNewGrantName(string grantName, string moduleType);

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
        /// 获取最大权限组ID
        /// </summary>
        /// <returns></returns>
        int GetMaxFaceTimeSectID();
        /// <summary>
        /// 获取权限组主表信息
        /// </summary>
        /// <param name="groupId"></param>
        /// <returns></returns>
        FaceTimeSectMModel GetFaceTimeSectM(int groupId);
        /// <summary>
        /// 获取权限组明细表信息
        /// </summary>
        /// <param name="groupId"></param>
        /// <returns></returns>
        List<FaceTimeSectDModel> GetFaceTimeSectDList(int groupId);
        /// <summary>
        /// 删除群权限表信息
        /// </summary>
        /// <param name="allowId"></param>
        /// <returns></returns>
        bool DeleteFaceAllowGroupTime(int allowId);
        /// <summary>
        /// 新增权限组主表信息
        /// </summary>
        /// <param name="faceTimeSectM"></param>
        /// <returns></returns>
        int AddFaceTimeSectM(FaceTimeSectMModel faceTimeSectM);
        /// <summary>
        /// 新增权限组明细表信息
        /// </summary>
        /// <param name="faceTimeSectD"></param>
        /// <returns></returns>
        int AddFaceTimeSectD(FaceTimeSectDModel faceTimeSectD);
        /// <summary>
        /// 更新权限组明细表-时段序号
        /// </summary>
        /// <param name="faceTimeSectD"></param>
        /// <returns></returns>
        int UpdateFaceTimeSectD(FaceTimeSectDModel faceTimeSectD);
        /// <summary>
        /// 新增群权限表信息
        /// </summary>
        /// <param name="allowTime"></param>
        /// <returns></returns>
        int AddFaceAllowGroupTime(FaceAllowGroupTimeModel allowTime);
        /// <summary>
        /// 下城成功更新下载状态
        /// </summary>
        /// <param name="allowId"></param>
        /// <param name="downloadStatus"></param>
        void UpdateDownloadStatus(int allowId, int downloadStatus);
    }
}
