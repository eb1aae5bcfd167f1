using tordenia.os.Util;
using log4net;
using System.Collections.Generic;

namespace tordenia.os.Pub.Sync.HstParkRecord
{
    /// <summary>
    /// Data-access side of the park-record service. Its methods save records, while the service
    /// methods update them.
    /// </summary>
    public partial interface HstParkRecordDao
    {
    }
    public partial interface HstParkRecordService
    {
    }

}
