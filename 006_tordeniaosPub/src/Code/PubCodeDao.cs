/*
 * Declares a data-access contract that loads public code records as one list, with no filter
 * parameter.
 */
using System.Collections.Generic;
using System.Data.Common;

namespace tordenia.os.Pub.Code
{
    public interface PubCodeDao
    {
        List<PubCodeModel> GetAllPubCode();
    }
}
