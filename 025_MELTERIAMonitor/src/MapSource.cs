/*
 * Holds a pair of string dictionaries, Source and Target, that are loaded from two-column SQL
 * queries, passed in as given, or produced by delegates. Query turns the first column of each row
 * into the key and the second into the value.
 */
using TordeNia.CardSystem.Function;

namespace MELTERIA.Monitor
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Data;
    using MELTERIA.Unity;

    /// <summary>
    /// 映射源头,SQL语句的第一列行,第二列是值
    /// </summary>
    public class MapSource : IMapSource
    {
        private IDictionary<string, string> _source;
        private IDictionary<string, string> _target;

        public IDictionary<string, string> Source
        {
            get { return _source; }
        }
        public IDictionary<string, string> Target
        {
            get { return _target; }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sourceSql"></param>
        /// <param name="targetSql"></param>
        public MapSource(string sourceSql, string targetSql)
        {
            _source = Query(sourceSql);
            _target = Query(targetSql);
        }
        public MapSource(IDictionary<string, string> source, string targetSql)
        {
            _source = source;
            _target = Query(targetSql);           
        }
        public MapSource(Func<IDictionary<string, string>> sourceDelegate, Func<IDictionary<string, string>> targetDelegate)
        {
            // Each delegate is invoked once, here, during construction.
            _source = sourceDelegate.Invoke();
            _target = targetDelegate.Invoke();
        }
        /// <summary>
        /// Throws when the result does not have exactly two columns; a missing or empty result
        /// gives an empty dictionary.
        /// </summary>
        protected Dictionary<string, string> Query(string sql)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            DataSet ds = DbHelperMSSQL.Query(sql);
            if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows != null)
            {
                if (ds.Tables[0].Columns.Count != 2)
                {
                    throw new Exception("必须是两个列");
                }
                foreach (DataRow r in ds.Tables[0].Rows)
                {
                    // On duplicate keys the first row wins: rows (A, 1) and (A, 2) give A mapped
                    // to 1.
                    if (!result.ContainsKey(r[0].ToString()))
                        result.Add(r[0].ToString(), r[1].ToString());
                }
            }
            return result;
        }
    }
}
