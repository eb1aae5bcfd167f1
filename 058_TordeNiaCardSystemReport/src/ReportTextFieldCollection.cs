/*
 * Holds a report's named text fragments in a string dictionary. Title, SubTitle, Header and Footer
 * are fixed keys read and written through the indexer.
 */
using System.Collections.Generic;

namespace TordeNia.CardSystem.Report
{
    /// <summary>
    /// 文本片段集合
    /// </summary>
    public class ReportTextFieldCollection
    {
        private readonly Dictionary<string, string> _internal =
            new Dictionary<string, string>();

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get { return this["Title"]; } set { this["Title"] = value; } }
        /// <summary>
        /// 副标题
        /// </summary>
        public string SubTitle { get { return this["SubTitle"]; } set { this["SubTitle"] = value; } }
        /// <summary>
        /// 表头
        /// </summary>
        public string Header { get { return this["Header"]; } set { this["Header"] = value; } }
        /// <summary>
        /// 页脚
        /// </summary>
        public string Footer { get { return this["Footer"]; } set { this["Footer"] = value; } }
        /// <summary>
        /// 获取或设置其他片段
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        public string this[string field]
        {
            get
            {
                // A key that was never set reads as an empty string rather than null or an
                // exception.
                if (!_internal.ContainsKey(field)) return string.Empty;
                return _internal[field];
            }
            // Setting an existing key replaces its value.
            set { _internal[field] = value; }
        }
    }
}
