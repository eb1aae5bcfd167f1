/*
 * Reuses the SQL Server token data access for MySQL without adding any members of its own.
 */
using tordenia.os.Util;

namespace tordenia.os.CATone.Token
{
    public class TokenDaoMySql : TokenDaoSqlServer
    {
    }
}
