using System;
using System.IO;
using System.Configuration;
using System.Collections.Generic;
using System.Web;
using TordeNia.Common.Localization;

namespace PELVOTO.WebUI.Base
{
    public class WebTranslate : ITranslate
    {
        IDictionary<string, object> _dict;
        /// <summary>
        /// Loads on first use. A missing or unparsable file is cached as an empty dictionary, so
        /// this instance never reads the file again.
        /// </summary>
        private IDictionary<string, object> Dict
        {
            get
            {
                if (this._dict == null)
                {
                    IDictionary<string, object> d = null;
                    d = GetDictionary();
                    if (d == null) d = new Dictionary<string, object>();
                    this._dict = d;
                }
                return this._dict;
            }
        }

        public WebTranslate()
        { }

        protected virtual IDictionary<string, object> GetDictionary()
        {
            IDictionary<string, object> d = null;
            // Needs a live request, because both the site root and the language cookie come from
            // HttpContext.Current.
            string root = System.Web.HttpContext.Current.Server.MapPath("~/");
            string lang = GetLang();
            string langDir = Path.GetFullPath(Path.Combine(root, "Lang")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string langFile = Path.GetFullPath(Path.Combine(langDir, lang + ".js"));
            // After GetFullPath normalizes the path, this check rejects language values that
            // resolve outside the Lang folder, such as one containing "..".
            if (langFile.StartsWith(langDir, StringComparison.OrdinalIgnoreCase) && File.Exists(langFile))
            {
                using (StreamReader sr = new StreamReader(langFile)) 
                {
                    string json = sr.ReadToEnd();
                    // Only the text from the first '{' to the last '}' is parsed, so a script
                    // wrapper such as "var x = {...};" is skipped.
                    int start = json.IndexOf('{');
                    int end = json.LastIndexOf('}');
                    System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                    d = serializer.DeserializeObject(json.Substring(start, end - start + 1)) as IDictionary<string, object>;
                }
            }
            return d;
        }

        public string T(string text)
        {
            IDictionary<string, object> d = this.Dict;
            // Null text gives an empty string. A key whose value is missing, not a string or blank
            // falls back to the text itself.
            if (text == null) return string.Empty;
            else if (d != null && d.ContainsKey(text) && d[text] != null && d[text] is string && !string.IsNullOrWhiteSpace((string)d[text]))
            {
                return d[text].ToString();
            }
            else return text;

        }

        protected virtual string GetLang()
        {
            string rt = "zh_CN";
            HttpCookie cookie = System.Web.HttpContext.Current.Request.Cookies["tordeniayktlang"];
            if (cookie != null)
            {
                rt = cookie.Value;
            }
            return rt;
        }

        public static string Ver()
        {
            WebTranslate translate = new WebTranslate();
            string ver = translate.T("版本") + ":" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() + "<br/>";
            if (!"1".Equals(ConfigurationManager.AppSettings["IsNeutral"])) ver += translate.T("版权所有") + ":" + translate.T("dralalia版权所有") + "<br/>";
            // The date is the last write time of the executing assembly's file, formatted
            // yyyy-MM-dd.
            ver += translate.T("最后修改日期") + ":" + File.GetLastWriteTime(System.Reflection.Assembly.GetExecutingAssembly().Location).ToString("yyyy-MM-dd");
            return ver;
        }
    }
}
