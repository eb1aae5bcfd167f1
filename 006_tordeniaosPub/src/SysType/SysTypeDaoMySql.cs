using tordenia.os.Util;

namespace tordenia.os.Pub.SysType
{
    /// <summary>
    /// Takes every query from the SqlServer version unchanged and adds nothing of its own.
    /// Reuses the SQL Server queries unchanged for MySQL.
    /// </summary>
    public class SysTypeDaoMySql : SysTypeDaoSqlServer
    {
    }
}
