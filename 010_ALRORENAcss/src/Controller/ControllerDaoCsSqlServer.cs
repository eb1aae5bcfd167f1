/*
 * SQL Server controller data access that adds nothing to ControllerDaoSqlServer and only passes
 * the context to it.
 */
namespace ALROREN.Acss.Controller
{
    using TordeNia.Common.Data;

    public class ControllerDaoCsSqlServer : ControllerDaoSqlServer
    {
        public ControllerDaoCsSqlServer(DbContext db)
            : base(db)
        {
        }
    }
}
