/*
 * Reply carrying a result code and message, serialized as resCode and resMsg. The only constructor
 * requires both values.
 */
using tordenia.os.Util;
using log4net;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Valvotor

{
    [DataContract]

    public class ValvotorPayorderInfoResponse
    {
        public ValvotorPayorderInfoResponse(string code, string msg)
        {
            ResCode=code; ResMsg=msg;
        }
        [DataMember(Name = "resCode")]
        public string ResCode { get; set; }

        [DataMember(Name = "resMsg")]
        public string ResMsg { get; set; }

    }
}
