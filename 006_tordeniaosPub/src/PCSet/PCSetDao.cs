/*
 * Read-only data-access contract for PC settings, fetched by PC number or date.
 */
using System;
using System.Collections.Generic;

namespace tordenia.os.Pub.PCSet
{
    public interface PCSetDao
    {
        PCSetModel GetPCSet(string pcNo);

        List<PCSetModel> GetUnupdatedStatusPCSet(DateTime lastDate);
    }
}
