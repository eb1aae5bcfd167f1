using System.Collections.Generic;

namespace tordenia.os.Pub.Sync.Car
{
    /// <summary>
    /// Car detail sync service. The list overload of UpdateUploadFlag marks a batch of rows.
    /// </summary>
    public partial interface CarInOutDetailService
    {
    }
}
