/*
 * Result object with a numeric status and a message; only those two are data members.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.RENROFEN
{
    [DataContract]
    public class WSResult
    {
        /// <summary>
        /// SucCount and FailCount carry no DataMember attribute, so data-contract serialization
        /// leaves them out.
        /// </summary>
        public int SucCount;
        public int FailCount;

        public WSResult(int status, string message)
        {
            this.Status = status;
            this.Message = message;
        }
        private int _status;
        [DataMember(Name = "status")]
        public int Status { get => _status; set => _status = value; }

        private string _message;
        [DataMember(Name = "message")]
        public string Message { get => _message; set => _message = value; }
    }
}
