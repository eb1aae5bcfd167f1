// Query(sql, params object[]) as TorbeVioService calls it; TordeNia.Common's DbContext has no such overload. Binds the values as @p0, @p1, ...
using System;
using System.Collections.Generic;
using System.Dynamic;
using TordeNia.Common.Data;

namespace ALROREN.Monitor.TorbeVio
{
    /// <summary>
    /// Extension methods must sit in a non-generic static class, which is why this class is static.
    /// </summary>
    internal static class DbContextQueryExtensions
    {
        public static IEnumerable<dynamic> Query(this DbContext db, string sql, params object[] args)
        {
            var rows = new List<dynamic>();
            // The command is disposed when the block ends. The connection is neither opened nor
            // closed here, so its state is left to the caller.
            using (var cmd = db.Connection.CreateCommand())
            {
                cmd.CommandText = sql;
                foreach (var arg in args)
                {
                    var p = cmd.CreateParameter();
                    // The name is built from the count before the add, so the first argument gets
                    // index 0. The SQL text must therefore name the placeholders in the order the
                    // arguments are passed.
                    p.ParameterName = "@p" + cmd.Parameters.Count;
                    // A C# null is sent as a database NULL instead of being left as an unset
                    // parameter value.
                    p.Value = arg ?? DBNull.Value;
                    cmd.Parameters.Add(p);
                }
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Each row becomes an ExpandoObject keyed by column name, so callers can
                        // read columns as dynamic members. If two columns share a name, the later
                        // one overwrites the earlier.
                        var row = new ExpandoObject() as IDictionary<string, object>;
                        for (int i = 0; i < reader.FieldCount; i++)
                            row[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                        rows.Add(row);
                    }
                }
            }
            // Every row is buffered before the method returns, so the reader is already closed
            // when the caller starts enumerating.
            return rows;
        }
    }
}
