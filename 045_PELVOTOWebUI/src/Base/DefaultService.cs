/*
 * Checks whether the logged-in operator's role may use a resource code, and builds a SQL-backed
 * report provider from a config file for handlers that derive from it. CanAccess runs one query
 * that yields 1 when the operator's enabled role is named Admin or is linked to a resource whose
 * Code equals the id. CreateReportProvider must run before ReportConfig is read: it maps the
 * virtual path, builds the config through DefaultConfigProvider and caches both the config and the
 * provider, all sharing one lazily created translator.
 */
using System;
using System.Data.Common;
using System.Linq;
using System.Web;
using ALROREN.Report.Providers;
using ALROREN.Report.Models;
using TordeNia.Web.Handlers;
using TordeNia.Common.Localization;

namespace PELVOTO.WebUI.Base
{
    public abstract class DefaultService : DefaultHandler
    {
        protected override bool CanAccess(string id)
        {
            #region check login role has access to this id

            string sql = @"select 1 as ret
                  from Pub_Operator A  
                  inner join Pub_Role_Info C on C.AutoID=A.LoginRoleID
                  left join Pub_Role_Resource_Relation B on B.RoleID=C.AutoID
                  left join Pub_Role_Resource D on B.ResourceID= D.AutoID
                  where A.OperID={0} and C.IsEnable=1 and (C.FullName='Admin' or D.Code='{1}')
                ";
                
            // Single quotes in id are doubled so the value stays inside the quoted literal, and a
            // null id becomes an empty string.
            sql = string.Format(sql, OperID, (id ?? string.Empty).Replace("'", "''"));
            int? ret = Service.GetSingle<int?>(sql);
            // A missing row gives null, so anything other than 1 falls through to denial.
            if (ret == 1) return true;

            #endregion

            return false;
        }

        #region Report Provider

        private ITranslate _translator;//语言块处理
        protected virtual ITranslate Translator
        {
            get
            {
                if (_translator == null) _translator = new ReportTranslate();
                return _translator;
            }
        }

        private ReportConfig _reportConfig;
        protected virtual ReportConfig ReportConfig
        {
            get
            {
                // Only CreateReportProvider assigns _reportConfig, so reading this first always
                // throws.
                if (_reportConfig == null) throw new Exception("先调用CreateReportProvider");
                return _reportConfig;
            }

        }
        private SqlReportProvider _provider;
        protected virtual SqlReportProvider CreateReportProvider(string configVirtualPath)
        {
            // Later calls return the first provider, even when they pass a different path.
            if (_provider != null) return _provider;

            string reportConfigPath = Context.Server.MapPath(configVirtualPath);
            var configProvider = new DefaultConfigProvider(Service, Translator);//配置文件建立模板
            configProvider.CreateConfig(reportConfigPath);
            _reportConfig = configProvider.Config;

            _provider = new SqlReportProvider(Service, configProvider.Config, Translator);
            return _provider;
        }

        #endregion
    }
}
