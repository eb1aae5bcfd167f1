using System.Runtime.Serialization;

namespace tordenia.os.Custom.Lordevel
{
    /// <summary>
    /// lordevel 请求 (the class was missing; written from its callers): the access token the business sets before
    /// each call and the payload, already serialized to JSON text by the caller.
    /// </summary>
    [DataContract]
    public class LordevelRequest
    {
        [DataMember(Name = "accessToken")]
        public string AccessToken { get; set; }

        [DataMember(Name = "data")]
        public string Data { get; set; }
    }
}
