// Stand-in for the NuoNuo open-platform SDK's request sender (vendor DLL, not served): posts the business JSON to the
// given service URL, the call's other values as query parameters named as the caller passes them, and returns the
// reply body ("" when there is no reply), as NuoNuoSdkBusiness reads it.
using System;
using System.IO;
using System.Net;
using System.Text;

public class NNOpenSDK
{
    public static string sendPostSyncRequest(string url, string senid, string appKey, string appSecret, string token, string taxnum, string method, string content)
    {
        string query = string.Format("senid={0}&appKey={1}&accessToken={2}&userTax={3}&method={4}",
            Uri.EscapeDataString(senid ?? ""), Uri.EscapeDataString(appKey ?? ""), Uri.EscapeDataString(token ?? ""),
            Uri.EscapeDataString(taxnum ?? ""), Uri.EscapeDataString(method ?? ""));
        var request = (HttpWebRequest)WebRequest.Create(url + (url.Contains("?") ? "&" : "?") + query);
        request.Method = "POST";
        request.ContentType = "application/json;charset=utf-8";
        byte[] body = Encoding.UTF8.GetBytes(content ?? "");
        request.ContentLength = body.Length;
        using (Stream s = request.GetRequestStream())
            s.Write(body, 0, body.Length);
        try
        {
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                return reader.ReadToEnd();
        }
        catch (WebException ex)
        {
            if (ex.Response == null) return "";
            using (var reader = new StreamReader(ex.Response.GetResponseStream(), Encoding.UTF8))
                return reader.ReadToEnd();
        }
    }
}
