/*
 * Sends a JSON request and returns the JSON reply, bounded by a timeout.
 */
using Newtonsoft.Json.Linq;

namespace tordenia.Util
{
    public interface ICommunicate
    {
        JObject Send(JObject obj,int sendTimeout);

        JObject Send(string data,int sendTimeout);
    }
}
