/*
 * Adds nothing and keeps TimeSectDaoSqlServer's query and row mapping unchanged.
 */
using TordeNia.Common.Data;

namespace ALROREN.Elev.TimeSect
{
    public class TimeSectDaoCsSqlServer : TimeSectDaoSqlServer
    {
        public TimeSectDaoCsSqlServer(DbContext db)
            : base(db)
        {
        }
    }
}
