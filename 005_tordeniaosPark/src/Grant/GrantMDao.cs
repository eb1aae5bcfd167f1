/*
 * Checks whether a grant with the given ID exists.
 */
using tordenia.os.Util;
using System.Data.SqlClient;

namespace tordenia.os.Park.Grant
{
    public interface GrantMDao
    {
        bool ExistGrant(int grantId);
    }

}
