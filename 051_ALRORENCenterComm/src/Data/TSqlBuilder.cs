// Written for the build: the T-SQL literal helper the shared-service DAOs (ALROREN.Pub) build their given SQL with.
using System;

namespace ALROREN.Center.Comm.Data
{
    public static class TSqlBuilder
    {
        /// <summary>Text for inside a quoted literal: single quotes doubled; null and empty come back unchanged.</summary>
        public static string GetValue4SqlServer(string source)
        {
            if (string.IsNullOrEmpty(source))
            {
                return source;
            }
            return source.Replace("'", "''");
        }

        /// <summary>A whole date literal, quotes included; an empty date (MinValue) gives null.</summary>
        public static string GetValue4SqlServer(DateTime value)
        {
            if (value == DateTime.MinValue)
            {
                return "null";
            }
            return "'" + value.ToString("yyyy-MM-dd HH:mm:ss.fff") + "'";
        }
    }
}
