/*
 * Serves a report's saved filter schemes from the pub_reportfilter table, and lazily builds the
 * configuration, translator and providers that SqlReportHandler works with. GetFilters, SaveFilter
 * and DeleteFilter each open a DbContext on conn and look up rows by ReportName and scheme name.
 * They answer with a script array or a JSON true. ReportConfiguration loads the .cfg file that
 * ConfigPath derives from the request path, and FilterProvider and ReportProvider are both built
 * from that configuration. Each lazy property caches its value in a private field for the life of
 * the handler instance.
 */
using ALROREN.Report.Handlers;
using ALROREN.Report.Models;
using ALROREN.Report.Providers;
using TordeNia.Common;
using TordeNia.Common.Data;
using TordeNia.Common.Localization;
using TordeNia.Web;
using TordeNia.Web.Handlers;
using TordeNia.Web.Result;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.SessionState;

namespace ALROREN.Report.WebUI.Report
{
    /// <summary>
    /// Declares both session interfaces; IReadOnlySessionState already derives from
    /// IRequiresSessionState, so the session is available read-only.
    /// </summary>
    public class HandlerV2 : SqlReportHandler, IReadOnlySessionState, IRequiresSessionState
    {
        public override ActionResult GetFilters()
        {
            // Readonly is coalesced to 0 so a null column reads as false on the dynamic record,
            // and ReportName is quoted through Escape.
            string sql = $@"select OperID,ReportName,FilterName,Filter,isnull([Readonly],0) [Readonly] from pub_reportfilter where ReportName='{Escape(ReportName)}'";
            IEnumerable<dynamic> records = null;
            using (var db = new DbContext(conn))
            {
                records = db.Query(sql);
            }

            var filters = new StringBuilder();
            filters.Append("[");
            // The array is built by hand: connect is empty before the first item and a comma after
            // it, so two rows give "[a,b]" and no rows give "[]".
            if (records != null && records.Count() > 0)
            {
                string connect = string.Empty;
                foreach (var item in records)
                {
                    filters.Append(connect);
                    // Each stored Filter string is parsed back into a Filter and re-serialized
                    // with the row's FilterName set as its Name.
                    var f = new Filter(item.Filter) { Name = item.FilterName };
                    filters.Append(f.Serialize());
                    connect = ",";
                }
            }
            filters.Append("]");
            return new JavaScriptResult
            {
                Script = filters.ToString()
            };
        }

        /// <summary>
        /// SaveFilter and DeleteFilter need this permission code, while GetFilters carries no such
        /// attribute.
        /// </summary>
        [Authorize("10030117")]
        public virtual ActionResult SaveFilter(string filterName, string filter)
        {
            // A blank or whitespace-only name is rejected before any query runs.
            if (string.IsNullOrWhiteSpace(filterName))
                throw new Exception("方案名称不能为空");

            string sql1 = $@"select OperID,ReportName,FilterName,Filter,isnull([Readonly],0) [Readonly]
                        from pub_reportfilter 
                        where ReportName='{Escape(ReportName)}' and FilterName='{filterName.Replace("'", "''")}'";

            IEnumerable<dynamic> records = null;
            using (var db = new DbContext(conn))
            {
                records = db.Query(sql1);
                // The incoming text is parsed and re-serialized, so the stored value is the
                // Filter's own serialized form and not the raw argument.
                Models.Filter f = new Models.Filter(filter);
                // No matching row means a new scheme, which is inserted under the current OperID
                // and ReportName.
                if (records == null || records.Count() == 0)
                {
                    var item = new { FilterName = filterName, OperID = this.OperID, ReportName = this.ReportName, Filter = f.Serialize() };
                    db.Insert(item, new[] { "AutoID" }, true, "pub_reportfilter");
                }
                else if (records.Count() == 1)
                {
                    // With exactly one match, a read-only row throws. Otherwise db.Update rewrites
                    // OperID and Filter, with ReportName and FilterName passed as the listed
                    // columns.
                    var item = records.First();
                    if (item.Readonly)
                        throw new Exception("只读方案,不允许修改");

                    var condition = new { FilterName = filterName, ReportName = this.ReportName, OperID = this.OperID, Filter = f.Serialize() };
                    db.Update(condition, new[] { "ReportName", "FilterName" }, null, false, "pub_reportfilter");
                }
                else
                {
                    // Two or more rows with the same report and name raise an error instead of
                    // picking one.
                    throw new Exception("重复记录,名称不能重复");
                }
            }
            return new JsonResult { Data = true };
        }

