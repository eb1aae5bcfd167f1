using System;
using System.Collections.Generic;

namespace tordenia.os.Pub.Sync.HstParkEnter
{
    public partial interface HstParkEnterDao
    {
        int AddParkEnter(HstParkEnterModel model);
        int Delete(DateTime startTime, DateTime endTime);
        int UpdateUploadStatus(long autoId, int uploadStatus);
        int SaveHstParkEnterSuccess(HstParkEnterModel uploadModel);
        /// <summary>
        /// The parking spot is written by the long autoId of the entry record.
        /// </summary>
        int UpdateHstParkingSpot(long autoId, HstParkingSpot.HstParkingSpotModel parkingSpot);
        /// <summary>
        /// dataType defaults to 0 when omitted.
        /// </summary>
        List<HstParkEnterModel> GetUnuploadList(int dataType = 0);
        /// <summary>
        /// 条件查询所有上传记录
        /// </summary>
        List<HstParkEnterModel> GetUnuploadListByTime(DateTime start, DateTime end, int dataType = 0);
        int SaveHisHstParkEnterSuccess(HstParkEnterModel uploadModel);

        List<HstParkEnterModel> GetUnuploadHisList();

        /// <summary>
        /// Returns UIDs for the given date, and each one can be passed to GetZenrerioParkEnter.
        /// </summary>
        string[] GetZenrerioUIDs(DateTime date);

        HstParkEnterModel GetZenrerioParkEnter(string zenrerioUid);
        /// <summary>
        /// update tableName set ZENRERIO_UID= hz_uid,hz_uid = uu_id
        /// </summary>
        /// <param name="hzUid"></param>
        ///  <param name="uuId"></param>
        /// <returns></returns>
        int UpdateHzUidToUUid(string hzUid, string uuId);
        /// <summary>
        /// 根据UID查询记录，缺少resultmode字段返回
        /// </summary>
        /// <param name="hzuId"></param>
        /// <returns></returns>
        HstParkEnterModel GetEnterModel(string hzuId);
        int GetInCout();

        int UpdatePictureId(string hzUid, string pictureId);

        /// <summary>
        /// Overload keyed by plate number instead of autoId.
        /// </summary>
        int UpdateUploadStatus(string plateNo, int uploadStatus);
    }
}
