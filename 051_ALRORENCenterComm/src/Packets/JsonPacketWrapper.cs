/*
 * Extension methods move a typed model into and out of a packet's JToken Data by round-tripping it
 * through a compact JSON string, so the model and Data never share references.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ALROREN.Center.Comm.Packets
{
    public static class JsonPacketWrapper
    {
        public static void SetData<T>(this JsonPacket rawObj, T dataModel) where T : class
        {
            if (dataModel == null)
            {
                rawObj.Data = null;
                return;
            }

            string json = JsonConvert.SerializeObject(dataModel, Formatting.None);
            rawObj.Data = JsonConvert.DeserializeObject<JToken>(json);
        }

        public static T GetData<T>(this JsonPacket rawObj) where T : class
        {
            // A null Data yields null rather than a default T.
            if (rawObj.Data == null) return null;

            string json = JsonConvert.SerializeObject(rawObj.Data, Formatting.None);
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
