/*
 * Data access for dog delay records: paged query, insert and delete by dog id.
 */
using System.Data.SqlClient;
using tordenia.os.Util;
namespace tordenia.os.CATone.DogInfo
{
    public interface DogDelayDao
    {
        DBQueryResult<DogDelayModel> GetDogDelayList(DogDelayModel condition, DBQueryFormat queryFormat = null);
        int AddDogDelay(DogDelayModel model);
        int DeleteDogDelay(long dogId);
    }
}
