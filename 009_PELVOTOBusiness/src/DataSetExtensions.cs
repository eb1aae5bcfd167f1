/*
 * Converts ADO.NET data into plain name-to-value shapes: a DataRow becomes a dictionary or an
 * ExpandoObject keyed by column name, with DBNull turned into null. The table methods apply the
 * row conversions to every row, and GetFirstTable picks the first table of a DataSet.
 */
using System.Collections.Generic;
using System.Data;
using System.Dynamic;

namespace PELVOTO.Business
{
    public static class DataSetExtensions
    {
        /// <summary>
        /// Throws on a null row, while ToDynamic returns null for the same input.
        /// </summary>
        public static IDictionary<string, object> ToDic(this DataRow row)
        {
            if(row == null)
                throw new System.ArgumentNullException("参数不能为空");

            IDictionary<string, object> dic = new Dictionary<string, object>();
            foreach(DataColumn col in row.Table.Columns)
            {
                // DBNull becomes null, so callers can test values with ordinary null checks.
                dic.Add(col.ColumnName, (row[col] == System.DBNull.Value  ? null : row[col]));
            }
            return dic;
        }

        public static ExpandoObject ToDynamic(this DataRow row)
        {
            if(row == null)
                return null;

            dynamic v = new ExpandoObject();
            // An ExpandoObject's members are its dictionary entries, so each Add here creates a
            // dynamic property named after the column.
            IDictionary<string, object> dic = v as IDictionary<string, object>;
            foreach(DataColumn col in row.Table.Columns)
            {
                dic.Add(col.ColumnName, (row[col] == System.DBNull.Value  ? null : row[col]));
            }
            return v;
        }

        public static IEnumerable<dynamic> ToListDynamic(this DataTable table)
        {
            List<object> v = new List<object>();
            // A null table gives an empty list rather than null, so callers can always enumerate
            // the result.
            if(table == null || table.Rows == null)return v;

            foreach(DataRow row in table.Rows)
            {
                v.Add(row.ToDynamic());
            }

            return v;
        }

        public static IEnumerable<object> ToListDic(this DataTable table)
        {
            List<IDictionary<string, object>> v = new List<IDictionary<string, object>>();
            if(table == null || table.Rows == null)return v;

            foreach(DataRow row in table.Rows)
            {
                v.Add(row.ToDic());
            }

            return v;
        }

        public static DataTable GetFirstTable(this DataSet ds)
        {
            // Returns null when the set is null or has no tables.
            if(ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0] != null)
                return ds.Tables[0];

            return null;
        }
    }
}
