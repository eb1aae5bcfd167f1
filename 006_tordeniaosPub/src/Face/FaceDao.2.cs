namespace tordenia.os.Pub.Face
{
    /// <summary>
    /// Data-access contract for face enrolments and for the grant records that track which
    /// controllers a face grant has been pushed to.
    /// </summary>
    public interface FaceDao
    {
        /// <summary>
        /// 根据人员编码，获取人员注册的人脸图像。
        /// </summary>
        /// <param name="userNo"></param>
        /// <returns></returns>
        FaceEnrollModel GetFaceEnroll(string userNo);

        /// <summary>
        /// 根据人脸记录唯一ID，获取人脸信息
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        FaceEnrollModel GetFaceEnrollById(string uuid);

        /// <summary>
        /// 增加一条人脸图像信息。
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool AddFace(FaceEnrollModel model, out string uuid);

        /// <summary>
        /// 将人脸从设备中撤回。(实际上是下载权限的时候往设备中写入重复数据时，不会增加新信息。)
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        bool UnregisterFace(string uuid);

        /// <summary>
        /// 根据人脸记录唯一ID，删除人脸信息
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        bool DeleteFace(string uuid);

        /// <summary>
        /// 更新人脸信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool UpdateFace(FaceEnrollModel model, out string uuid);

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
        /// Lists the controller numbers recorded under one grant ID.
        /// </summary>
        string[] GetControllerNoList(int grantId);

        /// <summary>
        /// Lists the controller numbers recorded under several grant IDs at once.
        /// </summary>
        string[] GetControllerNoList(string[] grantIds);

        /// <summary>
        /// 获取某一权限名称对应最大版本的权限信息
        /// </summary>
        /// <param name="grantName"></param>
        /// <param name="moduleType"></param>
        /// <returns></returns>
        string GetMaxGrantName(string grantName, string moduleType);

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

        /// <summary>
        /// Produces the next grant name for a base name and module type, for use when a new grant
        /// version is added.
        /// </summary>
        string GetNewGrantName(string grantName, string moduleType);
    }
}
