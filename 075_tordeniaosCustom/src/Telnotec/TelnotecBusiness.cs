/*
 * Serializes a TelnotecRequest with Json.NET, posts it as the JSON body to the given URL, and
 * returns the response body deserialized into a TelnotecResult.
 */
using System;
using RestSharp;
using Newtonsoft.Json;

namespace tordenia.os.Custom.Telnotec
{
    public class TelnotecBusiness : TelnotecService
    {
        public TelnotecResult PostData(string url, TelnotecRequest req)
        {
            string jsonData = JsonConvert.SerializeObject(req);
            var client = new RestClient(url);
            // A timeout of -1 means Execute waits without a time limit.
            client.Timeout = -1;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/json");
            request.AddParameter("application/json", jsonData, ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);
            return JsonConvert.DeserializeObject<TelnotecResult>(response.Content);
        }
    }
}
