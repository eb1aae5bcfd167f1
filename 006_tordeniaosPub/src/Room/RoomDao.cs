using System.Collections.Generic;

namespace tordenia.os.Pub.Room
{
    /// <summary>
    /// A room can be fetched by its int roomID or by its room-code string.
    /// Data-access contract for rooms.
    /// </summary>
    public interface RoomDao
    {
        /// <summary>
        /// 获取房间信息列表
        /// </summary>
        /// <returns></returns>
        List<RoomModel> GetRoomList();
        /// <summary>
        /// 获取单条房间信息
        /// </summary>
        /// <param name="roomID"></param>
        /// <returns></returns>
        RoomModel GetRoomInfo(int roomID);
        /// <summary>
        /// 通过房间号获取单条房间信息
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        RoomModel GetRoomInfoByCode(string code);
    }
}
