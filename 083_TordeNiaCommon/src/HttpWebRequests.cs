/*
 * Builds and sends HttpWebRequest calls. The abstract base prepares a request and sends an
 * optional body. The GET and POST subclasses each choose a method, content type and body before
 * handing off to it. Every POST body is built as bytes first, so Send can set ContentLength before
 * it opens the request stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace TordeNia.Common
{
    /// <summary>
    /// One field of a multipart POST: Type 0 sends Value as text, Type 1 sends the file at path Value, Type 2 the file given as "name;base64".
    /// </summary>
    public class HttpPostData
    {
        public int Type { get; set; }
        public string Prop { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// Shared request plumbing for HttpHelper: a timeout of 0 means 10 seconds; an HTTP error reply is
    /// returned as the response, a failure with no reply gives null.
    /// </summary>
    public abstract class CAHttpWebRequest
    {
        protected HttpWebRequest Create(string url, string method, int timeout, string userAgent, CookieCollection cookies, WebHeaderCollection headers)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            // Timeout is in milliseconds; any value of zero or below becomes 10000, and the
            // multipart overload's default of 10000 gives the same ten seconds.
            request.Timeout = timeout > 0 ? timeout : 10000;
            if (!string.IsNullOrEmpty(userAgent))
                request.UserAgent = userAgent;
            if (cookies != null)
            {
                // A container is made only when cookies are passed, and each request gets its own,
                // so cookies the server sets land in this request's container alone.
                request.CookieContainer = new CookieContainer();
                request.CookieContainer.Add(cookies);
            }
            if (headers != null)
            {
                // Headers are copied one by one through the indexer; HttpWebRequest rejects
                // restricted ones such as User-Agent or Content-Type this way, so those go through
                // the parameters instead.
                foreach (string key in headers.AllKeys)
                    request.Headers[key] = headers[key];
            }
            return request;
        }

        protected HttpWebResponse Send(HttpWebRequest request, byte[] body)
        {
            try
            {
                if (body != null)
                {
                    // ContentLength must be set before GetRequestStream is called; a null body
                    // writes nothing, which is how GET requests pass through.
                    request.ContentLength = body.Length;
                    using (Stream s = request.GetRequestStream())
                        s.Write(body, 0, body.Length);
                }
                return (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex)
            {
                // An HTTP error status such as 404 still carries a reply and comes back as a
                // normal response to inspect; a timeout or failed connection has none and yields
                // null. Other exception types propagate.
                return ex.Response as HttpWebResponse;
            }
        }
    }

    public class CAHttpGetWebRequest : CAHttpWebRequest
    {
        public HttpWebResponse GetResponse(string url, int timeout = 0, string userAgent = null, CookieCollection cookies = null, WebHeaderCollection headers = null)
        {
            return Send(Create(url, "GET", timeout, userAgent, cookies, headers), null);
        }
    }

    public class CAHttpPostWebRequest : CAHttpWebRequest
    {
        public HttpWebResponse GetResponse(string posturl, string postData, int timeout = 0, string contentType = "application/x-www-form-urlencoded",
            string userAgent = null, CookieCollection cookies = null, WebHeaderCollection headers = null, Encoding encoding = null)
        {
            HttpWebRequest request = Create(posturl, "POST", timeout, userAgent, cookies, headers);
            request.ContentType = contentType;
            // A null postData sends an empty body with ContentLength 0; the encoding defaults to
            // UTF-8 and is not added to contentType.
            return Send(request, (encoding ?? Encoding.UTF8).GetBytes(postData ?? string.Empty));
        }

        public HttpWebResponse GetResponseJSON(string posturl, string postData, int timeout = 0, string userAgent = null,
            CookieCollection cookies = null, WebHeaderCollection headers = null, string method = "POST")
        {
            HttpWebRequest request = Create(posturl, method, timeout, userAgent, cookies, headers);
            request.ContentType = "application/json;charset=utf-8";
            // The bytes are always UTF-8 to match the charset in the content type, and a body is
            // always written, whatever method is given.
            return Send(request, Encoding.UTF8.GetBytes(postData ?? string.Empty));
        }

        /// <summary>
        /// multipart/form-data: text fields, files (HttpPostData.Type 1) and files given as "name;base64" (Type 2) in list order.
        /// </summary>
        public HttpWebResponse GetResponse(string posturl, List<HttpPostData> postParaList, int timeout = 10000, string contentType = null,
            string userAgent = null, CookieCollection cookies = null, WebHeaderCollection headers = null, Encoding encoding = null)
        {
            encoding = encoding ?? Encoding.UTF8;
            // The boundary is four dashes plus the current tick count in hex; field contents are
            // not checked for it.
            string boundary = "----" + DateTime.Now.Ticks.ToString("x");
            HttpWebRequest request = Create(posturl, "POST", timeout, userAgent, cookies, headers);
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            using (MemoryStream ms = new MemoryStream())
            {
                foreach (HttpPostData item in postParaList)
                {
                    string head;
                    byte[] content;
                    if (item.Type == 1)
                    {
                        head = string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"; filename=\"{2}\"\r\nContent-Type: application/octet-stream\r\n\r\n",
                            boundary, item.Prop, Path.GetFileName(item.Value));
                        // The whole file is read into memory, and the part's filename is only the
                        // last segment of the path.
                        content = File.ReadAllBytes(item.Value);
                    }
                    else if (item.Type == 2)
                    {
                        // Type 2: a file given as "name;base64"
                        int cut = item.Value.IndexOf(';');
                        // The value is split at the first ';': for "a.txt;aGk=" the filename is
                        // a.txt and the content is the bytes decoded from aGk=. The value must
                        // contain ';', or Substring gets a negative length and throws.
                        head = string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"; filename=\"{2}\"\r\nContent-Type: application/octet-stream\r\n\r\n",
                            boundary, item.Prop, item.Value.Substring(0, cut));
                        content = Convert.FromBase64String(item.Value.Substring(cut + 1));
                    }
                    else
                    {
                        // Any Type other than 1 or 2 is sent as a plain text field, and a null
                        // Value is sent empty.
                        head = string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"\r\n\r\n", boundary, item.Prop);
                        content = encoding.GetBytes(item.Value ?? string.Empty);
                    }
                    byte[] h = encoding.GetBytes(head);
                    ms.Write(h, 0, h.Length);
                    ms.Write(content, 0, content.Length);
                    ms.Write(encoding.GetBytes("\r\n"), 0, 2);
                }
                byte[] end = encoding.GetBytes("--" + boundary + "--\r\n");
                ms.Write(end, 0, end.Length);
                return Send(request, ms.ToArray());
            }
        }
    }
}
