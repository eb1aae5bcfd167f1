using System.Runtime.Serialization;

namespace tordenia.os.Custom.Zallelin
{
    /// <summary>
    /// The platform's reply (the class was missing; written from its callers): a return code compared with
    /// ZallelinConfig's STATUS_* values, its message, and the data (the token, for a token request).
    /// </summary>
    [DataContract]
    public class ZallelinResponse
    {
        [DataMember(Name = "returnCode")]
        public string ReturnCode { get; set; }

        [DataMember(Name = "message")]
        public string Message { get; set; }

        [DataMember(Name = "data")]
        public string Data { get; set; }

        public ZallelinResponse()
        {
        }

        public ZallelinResponse(string returnCode, string message)
        {
            ReturnCode = returnCode;
            Message = message;
        }
    }
}
