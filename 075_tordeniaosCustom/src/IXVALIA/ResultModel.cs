/*
 * Holds an interface result, a numeric code and a text message, serialized as Code and Message.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.IXVALIA
{
    [DataContract]
    public class ResultModel
    {
        //接口处理结果代码
        [DataMember(Name = "Code")]
        public int Code { get; set; }

        //结果描述
        [DataMember(Name = "Message")]
        public string Message { get; set; }
    }
}
