/*
 * Inherits all of BerthMapDaoSqlServer unchanged; the constructor only calls the base.
 */
namespace tordenia.os.CATone.Berth
{
    public class BerthMapDaoMySql : BerthMapDaoSqlServer
    {
        public BerthMapDaoMySql() : base() { }
    }
}
