/*
 * Response packet carrying a numeric code, a message, a JToken payload and a pager, exposed under
 * lowercase JSON names for Newtonsoft serialization.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ALROREN.Center.Comm.Packets
{
    public class WelvavelResJsonPacket : JsonPacket
    {
        private int _code;
        private string _message;
        private JToken _data;
        private Pager _pager;

        [JsonProperty(PropertyName = "code")]
        public int Code
        {
            get { return _code; }
            set { _code = value; }
        }

        [JsonProperty(PropertyName = "message")]
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        [JsonProperty(PropertyName = "data")]
        public override JToken Data
        {
            get { return _data; }
            set { _data = value; }
        }


        [JsonProperty(PropertyName = "pager")]
        public Pager Pager
        {
            get { return _pager; }
            set { _pager = value; }
        }

        public WelvavelResJsonPacket()
        {
        }

        /// <summary>
        /// Sets only code and message; Data and Pager stay null until assigned.
        /// </summary>
        public WelvavelResJsonPacket(int code, string message)
        {
            this.Code = code;
            this.Message = message;
        }
        /// <summary>
        /// Copies code, message and data into a new JObject; Pager is not among them, so it appears
        /// only when the packet itself is serialized through its JsonProperty mappings.
        /// </summary>
        public override JObject ToJObject()
        {
            JObject rtn = new JObject();
            rtn["code"] = this.Code;
            rtn["message"] = this.Message;
            rtn["data"] = this.Data;

            return rtn;
        }
    }
}
