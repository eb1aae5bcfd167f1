/*
 * Exposes the same grant existence check as a single WCF operation.
 */
using tordenia.os.Util;
using System.Data.SqlClient;
using System.ServiceModel;

namespace tordenia.os.Park.Grant
{
    [ServiceContract]
    public interface GrantService
    {
        [OperationContract]
        bool ExistGrant(int grantId);
    }

}
