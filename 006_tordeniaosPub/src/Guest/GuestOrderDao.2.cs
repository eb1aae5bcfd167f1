using System.Collections.Generic;
using System.Data.Common;

namespace tordenia.os.Pub.Guest
{
    /// <summary>
    /// Data-access contract for guest registration orders. GetUnuploadInOut and UpdateUploadStatus
    /// together drive the upload cycle.
    /// </summary>
    public partial interface GuestOrderDao
    {
    }
}
