using System.Collections.Generic;
using System.Data.Common;

namespace tordenia.os.Pub.Room
{
    /// <summary>
    /// Data-access contract for buildings.
    /// </summary>
    public interface BuildingDao
    {
        /// <summary>
        /// Returns all buildings.
        /// </summary>
        List<BuildingModel> GetBuildingList();

        /// <summary>
        /// Returns one building by its ID.
        /// </summary>
        BuildingModel GetBuildingInfo(int buildID);

        /// <summary>
        /// Returns the floor count of a building.
        /// </summary>
        int GetFloorNumber(int buildID);
    }

    /// <summary>
    /// Data-access contract for rooms.
    /// </summary>
    public interface RoomDao
    {
        /// <summary>
        /// Returns all rooms.
        /// </summary>
        List<RoomModel> GetRoomList();

        /// <summary>
        /// Returns one room by its ID.
        /// </summary>
        RoomModel GetRoomInfo(int roomID);

        /// <summary>
        /// Returns one room by its room code.
        /// </summary>
        RoomModel GetRoomInfoByCode(string code);
    }
}
