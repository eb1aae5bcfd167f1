using System.ServiceModel;

namespace tordenia.os.Custom.SzZhtc
{
    /// <summary>
    /// Every call except UploadPicture takes the same SzZhtcRequest. What each call carries is
    /// decided by the request contents, not by the parameter type.
    /// </summary>
    [ServiceContract]
    public interface SzZhtcService
    {
        /// <summary>
        /// 身份认证
        /// </summary>
        SzZhtcToken Login(SzZhtcRequest request);

        #region 心跳
        /// <summary>
        /// 握手
        /// </summary>
        SzZhtcHeartBeats HeartBeats(SzZhtcRequest request);
        #endregion


        #region 停车场信息
        SzZhtcParkInfoResponse ParkInfo(SzZhtcRequest request);
        #endregion

        #region 出入口信息
        /// <summary>
        /// Shares SzZhtcEnterRecordResponse with EnterRecord and ExitRecord, so a change to that
        /// type affects all three calls.
        /// </summary>
        SzZhtcEnterRecordResponse EntranceExitInfo(SzZhtcRequest request);
        #endregion

        #region 停车场泊位信息
        SzZhtcParkSpaceInfoResponse ParkSpaceInfo(SzZhtcRequest request);
        #endregion

        #region 入场信息
        SzZhtcEnterRecordResponse EnterRecord(SzZhtcRequest request);
        #endregion

        #region 出场信息
        SzZhtcEnterRecordResponse ExitRecord(SzZhtcRequest request);
        #endregion

        #region 停车场在位车辆信息
        SzZhtcParkCarInfoResponse ParkCarInfo(SzZhtcRequest request);
        #endregion


        #region 停车场补全数据
        SzZhtcReplenishCarInfoResponse ReplenishCarInfo(SzZhtcRequest request);
        #endregion
        /// <summary>
        /// The file IDs it returns are what the ImageId and related fields of the lot request
        /// expect.
        /// </summary>
        SzZhtcPictureResponse UploadPicture(SzZhtcPictureRequest request, string path);

    }
}
