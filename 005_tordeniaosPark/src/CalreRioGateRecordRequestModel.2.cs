using tordenia.os.Util;
using System.Runtime.Serialization;
using tordenia.os.Park;

namespace tordenia.os.Park
{
    /// <summary>
    /// The data contract names, consumerNo and data, set the wire field names regardless of the
    /// property names.
    /// </summary>
    [DataContract]
    public class CalreRioGateRecordRequestModel
    {

        [DataMember(Name = "consumerNo")]
        public string ConsumerNo {set; get;}

        [DataMember(Name = "data")]
        public GateRecord.GateRecordModel Data {get; set;}
    }
}
