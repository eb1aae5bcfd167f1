/*
 * Declares data access for parking areas and for each user's history of recently entered areas.
 * Area rows are read, inserted and updated as AreaParamsModel, and narrow setters change single
 * columns such as base address, free-leave minutes, blue secret and property manager. Back areas
 * are listed by the id of their master area. The history part records which areas a user has
 * entered, counts them, and marks one of them as that user's default.
 */
using System.Collections.Generic;
using tordenia.os.Park.Area;
using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.CATone.Area
{
    public interface AreaDao
    {
        bool ExistAppKey(string appKey);
        bool ExistsBackArea(int masterAreaId);
        bool ExistOrganization(string organization);

        int GetMaxId();
        List<AreaParamsModel> GetAllArea(string name = null);
        AreaParamsModel GetAreaParams(int areaId);
        List<AreaParamsModel> GetAreaListByUserId(int userId);
        List<AreaParamsModel> GetBackAreaList(int masterAreaId);
        int InsertArea(AreaParamsModel areaParamsModel);
        int UpdateArea(AreaParamsModel areaParamsModel);
        /// <summary>
        /// Unlike the other setters, the two upload-stop flags take no area id, so their arguments
        /// do not limit a call to one area.
        /// </summary>
        int UpdateStopUploadInData(bool isStop);
        int UpdateStopUploadOutData(bool isStop);
        int UpdateBaseAddress(int areaId, string baseAddress);
        int UpdateFreeLeaveMinutes(int areaId, int freeLeaveMinutes);
        int UpdateBlueSecret(int areaId, string blueSecret);
        int UpdatePropertyManager(int areaId, int userId);
        int DeleteArea(int areaId);
        /// <summary>
        /// 最近进入效验。
        /// </summary>
        /// <returns></returns>
        bool ExistHistoryArea(int userId, int areaId);
        /// <summary>
        /// 获取最近进入场区。
        /// </summary>
        /// <returns></returns>
        List<HistoryAreaModel> GetHistoryAreas(int userId);
        /// <summary>
        /// 获取足迹数。
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        int GetHistoryAreaCount(int userId);

        /// <summary>
        /// 获取默认场区
        /// </summary>
        /// <returns></returns>
        HistoryAreaModel GetDefaultHistoryArea(int userId);

        /// <summary>
        /// 新增最近进入场区。
        /// </summary>
        /// <returns></returns>
        int InsertHistoryArea(int userId, int areaId, bool defaultArea = false);

        /// <summary>
        /// 插入默认查询。
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        int AddDefaultHistoryArea(int userId, int areaId);

        /// <summary>
        /// 设置默认。
        /// </summary>
        /// <returns></returns>
        int SetDefaultHistoryArea(int userId, int areaId);

        /// <summary>
        /// App users are returned as Util.AppUserInfo, a type from the Util namespace rather than
        /// Park.Area.
        /// </summary>
        List<Util.AppUserInfo> GetAppUserList();
    }
}
