/*
 * Adds nothing and keeps GrantDaoSqlServer's query and row mapping unchanged.
 */
using TordeNia.Common.Data;

namespace ALROREN.Elev.Grant
{
    public class GrantDaoCsSqlServer : GrantDaoSqlServer
    {
        public GrantDaoCsSqlServer(DbContext db)
            : base(db)
        {
        }
    }
}
