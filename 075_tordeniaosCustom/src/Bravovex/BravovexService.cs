/*
 * Contract for sending access-control, housing, person, parking, video, vehicle passage and face
 * data to the Bravovex platform. Login takes a user id and a password. Every upload takes an appid
 * and one typed model and returns a ResResult.
 */
using System.ServiceModel;
using tordenia.os.Util;

namespace tordenia.os.Custom.Bravovex
{
    [ServiceContract]
    public interface BravovexService
    {
        [OperationContract]
        ResResult Login(string userId, string psw);

        /// <summary>
        /// 门禁安全域信息
        /// </summary>
        /// <param name="appid"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UploadSecurityZoneInfo(string appid, BravovexSecurityZoneInfo model);

        /// <summary>
        /// 门禁设备信息
        /// </summary>
        /// <param name="appid"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UploadAcssDeviceInfo(string appid, BravovexAcssDeviceInfo model);

        /// <summary>
        /// 门禁记录信息
        /// </summary>
        /// <param name="appid"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UploadAcssIORecord(string appid, BravovexAcssIORecord model);

        /// <summary>
        /// Housing records use the same appid-plus-model shape as the access-control uploads above.
        /// </summary>
        [OperationContract]
        ResResult UploadHouseInfo(string appid, BravovexHouseInfo model);

        [OperationContract]
        ResResult UploadPersonInfo(string appid, BravovexPersonInfo model);

        /// <summary>
        /// Parking-side uploads follow: lot, gate, lane, video and vehicle in/out records each have
        /// their own model type.
        /// </summary>
        [OperationContract]
        ResResult UploadParkingLotInfo(string appid, BravovexParkingLotInfo model);

        [OperationContract]
        ResResult UploadParkGateInfo(string appid, BravovexParkGateInfo model);

        [OperationContract]
        ResResult UploadVehicleLaneInfo(string appid, BravovexVehicleLaneInfo model);

        [OperationContract]
        ResResult UploadVideoInfo(string appid, BravovexVideoInfo model);

        [OperationContract]
        ResResult UploadCarInOutData(string appid, BravovexCarInOutData model);

        /// <summary>
        /// The face device and face record uploads pair up the same way as the access-control
        /// device and record uploads.
        /// </summary>
        [OperationContract]
        ResResult UploadFaceDeviceInfo(string appid, BravovexFaceDeviceInfo model);

        [OperationContract]
        ResResult UploadFaceRecord(string appid, BravovexFaceRecord model);
    }
}
