namespace tordenia.os.CATone.Controller
{
    /// <summary>
    /// Inherits all Cat_Controller data access from ControllerDaoSqlServer and adds no members of
    /// its own.
    /// </summary>
    public class ControllerDaoMySql : ControllerDaoSqlServer
    {
    }
}
