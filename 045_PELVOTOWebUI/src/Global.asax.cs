/*
 * At application start it launches the job manager, then copies the file-server address from the
 * System/FileServer setting into WSProxyFactory, logging a failure of that lookup without
 * rethrowing it. Application_Error logs unhandled request errors. Init runs for each
 * HttpApplication instance. It uses reflection on ASP.NET's session-state module to replace the
 * application identifier used for session storage with a fixed name. That name goes either on the
 * runtime itself or on the out-of-process store's static URI base.
 */
using System;
using System.Web;
using System.Reflection;
using MELTERIA.WSProxy;

namespace PELVOTO.WebUI
{
    public class Global : System.Web.HttpApplication
    {

        protected void Application_Start(Object sender, EventArgs e)
        {
            // 添加任务
            try
            {
                // Any exception from starting the jobs is swallowed, so the file-server lookup
                // below still runs and startup never fails at this step.
                PELVOTO.Common.Job.JobManager.Instance.Run(); ;
            }
            catch
            {
            }
            try
            {
                var ipModel = PELVOTO.BLL.Sys_InfoSet.Instance().GetModelByItemName("System", "FileServer");
                // When no matching setting exists, FileServerAddress keeps whatever value it
                // already had.
                if (ipModel != null)
                {
                    WSProxyFactory.FileServerAddress = ipModel.ItemValue;
                }
            }
            catch (Exception err)
            {
                PELVOTO.Common.Log.Error("获取图片监控服务地址时出现错误", err);
            }

        }

        protected void Session_Start(Object sender, EventArgs e)
        {

        }

        protected void Application_BeginRequest(Object sender, EventArgs e)
        {

        }

        protected void Application_AuthenticateRequest(Object sender, EventArgs e)
        {

        }

        protected void Application_Error(Object sender, EventArgs e)
        {

            // GetLastError returns the exception that ended the current request. It is logged but
            // not cleared, so ASP.NET's normal error handling still proceeds afterwards.
            Exception ex = Server.GetLastError();
            PELVOTO.Common.Log.Error("系统错误，请联系管理员。", ex);

        }

        protected void Session_End(Object sender, EventArgs e)
        {

        }

        protected void Application_End(Object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 重写Global.asax.cs，配合SessionManager修改ASP.NET的SessionStateModule行为
        /// </summary>
        public override void Init()
        {
            base.Init();
            string appName = "APPNAME";
            foreach (string obj in this.Modules)
            {
                IHttpModule module = this.Modules[obj];
                System.Web.SessionState.SessionStateModule sessionModule = module as System.Web.SessionState.SessionStateModule;
                if (sessionModule != null)
                {
                    FieldInfo fi = typeof(System.Web.SessionState.SessionStateModule).GetField("_store", BindingFlags.NonPublic | BindingFlags.Instance);
                    // Mono's SessionStateModule has no _store field (nor the runtime fields below): nothing to rename there
                    if (fi == null) break;
                    //在这里设置应用程序名
                    System.Web.SessionState.SessionStateStoreProviderBase store = (System.Web.SessionState.SessionStateStoreProviderBase)fi.GetValue(sessionModule);
                    // When the module holds no store object, the fixed name is written into the
                    // private _appDomainAppId of the single HttpRuntime instance, which is read
                    // from the static _theRuntime field.
                    if (store == null)
                    {
                        FieldInfo runtime = typeof(System.Web.HttpRuntime).GetField("_theRuntime", BindingFlags.Static | BindingFlags.NonPublic);
                        System.Web.HttpRuntime theRuntime = (System.Web.HttpRuntime)runtime.GetValue(null);
                        FieldInfo appId = typeof(System.Web.HttpRuntime).GetField("_appDomainAppId", BindingFlags.NonPublic | BindingFlags.Instance);
                        appId.SetValue(theRuntime, appName);
                    }
                    else
                    {
                        Type storeType = store.GetType();
                        // Only the out-of-process store is matched, by type name; any other store
                        // type is left unchanged.
                        if (storeType.Name.Equals("OutOfProcSessionStateStore"))
                        {
                            FieldInfo uribase = storeType.GetField("s_uribase", BindingFlags.NonPublic | BindingFlags.Static);
                            // s_uribase is static, so the target passed to SetValue is ignored and
                            // the new name applies to every instance of that store type.
                            uribase.SetValue(storeType, appName);
                        }
                    }
                }
            }
        }
    }
}
