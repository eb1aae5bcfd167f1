/*
 * Sends a JSON object or raw string with a send timeout and returns the JSON reply.
 */
using Newtonsoft.Json.Linq;

namespace ALROREN.Monitor.CaCenter
{
    public interface ICommunicate
    {
        JObject Send(JObject obj, int sendTimeout);
        JObject Send(string data, int sendTimeout); 
    }
}
