/*
 * Base JSON handler that gives derived handlers a translator, a database context, a login check
 * based on the session, the current operator and an operation-log writer. The translator and the
 * context are each created on first use. The context is built from the conn field and disposed in
 * OnEndProcess, so one context serves the whole request. Log reads OperID, so calling it without
 * an operator in session throws before anything is inserted.
 */
using System;
using TordeNia.Web.Handlers;
using System.Web;
using TordeNia.CardSystem.Role.WebUI.Log;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.Common.Data;
using TordeNia.Common.Localization;
using System.Web.SessionState;


namespace PELVOTO.WebUI.Base
{
    /// <summary>
    /// The attribute marks the class obsolete, and its message names the handler to use instead.
    /// </summary>
    [Obsolete("废弃的类,请用TordeNia.Common.Handlers.DefaultHandler")]
    public class ServiceHandler : JsonHandler, IRequiresSessionState, IReadOnlySessionState
    {
        private DbContext _service;
        private ITranslate _t;
        protected ITranslate T
        {
            get
            {
                if (_t == null)
                {
                    _t = new WebTranslate();
                }
                return _t;
            }
        }

        protected DbContext Service
        {
            get
            {
                if (_service == null)
                {
                    _service = new DbContext(conn);
                }
                return _service;
            }
        }

        /// <summary>
        /// Field initializers run before any property is read, so conn is set before Service first
        /// builds the context. Changing conn after that first read does not affect the cached
        /// context.
        /// </summary>
        protected string conn = TordeNia.CardSystem.Function.XMLHelp.RoleConnectionString;

        protected override bool IsAuthenticate(HttpContextBase context)
        {
            // Any non-null value under the role session key counts as authenticated. Its type is
            // not checked, so Oper can still be null if the value is not a Pub_Operator.
            if (HttpContext.Current.Session[RoleConfig.RoleSessionName] == null)
            {
                return false;
            }
            return true;
        }

        protected Pub_Operator Oper
        {
            get
            {
                return HttpContext.Current.Session[RoleConfig.RoleSessionName] as Pub_Operator;
            }
        }

        protected short OperID
        {
            get
            {
                if (Oper != null)
                {
                    return (short)Oper.OperID;
                }
                throw new Exception("没有登录");
            }
        }

        protected override void OnEndProcess(HttpContextBase context)
        {
            // The context is disposed only when Service was actually read during the request. A
            // request that never touched the database creates no context.
            if (_service != null)
            {
                _service.Dispose();
            }
            base.OnEndProcess(context);
        }

        /// <summary>
        /// 记录操作日志
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="modelType">模型</param>
        /// <param name="modelNo">模型编号</param>
        protected void Log(string code, int type, string modelType, string modelNo)
        {
            string msgFormat = "{0}{1}{2}";
            // Any type other than the three log kinds gives an empty prefix. For example, the 修改
            // kind with modelType "Area" and modelNo "5" gives the message 修改Area5.
            string msgType = type == (int)OperLogType.新增 ? "新增" : type == (int)OperLogType.修改 ? "修改" : type == (int)OperLogType.删除 ? "删除" : "";
            string msg = string.Format(msgFormat, msgType, modelType, modelNo);
            var log = new
            {
                OperID = OperID,
                InfoType = type,
                ModuleType = 13,
                ModelCode = code,
                ModelNum = 0,
                OperTimes = 0,
                OperOption = msg,
                OperRemark = string.Empty,
                OperDateTime = DateTime.Now
            };
            // The anonymous object's properties supply the row inserted into Sys_OperLog.
            Service.Insert(log, null, false, "Sys_OperLog");
        }
    }

}
