/*
 * Holds the resCode and resMsg strings of a JSON reply, mapped by Newtonsoft JsonProperty names;
 * it does no parsing or checks of its own.
 */
using tordenia.os.Custom.Dorretra;
using tordenia.os.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace tordenia.os.Custom.Telnotec
{
    public class TelnotecResult
    {

        private string resCode;
        [JsonProperty(PropertyName = "resCode")]
        public string ResCode
        {
            get { return resCode; }
            set { resCode = value; }
        }
        private string resMsg;
        [JsonProperty(PropertyName = "resMsg")]
        public string ResMsg
        {
            get { return resMsg; }
            set { resMsg = value; }
        }
    }
}
