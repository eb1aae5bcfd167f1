using System;
using System.Collections.Generic;

namespace tordenia.os.Pub.Sync.HstParkLeave
{
    /// <summary>
    /// Unlike the entry DAO, exit records can also be deleted one at a time by autoId.
    /// GetHstParkTotal lives here but returns the combined entry and exit totals for a date.
    /// </summary>
    public partial interface HstParkLeaveDao
    {
        int AddParkLeave(HstParkLeaveModel model);

        int UpdateUploadStatus(long autoId, int uploadStatus);
        int SaveHstParkLeaveSuccess(HstParkLeaveModel uploadModel);
        int UpdateHstParkingSpot(long autoId, HstParkingSpot.HstParkingSpotModel parkingSpot);

        /// <summary>
        /// dataType defaults to 0, as it does on the entry DAO.
        /// </summary>
        List<HstParkLeaveModel> GetUnuploadList(int dataType = 0);

        /// <summary>
        /// 条件查询所有上传记录
        /// </summary>
        List<HstParkLeaveModel> GetUnuploadListByTime(DateTime start, DateTime end, int dataType = 0);

        int SaveHisHstParkLeaveSuccess(HstParkLeaveModel uploadModel);

        List<HstParkLeaveModel> GetUnuploadHisList() ;

        /// <summary>
        /// 获取失败的总次数
        /// </summary>
        int GetUploadFailedCount();

        /// <summary>
        /// 获取失败的详细记录
        /// </summary>
        /// <returns></returns>
        List<HstUploadFailedModel> GetUploadFailedList();

        /// <summary>
        /// 出离场总数
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        HstParkTotalModel GetHstParkTotal(DateTime date);

        /// <summary>
        /// Returns UIDs for the given date, for use with GetParkOut.
        /// </summary>
        string[] GetZenrerioUIDs(DateTime date);

        /// <summary>
        /// Fetches an exit record by its ZENRERIO UID.
        /// </summary>
        HstParkLeaveModel GetParkOut(string zenrerioUid);

        int UpdateHzUidToUUid(string hzUid, string uuId);
        /// <summary>
        /// 根据BizSn查询hz_uid
        /// </summary>
        /// <param name="bizSn"></param>
        /// <returns></returns>
        string GetHzidByBizsn(string bizSn);
        /// <summary>
        /// 根据UID查询记录
        /// </summary>
        /// <param name="zenrerioUid"></param>
        /// <returns></returns>
        HstParkLeaveModel GetParkOutModel(string zenrerioUid);

        /// <summary>
        /// Exit count, the counterpart of GetInCout on the entry DAO.
        /// </summary>
        int GetOutCount();

        int UpdatePictureId(string hzUid, string pictureId);
        /// <summary>
        /// 根据记录的自增ID删除
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        int Delete(long autoId);
        /// <summary>
        /// 按时间范围删除
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        int Delete(DateTime startTime, DateTime endTime);

        /// <summary>
        /// Keyed by plate number, whereas the overload above is keyed by the long autoId.
        /// </summary>
        int UpdateUploadStatus(string plateNo, int uploadStatus);
    }
}
