/*
 * Holds the settings for a report's totals, read from an XML element: the class, ns and url
 * attributes and the sql, sql4All and getLastTotalStatus child elements. The Allow properties
 * decide which total actions are available purely from which of these values are present.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace TordeNia.CardSystem.Report.Providers
{
    public class TotalConfig
    {

        public string ClassName { get => _className; set => _className = value; }

        public string NameSpace { get => _nameSpace; set => _nameSpace = value; }

        public string Sql { get => _sql; set => _sql = value; }

        public string Sql4All { get => _sql4All; set => _sql4All = value; }

        /// <summary>
        /// 获取最新统计状态
        /// </summary>
        public string Sql4GetLastTotalStatus { get => _sql4GetLastTotalStatus; set => _sql4GetLastTotalStatus = value; }

        public IEnumerable<Field> Fields { get => _fields; set => _fields = value; }

        public string ReportUrl { get => _reportUrl; set => _reportUrl = value; }

        /// <summary>
        /// True when a total query is present, or when both a class name and a namespace are; a
        /// namespace alone without sql gives false. Empty strings count as absent.
        /// </summary>
        public bool AllowTotal
        {
            get
            {
                return !string.IsNullOrEmpty(Sql) || (!string.IsNullOrEmpty(ClassName) && !string.IsNullOrEmpty(NameSpace));
            }
        }

        /// <summary>
        /// 是否允许统计所有数据
        /// </summary>
        public bool AllowTotalAll
        {
            get { return !string.IsNullOrEmpty(Sql4All); }
        }

        /// <summary>
        /// 是否允许取得上次统计状态
        /// </summary>
        public bool AllowGetLastTotalStatus
        {
            get { return !string.IsNullOrEmpty(Sql4GetLastTotalStatus); }
        }

        public TotalConfig() { }

        /// <summary>
        /// A null element leaves every value null, just as the parameterless constructor does, and
        /// missing attributes or elements also become null. Fields is never read from the XML and
        /// must be set separately.
        /// </summary>
        public TotalConfig(XElement data)
        {
            if (data != null)
            {
                ClassName = data.Attribute("class") == null ? null : data.Attribute("class").Value;
                NameSpace = data.Attribute("ns") == null ? null : data.Attribute("ns").Value;
                ReportUrl = data.Attribute("url") == null ? null : data.Attribute("url").Value;
                Sql = data.Element("sql") == null ? null : data.Element("sql").Value;
                Sql4All = data.Element("sql4All") == null ? null : data.Element("sql4All").Value;
                Sql4GetLastTotalStatus = data.Element("getLastTotalStatus") == null ? null : data.Element("getLastTotalStatus").Value;
            }
        }

        string _className;

        string _nameSpace;

        string _sql;

        string _sql4All;

        string _sql4GetLastTotalStatus;

        IEnumerable<Field> _fields;

        string _reportUrl;


    }
}
