/*
 * Defines one configuration element with three string attributes (name, mapName and type), each
 * read and written through the ConfigurationElement indexer under its attribute name. The
 * configuration system rejects the element if name or mapName is absent, and an absent type reads
 * back as "Data".
 */
using System;
using System.Configuration;
using System.ComponentModel;

namespace ALROREN.Center.Configurations
{
    /// <summary>
    /// FieldMap
    /// </summary>
    public class FieldMapElement : ConfigurationElement
    {
        /// <summary>
        /// 字段默认名称
        /// </summary>
        [ConfigurationProperty("name", IsRequired = true)]
        public string Name
        {
            get
            {
                // The indexer key must match the name given in ConfigurationProperty exactly, or
                // the declared property will not be found.
                return (string)base["name"];
            }
            set
            {
                base["name"] = value;
            }
        }

        /// <summary>
        /// 字段映射名称
        /// </summary>
        [ConfigurationProperty("mapName", IsRequired = true)]
        public string MapName
        {
            get
            {
                return (string)base["mapName"];
            }
            set
            {
                base["mapName"] = value;
            }
        }

        /// <summary>
        /// 字段类型
        /// Data(数据字段默认值为name的映射字段)/WhereClause(条件字段添加默认大于等于)
        /// </summary>
        [ConfigurationProperty("type", DefaultValue = "Data")]
        public string Type
        {
            get
            {
                return (string)base["type"];
            }
            set
            {
                base["type"] = value;
            }
        }
    }
}
