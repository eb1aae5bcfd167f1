using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Pub.Room
{
    /// <summary>
    /// Combines room, building and building-structure lookups. GetFloorNumber, the (cid, code)
    /// lookup, the five-argument UpdateUptownStructInfo, GetFloorInfo and GetMaxModuleID have no
    /// [OperationContract], so only in-process callers can use them.
    /// </summary>
    [ServiceContract]
    public interface RoomService
    {
        /// <summary>
        /// 获取务信息列表
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<RoomModel> GetRoomList();
        /// <summary>
        /// 获取单条房间信息
        /// </summary>
        /// <param name="roomID"></param>
        /// <returns></returns>
        [OperationContract]
        RoomModel GetRoomInfo(int roomID);
        /// <summary>
        /// 通过房间号获取单条房间信息
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        [OperationContract]
        RoomModel GetRoomInfoByCode(string code);
        /// <summary>
        /// 获取楼栋信息列表
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<BuildingModel> GetBuildingList();
        /// <summary>
        /// 获取单条楼栋信息
        /// </summary>
        /// <param name="buildID"></param>
        /// <returns></returns>
        [OperationContract]
        BuildingModel GetBuildingInfo(int buildID);
        /// <summary>
        /// 通过楼栋信息获取楼栋层数
        /// <param name="buildID"></param>
        /// </summary>
        int GetFloorNumber(int buildID);

        /// <summary>
        /// 获取建筑结构信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        UptownStructModel GetUptownStructInfo(int autoId);
        /// <summary>
        /// 通过房间号|车位号获取单条建筑结构信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        UptownStructModel GetUptownStructInfoByCode(string code);
        /// <summary>
        /// 通过(pid)父节点+房间号|车位号获取单条建筑结构信息
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        UptownStructModel GetUptownStructInfoByCode(int cid, string code);
        /// <summary>
        /// 增加建筑结构信息
        /// <param name="model"></param>
        /// </summary>
        [OperationContract]
        int AddUptownStructInfo(UptownStructModel model);
        /// <summary>
        /// 设置建筑结构信息
        /// </summary>
        [OperationContract]
        int UpdateUptownStructInfo(int autoId, string name, string code);
        /// <summary>
        /// 设置建筑结构信息
        /// </summary>
        int UpdateUptownStructInfo(int autoId, string name, string code, decimal longitude, decimal latitude);
        /// <summary>
        /// Finds the floor node under parent pid by floor number.
        /// </summary>
        UptownStructModel GetFloorInfo(int pid, int floor);
        /// <summary>
        /// Returns the highest module ID under parent pid.
        /// </summary>
        int GetMaxModuleID(int pid);
    }
}
