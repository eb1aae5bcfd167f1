/*
 * Turns a DataTable into plain row dictionaries and column descriptors that a serializer can emit
 * as they are. ToList walks rows and then columns, passing each non-null DateTime cell through a
 * caller-supplied converter. GetColumnsMeta lazily yields one anonymous descriptor per visible
 * column, so a client can match each column to its key in the row dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace TordeNia.Common.Data
{
    public static class DataTableExtensions
    {

        public static List<object> ToList(this DataTable table, Func<DateTime, string> ConvertDateTime)
        {
            List<object> list = new List<object>();
            // A null converter falls back to date-only text, so the time part is dropped from
            // every DateTime cell.
            if (ConvertDateTime == null) ConvertDateTime = i => i.ToString("yyyy-MM-dd");
            Dictionary<string, object> dic;
             foreach (DataRow row in table.Rows)
             {
                 dic = new Dictionary<string, object>();
                 foreach (DataColumn column in table.Columns)
                 {
                     // The test uses the type name, so a DBNull cell in a DateTime column is
                     // stored as DBNull instead of failing the cast.
                     if (column.DataType.Name == "DateTime" && row[column]!=null && row[column]!=DBNull.Value)
                     {
                         dic.Add(column.ColumnName, ConvertDateTime((DateTime)row[column]));
                     }
                     else
                         dic.Add(column.ColumnName, row[column]);
                 }
                 list.Add(dic);
             }
            return list;
        }

        /// <summary>
        /// 获取列的元数据
        /// </summary>
        /// <param name="MapColumnName">可以控制实际列名转换成expando中的名字.默认不转化</param>
        /// <param name="CanShow">true表示显示</param>
        /// <returns></returns>
        public static IEnumerable<object> GetColumnsMeta(this DataTable table, Func<string,string> MapColumnName, Func<string, bool> CanShow)
        {
            
            // By default the column name is used as the property name, and every column is shown.
            if (MapColumnName == null) MapColumnName = i => i;
            if (CanShow == null) CanShow = i => true;
            foreach (DataColumn col in table.Columns)
            {
                if (!CanShow(col.ColumnName)) continue;
                // This is an iterator, so the delegates run only as the result is enumerated, not
                // when the method is called.
                yield return new
                {
                    name = col.ColumnName,
                    property = MapColumnName(col.ColumnName),
                    type = col.DataType.Name
                };
            }
        }
    }
}
