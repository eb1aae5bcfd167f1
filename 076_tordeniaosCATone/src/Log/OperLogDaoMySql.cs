/*
 * Inherits all operation-log data access from OperLogDaoSqlServer and adds no behaviour of its
 * own.
 */
using tordenia.os.Util;

using log4net;

namespace tordenia.os.CATone.Log
{
    public class OperLogDaoMySql : OperLogDaoSqlServer
    {
        public OperLogDaoMySql()
            : base()
        {
        }
    }
}
