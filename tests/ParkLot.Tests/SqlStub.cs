using System;
using TordeNia.CardSystem.Function;
using Xunit;

namespace ParkLotTests
{
    /// <summary>
    /// Points the ParkLot data access at the SQL Server stand-in that CI starts (SQLSTUB_PORT, with every part's db/*.sql);
    /// each test class gets its own database so the tests do not see each other's rows.
    /// </summary>
    public static class SqlStub
    {
        public static bool Available => !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("SQLSTUB_PORT"));

        public static void Use(string database)
        {
            DbHelperMSSQL.connectionString = "Data Source=127.0.0.1," + Environment.GetEnvironmentVariable("SQLSTUB_PORT")
                + ";Initial Catalog=" + database + ";User ID=sa;Password=x;Connect Timeout=15";
        }
    }

    /// <summary>A fact that runs only when the SQL Server stand-in is there (SQLSTUB_PORT set).</summary>
    public sealed class DbFactAttribute : FactAttribute
    {
        public DbFactAttribute()
        {
            if (!SqlStub.Available) Skip = "SQLSTUB_PORT is not set (the SQL Server stand-in is not running)";
        }
    }
}
