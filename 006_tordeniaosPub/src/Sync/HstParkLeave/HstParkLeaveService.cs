/*
 * Declares the WCF contract for park-leave records. Clients add a record, set its record and photo
 * upload status by autoId, plate number or model, and fetch pending, failed, per-day or per-uid
 * data. Overloads carry an explicit Name because WCF needs every operation name in a contract to
 * be unique.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Util;
using tordenia.os.Pub.Sync.HstParkingSpot;

namespace tordenia.os.Pub.Sync.HstParkLeave
{
    [ServiceContract]
    public partial interface HstParkLeaveService
    {
        [OperationContract]
        int AddParkLeave(HstParkLeaveModel model);

        [OperationContract]
        int UpdateUploadStatus(long autoId, int uploadStatus);

        /// <summary>
        /// Photo upload status is set apart from UpdateUploadStatus, matching the separate counts
        /// from GetUploadFailedCount and GetUploadParkOutPhotoFailedCount.
        /// </summary>
        [OperationContract]
        int UpdateUploadParkLeavePhotoStatus(long autoId, int uploadStatus);

        [OperationContract]
        int UpdateHstParkLeaveSuccess(HstParkLeaveModel model);

        /// <summary>
        /// 修改上传图片成功的状态
        /// </summary>
        [OperationContract]
        int UpdateParkLeavePhotoSuccess(HstParkLeaveModel model);

        /// <summary>
        /// Exposed on the wire as UpdateHstParkLeaveSuccessList. Without the Name, this overload
        /// would clash with the single-model operation and the service would not load.
        /// </summary>
        [OperationContract(Name = "UpdateHstParkLeaveSuccessList")]
        int UpdateHstParkLeaveSuccess(List<HstParkLeaveModel> list);

        /// <summary>
        /// Attaches a parking-spot model, from the HstParkingSpot namespace imported above, to the
        /// record with this autoId.
        /// </summary>
        [OperationContract]
        int UpdateHstParkingSpot(long autoId, HstParkingSpotModel parkingSpot);

        /// <summary>
        /// The default dataType of 0 is a C# compile-time value for callers of this interface
        /// itself.
        /// </summary>
        [OperationContract]
        List<HstParkLeaveModel> GetUnuploadList(int dataType = 0);

        /// <summary>
        /// 时间段内停车离场信息
        /// </summary>
        [OperationContract]
        List<HstParkLeaveModel> GetUnuploadListByTime(DateTime start, DateTime end, int dataType = 0);

        /// <summary>
        /// 未上传的新的停车离场信息
        /// 根据图片上传状态排序
        /// </summary>
        [OperationContract]
        List<HstParkLeaveModel> GetUnuploadListByMaxPicUploadStatus(int dataType = 0);

        [OperationContract]
        int UpdateHisHstParkLeaveSuccess(HstParkLeaveModel model);

        [OperationContract(Name = "UpdateHisHstParkLeaveSuccessList")]
        int UpdateHisHstParkLeaveSuccess(List<HstParkLeaveModel> list);

        /// <summary>
        /// Unlike GetUnuploadList, the history list takes no dataType filter.
        /// </summary>
        [OperationContract]
        List<HstParkLeaveModel> GetUnuploadHisList();

        /// <summary>
        /// 获取上传失败的数量
        /// </summary>
        [OperationContract]
        int GetUploadFailedCount();

        /// <summary>
        /// 获取上传离场图片失败的数量
        /// </summary>
        [OperationContract]
        int GetUploadParkOutPhotoFailedCount();

        /// <summary>
        /// 获取上传失败的数据列表
        /// </summary>
        [OperationContract]
        List<HstUploadFailedModel> GetUploadFailedList();

        /// <summary>
        /// 获取指定日的停车数据
        /// </summary>
        [OperationContract]
        HstParkTotalModel GetHstParkTotal(DateTime date);

        /// <summary>
        /// 获取出场车辆的Hzid
        /// </summary>
        /// <param name="date">出场时间</param>
        [OperationContract]
        string[] GetZenrerioUIDs(DateTime date);

        /// <summary>
        /// 获取出场信息
        /// </summary>
        [OperationContract]
        HstParkLeaveModel GetParkOut(string zenrerioUid);

        [OperationContract]
        int UpdateHzUidToUUid(string hzUid, string uuId);

        [OperationContract]
        string GetHzidByBizsn(string bizSn);

        /// <summary>
        /// Takes the same parameter as GetParkOut but has a distinct method name, so it needs no
        /// Name attribute.
        /// </summary>
        [OperationContract]
        HstParkLeaveModel GetParkOutModel(string zenrerioUid);

        /// <summary>
        /// 出场车辆数据
        /// </summary>
        [OperationContract]
        int GetOutCount();

        [OperationContract]
        int UpdatePictureId(string hzUid, string pictureId);

        [OperationContract]
        int Delete(long autoId);

        /// <summary>
        /// The wire name DeleteByTime keeps this range delete apart from Delete(long).
        /// </summary>
        [OperationContract(Name = "DeleteByTime")]
        int Delete(DateTime startTime, DateTime endTime);

        [OperationContract(Name = "UpdateUploadStatusByPlateNo")]
        int UpdateUploadStatus(string plateNo, int uploadStatus);
    }
}
