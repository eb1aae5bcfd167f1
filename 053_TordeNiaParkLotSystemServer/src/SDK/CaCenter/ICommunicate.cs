/*
 * Sends a JSON object or raw string within a timeout, returning JSON.
 */
using Newtonsoft.Json.Linq;

namespace TordeNia.ParkLotSystem.Server.SDK.CaCenter
{
    public interface ICommunicate
    {
        JObject Send(JObject obj, int sendTimeout);

        JObject Send(string data, int sendTimeout);
    }
}
