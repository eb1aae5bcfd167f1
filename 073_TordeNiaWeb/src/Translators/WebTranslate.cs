/*
 * Performs the same file-based lookup as the report translator, but rooted at the application path
 * and more forgiving of missing input. A missing language file yields an empty dictionary, and
 * null text yields an empty string. The dictionary is read once per instance, on first use.
 */
using TordeNia.Common.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Web;
using System.Web.Script.Serialization;

namespace TordeNia.Web.Translators
{
    public class WebTranslate : ITranslate
    {
        IDictionary<string, object> _dict;
        IDictionary<string, object> Dict
        {
            get
            {
                if (_dict == null)
                {
                    IDictionary<string, object> ret = null;
                    ret = GetDictionary();
                    // Substituting an empty dictionary means a missing file is checked only once;
                    // every lookup then returns its input unchanged.
                    if (ret == null)
                        ret = new Dictionary<string, object>();
                    _dict = ret;
                }
                return _dict;
            }
        }

        protected virtual IDictionary<string, object> GetDictionary()
        {
            IDictionary<string, object> dict = null;
            // "~/" maps the application root, so the Lang folder is found under the application
            // even when it runs in a virtual directory.
            var contextPath = HttpContext.Current.Server.MapPath("~/");
            string lang = GetLang();
            var filePath = System.IO.Path.Combine(contextPath, "Lang", lang + ".js");

            if (File.Exists(filePath))
            {
                using (var st = new System.IO.StreamReader(filePath))
                {
                    var jsStr = st.ReadToEnd();
                    var first = jsStr.IndexOf('{');
                    var last = jsStr.LastIndexOf('}');
                    var jsSerialize = new JavaScriptSerializer();
                    dict = jsSerialize.DeserializeObject(jsStr.Substring(first, last - first + 1)) as IDictionary<string, object>;
                }
            }
            return dict;
        }

        public string T(string text)
        {
            var dict = Dict;
            if (text == null) return string.Empty;
            else
            if (dict != null && dict.ContainsKey(text) && dict[text] != null && dict[text] is string && !string.IsNullOrWhiteSpace(dict[text] as string))
            {
                return dict[text].ToString();
            }
            else return text;
        }

        protected virtual string GetLang()
        {
            var lang = "zh_CN";
            var cookie = HttpContext.Current.Request.Cookies["tordeniayktlang"];
            // Only letters, digits, '_' and '-' are accepted, so en_US selects Lang/en_US.js,
            // while a value holding dots or slashes is ignored and zh_CN is used.
            if (cookie != null && (string.IsNullOrEmpty(cookie.Value) || cookie.Value.All(c => char.IsLetterOrDigit(c) || c == '_' || c == '-')))
            {
                lang = cookie.Value;
            }

            return lang;
        }
    }
}
