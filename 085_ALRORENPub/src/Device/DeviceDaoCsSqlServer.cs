/*
 * Adds nothing to DeviceDaoSqlServer; the constructor hands its DbContext to the base class.
 */
using System.Data.SqlClient;

namespace ALROREN.Pub.Device
{
    public class DeviceDaoCsSqlServer : DeviceDaoSqlServer
    {
        public DeviceDaoCsSqlServer(TordeNia.Common.Data.DbContext db) : base(db) { }
    }
}
