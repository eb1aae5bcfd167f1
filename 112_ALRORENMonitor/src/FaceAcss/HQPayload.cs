/*
 * Generic message envelope holding an operator, a message id, an optional code and a typed info
 * body; the code is omitted from the output when null.
 */
using System.Runtime.Serialization;

namespace ALROREN.Monitor.FaceAcss
{
    [DataContract]
    public class HQPayload<TInfo>
    {
        /// <summary>
        /// 操作员
        /// </summary>
        [DataMember(Name = "operator")]
        public string Operator { get; set; }
        [DataMember(Name = "messageId")]
        public string messageId { get; set; }
        [DataMember(Name = "code", IsRequired = false, EmitDefaultValue = false)]
        public string code { get; set; }
        [DataMember(Name = "info")]
        public TInfo Info { get; set; }
    }
}
