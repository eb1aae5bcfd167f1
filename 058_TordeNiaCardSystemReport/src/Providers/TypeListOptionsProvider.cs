/*
 * Reads option pairs (itemid, itemvalue) from sys_typelist for one type name with langid 1. It
 * translates each display text when Translate is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using TordeNia.Common;

namespace TordeNia.CardSystem.Report.Providers
{
    /// <summary>
    /// 从数据字典表获取可选项
    /// </summary>
	public class TypeListOptionsProvider : OptionsProviderBase
    {
        private string _typeName;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="typeName">数据字典主项名称</param>
        public TypeListOptionsProvider (string typeName) {
            _typeName = typeName;
        }

		#region IConfigOptionsProvider Members

        /// <summary>
        /// 获取可选项
        /// </summary>
		public override IEnumerable<KeyValue<string, string>> Options
		{
			// The query runs lazily each time Options is enumerated; nothing is cached between
			// enumerations.
			get
			{
                string sql = "select itemid,itemvalue from sys_typelist where langid=1 and systype='{0}'";
                // Quotes in the name are doubled for the SQL literal; a null name formats as
                // empty, giving systype=''.
                sql = string.Format(sql, _typeName == null ? null : _typeName.Replace("'", "''"));
                DataTable dt = DataProvider.Query(sql);
                foreach (DataRow dr in dt.Rows)
                {
                    string value = dr["itemvalue"].ToString();
                    if (Translate != null)
                    {
                        value = Translate.T(value);
                    }
                    // itemid becomes the key and the possibly translated itemvalue becomes the
                    // value.
                    yield return new KeyValue<string, string>(dr["itemid"].ToString(), value);
                }
			}
		}

		#endregion
	}
}
