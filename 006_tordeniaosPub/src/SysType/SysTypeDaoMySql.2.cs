using tordenia.os.Util;

namespace tordenia.os.Pub.SysType
{
    /// <summary>
    /// Reuses the SQL Server queries unchanged for MySQL.
    /// </summary>
    public partial class SysTypeDaoMySql : SysTypeDaoSqlServer
    {
    }
}
