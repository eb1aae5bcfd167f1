/*
 * Response packet whose ToJObject lifts the members of its Data object onto the top level beside
 * status and msg.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ALROREN.Center.Comm.Packets
{
    public class ZaltavoResStuJsonPacket : ZaltavoResBaseJsonPacket
    {
        private JToken _data;

        [JsonProperty(PropertyName = "data")]
        public override JToken Data
        {
            get { return _data; }
            set { _data = value; }
        }
        public override JObject ToJObject()
        {
            JObject rtn = new JObject();
            rtn["status"] = this.Status;
            rtn["msg"] = this.Msg;
            if (this.Data != null)
            {
                // Parse needs Data to be a JSON object; a Data key named status or msg replaces
                // the value set above.
                JObject jobj = JObject.Parse(this.Data.ToString());
                foreach (var jtoken in jobj)
                {
                    rtn[jtoken.Key] = jtoken.Value;
                }
            }

            return rtn;
        }
    }
}
