/*
 * WCF contract over dog info and dog delay records. It offers lookups by auto id or hardware
 * serial number, paged lists, insert, update, expired cleanup and delete. It also extends a park's
 * expiry.
 */
using tordenia.os.Util;
using System.ServiceModel;
using System;
namespace tordenia.os.CATone.DogInfo
{
    [ServiceKnownType(typeof(DogInfoModel))]
    [ServiceKnownType(typeof(DogDelayModel))]
    [ServiceContract]
    public interface DogInfoService
    {
        [OperationContract]
        ResResult GetDogInfo(long autoId);
        [OperationContract]
        ResResult GetDogInfoByHardSerialNumber(string hardSerialNumber);


        [OperationContract]
        ResResult GetDogInfoList(DogInfoModel condition,
            DBQueryFormat queryFormat=null);
        [OperationContract]
        ResResult GetDogDelayList(DogDelayModel condition, DBQueryFormat queryFormat=null);

        [OperationContract]
        ResResult AddDogInfo(DogInfoModel model);
        [OperationContract]
        ResResult UpdateDogInfo(DogInfoModel model);
        [OperationContract]
        ResResult DeleteExpireDogInfo();
        /// <summary>
        /// Unlike DogInfoDao.DeleteDogInfo, this also takes an operator id.
        /// </summary>
        [OperationContract]
        ResResult DeleteDogInfo(long autoId,int operId);
        /// <summary>
        /// Takes the same auto id, expiry date and operator id as DogInfoDao.UpdateParkExpiryDate.
        /// </summary>
        [OperationContract]
        ResResult DelayPark(long autoId, DateTime expiryDate,int operId);

    }
}
