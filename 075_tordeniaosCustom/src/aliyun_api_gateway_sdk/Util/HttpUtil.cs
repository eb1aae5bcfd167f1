/*
 * Sends one POST and returns the response, which the caller must dispose. All headers are
 * completed before the string to sign is built: timestamp, nonce, key and the default
 * Content-Type. The signature and the signed-header list are added last and are excluded from
 * signing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using tordenia.os.Custom.aliyun_api_gateway_sdk.Constant;

namespace tordenia.os.Custom.aliyun_api_gateway_sdk.Util
{
    /// <summary>
    /// POST through the API gateway (the class was missing; written from its callers): adds the X-Ca key, timestamp
    /// and nonce headers and the X-Ca-Signature, an HMAC-SHA256 with the app secret over method, Accept, Content-MD5,
    /// Content-Type, Date, the signed headers (the X-Ca- ones and those named in signHeaderPrefixList) and the path
    /// with its sorted query and form parameters. A body under the empty key is sent as it is; otherwise the bodys
    /// are sent as a form.
    /// </summary>
    public class HttpUtil
    {
        public static HttpWebResponse HttpPost(string host, string path, string appKey, string appSecret, int timeout,
            Dictionary<string, string> headers, Dictionary<string, string> querys, Dictionary<string, string> bodys, List<string> signHeaderPrefixList)
        {
            headers = headers ?? new Dictionary<string, string>();
            querys = querys ?? new Dictionary<string, string>();
            bodys = bodys ?? new Dictionary<string, string>();
            // The timestamp is in milliseconds since the Unix epoch in UTC. The nonce is a fresh
            // GUID per call, so each call signs different input.
            headers[SystemHeader.X_CA_TIMESTAMP] = ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds).ToString();
            headers[SystemHeader.X_CA_NONCE] = Guid.NewGuid().ToString();
            headers[SystemHeader.X_CA_KEY] = appKey;

            string rawBody;
            bodys.TryGetValue("", out rawBody);
            Dictionary<string, string> form = bodys.Where(p => p.Key != "").ToDictionary(p => p.Key, p => p.Value);
            // Content-Type defaults to form only when there is no raw body and the caller set
            // none. It must be set here, before the string to sign reads it.
            if (rawBody == null && !headers.ContainsKey(HttpHeader.HTTP_HEADER_CONTENT_TYPE))
                headers[HttpHeader.HTTP_HEADER_CONTENT_TYPE] = ContentType.CONTENT_TYPE_FORM;

            // Names in signHeaderPrefixList are compared whole and case-insensitively, not as
            // prefixes. The result is sorted ordinally, so the order of headers in the dictionary
            // does not matter.
            List<string> signed = headers.Keys.Where(k => k.StartsWith(Constants.CA_HEADER_TO_SIGN_PREFIX_SYSTEM, StringComparison.OrdinalIgnoreCase)
                    || (signHeaderPrefixList != null && signHeaderPrefixList.Any(p => string.Equals(p, k, StringComparison.OrdinalIgnoreCase))))
                .Where(k => k != SystemHeader.X_CA_SIGNATURE && k != SystemHeader.X_CA_SIGNATURE_HEADERS)
                .OrderBy(k => k, StringComparer.Ordinal).ToList();

            StringBuilder toSign = new StringBuilder("POST").Append(Constants.LF);
            // Accept, Content-MD5, Content-Type and Date each add one line even when absent,
            // because a null from DictionaryUtil.Get becomes an empty string.
            foreach (string h in new[] { HttpHeader.HTTP_HEADER_ACCEPT, HttpHeader.HTTP_HEADER_CONTENT_MD5, HttpHeader.HTTP_HEADER_CONTENT_TYPE, HttpHeader.HTTP_HEADER_DATE })
                toSign.Append(DictionaryUtil.Get(headers, h) ?? "").Append(Constants.LF);
            foreach (string k in signed)
                toSign.Append(k).Append(Constants.SPE2).Append(headers[k]).Append(Constants.LF);
            SortedDictionary<string, string> parameters = new SortedDictionary<string, string>(StringComparer.Ordinal);
            foreach (var q in querys) parameters[q.Key] = q.Value;
            foreach (var f in form) parameters[f.Key] = f.Value;
            // Query and form values merge into one ordinally sorted set, and a form value replaces
            // a query value with the same key. An empty value drops its "=", so querys {b:"2",
            // a:""} on "/x" sign as "/x?a&b=2". Values are signed unescaped, while the URL escapes
            // them.
            string pathAndParams = path + (parameters.Count == 0 ? "" : "?" + string.Join("&", parameters.Select(p => string.IsNullOrEmpty(p.Value) ? p.Key : p.Key + "=" + p.Value)));
            toSign.Append(pathAndParams);
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(appSecret ?? "")))
                headers[SystemHeader.X_CA_SIGNATURE] = Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(toSign.ToString())));
            headers[SystemHeader.X_CA_SIGNATURE_HEADERS] = string.Join(Constants.SPE1, signed);

            string url = host.TrimEnd('/') + path + (querys.Count == 0 ? "" : "?" + string.Join("&", querys.Select(p => p.Key + "=" + Uri.EscapeDataString(p.Value ?? ""))));
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.Timeout = timeout;
            request.UserAgent = Constants.USER_AGENT;
            foreach (var h in headers)
            {
                // HttpWebRequest does not accept Content-Type or Accept through its Headers
                // collection, so those two are set through their properties.
                if (h.Key == HttpHeader.HTTP_HEADER_CONTENT_TYPE) request.ContentType = h.Value;
                else if (h.Key == HttpHeader.HTTP_HEADER_ACCEPT) request.Accept = h.Value;
                else request.Headers[h.Key] = h.Value;
            }
            // The body is the raw text when one is given; otherwise it is the form fields joined
            // with "&" and escaped. ContentLength has to be set before the request stream is
            // opened.
            byte[] body = Encoding.UTF8.GetBytes(rawBody ?? string.Join("&", form.Select(p => p.Key + "=" + Uri.EscapeDataString(p.Value ?? ""))));
            request.ContentLength = body.Length;
            using (var s = request.GetRequestStream())
                s.Write(body, 0, body.Length);
            try
            {
                return (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex)
            {
                // An HTTP error status comes back as a normal response, so the caller can read its
                // status and body. Failures with no response, such as timeouts, are rethrown.
                if (ex.Response is HttpWebResponse) return (HttpWebResponse)ex.Response;
                throw;
            }
        }
    }
}
