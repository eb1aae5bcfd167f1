/*
 * Hides the base CreateTollInfo so that this class always runs MYSQL_CREATE.
 */
using tordenia.os.Util;

namespace tordenia.os.CATone.TollInfo
{
    public partial class TollInfoDaoMySql : TollInfoDaoSqlServer
    {
        public new bool CreateTollInfo()
        {
            return (DBAccessor.ExecuteNonQuery(MYSQL_CREATE) != 0);
        }
    }
}
