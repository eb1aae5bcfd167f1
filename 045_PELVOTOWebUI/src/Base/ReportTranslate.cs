/*
 * Translates report text by looking each string up in a language table loaded from a script file
 * in the site's Lang folder. A request cookie picks the language and defaults to zh_CN, and its
 * value becomes the file name, so a cookie value of zh_TW reads Lang/zh_TW.js. The table is loaded
 * on the first lookup and kept for the life of the instance. Text with no entry, or with a blank
 * or non-string entry, comes back unchanged.
 */
using TordeNia.Common.Localization;
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.Script.Serialization;

namespace PELVOTO.WebUI.Base
{
    public class ReportTranslate : ITranslate
    {
        /// <summary>
        /// Cached table. It stays null when no file was loaded, and in that case every access to
        /// Dict tries to load it again.
        /// </summary>
        private IDictionary<string, object> _dict;

        private IDictionary<string, object> Dict
        {
            get
            {
                if (_dict == null)
                {
                    _dict = GetDictionary();
                }
                return _dict;
            }
        }

        /// <summary>
        /// 获取当前词典表
        /// </summary>
        /// <returns></returns>
        protected virtual IDictionary<string, object> GetDictionary()
        {
            IDictionary<string, object> dict = null;
            string base_path = HttpContext.Current.Server.MapPath("~/");
            string lang = GetLang();
            //文件路径格式：~/Lang/zh_CN.js或~/Lang/zh_TW.js
            if (!string.IsNullOrEmpty(lang) && lang.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                // A language code that contains characters not allowed in file names gives no
                // table, so every text passes through untranslated.
                return dict;
            }
            string path = Path.Combine(base_path,"Lang", lang + ".js");
            if (File.Exists(path))
            {
                using (StreamReader reader = new StreamReader(path))
                {
                    string script = reader.ReadToEnd();
                    //这里不直接使用JSON的反序列化的原因是geographyWiget中拥有一些{}包围起来的JS代码
                    int firstbrace = script.IndexOf('{');
                    // The object literal is cut from the first '{' to the last '}', which drops
                    // any script text before and after it, such as an assignment in the form x =
                    // {...};.
                    int lastbrace = script.LastIndexOf('}');
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    // DeserializeObject returns a dictionary for a JSON object; for any other
                    // top-level value the as-cast leaves dict null.
                    dict = serializer.DeserializeObject(script.Substring(firstbrace, lastbrace - firstbrace + 1)) as IDictionary<string, object>;
                }
            }
            return dict;
        }

        public string T(string text)
        {
            var table = Dict;
            // Only a non-blank string counts as a translation. Nested objects, nulls and
            // whitespace fall back to the original text.
            if (table != null
                && table.ContainsKey(text)
                && table[text] != null
                && table[text] is string
                && !string.IsNullOrWhiteSpace((string)table[text]))
            {
                return table[text].ToString();
            }
            else return text;
        }

        /// <summary>
        /// 获取当前语言
        /// </summary>
        /// <returns></returns>
        protected virtual string GetLang()
        {
            String language = "zh_CN";
            // Without the cookie the zh_CN default stays. When the cookie is present its value is
            // used as it is, even if empty.
            HttpCookie mycookie = HttpContext.Current.Request.Cookies["tordeniayktlang"];
            if (!(mycookie == null))
            {
                language = mycookie.Value;
            }
            return language;
        }
    }
}
