/*
 * Subclass adding no members; every dynamic-code query comes from DynamicCodeDaoSqlServer.
 */
using tordenia.os.Util;
namespace tordenia.os.CATone.DynamicCode
{
    public class DynamicCodeDaoMySql : DynamicCodeDaoSqlServer
    {
    }
}
