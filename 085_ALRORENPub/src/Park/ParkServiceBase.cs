// Written for the build: what the park services share: the context they run on and parameterised SQL over it.
using System;
using System.Data;
using System.Data.Common;
using TordeNia.Common.Data;

namespace ALROREN.Park
{
    public abstract class ParkServiceBase
    {
        protected DbContext Db { get; private set; }

        protected ParkServiceBase(DbContext db)
        {
            Db = db;
        }

        private DbCommand Command(string sql, object[] values)
        {
            var cmd = Db.Connection.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
            {
                var p = cmd.CreateParameter();
                p.ParameterName = "@p" + i;
                p.Value = values[i] ?? DBNull.Value;
                cmd.Parameters.Add(p);
            }
            return cmd;
        }

        /// <summary>Runs a query whose values are @p0, @p1 ... in order.</summary>
        protected DataTable Query(string sql, params object[] values)
        {
            using (var cmd = Command(sql, values))
            using (var reader = cmd.ExecuteReader())
            {
                var table = new DataTable();
                table.Load(reader);
                return table;
            }
        }

        protected int Execute(string sql, params object[] values)
        {
            using (var cmd = Command(sql, values))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        protected static T Get<T>(DataRow row, string column)
        {
            if (!row.Table.Columns.Contains(column) || row[column] == DBNull.Value)
                return default(T);
            var t = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)Convert.ChangeType(row[column], t);
        }

        /// <summary>Start of the day lastDays days before today (0 = today).</summary>
        protected static DateTime SinceDays(int lastDays)
        {
            return DateTime.Today.AddDays(-lastDays);
        }
    }
}
