/*
 * Inherits all device data access from ShakeDeviceDaoSqlServer and adds no behaviour of its own.
 */
using tordenia.os.Util;
using log4net;

namespace tordenia.os.CATone.Shake
{
    public class ShakeDeviceDaoMySql : ShakeDeviceDaoSqlServer
    {
        public ShakeDeviceDaoMySql() : base()
        {
        }
    }
}
