using System.ServiceModel;

namespace tordenia.os.Custom.Obverel
{
    /// <summary>
    /// Every upload pairs the appid with one model and returns ResResult.
    /// </summary>
    [ServiceContract]
    public interface ObverelService
    {
        /// <summary>
        /// 上传园区信息
        /// </summary>
        /// <param name="appid">应用标识</param>
        /// <param name="model">园区信息</param>
        /// <returns></returns>
        [OperationContract]
        tordenia.os.Util.ResResult UploadCommunityInfo(string appid, ObverelCommunityInfo model);

        /// <summary>
        /// 上传人员信息
        /// </summary>
        /// <param name="appid">应用标识</param>
        /// <param name="model">人员信息</param>
        /// <returns></returns>
        [OperationContract]
        tordenia.os.Util.ResResult UploadPersonInfo(string appid, ObverelPersonInfo model);

        /// <summary>
        /// 上传车辆信息
        /// </summary>
        /// <param name="appid">应用标识</param>
        /// <param name="model">车辆信息</param>
        /// <returns></returns>
        [OperationContract]
        tordenia.os.Util.ResResult UploadCarInfo(string appid, ObverelCarInfo model);

        /// <summary>
        /// 上传房屋信息
        /// </summary>
        /// <param name="appid">应用标识</param>
        /// <param name="model">房屋信息</param>
        /// <returns></returns>
        [OperationContract]
        tordenia.os.Util.ResResult UploadHouseInfo(string appid, ObverelHouseInfo model);

        /// <summary>
        /// 上传楼栋信息
        /// </summary>
        /// <param name="appid">应用标识</param>
        /// <param name="model">楼栋信息</param>
        /// <returns></returns>
        [OperationContract]
        tordenia.os.Util.ResResult UploadBuildingInfo(string appid, ObverelBuildingInfo model);

        /// <summary>
        /// 上传人房关系信息
        /// </summary>
        /// <param name="appid">应用标识</param>
        /// <param name="model">人房关系信息</param>
        /// <returns></returns>
        [OperationContract]
        tordenia.os.Util.ResResult UploadPersonHouseRelation(string appid, ObverelPersonHouseRelation model);

        /// <summary>
        /// 上传人脸记录
        /// </summary>
        /// <param name="appid">应用标识</param>
        /// <param name="model">人脸记录</param>
        /// <returns></returns>
        [OperationContract]
        tordenia.os.Util.ResResult UploadFaceRecord(string appid, ObverelFaceRecord model);

        /// <summary>
        /// 上传访客记录
        /// </summary>
        /// <param name="appid">应用标识</param>
        /// <param name="model">访客记录</param>
        /// <returns></returns>
        [OperationContract]
        tordenia.os.Util.ResResult UploadGuestRecord(string appid, ObverelGuestRecord model);

        /// <summary>
        /// 上传门禁刷卡记录
        /// </summary>
        /// <param name="appid">应用标识</param>
        /// <param name="model">门禁刷卡记录</param>
        /// <returns></returns>
        [OperationContract]
        tordenia.os.Util.ResResult UploadAcssIORecord(string appid, ObverelAcssIORecord model);

        /// <summary>
        /// 上传车辆出入记录
        /// </summary>
        /// <param name="appid">应用标识</param>
        /// <param name="model">车辆出入记录</param>
        /// <returns></returns>
        [OperationContract]
        tordenia.os.Util.ResResult UploadParkInOut(string appid, ObverelDevCarEvent model);

        /// <summary>
        /// 上传设备信息
        /// </summary>
        /// <param name="appid">应用标识</param>
        /// <param name="model">设备信息</param>
        /// <returns></returns>
        [OperationContract]
        tordenia.os.Util.ResResult UploadDeviceInfo(string appid, ObverelDeviceInfo model);
    }
}
