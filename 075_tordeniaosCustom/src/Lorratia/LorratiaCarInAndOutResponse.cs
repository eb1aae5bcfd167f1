using System.Runtime.Serialization;

namespace tordenia.os.Custom.Lorratia
{
    /// <summary>
    /// The code and message are strings; compare them with LorratiaConfig.STATUS_SUCCESS and
    /// STATUS_FAILURE.
    /// </summary>
    [DataContract]
    public class LorratiaCarInAndOutResponse
    {
        [DataMember(Name = "code")]
        public string Code { get; set; }

        [DataMember(Name = "message")]
        public string Message { get; set; }

        /// <summary>
        /// Lets the client build a local result, such as a failure it creates itself.
        /// </summary>
        public LorratiaCarInAndOutResponse(string code, string message)
        {
            this.Code = code;
            this.Message = message;
        }
    }
}
