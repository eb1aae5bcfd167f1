using tordenia.os.Common.Util;

namespace tordenia.os.CATone.Area
{
    public class AdConfigDaoMySql : AdConfigDaoSqlServer
    {
        public AdConfigDaoMySql() : base() { }
    }
}
