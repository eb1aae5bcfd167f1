using tordenia.os.Common;
using tordenia.os.Pub.SyncTask;
using tordenia.os.Util;
using System;
using System.Collections.Generic;

namespace tordenia.os.Pub.User
{
    /// <summary>
    /// User storage. A user is identified by the int autoId, by the string userNo, or by a long
    /// autoID in the status and person-code updates.
    /// </summary>
    public partial interface UserDao
    {
    }
    public partial interface UserService
    {

    }
}
