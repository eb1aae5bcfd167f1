/*
 * WCF contract that lists a user's intercom admin rights and updates them from an array of area
 * ids, recording the updating user.
 */
using tordenia.os.Common;
using tordenia.os.Util;
using System.ServiceModel;

namespace tordenia.os.CATone.IntercomAdminRight
{
    [ServiceContract]
    [ServiceKnownType(typeof(IntercomAdminRightModel))]
    public interface IntercomAdminRightService
    {
        [OperationContract]
        ResResult GetIntercomAdminRightList(int userId);
        [OperationContract]
        ResResult UpdateIntercomAdminRight(int userId, int[] areaIDs,int updateUserID);
    }
}
