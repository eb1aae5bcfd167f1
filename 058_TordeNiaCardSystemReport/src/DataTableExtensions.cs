/*
 * Turns a DataTable into forms that JSON serializers write directly. ToList turns each row into a
 * column-name-to-value dictionary and formats DateTime cells through a caller function, with
 * yyyy-MM-dd as the default. GetColumnsMeta lazily yields name, display and type objects for the
 * columns, filtered and renamed through optional callbacks.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace TordeNia.CardSystem.Report
{
    /// <summary>
    /// 扩展DataTable的序列化方法
    /// </summary>
    public static class DataTableExtensions
    {
        /// <summary>
        /// 转换DataTable为列表，使的微软提供的各种Json转换器能正确识别，默认日期格式使用yyyy-MM-dd
        /// </summary>
        public static List<object> ToList(this DataTable table, Func<DateTime, string> ConvertDateTime)
        {
            List<object> list = new List<object>();
            if (ConvertDateTime == null)
                ConvertDateTime = i => i.ToString("yyyy-MM-dd");

            Dictionary<string, object> dic;
            foreach (DataRow row in table.Rows)
            {
                // Each row gets a new dictionary keyed by column name, so the list holds one
                // dictionary per row.
                dic = new Dictionary<string, object>();
                foreach (DataColumn col in table.Columns)
                {
                    // The type is matched by its short name. DBNull cells skip the formatter and
                    // are stored as DBNull.Value in the else branch.
                    if (col.DataType.Name == "DateTime" && row[col] != null && row[col] != DBNull.Value)
                    {
                        dic.Add(col.ColumnName, ConvertDateTime((DateTime)row[col]));
                    }
                    else
                        dic.Add(col.ColumnName, row[col]);
                }
                list.Add(dic);
            }
            return list;
        }
        /// <summary>
        /// 列的源数据类型需要使用<c>T.GetType().Assembly.GetType(string)</c>
        /// </summary>
        public static IEnumerable<object> GetColumnsMeta(this DataTable table, Func<string, string> MapColumnName, Func<string, bool> CanShow)
        {
            // A null callback falls back to identity naming and to showing every column.
            if (MapColumnName == null)
                MapColumnName = i => i;
            if (CanShow == null)
                CanShow = i => true;
            // This is an iterator, so nothing runs until the result is enumerated, and it then
            // reflects the table's columns at that moment.
            foreach (DataColumn col in table.Columns)
            {
                if (!CanShow(col.ColumnName))
                    continue;

                // type is the CLR short name, for example Int32 or String.
                yield return new
                {
                    name = col.ColumnName,
                    display = MapColumnName(col.ColumnName),
                    type = col.DataType.Name
                };
            }
        }

    }
}
