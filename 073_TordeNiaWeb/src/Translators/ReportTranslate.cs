/*
 * Translates text through a per-instance dictionary read from a language file named after the
 * language cookie, falling back to the original text when no usable entry exists. The file is read
 * lazily on first use and cached on the instance.
 */
using TordeNia.Common.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;

using System.IO;

namespace TordeNia.Web.Translators
{
    public class ReportTranslate : ITranslate
    {
        IDictionary<string, object> _dict;
        IDictionary<string, object> Dict
        {
            get
            {
                // A missing file leaves _dict null, so each later lookup tries to read the file
                // again.
                if (_dict == null)
                {
                    IDictionary<string, object> ret = null;
                    ret = GetDictionary();
                    _dict = ret;
                }
                return _dict;
            }
        }

        protected virtual IDictionary<string, object> GetDictionary()
        {
            IDictionary<string, object> dict = null;
            // MapPath("/") resolves the site root, not the application root that WebTranslate uses
            // with "~/".
            var contextPath = HttpContext.Current.Server.MapPath("/");
            string lang = GetLang();
            var filePath = System.IO.Path.Combine(contextPath, "Lang", lang + ".js");

            if (File.Exists(filePath))
            {
                using (var st = new System.IO.StreamReader(filePath))
                {
                    var jsStr = st.ReadToEnd();
                    // Only the text from the first '{' to the last '}' is parsed, so a file such
                    // as var L = {"Save":"Enregistrer"}; yields just the object literal.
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
            // Only non-blank string values count; an entry mapped to whitespace or to a number
            // returns the original text.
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
            if (cookie != null && (string.IsNullOrEmpty(cookie.Value) || cookie.Value.All(c => char.IsLetterOrDigit(c) || c == '_' || c == '-')))
            {
                lang = cookie.Value;
            }

            return lang;
        }
    }
}
