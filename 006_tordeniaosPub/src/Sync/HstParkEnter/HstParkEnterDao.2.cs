using System;
using System.Collections.Generic;
using tordenia.os.Pub.Sync.HstParkingSpot;
namespace tordenia.os.Pub.Sync.HstParkEnter
{
    /// <summary>
    /// Data-access contract for parking entry sync. Rows are pending while their upload status is
    /// unuploaded or uploading, and GetUnuploadList filters by dataType, which defaults to 0.
    /// Upload status can be set either by auto ID or by plate number.
    /// </summary>
    public interface HstParkEnterDao
    {
        /// <summary>
        /// 更新待上传入场表中的上传状态
        /// </summary>
        /// <param name="autoId"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        int UpdateUploadStatus(int autoId, int uploadStatus);

        /// <summary>
        /// 入场数据上传第三方成功操作
        /// </summary>
        /// <param name="uploadModel"></param>
        /// <returns></returns>
        int SaveHstParkEnterSuccess(HstParkEnterModel uploadModel);

        /// <summary>
        /// 班制临停修改，需要修改入场流水中的班制临停状态
        /// </summary>
        /// <param name="autoId"></param>
        /// <param name="parkingSpot"></param>
        /// <returns></returns>
        int UpdateHstParkingSpot(int autoId, HstParkingSpotModel parkingSpot);

        /// <summary>
        /// 查询记录条数Top num且uploadstatus为未上传或上传中的
        /// </summary>
        /// <returns></returns>
        List<HstParkEnterModel> GetUnuploadList(int dataType = 0);

        /// <summary>
        /// 查询制定时间段的上传记录
        /// </summary>
        /// <param name="start">开始时间</param>
        /// <param name="end">结束时间</param>
        /// <param name="dataType"></param>
        /// <returns></returns>
        List<HstParkEnterModel> GetUnuploadListByTime(DateTime start,DateTime end, int dataType = 0);

        /// <summary>
        /// 入场数据上传第三方成功操作 
        /// </summary>
        /// <param name="uploadModel"></param>
        /// <returns></returns>
        int SaveHisHstParkEnterSuccess(HstParkEnterModel uploadModel);

        /// <summary>
        /// 查询记录条数Top num且未删除的
        /// </summary>
        /// <returns></returns>
        List<HstParkEnterModel> GetUnuploadHisList();

        /// <summary>
        /// 查询停车当天入车辆场流
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        String[] GetZenrerioUIDs(DateTime date);

        /// <summary>
        /// 根据hzcsdn中的流水号，找到入场信息
        /// </summary>
        /// <param name="zenrerioUid"></param>
        /// <returns></returns>
        HstParkEnterModel GetZenrerioParkEnter(String zenrerioUid);

        /// <summary>
        /// 获取入口成功，入场明细生成之后修改
        /// </summary>
        /// <param name="hzUid"></param>
        /// <param name="uuId"></param>
        /// <returns></returns>
        int UpdateHzUidToUUid(string hzUid, string uuId);

        /// <summary>
        /// 根据HzUID获取入场信息
        /// </summary>
        /// <param name="hzuId"></param>
        /// <returns></returns>
        HstParkEnterModel GetEnterModel(string hzuId);

        /// <summary>
        /// 获取车场内车辆数
        /// </summary>
        /// <returns></returns>
        int GetInCout();

        /// <summary>
        /// 指定hz流水，更新图片流水
        /// </summary>
        /// <param name="hzUid"></param>
        /// <param name="pictureId"></param>
        /// <returns></returns>
        int UpdatePictureId(String hzUid, String pictureId);

        /// <summary>
        /// 上牌后更新上传标识，配合入口最近上传
        /// </summary>
        /// <param name="plateNo"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        int UpdateUploadStatus(string plateNo, int uploadStatus);
    }
}
