/*
 * Runs a public instance method of the runtime type, picked by name from a request value, and
 * returns its ActionResult. Invoke first checks every AuthorizeAttribute on the class, then every
 * one on the chosen method, through the caller's canAccess callback. ParseParameters then builds
 * the argument array from request values in the format each parameter's BindAttribute asks for.
 * Any exception from the call becomes a 500 result instead of escaping.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Web;
using TordeNia.CardSystem.Report.Result;
using TordeNia.Web.Handlers;
using TordeNia.Web.Result;

namespace TordeNia.CardSystem.Report
{
    /// <summary>
    /// Obsolete with error set to false, so code that still uses this class compiles with only a
    /// warning.
    /// </summary>
    [Obsolete("废弃的方法", false)]
    public class ActionInvoke
    {
        public virtual ActionResult Invoke(HttpContextBase context, Func<string, bool> canAccess, string actionName)
        {
            ActionResult result = null;
            // The request must carry a value under the key actionName, because that value is the
            // method name looked up below.
            string action = context.Request[actionName];
            Type p = this.GetType();
            // Inherit is true, so attributes declared on base classes count as well. Every
            // attribute must pass: one failing ID returns the 500 result, even when others pass.
            var ats = p.GetCustomAttributes(typeof(AuthorizeAttribute), true);
            if (ats != null && ats.Length > 0)
            {
                foreach (AuthorizeAttribute at in ats)
                {
                    if (!canAccess(at.ID))
                    {
                        return new HttpStatusCodeResult(500, "没有权限");
                    }
                }
            }

            // IgnoreCase lets a request value of "query" find a method named Query. If two public
            // overloads share the name, GetMethod throws AmbiguousMatchException instead of
            // returning null.
            MethodInfo m = p.GetMethod(action, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod);
            if (m == null)
            {
                result = new HttpNotFoundResult(string.Format("{0} method not found", action));
                return result;
            }

            //权限检验
            var attributes = m.GetCustomAttributes(typeof(AuthorizeAttribute), false);
            // Method-level attributes are read with inherit false, so only the method's own
            // declaration counts. As at class level, every listed ID must pass canAccess.
            if (attributes != null && attributes.Length > 0)
            {
                foreach (AuthorizeAttribute at in attributes)
                {
                    if (!canAccess(at.ID))
                    {
                        return new HttpStatusCodeResult(500, "没有权限");
                    }
                }
            }

            var ps = m.GetParameters();
            object[] paramsValue = null;

            // A parameterless method is invoked with a null argument array.
            if (!(ps == null || ps.Length <= 0))
            {
                paramsValue = ParseParameters(context, ps);
            }

            try
            {
                object r = null;
                if (paramsValue != null)
                    r = m.Invoke(this, paramsValue);
                else
                    r = m.Invoke(this, null);
                // A return value that is not an ActionResult turns into a null result.
                result = r as ActionResult;
            }
            catch (Exception ex)
            {
                var t = ex;
                var msg = t.Message;
                // Reflection wraps the method's own exception in TargetInvocationException.
                // Walking down to the innermost exception means the 500 result carries that
                // exception's message, such as the database error, instead of the wrapper's.
                while (t.InnerException != null)
                {
                    msg = t.InnerException.Message + "," + msg;
                    t = t.InnerException;
                }
                result = new HttpStatusCodeResult(500, t.Message);
            }
            return result;
        }




        /// <summary>
        /// Builds one argument per parameter, in declaration order, each read from the request
        /// value that has the parameter's name. A format not handled by the switch leaves that slot
        /// null.
        /// </summary>
        static object[] ParseParameters(HttpContextBase context, ParameterInfo[] ps)
        {
            object[] paramsValue = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
            {
                ParameterInfo paraInfo = ps[i];

                ReflectedParameterBindingInfo bindingInfo = new ReflectedParameterBindingInfo(paraInfo);
                switch (bindingInfo.Format)
                {
                    case Format.Plain:
                        // For an int parameter, the request text "5" converts to the boxed value
                        // 5.
                        TypeConverter converter = TypeDescriptor.GetConverter(paraInfo.ParameterType);
                        paramsValue[i] = converter.ConvertFromString(context.Request[paraInfo.Name]);
                        break;
                    case Format.Json:
                        System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                        // DeserializeObject produces plain dictionaries and arrays, not an
                        // instance of the declared parameter type.
                        paramsValue[i] = serializer.DeserializeObject(context.Request[paraInfo.Name]);
                        break;
                    case Format.Dynamic:
                        serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                        // The registered DynamicJsonConverter handles the conversion to Object for
                        // this format.
                        serializer.RegisterConverters(new System.Web.Script.Serialization.JavaScriptConverter[] { new DynamicJsonConverter() });
                        paramsValue[i] = serializer.Deserialize(context.Request[paraInfo.Name], typeof(Object));
                        break;


                }
            }
            return paramsValue;
        }
    }
}
