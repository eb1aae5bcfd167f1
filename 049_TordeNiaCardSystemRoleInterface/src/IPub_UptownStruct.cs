using TordeNia.CardSystem.Role.Entity;
using System.Collections.Generic;


namespace TordeNia.CardSystem.Role.Interface
{
   /// <summary>
   /// Contract for the estate structure views: paged rooms and floors.
   /// </summary>
   public interface IPub_UptownStruct
    {
        IList<RoomModel> GetRoomList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount);

        IList<FloorModel> GetFloorList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount);
    }
}
