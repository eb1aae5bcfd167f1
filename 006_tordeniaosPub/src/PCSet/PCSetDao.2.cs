using System;
using System.Collections.Generic;

namespace tordenia.os.Pub.PCSet
{
    /// <summary>
    /// Data-access contract for workstation settings.
    /// </summary>
    public partial interface PCSetDao
    {
    }
}
