/*
 * Declares a WCF contract for summary statistics: new app users and new parking payments per area
 * set, yesterday's logins, and adding or marking viewed typed entries per area. Each operation
 * returns a ResResult.
 */
using System;
using System.ServiceModel;

using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.TotalInfo
{
    [ServiceContract]
    public interface TotalInfoService
    {      
        [OperationContract]
        ResResult GetNewAppUserCount(int[] areaIds);

        [OperationContract]
        ResResult GetNewParkPayCount(int[] areaIds); 
      
        [OperationContract]
        ResResult GetYestodayLoginCount();

        [OperationContract]
        ResResult AddTotalInfo(int areaId, TotalInfoType infoType, DateTime occurDate);

        /// <summary>
        /// Takes an area array, so several areas are marked in one call.
        /// </summary>
        [OperationContract]
        ResResult MarkViewedTotalInfo(int[] areaIds, TotalInfoType infoType);

    }
}
