/*
 * Service-side mirror of PCSetDao with the same two reads.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Pub.PCSet
{
    [ServiceContract]
    public interface PCSetService
    {
        /// <summary>
        /// Neither member carries [OperationContract], so neither is a WCF operation.
        /// </summary>
        PCSetModel GetPCSet(string pcNo);

        List<PCSetModel> GetUnupdatedStatusPCSet(DateTime lastDate);
    }
}
