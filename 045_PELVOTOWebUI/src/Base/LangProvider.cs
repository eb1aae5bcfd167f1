/*
 * Looks up display text for keys in a per-language JSON dictionary. The language comes from the
 * "tordeniayktlang" cookie and defaults to "zh_CN". The dictionary is read from /Lang/{lang}.js on
 * first use in a request and then kept in the request's Items under "Dict", so later lookups in
 * that request skip the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.Script.Serialization;

namespace PELVOTO.WebUI.Base
{
    public class LangProvider
    {
        HttpContextBase _context;
        public LangProvider(HttpContextBase context)
        {
            _context = context;
        }

        /// <summary>
        /// A key that is missing, or whose text is blank, comes back unchanged, so untranslated
        /// keys still show something.
        /// </summary>
        public virtual string T(string key)
        {
            object value = null;

            if (LangSource.TryGetValue(key, out value))
            {
                return string.IsNullOrWhiteSpace((string)value) ? key : (string)value;
            }

            return key;
        }

        protected virtual string GetLang()
        {
            string lang = "zh_CN";
            HttpCookie langCookie = _context.Request.Cookies["tordeniayktlang"];
            if (langCookie != null)
            {
                lang = langCookie.Value;
            }

            return lang;
        }

        protected virtual IDictionary<string, object> LangSource
        {
            get
            {
                IDictionary<string,object> dict = _context.Items["Dict"] as IDictionary<string, object>;
                if (dict == null)
                {
                    string lang = GetLang() ?? string.Empty;
                    string langFile = null;
                    // A cookie value holding a path separator or any other invalid file-name
                    // character gets no file path, so the empty dictionary is used.
                    if (lang.IndexOfAny(Path.GetInvalidFileNameChars()) < 0)
                    {
                        langFile = _context.Server.MapPath(string.Format("/Lang/{0}.js", lang));
                    }
                    if (langFile != null && File.Exists(langFile))
                    {
                        using (StreamReader sr = new StreamReader(langFile))
                        {
                            string json = sr.ReadToEnd();
                            // Only the text from the first '{' to the last '}' is parsed, so a
                            // file such as "var x = {...};" still yields the object.
                            int startIndex = json.IndexOf('{');
                            int endIndex = json.LastIndexOf('}');
                            var ser = new JavaScriptSerializer();
                            dict = ser.DeserializeObject(json.Substring(startIndex, endIndex - startIndex + 1)) as IDictionary<string, object>;
                            HttpContext.Current.Items["Dict"] = dict;
                        }
                    }

                    // An empty dictionary is returned when there is no file or the parse gives no
                    // object. It is not cached, so the next access tries the file again.
                    if (dict == null) dict = new Dictionary<string,object>();
                }
                return dict;
            }
        }
    }
}
