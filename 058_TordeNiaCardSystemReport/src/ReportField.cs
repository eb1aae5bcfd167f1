/*
 * Describes one report column: its data field name, its display caption, its CLR type, and flags
 * for hiding it and for counting it in the totals row.
 */
using System;

namespace TordeNia.CardSystem.Report
{
    /// <summary>
    /// 报表字段实体类
    /// </summary>
    public class ReportField
    {
        private String _display;

        /// <summary>
        /// 数据字段名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 界面显示名称
        /// </summary>
        public string Display {
            get
            {
                // Until Display is set, it returns Name, so a field named Amount shows as Amount.
                // Setting Display to null brings the fallback back, while an empty string is kept
                // as set.
                if (_display == null)
                    return Name;
                else
                    return _display;
            }
            set
            {
                _display = value;
            }
        }
        /// <summary>
        /// 字段的实际数据类型
        /// </summary>
        public Type DataType { get; set; }
        /// <summary>
        /// 是否隐身
        /// </summary>
        public bool Hidden { get; set; }
        /// <summary>
        /// 总计行，是否需要统计该列
        /// </summary>
        public bool Total { get; set; }
    }
}
