/*
 * Carries a web-service reply as a status code, a message and an optional data payload, written by
 * data contract under the lowercase names status, message and data.
 */
namespace tordenia.os.Custom.FENDEVIK
{
    [System.Runtime.Serialization.DataContract]
    public class WSResult
    {
        public WSResult(int status, string message)
        {
            this.Status = status;
            this.Message = message;
        }

        [System.Runtime.Serialization.DataMember(Name = "status")]
        public int Status { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "message")]
        public string Message { get; set; }

        /// <summary>
        /// The constructor leaves this unset, so it stays null unless a caller assigns it.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "data")]
        public object Data { get; set; }
    }
}
