/*
 * Subclass of CloudAsyncNoticeDaoSqlServer that adds nothing and passes its DbContext to the base.
 */
using System.Data.SqlClient;

namespace ALROREN.Pub.CloudAsyncNotice
{
    public class CloudAsyncNoticeDaoCsSqlServer : CloudAsyncNoticeDaoSqlServer
    {
        public CloudAsyncNoticeDaoCsSqlServer(TordeNia.Common.Data.DbContext db) : base(db) { }
    }
}
