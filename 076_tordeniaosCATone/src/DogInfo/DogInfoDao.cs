/*
 * Data access for dog info records keyed by auto id or hardware serial number. It includes
 * expired-record cleanup and updating a park expiry date.
 */
using System.Data.SqlClient;
using tordenia.os.Util;

namespace tordenia.os.CATone.DogInfo
{
    public interface DogInfoDao
    {
        bool ExistsDogInfo(string hardSerialNumber);
        /// <summary>
        /// Existence check that takes an auto id together with the serial number.
        /// </summary>
        bool ExistsDogInfo(long autoId,string hardSerialNumber);
        DogInfoModel GetDogInfo(long autoId);
        DogInfoModel GetDogInfo(string hardSerialNumber);
        DBQueryResult<DogInfoModel> GetDogInfoList( DogInfoModel condition,
            DBQueryFormat queryFormat=null);
        int AddDogInfo(DogInfoModel model);
        int UpdateDogInfo(DogInfoModel model);
        int DeleteExpireDogInfo();
        int DeleteDogInfo(long autoId);
        /// <summary>
        /// Stores the new expiry date together with the operating user id.
        /// </summary>
        int UpdateParkExpiryDate(long autoId, System.DateTime expiryDate,int operId);
    }
}
