/*
 * Declares the WCF service contract for the SzZhtc parking platform. Nine operations take an
 * SzZhtcRequest and return a typed response: login for a token, a heartbeat, park, entrance, space
 * and in-park car data, entry and exit records, and data replenishment. Picture upload is the only
 * operation with its own request type.
 */
using System.ServiceModel;

namespace tordenia.os.Custom.SzZhtc
{
    [ServiceContract]
    public interface SzZhtcService
    {
        /// <summary>
        /// 身份认证
        /// </summary>
        [OperationContract]
        SzZhtcToken Login(SzZhtcRequest request);

        #region 心跳
        /// <summary>
        /// 握手
        /// </summary>
        [OperationContract]
        SzZhtcHeartBeats HeartBeats(SzZhtcRequest request);
        #endregion


        #region 停车场信息
        [OperationContract]
        SzZhtcParkInfoResponse ParkInfo(SzZhtcRequest request);
        #endregion

        #region 出入口信息
        /// <summary>
        /// Shares SzZhtcEnterRecordResponse as its return type with EnterRecord and ExitRecord.
        /// </summary>
        [OperationContract]
        SzZhtcEnterRecordResponse EntranceExitInfo(SzZhtcRequest request);
        #endregion

        #region 停车场泊位信息
        [OperationContract]
        SzZhtcParkSpaceInfoResponse ParkSpaceInfo(SzZhtcRequest request);
        #endregion

        #region 入场信息
        [OperationContract]
        SzZhtcEnterRecordResponse EnterRecord(SzZhtcRequest request);
        #endregion

        #region 出场信息
        [OperationContract]
        SzZhtcEnterRecordResponse ExitRecord(SzZhtcRequest request);
        #endregion

        #region 停车场在位车辆信息
        [OperationContract]
        SzZhtcParkCarInfoResponse ParkCarInfo(SzZhtcRequest request);
        #endregion


        #region 停车场补全数据
        [OperationContract]
        SzZhtcReplenishCarInfoResponse ReplenishCarInfo(SzZhtcRequest request);
        #endregion
        /// <summary>
        /// Uses SzZhtcPictureRequest plus a separate path string instead of the common
        /// SzZhtcRequest.
        /// </summary>
        [OperationContract]
        SzZhtcPictureResponse UploadPicture(SzZhtcPictureRequest request, string path);

    }
}
