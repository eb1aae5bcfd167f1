using System.Collections.Generic;
using System.Data.Common;

namespace tordenia.os.Pub.Room
{
    /// <summary>
    /// Data-access contract for buildings.
    /// </summary>
    public partial interface BuildingDao
    {
    }

    /// <summary>
    /// Data-access contract for rooms.
    /// </summary>
    public partial interface RoomDao
    {
    }
}
