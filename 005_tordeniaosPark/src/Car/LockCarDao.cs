/*
 * WCF contract for checking a car number against cards, setting a car's lock status, listing
 * locked and unlocked cars, and adding lock records.
 */
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;

namespace tordenia.os.Park.Car
{
    [ServiceContract]
    public interface LockCarDao
    {
        [OperationContract]
        DataTable isCarNoOfCard(string CarNo);

        [OperationContract]
        int UpdateLockCarStatus(string CarNo, int Status);  

        [OperationContract]
        List<LockCarModel> GetLockCars();

        [OperationContract]
        List<LockCarModel> GetUnLockCars();

        /// <summary>
        /// Without OperationContract this and UpdateUploadStatus are not exposed to WCF clients.
        /// </summary>
        bool AddLockCar(LockCarModel model);

        bool UpdateUploadStatus(List<long> autoIds,int status);
    }
}
