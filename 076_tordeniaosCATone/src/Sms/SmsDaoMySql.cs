/*
 * Subclass adding no members; all SMS data access comes from SmsDaoSqlServer.
 */
using tordenia.os.Util;

namespace tordenia.os.CATone.Sms
{
    public class SmsDaoMySql : SmsDaoSqlServer
    {
    }
}
