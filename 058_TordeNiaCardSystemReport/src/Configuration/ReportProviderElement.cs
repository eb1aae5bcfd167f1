/*
 * Describes one report in configuration: required name and ns attributes, required displayFields
 * and filterFields child collections, and an optional cte text element. Each property reads and
 * writes the base element's value store under its attribute name, so the name in each
 * ConfigurationProperty attribute and the name in its indexer must match.
 */
using System.Configuration;
using TordeNia.Common.Configuration;

namespace TordeNia.CardSystem.Report.Configuration
{
    /// <summary>
    /// 报表元素
    /// </summary>
    public class ReportProviderElement : ConfigurationElement
    {
        #region Public Properties

        [ConfigurationProperty("name", IsRequired = true)]
        public string Name
        {
            get { return (string)this["name"]; }
            set { this["name"] = value; }
        }
        [ConfigurationProperty("ns", IsRequired = true)]
        public string Ns
        {
            get { return (string) this["ns"]; }
            set { this["ns"] = value; }
        }
        /// <summary>
        /// 展示字段
        /// </summary>
        [ConfigurationProperty("displayFields", IsRequired = true)]
        [ConfigurationCollection(typeof(DisplayElement))]
        public CommonElementCollection<DisplayElement> DisplayFields
        {
            // The stored value is cast directly, so it must be a CommonElementCollection of
            // DisplayElement or the getter throws.
            get { return (CommonElementCollection<DisplayElement>)this["displayFields"]; }
            set { this["displayFields"] = value; }
        }
        /// <summary>
        /// 过滤字段
        /// </summary>
        [ConfigurationProperty("filterFields", IsRequired = true)]
        [ConfigurationCollection(typeof(FilterElement))]
        public CommonElementCollection<FilterElement> FilterFields
        {
            get { return (CommonElementCollection<FilterElement>)this["filterFields"]; }
            set { this["filterFields"] = value; }
        }

        /// <summary>
        /// Sql语句
        /// </summary>
        [ConfigurationProperty("cte")]
        public TextElement CTESql
        {
            // This property is read-only, and the as cast gives null instead of throwing when the
            // stored value is not a TextElement.
            get { return this["cte"] as TextElement; }
        }
        #endregion
    }
}
