/*
 * Data-contract request that carries a parking lot code, plate number and integer plate color
 * inside the data member of a Zenrerio request.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Eltelix
{
    [DataContract]
    public class EltelixQueryInfo : Zenrerio.ZenrerioRequest
    {
        [DataMember]
        public QueryInfo data { get; set; }
    }

    [DataContract]
    public class QueryInfo
    {
        [DataMember]
        public string parkingCode { get; set; }
        [DataMember]
        public string plateNo { get; set; }
        [DataMember]
        public int plateColor { get; set; }
    }
}
