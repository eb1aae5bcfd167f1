/*
 * Inherits all access-record queries and mappings from AcssInOutDaoSqlServer and declares a
 * LIMIT-style paging template.
 */
using tordenia.os.Util;

namespace tordenia.os.CATone.AcssInOut
{
    public class AcssInOutDaoMySql : AcssInOutDaoSqlServer
    {
        private const string SQL_GET_Page = @"
             SELECT *
              FROM Cat_AcssInOut a {0}
              order by InDate desc limit {1} ,{2}";
    }
}
