/*
 * MySQL data access for gate entry and exit events. It inherits the SQL Server DAO and declares a
 * LIMIT offset,count paging query template.
 */
using tordenia.os.Util;
using System.Data.SqlClient;

namespace tordenia.os.CATone.GateInOut
{
    /// <summary>
    /// 道闸进出场事件MySql化实现类
    /// </summary>
    public class GateInOutDaoMySql : GateInOutDaoSqlServer
    {
        private const string SQL_GET_Page=@"
             SELECT *
              FROM Cat_GateInOut a {0}
              order by InDate desc limit {1} ,{2}";
    }
}
