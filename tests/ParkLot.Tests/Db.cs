/*
 * Gives the ParkLot tests one database for the test run, under a name with a random suffix. Exec
 * and Scalar go through Use before each query, so that the database is chosen once, on the first
 * call. Then they pass the values as @p0, @p1 and so on to DbHelperMSSQL.
 */
using System;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;

namespace ParkLotTests
{
    /// <summary>One database per test run on the SQL Server stand-in; rows the tests seed and read back.</summary>
    public static class Db
    {
        /// <summary>
        /// The 8 hex digits from a new Guid make the name different on each run of the test
        /// process.
        /// </summary>
        static readonly string Name = "ParkLot" + Guid.NewGuid().ToString("N").Substring(0, 8);
        static bool used;

        public static void Use()
        {
            // The used flag makes every call after the first return at once, so SqlStub.Use runs
            // once per process.
            if (used) return;
            SqlStub.Use(Name);
            used = true;
        }

        public static void Exec(string sql, params object[] values)
        {
            Use();
            var ps = new SqlParameter[values.Length];
            // Values map by position to @p0, @p1, and so on; a null becomes DBNull.Value so it is
            // stored as SQL NULL.
            for (int i = 0; i < values.Length; i++) ps[i] = new SqlParameter("@p" + i, values[i] ?? DBNull.Value);
            DbHelperMSSQL.ExecuteSql(sql, ps);
        }

        public static object Scalar(string sql, params object[] values)
        {
            Use();
            var ps = new SqlParameter[values.Length];
            for (int i = 0; i < values.Length; i++) ps[i] = new SqlParameter("@p" + i, values[i] ?? DBNull.Value);
            // Returns whatever GetSingle gives for the first column of the first row; the callers
            // convert it themselves.
            return DbHelperMSSQL.GetSingle(sql, ps);
        }
    }
}
