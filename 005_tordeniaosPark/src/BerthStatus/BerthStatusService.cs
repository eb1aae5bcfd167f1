/*
 * Service-layer contract that mirrors BerthStatusDao method for method. Unlike the WCF contracts
 * around it, it has no ServiceContract attribute, so WCF does not publish it.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Common;
using tordenia.os.Communicator.Packages;

namespace tordenia.os.Park.BerthStatus
{
    public interface BerthStatusService
    {
        BerthStatusModel GetStatusByID(long seqNo);

        BerthStatusModel GetCurrentStatusByBerthNo(string berthNo);

        List<BerthStatusModel> GetCurrentStatusList(BerthStatusConditionModel condition);

        List<BerthStatusModel> GetHistoryStatusListAfter(DateTime date);

        List<BerthStatusModel> GetHistoryStatusList(BerthStatusConditionModel condition);

    }
}
