using tordenia.os.Util;

namespace tordenia.os.CATone.Controller
{
    /// <summary>
    /// Inherits all SQL from the SQL Server class, so the statements must also run as written on
    /// MySQL.
    /// </summary>
    public class ControllerDaoMySql : ControllerDaoSqlServer
    {
    }
}
