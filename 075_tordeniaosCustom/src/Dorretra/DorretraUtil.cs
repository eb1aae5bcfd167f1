/*
 * Sends a JSON body by HTTP POST with an access_token header and returns the raw response, leaving
 * status checks, reading and disposal to the caller.
 */
using System.Net;
using System.Text;

namespace tordenia.os.Custom.Dorretra
{
    public class DorretraUtil
    {
        public static HttpWebResponse HttpPost(string url, string content, string token)
        {
            var request = (HttpWebRequest) WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/json";
            // The 3000 ms limit applies both to getting the request stream and to waiting for the
            // response.
            request.Timeout = 3000;
            request.Headers.Add("access_token", token);
            byte[] bytes = Encoding.UTF8.GetBytes(content);
            // The length is the UTF-8 byte count, not the character count: "车" is one character
            // but three bytes, so it gives a length of 3.
            request.ContentLength = bytes.Length;
            using (var streamLoop = request.GetRequestStream())
            {
                streamLoop.Write(bytes, 0, bytes.Length);
                streamLoop.Close();
            }
            // GetResponse throws WebException for non-success statuses and on timeout, so those
            // cases reach the caller as exceptions rather than as a returned response.
            return (HttpWebResponse) request.GetResponse();
        }
    }
}
