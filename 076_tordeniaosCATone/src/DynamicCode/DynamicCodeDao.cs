/*
 * Data access for dynamic codes, keyed by the code string itself: lookup, paged list, insert,
 * expired cleanup and single delete.
 */
using System.Data.SqlClient;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.DynamicCode
{
    public interface DynamicCodeDao
    {
        DynamicCodeModel GetDynamicCode(string dynamicCode);
        DBQueryResult<DynamicCodeModel> GetDynamicCodeList(DynamicCodeModel condition,
            DBQueryFormat queryFormat = null);
        int AddDynamicCode(DynamicCodeModel model);
        int DeleteExpireDynamicCode();
        int DeleteDynamicCode(string dynamicCode);
    }
}
