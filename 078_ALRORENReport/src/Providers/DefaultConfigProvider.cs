/*
 * Builds a ReportConfig from an XML definition using one forward-only XmlReader, so sections are
 * read in a fixed order: configuration attributes, name, fields, filter, query, then the optional
 * total. Nested elements are handled by subtree readers passed to recursive builders, which turn
 * column and group elements into a header tree and options into column choices. Option lists can
 * also be loaded from the database through the held DbContext, and display names pass through
 * _t.T.
 */
using System;
using System.Xml;
using ALROREN.Report.Models;
using TordeNia.Common.Data;
using TordeNia.Common.Localization;

namespace ALROREN.Report.Providers
{
    /// <summary>
    /// 从XML中创建报表配置
    /// </summary>
    public class DefaultConfigProvider : ConfigProviderBase
    {
        private DbContext _db;

        private ITranslate _t;

        /// <summary>
        /// Initializes a new instance of the CA.Report.Providers.DefaultConfigProvider
        /// class.
        /// </summary>
        /// <param name="db">   The database.</param>
        public DefaultConfigProvider(DbContext db, ITranslate t)
        {
            _db = db;
            _t = t;
        }

        /// <summary>
        /// 创建报表
        /// </summary>
        /// <param name="path">     Full pathname of the file.</param>
        public override void CreateConfig(string path)
        {
            using (XmlReader reader = XmlReader.Create(path))
            {
                CreateConfig(reader);
            }
        }

        /// <summary>
        /// Creates a configuration.
        /// </summary>
        /// <param name="reader">   The reader.</param>
        public void CreateConfig(XmlReader reader)
        {
            // Each call replaces the inherited Config with a new object, so nothing from an
            // earlier definition survives.
            Config = new ReportConfig();

            //读取configuration节
            reader.ReadToFollowing("configuration");
            Config.ReportProviderType = reader.GetAttribute("type");
            // Only the exact lowercase "true" enables pagination; "True" or a missing attribute
            // gives false, as with every boolean attribute below.
            Config.EnablePagination = reader.GetAttribute("page") == "true" ? true : false;

            reader.ReadToFollowing("name");
            Config.Name = _t.T(reader.ReadElementContentAsString());

            //读取报表头(树形结构)
            if (reader.ReadToFollowing("fields"))
            {
                //创建树型报表头结构(所有列被归为"__root__"下)
                Config.Header = new GroupHeader() { Name = "__root__" };
                // The subtree reader is confined to the fields element, so header building cannot
                // run past it into filter or query.
                XmlReader subReader = reader.ReadSubtree();
                //递归创建树型数据表报表头
                BuildHeaders(subReader, Config.Header);
            }

            //过滤
            BuildFilter(reader);

            //sql语句
            BuildSql(reader);
        }

        /// <summary>
        /// 创建报表头(树型结构)
        /// </summary>
        protected void BuildHeaders(XmlReader reader, GroupHeader parent)
        {
            // The first Read lands on the subtree's own root element, so the loop starts with its
            // content, and only element nodes are handled.
            reader.Read();
            while (reader.Read())
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                Header header = null;
                // Only column and group elements are allowed here; any other name aborts the whole
                // load.
                if (reader.Name == "column")
                {
                    //单列
                    var column = new ColumnHeader();
                    header = column;
                    header.Name = _t.T(reader.GetAttribute("name"));
                    column.Field = reader.GetAttribute("field");
                    column.Filter = reader.GetAttribute("filter") == "true" ? true : false;
                    column.Hidden = reader.GetAttribute("hidden") == "true" ? true : false;
                    column.Merge = reader.GetAttribute("merge") == "true" ? true : false;
                    column.T = reader.GetAttribute("t") == "true" ? true : false;
                    column.DefaultValue = reader.GetAttribute("default").Parse();
                    column.Json = reader.GetAttribute("json");
                    column.DesFormat = reader.GetAttribute("desFormat");
                    column.Total = reader.GetAttribute("total") == "true" ? true : false;
                    column.Order = reader.GetAttribute("order") == "true" ? true : false;

                    string dataType = reader.GetAttribute("type");
                    if (!string.IsNullOrWhiteSpace(dataType))
                    {
                        // The lookup is case-insensitive and returns null instead of throwing on
                        // an unknown name. A missing type leaves DataType unset, and
                        // DefaultFilterProvider may later replace it with the type the query
                        // really returns.
                        column.DataType = System.Type.GetType(dataType, false, true);
                    }
                    // Nested readers consume each column's or group's content, so this loop only
                    // meets direct children of the current element.
                    XmlReader subReader = reader.ReadSubtree();
                    BuildOptions(subReader, column);
                }
                else if (reader.Name == "group")
                {
                    //组(组头)
                    var group = new GroupHeader();
                    header = group;
                    header.Name = _t.T(reader.GetAttribute("name"));
                    XmlReader subReader = reader.ReadSubtree();
                    // Recursion lets groups nest to any depth; each group is filled before it is
                    // added to its parent.
                    BuildHeaders(subReader, group);
                }
                else
                {
                    throw new System.Exception(string.Format("不支持的节点名称\"{0}\"",reader.Name));
                }
                //加入至父节点
                parent.Add(header);
            }
        }


