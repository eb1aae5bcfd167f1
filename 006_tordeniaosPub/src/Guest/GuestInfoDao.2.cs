using System.Collections.Generic;
using System.Data.Common;

namespace tordenia.os.Pub.Guest
{
    /// <summary>
    /// Data-access contract for guest records. Third-party IDs, upload status and person codes are
    /// updated by the auto ID. SaveGuestData writes the guest record and its registration record in
    /// one call.
    /// </summary>
    public partial interface GuestInfoDao
    {

    }
}
