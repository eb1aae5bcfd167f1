using tordenia.os.Pub.Sync.HstParkingSpot;
using tordenia.os.Util;
using log4net;
using System;
using System.Collections.Generic;

namespace tordenia.os.Pub.Sync.HstParkLeave
{
    /// <summary>
    /// WCF contract for exit records. Status values and upload flags are passed as plain ints, so
    /// callers and the data layer must agree on their meaning.
    /// </summary>
    [System.ServiceModel.ServiceContract]
    public interface HstParkLeaveService
    {
        /// <summary>
        /// Marks one record by its row id. Compare the overload near the end, which selects rows by
        /// plate number.
        /// </summary>
        [System.ServiceModel.OperationContract]
        int UpdateUploadStatus(int autoId, int uploadStatus);

        /// <summary>
        /// Marks a single record as uploaded. The int result is the value reported by the
        /// implementation.
        /// </summary>
        [System.ServiceModel.OperationContract]
        int UpdateHstParkLeaveSuccess(HstParkLeaveModel model);

        /// <summary>
        /// Batch form of the single-record update. It takes the same models that GetUnuploadList
        /// returns.
        /// </summary>
        [System.ServiceModel.OperationContract]
        int UpdateHstParkLeaveSuccess(List<HstParkLeaveModel> list);

        [System.ServiceModel.OperationContract]
        int UpdateHstParkingSpot(int autoId, HstParkingSpotModel parkingSpot);

        /// <summary>
        /// The default dataType of 0 applies only to callers compiled against this interface. A
        /// generated proxy does not carry the default with it.
        /// </summary>
        [System.ServiceModel.OperationContract]
        List<HstParkLeaveModel> GetUnuploadList(int dataType = 0);

        /// <summary>
        /// Same selection as GetUnuploadList, limited to the start and end times passed in.
        /// </summary>
        [System.ServiceModel.OperationContract]
        List<HstParkLeaveModel> GetUnuploadListByTime(DateTime start, DateTime end, int dataType = 0);

        /// <summary>
        /// The "His" methods work on history records, kept apart from the current records above.
        /// </summary>
        [System.ServiceModel.OperationContract]
        int UpdateHisHstParkLeaveSuccess(HstParkLeaveModel model);

        [System.ServiceModel.OperationContract]
        int UpdateHisHstParkLeaveSuccess(List<HstParkLeaveModel> list);

        [System.ServiceModel.OperationContract]
        List<HstParkLeaveModel> GetUnuploadHisList();

        [System.ServiceModel.OperationContract]
        int GetUploadFailedCount();

        [System.ServiceModel.OperationContract]
        List<HstUploadFailedModel> GetUploadFailedList();

        [System.ServiceModel.OperationContract]
        HstParkTotalModel GetHstParkTotal(DateTime date);

        [System.ServiceModel.OperationContract]
        string[] GetZenrerioUIDs(DateTime date);

        [System.ServiceModel.OperationContract]
        HstParkLeaveModel GetParkOut(string zenrerioUid);

        /// <summary>
        /// Links a record's hzUid to a uuId. That uuId is then used by later lookups.
        /// </summary>
        [System.ServiceModel.OperationContract]
        int UpdateHzUidToUUid(string hzUid, string uuId);

        [System.ServiceModel.OperationContract]
        string GetHzidByBizsn(string bizSn);

        [System.ServiceModel.OperationContract]
        HstParkLeaveModel GetParkOutModel(string zenrerioUid);

        [System.ServiceModel.OperationContract]
        int GetOutCount();

        [System.ServiceModel.OperationContract]
        int UpdatePictureId(string hzUid, string pictureId);

        [System.ServiceModel.OperationContract]
        int Delete(int autoId);

        /// <summary>
        /// Selects rows by plate number rather than by autoId. Each call may therefore touch
        /// several rows.
        /// </summary>
        [System.ServiceModel.OperationContract]
        int UpdateUploadStatus(string plateNo, int uploadStatus);
        
    }
}
