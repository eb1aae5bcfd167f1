using tordenia.os.Common;
using tordenia.os.Util;
using System;
using System.Collections.Generic;

namespace tordenia.os.Pub.SysInfoSet
{
    /// <summary>
    /// Settings are stored as string values, keyed by sysType plus itemName.
    /// </summary>
    public partial interface SysInfoSetDao
    {
    }
    public partial interface SysInfoSetService
    {
    }
}
