/*
 * Converts DataRows and DataTables into dictionaries or ExpandoObjects, replacing DBNull with null
 * so consumers see ordinary nulls. The table-level methods build one element per row through the
 * row-level ones. For a null table they return an empty list instead of throwing. GetFirstTable
 * gives callers a null-or-table entry point into a DataSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;

namespace TordeNia.Common.Extensions
{
    public static class DataSetExtensions
    {
        /// <summary>
        /// 将行转换为字典
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public static IDictionary<string, object> ToDic(this DataRow row) {
            // Unlike ToDynamic, a null row throws here; the string is passed as the exception's
            // parameter-name argument.
            if (row == null) throw new ArgumentNullException("参数不能为空");
            IDictionary<string, object> dic =new Dictionary<string,object>();
            foreach (DataColumn col in row.Table.Columns)
            {
                dic.Add(col.ColumnName, row[col] == DBNull.Value ? null : row[col]);
            }
            return dic;
        }

        public static ExpandoObject ToDynamic(this DataRow row) {
            if (row == null) return null;
            ExpandoObject obj = new ExpandoObject();
            // Viewing the ExpandoObject through IDictionary lets columns be added by name at run
            // time.
            IDictionary<string,object> dic=obj;
            foreach (DataColumn col in row.Table.Columns)
            {
                dic.Add(col.ColumnName, row[col] == DBNull.Value ? null : row[col]);
            }
            return obj;
        }


        public static IEnumerable<object> ToListDynamic(this DataTable table)
        {
            List<object> list = new List<object>();
            if (table == null || table.Rows == null) return list;
            foreach (DataRow row  in table.Rows)
            {
                // Each element is an ExpandoObject, so callers can read columns as dynamic
                // members.
                list.Add(row.ToDynamic());
            }
            return list;

        }

        public static IEnumerable<object> ToListDic(this DataTable table)
        {
            // The list is typed as dictionaries but returned as IEnumerable<object>, which matches
            // ToListDynamic's signature.
            List<IDictionary<string,object>> list = new List<IDictionary<string,object>>();
            if (table == null || table.Rows == null) return list;
            foreach (DataRow row in table.Rows)
            {
                list.Add(row.ToDic());
            }
            return list;
        }

        /// <summary>
        /// 获取DataSet中的第一个表
        /// </summary>
        /// <param name="ds"></param>
        /// <returns>null 或者第一张表</returns>
        public static DataTable GetFirstTable(this DataSet ds) {
            // Checks each link in turn, so a null DataSet or an empty Tables collection yields
            // null instead of an exception.
            if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0] != null)
                return ds.Tables[0];
            return null;
        }

    }
}
