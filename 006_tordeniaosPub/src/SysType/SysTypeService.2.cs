using tordenia.os.Util;
using System;
using System.Collections.Generic;

namespace tordenia.os.Pub.SysType
{
    /// <summary>
    /// Dictionary storage. Entries are looked up by seqNo, by itemID or by otherItemID, each within
    /// a sysType.
    /// </summary>
    public partial interface SysTypeDao
    {


    }
    public partial interface SysTypeService
    {
    }
}
