using System.Runtime.Serialization;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.Talnoza
{
    [DataContract]
    public class FkResultRequest
    {
        [DataMember(Name = "FName")]
        public string FName { get; set; }
    }
}
