// TordeNia.ParkLotSystem.DAL.DbHelperSQL: the name this DAL (and 052/053) gives to 060's DbHelperMSSQL; adds the three helpers only these callers use.
using System;
using System.Data.SqlClient;
using TordeNia.CardSystem.Function;

namespace TordeNia.ParkLotSystem.DAL
{
    public abstract class DbHelperSQL : DbHelperMSSQL
    {
        /// <summary>Runs the statement(s) and hands back the identity the last insert made (0 when none).</summary>
        public static int ExecuteSqlWithIndentity(string SQLString, params SqlParameter[] cmdParms)
        {
            object newId = GetSingle(SQLString + ";select @@IDENTITY", cmdParms);
            int id;
            return newId != null && int.TryParse(newId.ToString(), out id) ? id : 0;
        }

        /// <summary>A value written as a T-SQL literal: numbers as they are, anything else quoted with its quotes doubled.</summary>
        public static string GetFieldValueSql(object value)
        {
            if (value == null || value is DBNull) return "null";
            if (value is int || value is long || value is short || value is byte || value is decimal || value is double || value is float)
                return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            if (value is bool) return (bool)value ? "1" : "0";
            if (value is DateTime) return "'" + ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss") + "'";
            return "'" + value.ToString().Replace("'", "''") + "'";
        }

        /// <summary>A quoted '%value%' pattern for like, with quotes doubled and like wildcards taken literally.</summary>
        public static string GetFieldValueLikeSql(string value)
        {
            string v = (value ?? "").Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]");
            return "'%" + v + "%'";
        }
    }
}
