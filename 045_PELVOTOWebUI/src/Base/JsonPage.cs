/*
 * Runs a page request as a JSON call. Handle reads the action, json, text and type values from the
 * request. It checks the session and the Authorize attributes on the class and on the chosen
 * method, turns the posted data into one argument, and invokes the public instance method of the
 * derived page whose name matches the action, ignoring case. The return value is serialized and
 * written as the whole response, and any failure becomes a 500 with a plain message. Service opens
 * lazily on the role connection string and also supplies the idle-timeout setting that decides
 * whether a missing session blocks the call.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Web;
using System.Web.Script.Serialization;
using PELVOTO.Common;
using PELVOTO.Entity;
using System.Linq;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Role.WebUI;
using TordeNia.CardSystem.Report;

namespace PELVOTO.WebUI.Base
{
    [Obsolete("废弃的类,请用TordeNia.CardSystem.Report.JsonHandler")]
    public abstract class JsonPage : BasePage
    {
        /// <summary>
        /// Created on first use of Service and kept for the rest of this page instance.
        /// </summary>
        private  TordeNia.Common.Data.DbContext _service;
        protected readonly string conn = TordeNia.CardSystem.Function.XMLHelp.RoleConnectionString;
        protected virtual Type ModelType { get { return null; } }
        protected TordeNia.Common.Data.DbContext Service
        {
            get
            {
                if (_service == null)
                    _service = new TordeNia.Common.Data.DbContext(conn);
                return _service;
            }
        }
        /// <summary>
        /// Reads the idle-timeout setting from sys_infoset on every access. Any query or conversion
        /// failure yields 0, which Handle treats as no timeout, so a missing session is then
        /// allowed.
        /// </summary>
        public int AutoSleepTimeOnNoOperator
        {
            get
            {
                int sleeptime = 0;
                try
                {
                    sleeptime=this.Service.GetSingle<int>("select ItemValue from sys_infoset where systype='System' and itemname='AutoSleepTimeOnNoOperator'");
                }
                catch (Exception err)
                { }
                return sleeptime;
            }
        }
        /// <summary>
        /// Handle returns right after calling this, so the 500 status and this message stay as the
        /// response.
        /// </summary>
        protected override void UnAuthenticate()
        {
            Response.Clear();
            Response.StatusCode = 500;
            Response.Write("访问超时,请重新登陆");
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            PageLoad();
        }
        public virtual void PageLoad()
        {
            Handle();
        }
        protected string Serialize(object obj)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            return serializer.Serialize(obj);
        }
        /// <summary>
        /// Text with no brace or bracket and at least one non-digit, such as abc, is returned as
        /// the raw string. Text such as 123, or any object or array text, is parsed with
        /// DynamicJsonConverter registered.
        /// </summary>
        protected object Deserialize(string json)
        {
            var serializer = new JavaScriptSerializer();
            if (!json.Any(i => i == '{' || i == '[') && json.Any(i => !char.IsDigit(i)))
                return json;
            else
            {
                serializer.RegisterConverters(new JavaScriptConverter[] { new DynamicJsonConverter() });
                return serializer.Deserialize(json, typeof(object)) as object;
            }
        }
        /// <summary>
        /// Parses the JSON as a dictionary, keeps it in Args for the action to read, then converts
        /// it to ModelType. A derived page must override ModelType or this throws.
        /// </summary>
        protected object Deserialize(string json, string dataType)
        {
            if (ModelType == null) throw new Exception("need override ModelType");
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            Args = serializer.DeserializeObject(json) as IDictionary<string, object>;
            return serializer.ConvertToType(Args, ModelType);
        }
        protected IDictionary<string, object> Args { get; private set; }
        public void Handle()
        {
            HttpContext context = Context;
            context.Response.ContentType = "application/json";
            string name = context.Request["action"];
            var typeName = context.Request["type"] ?? "";
            var json = context.Request["json"];
            var text = context.Request["text"];
            string json_vals = string.Empty;
            try
            {
                // A missing session only counts as expired when an idle timeout above zero is
                // configured.
                if (Session["TordeNia.RoleSystemSeession"] == null && AutoSleepTimeOnNoOperator>0)
                {
                    UnAuthenticate();
                    return;
                }
                Type type = this.GetType();               
                // Class attributes are looked up with inheritance, so an Authorize on a base page
                // also applies, and every one must pass IsAccess.
                var classAtrr = type.GetCustomAttributes(typeof(TordeNia.Web.Handlers.AuthorizeAttribute), true);
                if (classAtrr != null && classAtrr.Length > 0)
                {
                    foreach (TordeNia.Web.Handlers.AuthorizeAttribute aa in classAtrr)
                    {
                        if (!IsAccess(aa.ID))
                            throw new Exception("没有权限");
                    }
                }
                // Without an action nothing is written, and the early return skips the Clear,
                // Write and End below.
                if (string.IsNullOrWhiteSpace(name))
                {
                    context.Response.ContentType = "text/html";
                    return;
                }
                object post_data = null;
                if (!string.IsNullOrWhiteSpace(json))
                {
                    if (!string.IsNullOrWhiteSpace(typeName))
                    {
                        post_data = Deserialize(json, typeName);
                    }
                    else
                    {
                        post_data = Deserialize(json);
                    }
                }
                else if (text != null)
                {
                    post_data = text;
                }
                var method = type.GetMethod(name, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod);
                // Only methods first declared in a class derived from JsonPage may be called, so
                // members of JsonPage or its bases, such as Handle or an override of PageLoad,
                // cannot be reached by name.
                if (method == null || !method.GetBaseDefinition().DeclaringType.IsSubclassOf(typeof(JsonPage)))
                {
                    throw new Exception("method is null");
                }
                var methodAtrr = method.GetCustomAttributes(typeof(TordeNia.Web.Handlers.AuthorizeAttribute), false);
                if (methodAtrr != null && methodAtrr.Length > 0)
                {
                    foreach (TordeNia.Web.Handlers.AuthorizeAttribute aa in methodAtrr)
                    {
                        if (!IsAccess(aa.ID))
                            throw new Exception("没有权限");
                    }
                }
                object result = null;
                // The action gets no argument when neither json nor text was sent, otherwise
                // exactly one; a parameter count mismatch throws and lands in the catch.
                if (post_data == null)
                {
                    result = method.Invoke(this, new object[] { });
                }
                else
                {
                    result = method.Invoke(this, new object[] { post_data });
                }
                json_vals = Serialize(result);
            }
            catch (Exception ex)
            {
                var error_msg = ex.Message;
                // Invoke wraps action errors in TargetInvocationException, so the loop walks to
                // the innermost exception, whose message is what the client receives.
                while (ex.InnerException != null)
                {
                    error_msg = ex.InnerException.Message + "," + error_msg;
                    ex = ex.InnerException;
                }
                context.Response.StatusCode = 500;
                json_vals = ex.Message;
            }
            context.Response.Clear();
            context.Response.Write(json_vals);
            context.Response.End();
        }
    }
}