        [Authorize("10030117")]
        public virtual ActionResult DeleteFilter(string filterName)
        {
            string sql1 = $@"select OperID,ReportName,FilterName,Filter,isnull([Readonly],0) [Readonly]
                        from pub_reportfilter 
                        where ReportName='{Escape(ReportName)}' and FilterName='{filterName.Replace("'", "''")}'";

            // sql1 only reads the matches to detect read-only rows, while sql2 deletes just the
            // rows whose Readonly is 0 or null.
            string sql2 = $@"delete 
                        from pub_reportfilter 
                        where ReportName='{Escape(ReportName)}' and FilterName='{filterName.Replace("'", "''")}' and isnull([Readonly],0)=0";

            IEnumerable<dynamic> records = null;
            var containReadOnly = false;
            using (var db = new DbContext(conn))
            {
                records = db.Query(sql1);
                foreach (var item in records)
                {
                    if (item.Readonly)
                    {
                        containReadOnly = true;
                    }
                }
                // The delete runs before the read-only check throws, so writable matches are
                // already gone when the caller receives the read-only error.
                db.Excute(sql2);
            }
            if (containReadOnly)
                throw new Exception("只读方案不允许删除");
            return new JsonResult { Data = true };
        }

        /// <summary>
        /// Doubles each single quote for use inside a quoted SQL literal, and returns null for
        /// null.
        /// </summary>
        private static string Escape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private string _configPath;
        /// <summary>
        /// 配置文件路径
        /// </summary>
        protected string ConfigPath
        {
            get
            {
                if (_configPath == null)
                {
                    // Backslashes become slashes, and the text after the first ".ashx/" is split
                    // on '/'. "/report/h.ashx/sales/daily" maps "/sales/report/configs/daily.cfg",
                    // and "/report/h.ashx/daily" maps "/report/configs/daily.cfg". Segments beyond
                    // the second are ignored.
                    string path = System.Web.HttpContext.Current.Request.Path.Replace("\\", "/");
                    string flag = ".ashx/";
                    int index = path.IndexOf(flag);
                    // A path without ".ashx/" carries no config name, so the request fails.
                    if (index < 0)
                        throw new Exception("缺少参数");
                    path = path.Substring(index + flag.Length);
                    string[] relativePath = path.Split('/');

                    string module = "", node = "";
                    string configPath = null;
                    if (relativePath.Length == 1)
                    {
                        node = relativePath[0];    //菜单节点   
                        configPath = System.Web.HttpContext.Current.Server.MapPath(string.Format("/report/configs/{0}.cfg", node));
                    }
                    else
                    {
                        module = relativePath[0];  //模块路径
                        node = relativePath[1];    //菜单节点     
                        configPath = System.Web.HttpContext.Current.Server.MapPath("/" + module + $"/report/configs/{node}.cfg");
                    }
                    // A missing file throws with the mapped path and caches nothing, so the next
                    // access repeats the lookup.
                    if (!System.IO.File.Exists(configPath))
                    {
                        throw new Exception($"{configPath}文件不存在");
                    }
                    _configPath = configPath;

                }
                return _configPath;
            }
        }

        private FilterProviderBase _filterProvider;
        protected override FilterProviderBase FilterProvider
        {
            get
            {
                if (_filterProvider == null)
                {
                    // First use forces ReportConfiguration, and through it ConfigPath, to resolve.
                    _filterProvider = new DefaultFilterProvider(ReportConfiguration, Service);
                }
                return _filterProvider;
            }
        }

        private ReportProviderBase _reportProvider;
        protected override ReportProviderBase ReportProvider
        {
            get
            {
                if (_reportProvider == null)
                {
                    // With no ReportProviderType in the config, ParameterSqlReportProvider is
                    // used. Otherwise the named type is loaded and constructed with (Service,
                    // ReportConfiguration, T), and an instance that is not a ReportProviderBase
                    // becomes null through "as".
                    if (string.IsNullOrWhiteSpace(ReportConfiguration.ReportProviderType))
                    {
                        _reportProvider = new ParameterSqlReportProvider(Service, ReportConfiguration, T);
                    }
                    else
                    {
                        var type = Type.GetType(ReportConfiguration.ReportProviderType);
                        _reportProvider = Activator.CreateInstance(type, Service, ReportConfiguration, T) as ReportProviderBase;
                    }
                }
                return _reportProvider;
            }
        }

        private ITranslate _t;
        protected ITranslate T
        {
            get
            {
                if (_t == null)
                {
                    // This one translator instance is shared by the config provider and the report
                    // provider.
                    _t = new TordeNia.Web.Translators.ReportTranslate();
                }
                return _t;
            }
        }

        private ReportConfig _reportConfiguration;
        protected override ReportConfig ReportConfiguration
        {
            get
            {
                if (_reportConfiguration == null)
                {
                    // CreateConfig reads the file at ConfigPath, and the resulting Config is
                    // cached, so the file is loaded once per handler instance.
                    var configProvider = new DefaultConfigProvider(Service, T);
                    configProvider.CreateConfig(ConfigPath);
                    _reportConfiguration = configProvider.Config;
                }
                return _reportConfiguration;
            }
        }
    }
}
