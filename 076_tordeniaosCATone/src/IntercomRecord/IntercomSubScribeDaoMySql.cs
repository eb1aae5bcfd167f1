/*
 * MySQL-named subscribe DAO that adds nothing and inherits all behaviour from
 * IntercomSubscribeDaoSqlServer.
 */
using System.Data.SqlClient;

namespace tordenia.os.CATone.IntercomRecord
{
    public class IntercomSubscribeDaoMySql : IntercomSubscribeDaoSqlServer
    {
    }
}
