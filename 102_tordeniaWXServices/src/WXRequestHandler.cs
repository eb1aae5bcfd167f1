/*
 * Collects named string parameters for a request and turns them into either a signed query string
 * or an XML body. Parameters live in a Hashtable where setting a name again replaces its value.
 * GetPackage adds an uppercase MD5 sign computed with Key, then writes the sorted parameters
 * URL-encoded in the request's charset. Charset reads the request's content encoding, so
 * HttpContext must be non-null for signing and encoding.
 */
namespace tordenia.WXServices
{
    using tordenia.Util;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Web;

    public class WXRequestHandler
    {
        public string Key { get; set; }

        protected virtual string Charset
        {
            get
            {
                // BodyName of the request's content encoding, such as "utf-8"; derived classes may
                // override it.
                return HttpContext.Request.ContentEncoding.BodyName;
            }
        }

        protected HttpContext HttpContext { get; set; }

        protected Hashtable Parameters { get; set; }

        public WXRequestHandler(HttpContext httpContext)
        {
            this.Parameters = new Hashtable();
            this.HttpContext = httpContext;
        }

        protected virtual void CreatePackageSign()
        {
            string str = MD5Util.CreateMD5Sign(this.Parameters, this.Charset, this.Key).ToUpper();
            this.SetParameter("sign", str);
        }

        public string GetPackage()
        {
            // The sign is added first so that it also appears in the package itself.
            this.CreatePackageSign();
            StringBuilder builder = new StringBuilder();
            ArrayList list = new ArrayList(this.Parameters.Keys);
            list.Sort();
            foreach (string str in list)
            {
                string parameter = (string) this.Parameters[str];
                // Null values and a parameter named "key" are skipped; for example, a=1, b=2 and
                // key=k give "a=1&b=2&sign=..." after sorting.
                if ((parameter != null) && !"key".Equals(str))
                {
                    builder.Append(str + "=" + HttpHelper.UrlEncode(parameter, this.Charset) + "&");
                }
            }
            // Drops the trailing ampersand left by the loop.
            if (builder.Length > 0)
            {
                builder.Remove(builder.Length - 1, 1);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Hands the same parameters to Sha1Util, without adding the result to the table.
        /// </summary>
        public string GetSHA1PaySign()
        {
            string str = Sha1Util.GetSha1PaySign(this.Parameters);
            return str;
        }

        public virtual void Init()
        {
        }

        /// <summary>
        /// Writes each parameter as an element named after its key, in Hashtable order rather than
        /// sorted. Values other than a single digit or dot are wrapped in CDATA, and no sign is
        /// added here.
        /// </summary>
        public string ParseXml()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("<xml>");
            foreach (string str in this.Parameters.Keys)
            {
                string value = (string) this.Parameters[str];
                builder.Append(string.Format("<{0}>{1}</{0}>", str, Regex.IsMatch(value, "^[0-9.]$") ? value : ("<![CDATA[" + value + "]]>")));
            }
            builder.Append("</xml>");
            return builder.ToString();
        }

        /// <summary>
        /// Null or empty names are ignored; removing first keeps Add from throwing on a name that
        /// is already present.
        /// </summary>
        public void SetParameter(string name, string value)
        {
            if (!string.IsNullOrEmpty(name))
            {
                if (this.Parameters.Contains(name))
                {
                    this.Parameters.Remove(name);
                }
                this.Parameters.Add(name, value);
            }
        }
    }
}
