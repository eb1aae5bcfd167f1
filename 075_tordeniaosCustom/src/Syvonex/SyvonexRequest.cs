using NPOI.SS.Formula.Functions;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Syvonex
{
    /// <summary>
    /// The payload is wrapped under the "data" key. T is the payload type supplied by the caller.
    /// </summary>
    [DataContract]
    public class SyvonexRequest<T>
    {
        [DataMember(Name = "data")]
        public T Data { get; set; }
    }
}
