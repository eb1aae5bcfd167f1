using tordenia.os.Util;

namespace tordenia.os.Park.Brirafen
{
    /// <summary>
    /// Base of the DAOs that read the customer's own database (the v_tordeniainfo view) rather than the park's:
    /// like PlsDaoBase, its accessor takes the connection string under a prefixed key,
    /// "jgttd.db.connection.string.sqlserver" (or ".mysql" where db.type is MySql).
    /// </summary>
    public class JgttdDaoBase : DaoBase
    {
        private DBAccessor _dbAccessor = null;

        protected override DBAccessor DBAccessor
        {
            get
            {
                if (_dbAccessor == null)
                {
                    if (Config.Get("db.type") == ((int)DataProvider.MySql).ToString())
                        _dbAccessor = new DBAccessorMySql(Config.Get("jgttd.db.connection.string.mysql"));
                    else
                        _dbAccessor = new DBAccessorSqlServer(Config.Get("jgttd.db.connection.string.sqlserver"));
                    _dbAccessor.Open();
                }
                if (_dbAccessor.Closed)
                {
                    _dbAccessor.Open();
                }
                return _dbAccessor;
            }
        }
    }
}
