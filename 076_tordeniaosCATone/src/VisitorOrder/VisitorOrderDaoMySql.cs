/*
 * Adds nothing, so all behaviour comes from VisitorOrderDaoSqlServer.
 */
namespace tordenia.os.CATone.VisitorOrder
{
    public class VisitorOrderDaoMySql : VisitorOrderDaoSqlServer
    {
    }
}
