// Stand-in for the Alipay WAP gateway demo's AlipaySubmit (not served; a payment gateway not to be reached here): builds the
// MD5-signed gateway URL for a GET, and answers every POST to the gateway with an error (no request_token), so no payment starts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace Aop.Api
{
    public class AlipaySubmit
    {
        private readonly string key;
        private readonly string charset;

        public AlipaySubmit(string partner, string key, string privateKey, string charset, string signType)
        {
            this.key = key;
            this.charset = charset;
        }

        private string Sign(Dictionary<string, string> para)
        {
            string text = string.Join("&", para.Where(p => !string.IsNullOrEmpty(p.Value)).OrderBy(p => p.Key, StringComparer.Ordinal)
                .Select(p => p.Key + "=" + p.Value)) + key;
            using (var md5 = MD5.Create())
            {
                return string.Concat(md5.ComputeHash(Encoding.GetEncoding(charset).GetBytes(text)).Select(b => b.ToString("x2")));
            }
        }

        /// <summary>POST to the gateway: answered with an error, as no gateway is reachable</summary>
        public string BuildRequest(string gateway, Dictionary<string, string> para)
        {
            return "res_error=<err><code>0005</code><detail>stand-in: no payment gateway</detail></err>";
        }

        /// <summary>the signed GET URL for the gateway</summary>
        public string BuildRequest(string gateway, Dictionary<string, string> para, string method, string buttonText)
        {
            var all = new Dictionary<string, string>(para);
            all["sign"] = Sign(para);
            return gateway + string.Join("&", all.Select(p => p.Key + "=" + HttpUtility.UrlEncode(p.Value, Encoding.GetEncoding(charset))));
        }

        public Dictionary<string, string> ParseResponse(string response)
        {
            var result = new Dictionary<string, string>();
            foreach (string item in (response ?? string.Empty).Split('&'))
            {
                int i = item.IndexOf('=');
                if (i > 0) result[item.Substring(0, i)] = item.Substring(i + 1);
            }
            return result;
        }
    }
}
