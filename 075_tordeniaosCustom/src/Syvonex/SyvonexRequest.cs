using NPOI.SS.Formula.Functions;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Syvonex
{
    /// <summary>
    /// The payload is wrapped under the "data" key. T resolves through the imported namespace.
    /// </summary>
    [DataContract]
    public class SyvonexRequest
    {
        [DataMember(Name = "data")]
        public T Data { get; set; }
    }
}
