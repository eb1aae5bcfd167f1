// Shared row mapping, plain insert/update and paging for the DAL classes this part lacked (PLS_AreaInfo, PLS_NodeInfo, ...); written for this build.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace TordeNia.ParkLotSystem.DAL
{
    /// <summary>
    /// Builds both the SQL and the object mapping from an entity's public properties by name. A
    /// property counts as a column only if Props selects it and its name matches a column in any
    /// letter case.
    /// </summary>
    internal static class DalRows
    {
        static bool Simple(Type t)
        {
            // Nullable types are unwrapped first, so int? and DateTime? pass like int and
            // DateTime. Classes and collections other than string and byte[] are left out and
            // never become columns.
            t = Nullable.GetUnderlyingType(t) ?? t;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(DateTime) || t == typeof(decimal) || t == typeof(byte[]);
        }

        static PropertyInfo[] Props(Type t)
        {
            // Read-only, write-only and indexer properties are dropped. This same list drives Map,
            // Insert and Update.
            return t.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.CanWrite && Simple(p.PropertyType) && p.GetIndexParameters().Length == 0).ToArray();
        }

        /// <summary>Fills a new T from the row's columns of the same names (case ignored); DBNull columns stay default.</summary>
        public static T Map<T>(DataRow row) where T : new()
        {
            T m = new T();
            foreach (PropertyInfo p in Props(typeof(T)))
            {
                // Columns the query did not return are skipped, so a narrow select leaves the
                // other properties at their defaults.
                if (!row.Table.Columns.Contains(p.Name) || row[p.Name] is DBNull) continue;
                Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                object v = row[p.Name];
                // A value already of the property's type is set as is; otherwise it is converted.
                // For example, a bigint column holding 7 becomes 7 in an int property, while a
                // value too big for int throws OverflowException.
                p.SetValue(m, t.IsInstanceOfType(v) ? v : Convert.ChangeType(v, t), null);
            }
            return m;
        }

        public static IList<T> List<T>(string sql, params SqlParameter[] parameters) where T : new()
        {
            DataSet ds = DbHelperSQL.Query(sql, parameters);
            // Only the first result table is mapped.
            return ds.Tables[0].Rows.Cast<DataRow>().Select(Map<T>).ToList();
        }

        public static T First<T>(string sql, params SqlParameter[] parameters) where T : class, new()
        {
            // Maps every returned row before taking the first; null when there are none.
            return List<T>(sql, parameters).FirstOrDefault();
        }

        static SqlParameter Param(PropertyInfo p, object model)
        {
            // A null property is sent as DBNull, so Insert and Update write SQL NULL for it.
            return new SqlParameter("@" + p.Name, p.GetValue(model, null) ?? DBNull.Value);
        }

        /// <summary>Inserts the model's simple properties (all but skip) into table; hands back the new identity (0 for none).</summary>
        public static int Insert(string table, object model, params string[] skip)
        {
            // skip is matched ignoring case, so passing "AutoID" keeps an identity column out of
            // the insert list.
            PropertyInfo[] ps = Props(model.GetType()).Where(p => !skip.Contains(p.Name, StringComparer.OrdinalIgnoreCase)).ToArray();
            string sql = "insert into " + table + "(" + string.Join(",", ps.Select(p => "[" + p.Name + "]")) + ") values (" + string.Join(",", ps.Select(p => "@" + p.Name)) + ")";
            return DbHelperSQL.ExecuteSqlWithIndentity(sql, ps.Select(p => Param(p, model)).ToArray());
        }

        /// <summary>Updates the row whose key column equals the model's key property with its other simple properties (all but skip).</summary>
        public static bool Update(string table, object model, string key, params string[] skip)
        {
            PropertyInfo[] all = Props(model.GetType());
            // Every simple property except the key and the skipped ones is written. A property
            // left unset on the model therefore overwrites its column with its default or NULL.
            PropertyInfo[] ps = all.Where(p => !p.Name.Equals(key, StringComparison.OrdinalIgnoreCase) && !skip.Contains(p.Name, StringComparer.OrdinalIgnoreCase)).ToArray();
            // Throws InvalidOperationException when the model has no property named key.
            PropertyInfo k = all.First(p => p.Name.Equals(key, StringComparison.OrdinalIgnoreCase));
            string sql = "update " + table + " set " + string.Join(",", ps.Select(p => "[" + p.Name + "]=@" + p.Name)) + " where [" + key + "]=@" + k.Name;
            // The key parameter goes last but binds by name. True only when at least one row
            // changed.
            return DbHelperSQL.ExecuteSql(sql, ps.Concat(new[] { k }).Select(p => Param(p, model)).ToArray()) > 0;
        }

        /// <summary>One page of table through the Pageation procedure, as the sibling classes page; Where may come with or without its "where".</summary>
        public static IList<T> Page<T>(string table, string key, int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount) where T : new()
        {
            string w = (Where ?? "").Trim();
            // An empty condition becomes an always-true clause. For example, "AreaNo='A1'" becomes
            // " where AreaNo='A1'", while text already starting with "where" is kept.
            if (w.Length == 0) w = " where 1=1 ";
            else if (!w.StartsWith("where", StringComparison.OrdinalIgnoreCase)) w = " where " + w;
            SqlParameter[] parameters = {
                    new SqlParameter("@PageSize", SqlDbType.Int,4),
                    new SqlParameter("@PageIndex", SqlDbType.Int,4),
                    new SqlParameter("@Condition", SqlDbType.VarChar,8000),
                    new SqlParameter("@TheTable", SqlDbType.VarChar,8000),
                    new SqlParameter("@SelectField", SqlDbType.VarChar,8000),
                    new SqlParameter("@OrderBy", SqlDbType.VarChar,8000),
                    new SqlParameter("@TableID", SqlDbType.VarChar,8000)};
            parameters[0].Value = PageSize;
            parameters[1].Value = PageIndex;
            parameters[2].Value = " " + w + " ";
            parameters[3].Value = table;
            // All columns are always selected, and the key fills @TableID.
            parameters[4].Value = "*";
            parameters[5].Value = OrderBy ?? "";
            parameters[6].Value = key;
            DataSet ds = DbHelperSQL.RunProcedure("Pageation", parameters, "ds");
            // The first cell of the second table is the total match count, so the procedure must
            // return both tables.
            RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0]);
            return ds.Tables[0].Rows.Cast<DataRow>().Select(Map<T>).ToList();
        }

        public static SqlParameter P(string name, object value)
        {
            return new SqlParameter(name, value ?? DBNull.Value);
        }
    }
}
