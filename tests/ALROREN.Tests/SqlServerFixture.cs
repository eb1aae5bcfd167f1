using System;
using TordeNia.CardSystem.Function;
using Tests.Shared;
using Xunit;

namespace ALROREN.Tests
{
    /// <summary>
    /// The SQL Server stand-in with the access-management and elevator schemas (004_ALRORENAMDAL/db, 043_ALRORENACDAL/db,
    /// Pageation of 060), the report filter table (008) and the system settings (085); DbHelperMSSQL points at it.
    /// </summary>
    public sealed class SqlServerFixture : IDisposable
    {
        readonly SqlServerStandIn server;
        public string ConnectionString => server.ConnectionString;

        public SqlServerFixture()
        {
            // The DAL factories read their appSettings key once. Under Mono the first use of HttpRuntime.Cache
            // (DataCache) switches the process to the web configuration, whose appSettings are empty, so both
            // factories read their setting before any of them caches.
            // The access-management sites' settings (the client program's config, which these tests run under, has none):
            // the DAL assemblies the factories load.
            AppSettings.Set("CA.AM.DAL", "ALROREN.AM.DAL");
            AppSettings.Set("CA.AC.DAL", "ALROREN.AC.DAL");
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ALROREN.AM.Factory.DataAccess).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ALROREN.AC.Factory.DataAccess).TypeHandle);
            server = new SqlServerStandIn("Alroren",
                "060_TordeNiaCardSystemFunction/db/Pageation.sql",
                "004_ALRORENAMDAL/db/ALROREN_AM.sql",
                "043_ALRORENACDAL/db/ALROREN_AC.sql",
                "008_ALRORENReportWebUIReport/db/Pub_ReportFilter.sql",
                "085_ALRORENPub/db/Pub.sql",
                // the card swipes (Acss_InData) the access monitor records and the card DAL reads
                "107_ALRORENAMMonitor/db/ALROREN_AM_Monitor.sql");
            DbHelperMSSQL.connectionString = ConnectionString;
        }

        public void Dispose() => server.Dispose();
    }

    // run after the other tests: the first cache use here swaps the process to the web configuration, and the centre jobs
    // read their "c" section and appSettings on every call
    [CollectionDefinition("SqlServer", DisableParallelization = true)]
    public class SqlServerCollection : ICollectionFixture<SqlServerFixture> { }
}
