/*
 * Holds the room, building and uptown-structure contracts: one DAO each, and a WCF service
 * contract that combines their queries.
 */
using System.Collections.Generic;
using TordeNia.Common;

using TordeNia;
using System.ServiceModel;


namespace ALROREN.Pub.Room
{
    [ServiceContract]
    public interface IRoomService
    {
        [OperationContract]
        List<RoomModel> GetRoomList();
        [OperationContract]
        RoomModel GetRoomInfo(int roomID);

        [OperationContract]
        List<BuildingModel> GetBuildingList();
        [OperationContract]
        BuildingModel GetBuildingInfo(int buildID);

        /// <summary>
        /// These four members carry no OperationContract, so WCF does not expose them to remote
        /// clients even though IRoomService is a service contract.
        /// </summary>
        List<UptownStructModel> GetUptownStructList();
        List<UptownStructModel> GetChildUptownStructList(int pid);
        UptownStructModel GetUptownStructInfo(int autoId);
        int DeleteUptownStructAndChildren(int autoId);
    }

    /// <summary>
    /// 表RoomInfo的数据访问对象
    /// </summary>
    public interface RoomDao
    {
        List<RoomModel> GetRoomList();
        RoomModel GetRoomInfo(int roomID);
    }

    #region physical table BuildingInfo
    public interface BuildingDao
    {
        List<BuildingModel> GetBuildingList();
        BuildingModel GetBuildingInfo(int buildID);
    }
    #endregion

    public interface UptownStructDao
    {
        List<UptownStructModel> GetUptownStructList();
        List<UptownStructModel> GetChildUptownStructList(int pid);
        UptownStructModel GetUptownStructInfo(int autoId);
        /// <summary>
        /// Single nodes are addressed by autoId and children by their parent pid; the delete takes
        /// one autoId and returns an int.
        /// </summary>
        int DeleteUptownStructAndChildren(int autoId);
    }
}
