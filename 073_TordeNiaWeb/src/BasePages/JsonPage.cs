/*
 * Serves JSON requests from a page. Handle reads the action, type, json and text request values
 * and checks the session and any AuthorizeAttribute on the page class and on the target method. It
 * then turns the input into an argument, calls the public instance method named by action through
 * reflection, and writes the serialized return value or an error with status 500. Permission
 * checks read the Pub_Operator stored in the session, and Service lazily opens the DbContext used
 * for the timeout setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using System.Reflection;
using System.Configuration;
using TordeNia.Common.Data;
using TordeNia.Web.Handlers;
using TordeNia.CardSystem.Report;
using TordeNia.Common.Log;
using System.Web;
using System.Web.UI;
using TordeNia.CardSystem.Role.Entity;
namespace TordeNia.Web.BasePages
{
    /// <summary>
    /// The true flag makes any reference to this type a compile error.
    /// </summary>
    [Obsolete("废弃的类型,请用DefaultHandler",true)]
    public abstract class JsonPage : System.Web.UI.Page
    {
        private DbContext _service;
        /// <summary>
        /// Subclasses override this to give the target type for Deserialize(json, dataType), which
        /// throws while it stays null.
        /// </summary>
        protected virtual Type ModelType { get { return null; } }
        protected readonly string conn = ConfigurationManager.AppSettings["DBConnection"];
        /// <summary>
        /// Created on first access and reused for the rest of this page instance.
        /// </summary>
        protected DbContext Service { get { if (_service == null) _service = new DbContext(conn); return _service; } }
        /// <summary>
        /// Yields 0 when the setting is missing, not an integer, or the query throws (logged), and
        /// 0 turns off the session check in Handle.
        /// </summary>
        public int AutoSleepTimeOnNoOperator
        {
            get
            {
                int time = 0;
                try
                {
                    string autoSleepTimeOnNoOperatorStr = Service.GetSingle<string>("select ItemValue from sys_infoset where systype='System' and itemname='AutoSleepTimeOnNoOperator'");
                    int.TryParse(autoSleepTimeOnNoOperatorStr, out time);

                }catch(Exception ex){
                    Logger.Error("AutoSleepTimeOnNoOperator获取失败：", ex);
                }
                return time;
            }
        }
        /// <summary>
        /// Handle returns right after this, so the closing Clear, Write and End are skipped and
        /// this text stays as the response.
        /// </summary>
        protected void UnAuthenticate()
        {
            HttpContext.Current.Response.Clear();
            HttpContext.Current.Response.StatusCode = 500;
            HttpContext.Current.Response.Write("访问超时,请重新登陆");
           
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            PageLoad();
        }
        /// <summary>
        /// The default runs Handle, and subclasses may override it.
        /// </summary>
        public virtual void PageLoad() { Handle(); }
        protected string Serialize(object obj)
        {
            var s = new JavaScriptSerializer();
            return s.Serialize(obj);
        }
        protected object Deserialize(string json)
        {
            var s = new JavaScriptSerializer();
            // Text with no brace or bracket and at least one non-digit, such as "abc" or "1.5", is
            // returned as a raw string, while "123" or "[1]" is parsed as JSON.
            if (!json.Any(i => i == '{' || i == '[') && json.Any(i => !char.IsDigit(i)))
                return json;
            s.RegisterConverters(new[] { new DynamicJsonConverter() });
            return s.Deserialize(json, typeof(object));
        }
        /// <summary>
        /// The dataType value only selects this overload. The parsed object is also kept in Args,
        /// which is null when the JSON is not an object.
        /// </summary>
        protected object Deserialize(string json, string dataType)
        {
            if (ModelType == null)
                throw new Exception("need override ModelType");
            var s = new JavaScriptSerializer();
            Args = s.DeserializeObject(json) as IDictionary<string, object>;
            return s.ConvertToType(Args, ModelType);
        }
        protected IDictionary<string, object> Args { get; private set; }
        public void Handle()
        {
            var ctx = HttpContext.Current;
            ctx.Response.ContentType = "application/json";
            string action = ctx.Request["action"];
            string dataType = ctx.Request["type"] ?? "";
            string json = ctx.Request["json"];
            string txt = ctx.Request["text"];
            string result = string.Empty;
            try
            {
                //验证登陆
                if (Session["TordeNia.RoleSystemSeession"] == null&&AutoSleepTimeOnNoOperator>0)
                {
                    UnAuthenticate();
                    return;
                }
                Type modelType = this.GetType();
                // Inherited class-level attributes are included, and every one must pass.
                object[] jsonObjAttrs = modelType.GetCustomAttributes(typeof(AuthorizeAttribute), true);
                //权限验证
                if (jsonObjAttrs != null && jsonObjAttrs.Length > 0)
                {
                    foreach (AuthorizeAttribute jsonAttr in jsonObjAttrs)
                    {
                        if (!CanAccess(jsonAttr.ID))
                            throw new Exception("没有权限");
                    }
                }

                // With no action nothing is written, and returning inside try also skips the final
                // Clear, Write and End.
                if (string.IsNullOrWhiteSpace(action))
                {
                    ctx.Response.ContentType = "text/html";
                    return;
                }
                object v = null;
                // json takes precedence over text. With neither, v stays null and the method is
                // called with no arguments.
                if (!string.IsNullOrWhiteSpace(json))
                {
                    if (!string.IsNullOrWhiteSpace(dataType))
                    {
                        v = Deserialize(json, dataType);
                    }
                    else
                    {
                        v = Deserialize(json);
                    }
                }
                else if (txt != null) 
                {
                    v = txt; 
                }

                // The lookup ignores case. If several public overloads share the name, GetMethod
                // throws, and the catch below reports that.
                MethodInfo method = modelType.GetMethod(action, 
                    BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod);
                if (method == null)
                {
                    throw new Exception("method is null");

                }

                //权限验证
                object[] jsonAttrs = method.GetCustomAttributes(typeof(AuthorizeAttribute), false);
                if (jsonAttrs != null && jsonAttrs.Length > 0)
                {
                    foreach (AuthorizeAttribute jsonAttr in jsonAttrs)
                    {
                        if (!IsAccess(jsonAttr.ID))
                            throw new Exception("没有权限");
                    }
                }

                //调用方法
                object retV = null;
                // The target must take no parameters when v is null, and exactly one compatible
                // parameter otherwise; a mismatch throws into the catch.
                if (v == null)
                {
                    retV = method.Invoke(this, new object[] { });
                }
                else
                {
                    retV = method.Invoke(this, new object[] { v });
                }
                //返回结果序列化
                result = Serialize(retV);

            }
            catch (Exception ex)
            {
                // Invoke wraps errors in TargetInvocationException, so walking to the innermost
                // exception reaches the called method's own error, whose message becomes the
                // result.
                Exception e=ex;
                string exMsg = e.Message;
                while (e.InnerException != null) { exMsg = e.InnerException.Message + "," + exMsg; e = e.InnerException; }
                ctx.Response.StatusCode = 500;
                result = e.Message;
            }
            ctx.Response.Clear();
            ctx.Response.Write(result);
            // End stops any further page processing after the result is written.
            ctx.Response.End();

        }
        /// <summary>
        /// A null operator or a disabled role fails. A role named Admin, in any case, passes every
        /// check, and other roles pass only when some purview entry's trimmed resource code equals
        /// p.
        /// </summary>
        private bool IsAccess(string p)
        {
            //登陆的操作员的角色有此权限: Admin 有全部权限
            Pub_Operator oper = Session["TordeNia.RoleSystemSeession"] as Pub_Operator;
            return oper != null && oper.role.IsEnable && (string.Equals(oper.role.FullName, "Admin", StringComparison.OrdinalIgnoreCase)
                || oper.role.purview != null && oper.role.purview.Any(r => r.Role_Resource != null && (r.Role_Resource.Code ?? "").Trim() == p));
        }
        private bool CanAccess(string p)
        {
            return IsAccess(p);
        }
    }

}
