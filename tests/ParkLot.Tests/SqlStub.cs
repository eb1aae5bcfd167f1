using System;
using TordeNia.CardSystem.Function;
using Tests.Shared;
using Xunit;

namespace ParkLotTests
{
    /// <summary>
    /// Points the ParkLot data access at the SQL Server stand-in: the one CI starts (SQLSTUB_PORT, with every part's db/*.sql),
    /// whose ParkLotSystem database the ParkLotSystem scripts load into, else one started here with 016's schema and Pageation
    /// of 060 (it stops when the test run ends; each run gets its own database).
    /// </summary>
    public static class SqlStub
    {
        static SqlServerStandIn own;

        public static void Use(string database)
        {
            string port = Environment.GetEnvironmentVariable("SQLSTUB_PORT");
            if (string.IsNullOrEmpty(port))
            {
                if (own == null) own = new SqlServerStandIn(database, "060_TordeNiaCardSystemFunction/db/Pageation.sql", "016_TordeNiaParkLotSystemDAL/db");
                DbHelperMSSQL.connectionString = own.ConnectionString;
                return;
            }
            DbHelperMSSQL.connectionString = "Data Source=127.0.0.1," + port
                + ";Initial Catalog=ParkLotSystem;User ID=sa;Password=x;Connect Timeout=15";
        }
    }

    /// <summary>A fact on the SQL Server stand-in.</summary>
    public sealed class DbFactAttribute : FactAttribute
    {
    }
}
