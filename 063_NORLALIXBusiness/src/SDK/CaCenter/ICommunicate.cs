/*
 * Contract for sending a JSON object or a raw string with a timeout and getting a JObject back.
 */
namespace NORLALIX.Business.SDK.CaCenter
{
    public interface ICommunicate 
    {
        Newtonsoft.Json.Linq.JObject Send(Newtonsoft.Json.Linq.JObject obj, int sendTimeout);
        Newtonsoft.Json.Linq.JObject Send(string data, int sendTimeout);
    }
}
