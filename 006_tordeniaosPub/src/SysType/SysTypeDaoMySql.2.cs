using tordenia.os.Util;

namespace tordenia.os.Pub.SysType
{
    /// <summary>
    /// Reuses the SQL Server queries unchanged for MySQL.
    /// </summary>
    public class SysTypeDaoMySql : SysTypeDaoSqlServer
    {
    }
}
