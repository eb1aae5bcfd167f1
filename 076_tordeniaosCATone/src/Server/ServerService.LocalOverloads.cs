/*
 * Adds to the ServerService contract two park-addressed requests: one sends a raw string and
 * returns a string, the other sends a JObject and returns a ResJsonPacket.
 */
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.ServiceModel;

namespace tordenia.os.CATone.Server
{
    public partial interface ServerService
    {
        /// <summary>
        /// Omitting timeout gives 10 * 1000 = 10000, the same default the HTTP overload below uses.
        /// </summary>
        string SendTcpRequest(int parkId, string requestUrl, string reqData, int timeout = 10 * 1000);
        ResJsonPacket SendHttpRequest(int id, string key, int parkId, string requestUrl, JObject reqData, int timeout = 10 * 1000);
    }
}
