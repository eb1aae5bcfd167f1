/*
 * Data contract for a web service result with string fields code, message and dataCode. The
 * three-argument constructor fills all three, while the parameterless one leaves them null for
 * deserializers.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.VelraTix
{
    [DataContract]
    public class WSResult
    {
        [DataMember(Name = "code")]
        public string Code { get; set; }

        [DataMember(Name = "message")]
        public string Message { get; set; }

        [DataMember(Name = "dataCode")]
        public string DataCode { get; set; }

        public WSResult()
        { }

        public WSResult(string code, string message, string dataCode)
        {
            this.Code = code;
            this.Message = message;
            this.DataCode = dataCode;
        }
    }
}
