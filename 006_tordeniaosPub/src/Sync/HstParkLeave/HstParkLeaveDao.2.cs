using System;
using System.Collections.Generic;
using tordenia.os.Pub.Sync.HstParkingSpot;
namespace tordenia.os.Pub.Sync.HstParkLeave
{
    /// <summary>
    /// Data-access contract for parking exit sync. It also exposes failed-upload counts and lists,
    /// daily entry and exit totals, the lookup from an exit serial to its entry's third-party ID,
    /// and deletion of a pending row.
    /// </summary>
    public interface HstParkLeaveDao
    {
        /// <summary>
        /// 更新车辆出场信息表中的上传状态
        /// </summary>
        /// <param name="autoId"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        int UpdateUploadStatus(int autoId, int uploadStatus);

        /// <summary>
        /// 出场数据上传第三方成功操作 
        /// </summary>
        /// <param name="uploadModel"></param>
        /// <returns></returns>
        int SaveHstParkLeaveSuccess(HstParkLeaveModel uploadModel);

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
        List<HstParkLeaveModel> GetUnuploadList(int dataType = 0);

        /// <summary>
        /// 查询制定时间段的上传记录
        /// </summary>
        /// <param name="start">开始时间</param>
        /// <param name="end">结束时间</param>
        /// <param name="dataType"></param>
        /// <returns></returns>
        List<HstParkLeaveModel> GetUnuploadListByTime(DateTime start,DateTime end, int dataType = 0);

        /// <summary>
        /// 出场数据上传第三方成功操作 
        /// </summary>
        /// <param name="uploadModel"></param>
        /// <returns></returns>
        int SaveHisHstParkLeaveSuccess(HstParkLeaveModel uploadModel);

        /// <summary>
        /// 查询记录条数Top num且未删除的
        /// </summary>
        /// <returns></returns>
        List<HstParkLeaveModel> GetUnuploadHisList();

        /// <summary>
        /// 统计失败数量
        /// </summary>
        /// <returns></returns>
        int GetUploadFailedCount();

        /// <summary>
        /// 获取需要人为处理的异常数据
        /// </summary>
        /// <returns></returns>
        List<HstUploadFailedModel> GetUploadFailedList();

        /// <summary>
        /// 当天入场统计 当天出场统计
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        HstParkTotalModel GetHstParkTotal(DateTime date);

        /// <summary>
        /// 查询停车当天出车辆场流
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        String[] GetZenrerioUIDs(DateTime date);

        /// <summary>
        /// 根据hzcsdn出场表中的流水号，找到出场信息
        /// </summary>
        /// <param name="zenrerioUid"></param>
        /// <returns></returns>
        HstParkLeaveModel GetParkOut(String zenrerioUid);

        /// <summary>
        /// 获取出口成功，出场明细生成之后修改
        /// </summary>
        /// <param name="hzUid"></param>
        /// <param name="uuId"></param>
        /// <returns></returns>
        int UpdateHzUidToUUid(String hzUid, String uuId);

        /// <summary>
        /// 根据出场流水，找到入场的第三方ID
        /// </summary>
        /// <param name="bizSn"></param>
        /// <returns></returns>
        String GetHzidByBizsn(String bizSn);

        /// <summary>
        /// 根据hzcsdn出场表中的最近一条流水，找到出场信息
        /// </summary>
        /// <param name="zenrerioUid"></param>
        /// <returns></returns>
        HstParkLeaveModel GetParkOutModel(String zenrerioUid);

        /// <summary>
        /// 获取车场内车辆数
        /// </summary>
        /// <returns></returns>
        int GetOutCount();

        /// <summary>
        /// 更新图片存储流水
        /// </summary>
        /// <param name="hzUid"></param>
        /// <param name="pictureId"></param>
        /// <returns></returns>
        int UpdatePictureId(String hzUid, String pictureId);

        /// <summary>
        /// 删除待上传数据
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        int Delete(int autoId);

        /// <summary>
        /// 更新待出场车辆上传状态
        /// </summary>
        /// <param name="plateNo"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        int UpdateUploadStatus(String plateNo, int uploadStatus);
    }
}
