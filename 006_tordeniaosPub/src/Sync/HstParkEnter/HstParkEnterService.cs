/*
 * WCF contract for vehicle entry records. It adds records and deletes them by time range, sets
 * upload status, and runs the fetch-then-mark-success cycle for both the current and history sets.
 * It also reads records by ZENRERIO UID or hz_uid, swaps hz_uid values, attaches picture IDs and
 * counts entries. Each overloaded member gets its own operation name so WCF can tell the overloads
 * apart.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Pub.Sync.HstParkEnter
{
    [ServiceContract]
    public partial interface HstParkEnterService
    {
        #region 上传服务
        [OperationContract]
        int AddParkEnter(HstParkEnterModel model);
        [OperationContract]
        int Delete(DateTime startTime, DateTime endTime);
        /// <summary>
        /// Addressed by auto ID. The plate-number form is exposed separately as
        /// UpdateUploadStatusByPlateNo.
        /// </summary>
        [OperationContract]
        int UpdateUploadStatus(long autoId, int uploadStatus);
        /// <summary>
        /// Named Update here, while the DAO member taking the same model is
        /// SaveHstParkEnterSuccess.
        /// </summary>
        [OperationContract]
        int UpdateHstParkEnterSuccess(HstParkEnterModel model);
        /// <summary>
        /// The list overload is exposed as UpdateHstParkEnterSuccessList to keep operation names
        /// unique.
        /// </summary>
        [OperationContract(Name = "UpdateHstParkEnterSuccessList")]
        int UpdateHstParkEnterSuccess(List<HstParkEnterModel> list);
        [OperationContract]
        int UpdateHstParkingSpot(long autoId, HstParkingSpot.HstParkingSpotModel parkingSpot);
        #endregion


        #region 供

        /// <summary>
        /// 获取车辆入场信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<HstParkEnterModel> GetUnuploadList(int dataType = 0) ;

        /// <summary>
        /// dataType defaults to 0, as in GetUnuploadList. WCF metadata does not carry C# default
        /// values, so remote clients should pass it explicitly.
        /// </summary>
        [OperationContract]
        List<HstParkEnterModel> GetUnuploadListByTime(DateTime start, DateTime end, int dataType = 0);
        [OperationContract]
        int UpdateHisHstParkEnterSuccess(HstParkEnterModel model);
        [OperationContract(Name = "UpdateHisHstParkEnterSuccessList")]
        int UpdateHisHstParkEnterSuccess(List<HstParkEnterModel> list);
        [OperationContract]
        List<HstParkEnterModel> GetUnuploadHisList() ;

        /// <summary>
        /// Returns UIDs for the given date, and each one can be passed to GetZenrerioParkEnter.
        /// </summary>
        [OperationContract]
        string[] GetZenrerioUIDs(DateTime date);
        [OperationContract]
        HstParkEnterModel GetZenrerioParkEnter(string zenrerioUid);
        /// <summary>
        /// As the DAO documents it, the current hz_uid moves into ZENRERIO_UID and uuId becomes the
        /// new hz_uid.
        /// </summary>
        [OperationContract]
        int UpdateHzUidToUUid( string hzUid, string uuId);
        /// <summary>
        /// 根据UID查询记录，缺少resultmode字段返回
        /// </summary>
        /// <param name="hzuId"></param>
        /// <returns></returns>
        [OperationContract]
        HstParkEnterModel GetEnterModel(string hzuId);
        /// <summary>
        /// Returns an entry count as an int and takes no filter.
        /// </summary>
        [OperationContract]
        int GetInCout();
        [OperationContract]
        int UpdatePictureId(string hzUid, string pictureId);
        /// <summary>
        /// Renamed because it overloads the auto-ID UpdateUploadStatus.
        /// </summary>
        [OperationContract(Name = "UpdateUploadStatusByPlateNo")]
        int UpdateUploadStatus(string plateNo, int uploadStatus);
        #endregion
    }
}
