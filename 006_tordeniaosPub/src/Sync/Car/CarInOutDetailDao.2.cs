using System.Collections.Generic;

namespace tordenia.os.Pub.Sync.Car
{
    /// <summary>
    /// Data-access contract for pending car in/out detail uploads. Rows are read, then marked one
    /// at a time.
    /// </summary>
    public partial interface CarInOutDetailDao
    {
    }
}