        /// <summary>
        /// 创建下拉选项
        /// </summary>
        public void BuildOptions(XmlReader reader, ColumnHeader column)
        {
            reader.Read();
            while (reader.Read())
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                if (reader.Name == "options")
                {
                    var subReader = reader.ReadSubtree();
                    // Attributes are read from the outer reader, which still sits on the options
                    // element because the subtree reader has not moved yet.
                    var typeArgs = reader.GetAttribute("type");
                    var args = reader.GetAttribute("args");
                    // Without a type, the options come from nested option elements. A type of
                    // "table" or "typelist" (case-insensitive) loads them from the database using
                    // args, and any other type adds nothing.
                    if (string.IsNullOrWhiteSpace(typeArgs))
                    {
                        BuildOption(subReader, column);
                    }
                    else
                    {
                        if (string.Compare(typeArgs, "table", true) == 0)
                        {
                            // args has the form table,keyField,valueField[,condition]; for
                            // example, "Dept,Id,Name" adds one option per Dept row.
                            var provider = new TableOptionsProvider(args, _db);
                            foreach (var option in provider.Options)
                            {
                                column.AddOption(option.Key, option.Value);
                            }
                        }
                        else if (string.Compare(typeArgs, "typelist", true) == 0)
                        {
                            var provider = new TypeListOptionsProvider(args, _db, _t);
                            foreach (var option in provider.Options)
                            {
                                column.AddOption(option.Key, option.Value);
                            }
                        }
                    }
                }
                else
                {
                    throw new System.Exception(string.Format("不支持的节点名称\"{0}\"",reader.Name));
                }
            }
        }

        /// <summary>
        /// 创建下拉选项
        /// </summary>
        public void BuildOption(XmlReader reader, ColumnHeader column)
        {
            reader.Read();
            while (reader.Read())
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                if (reader.Name == "option")
                {
                    // Missing key or value attributes come through as null and are passed to
                    // AddOption unchanged.
                    var key = reader.GetAttribute("key");
                    var value = reader.GetAttribute("value");
                    column.AddOption(key, value);
                }
                else
                {
                    throw new System.Exception(string.Format("不支持的节点名称\"{0}\"", reader.Name));
                }
            }
        }


        /// <summary>
        /// 创建过滤
        /// </summary>
        public void BuildFilter(XmlReader reader)
        {
            // A missing filter element is an error, while its default child is optional; after
            // this method DefaultFilter is never null.
            if (reader.ReadToFollowing("filter"))
            {
                //默认过滤
                if (reader.ReadToDescendant("default"))
                {
                    var jsonText = reader.ReadElementContentAsString();
                    if (!string.IsNullOrWhiteSpace(jsonText))
                    {
                        // parseValue is true here, so scalar values in the stored condition go
                        // through Parse.
                        Config.DefaultFilter = new Filter(jsonText, true);
                    }
                }
            }
            else
            {
                throw new Exception("缺少filter节点");
            }
            if (Config.DefaultFilter == null)
                Config.DefaultFilter = new Filter();
        }


        /// <summary>
        /// 创建Sql
        /// </summary>
        public void BuildSql(XmlReader reader)
        {
            // 查询sql
            SqlStatement statement;
            // query is required and total is optional; both are searched for from the reader's
            // current position, so they must follow the filter element.
            if (reader.ReadToFollowing("query"))
            {
                statement = this.BuildSqlStatement(reader);
                Config.Query = statement;
            }
            else
            {
                throw new Exception("缺少query节点");
            }

            if (reader.ReadToFollowing("total"))
            {
                statement = this.BuildSqlStatement(reader);
                Config.Total = statement;
            }
        }

        public SqlStatement BuildSqlStatement(XmlReader reader)
        {
            SqlStatement statement = new SqlStatement();
            XmlReader subReader = reader.ReadSubtree();
            // Two reads move past the query or total element onto its first child node.
            // IsStartElement skips whitespace, so cte is optional but must be the first element.
            subReader.Read();
            subReader.Read();
            if (subReader.IsStartElement("cte"))
            {
                statement.CTE = subReader.ReadElementContentAsString();
            }
            //body
            if (subReader.IsStartElement("body") || subReader.ReadToFollowing("body"))
            {
                statement.Body = subReader.ReadElementContentAsString();
            }
            //排序
            if (subReader.ReadToFollowing("orders"))
            {
                var subReader2 = subReader.ReadSubtree();
                while (subReader2.ReadToFollowing("order"))
                {
                    string field = subReader2.GetAttribute("field");
                    string order = subReader2.GetAttribute("order");
                    // An order without a direction defaults to ASC; for example, <order
                    // field="Id"/> adds ("Id", "ASC").
                    order = string.IsNullOrWhiteSpace(order) ? "ASC" : order;
                    statement.AddOrder(field, order);
                }
            }
            return statement;
        }
    }
}
