/*
 * Inherits every query and update of IntercomRecordDaoSqlServer without overriding any of them.
 */
namespace tordenia.os.CATone.IntercomRecord
{
    public class IntercomRecordDaoMySql : IntercomRecordDaoSqlServer
    {
    }
}
