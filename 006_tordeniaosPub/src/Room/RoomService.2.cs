using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.Pub.Room
{
    /// <summary>
    /// Combined WCF contract for rooms, buildings and building structure. Members without
    /// [OperationContract] (GetFloorNumber, the cid overload of GetUptownStructInfoByCode, the
    /// coordinate overload of UpdateUptownStructInfo, GetFloorInfo and GetMaxModuleID) cannot be
    /// called by WCF clients.
    /// </summary>
    [ServiceContract]
    public interface RoomService
    {
        /// <summary>
        /// Returns all rooms.
        /// </summary>
        [OperationContract]
        List<RoomModel> GetRoomList();

        /// <summary>
        /// Returns one room by its ID.
        /// </summary>
        [OperationContract]
        RoomModel GetRoomInfo(int roomID);

        /// <summary>
        /// 通过房间号查找
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        [OperationContract]
        RoomModel GetRoomInfoByCode(string code);

        /********************************华丽分割***************************************************/

        [OperationContract]
        List<BuildingModel> GetBuildingList();

        /// <summary>
        /// 根据ID查询建筑信息
        /// </summary>
        /// <param name="buildID"></param>
        /// <returns></returns>
        [OperationContract]
        BuildingModel GetBuildingInfo(int buildID);

        /// <summary>
        /// 获取建筑楼层数
        /// </summary>
        /// <param name="buildID"></param>
        /// <returns></returns>
        int GetFloorNumber(int buildID);

        /********************************华丽分割***************************************************/

        /// <summary>
        /// 根据ID查询建筑结构信息
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        [OperationContract]
        UptownStructModel GetUptownStructInfo(int autoId);

        /// <summary>
        /// 通过编号（房间）查询建筑结构信息
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        [OperationContract]
        UptownStructModel GetUptownStructInfoByCode(string code);

        /// <summary>
        /// 通过编号（房间）查询建筑结构信息
        /// </summary>
        /// <param name="cid"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        UptownStructModel GetUptownStructInfoByCode(int cid, string code);

        /// <summary>
        /// Adds a building structure node. The int result comes from UptownStructDao.
        /// </summary>
        [OperationContract]
        int AddUptownStructInfo(UptownStructModel model);

        /// <summary>
        /// Updates only the name and code of a structure node.
        /// </summary>
        [OperationContract]
        int UpdateUptownStructInfo(int autoId, string name, string code);

        /// <summary>
        /// Also sets longitude and latitude. This overload is not a WCF operation.
        /// </summary>
        int UpdateUptownStructInfo(int autoId, string name, string code, decimal longitude, decimal latitude);

        /// <summary>
        /// 通过建筑id和楼层数取楼层信息
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="floor"></param>
        /// <returns></returns>
        UptownStructModel GetFloorInfo(int pid, int floor);

        /// <summary>
        /// 获取某一建筑楼层的最大moduleId
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        int GetMaxModuleID(int pid);
    }
}
