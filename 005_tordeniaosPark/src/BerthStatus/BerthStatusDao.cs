/*
 * Data-access contract for berth status records: one by sequence number, the current status of one
 * berth or of a filtered set, and history after a time or by condition.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Common;

namespace tordenia.os.Park.BerthStatus
{
    public interface BerthStatusDao
    {
        BerthStatusModel GetStatusByID(long seqNo);
        BerthStatusModel GetCurrentStatusByBerthNo(string berthNo);
        List<BerthStatusModel> GetCurrentStatusList(BerthStatusConditionModel condition);
        List<BerthStatusModel> GetHistoryStatusListAfter(DateTime date);
        List<BerthStatusModel> GetHistoryStatusList(BerthStatusConditionModel condition);
    }
}
