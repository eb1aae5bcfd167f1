/*
 * Response holding a result code and message, written under the camel-case keys resultCode and
 * resultMessage. Its only constructor requires both values, and there is no parameterless one.
 */
using System.Runtime.Serialization;

namespace ALROREN.Pub.TelneVia.InOut
{
    [DataContract]
    public class GetCardParktimeRes
    {
        public GetCardParktimeRes(string resultCode, string resultMessage)
        {
            ResultCode = resultCode;
            ResultMessage = resultMessage;
        }
        [DataMember(Name="resultCode")]
        public string ResultCode { get; set; }
        [DataMember(Name="resultMessage")]
        public string ResultMessage { get; set; }
    }
}
