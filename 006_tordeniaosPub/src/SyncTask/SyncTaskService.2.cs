using tordenia.os.Util;
using log4net;
using System;
using System.Collections.Generic;

namespace tordenia.os.Pub.SyncTask
{
    /// <summary>
    /// Queue-task storage. Tasks are keyed by a long autoId, and temp data is keyed by taskId.
    /// </summary>
    public partial interface SyncTaskDao
    {
    }
    public partial interface SyncTaskService
    {
    }
}
