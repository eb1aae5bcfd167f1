/*
 * Inherits all behaviour of SysInfoSetDaoSqlServer, adding and overriding nothing.
 */
using tordenia.os.Util;

namespace tordenia.os.Pub.SysInfoSet
{
    public class SysInfoSetDaoMySql : SysInfoSetDaoSqlServer
    {
    }
}
