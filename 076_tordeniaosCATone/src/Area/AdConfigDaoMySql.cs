
/*
 * Inherits all of AdConfigDaoSqlServer unchanged; the constructor only calls the base.
 */
namespace tordenia.os.CATone.Area
{
    public class AdConfigDaoMySql : AdConfigDaoSqlServer
    {
        public AdConfigDaoMySql() : base() { }
    }
}
