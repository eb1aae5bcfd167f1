/*
 * Declares three operations on the service contract that take an int record id: setting an upload
 * status, updating the parking spot, and deleting.
 */
using tordenia.os.Pub.Sync.HstParkingSpot;
using tordenia.os.Util;
using log4net;
using System;
using System.Collections.Generic;

namespace tordenia.os.Pub.Sync.HstParkLeave
{
    public partial interface HstParkLeaveService
    {
        /// <summary>
        /// WCF requires each operation name in a contract to be unique, so Name gives this overload
        /// its own published name apart from the C# method name.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "UpdateUploadStatusByIntId")]
        int UpdateUploadStatus(int autoId, int uploadStatus);

        [System.ServiceModel.OperationContract(Name = "UpdateHstParkingSpotByIntId")]
        int UpdateHstParkingSpot(int autoId, HstParkingSpotModel parkingSpot);

        [System.ServiceModel.OperationContract(Name = "DeleteByIntId")]
        int Delete(int autoId);
        
    }
}
